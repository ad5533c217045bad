/*
 * Holds one case's fields together with the list state of a case page: status, filter and search
 * values, page size, total count and which case's details are open. It inherits login, error and
 * settings state from BaseViewModel and adds no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DuoStationSupport.Models
{
    public class CasesViewModel : BaseViewModel
    {
        public int CaseId { get; set; }

        public Byte? Type { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// A nullable byte, whereas StatusFilterValue is a plain int that reads 0 when unset.
        /// </summary>
        public Byte? Status { get; set; }

        public string Notes { get; set; }

        public string ReportedBy { get; set; }

        public string AssignedTo { get; set; }

        public string CreatedUser { get; set; }

        public string Description { get; set; }

        public bool Archived { get; set; }

        public string Organisation { get; set; }
        
        public int GroupName { get; set; }

        public short Priority { get; set; }

        public int TotalCount { get; set; }

        public int StatusFilterValue { get; set; }

        public string CaseFilterValue { get; set; }

        public string CaseSearchValue { get; set; }

        /// <summary>
        /// An int that reads 0 until a caller sets it.
        /// </summary>
        public int PageSize { get; set; }

        public int CaseDetailsId { get; set; }

        public string CaseDetailsTitle { get; set; }

        public string CaseDetailsType { get; set; }
    }
}
