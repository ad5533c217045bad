/*
 * Extends AddCaseViewModel with what a case detail view reads: a computed date, formatted id,
 * solution, category and organisation ids with their tree objects, the case's events, its status,
 * status settings and attached documents.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using DuoStationRepo.Models;

namespace DuoStationSupport.Models
{
    public class CaseDetailsViewModel : AddCaseViewModel
    {
        public DateTime? CalcDate { get; set; }

        public string IdFormatted { get; set; }

        public string Solution { get; set; }

        public string CategoryId { get; set; }

        public TreeViewModel CategoryObject { get; set; }

        public string OrganisationId { get; set; }

        public TreeViewModel OrganisationObject { get; set; }

        public IEnumerable<CaseEvent> CaseEvents { get; set; }

        /// <summary>
        /// Nullable, so a missing status stays distinct from status 0.
        /// </summary>
        public Byte? Status {get; set;} 

        public dsCaseStatusSettings StatusSettings {get; set;}

        public IEnumerable<DocumentViewModel> Documents { get; set; }
    }
}
