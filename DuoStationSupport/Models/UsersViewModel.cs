/*
 * Combines one user's profile fields and role flags with list state: total count, filter and
 * search values, page size, and the id, title and show flag for a details view.
 */
using System;

namespace DuoStationSupport.Models
{
    public class UsersViewModel : BaseViewModel
    {
        public string LoginName { get; set; }
        public string FullName { get; set; }
        public string GroupName { get; set; }
        public string Telephone { get; set; }
        public string Mail { get; set; }
        public string Description { get; set; }
        public string Department { get; set; }
        public string Company { get; set; }
        public string Organisation { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsHandler { get; set; }
        public bool IsDecisionmaker { get; set; }
        public int TotalCount { get; set; }
        public string UserFilterValue { get; set; }
        public string UserSearchValue { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// A Guid, so it is Guid.Empty, not null, when unset.
        /// </summary>
        public Guid UserDetailsId { get; set; }
        public string UserDetailsTitle { get; set; }
        public bool ShowUserDetails { get; set; }
    }
}
