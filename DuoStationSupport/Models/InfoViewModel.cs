/*
 * Holds one info entry, with its title, text, solution, category, language, expiry and rating. It
 * also keeps separate search, sorting, detail-visibility, title and id fields for the three lists
 * labelled Info, FAQ and KB, so each list holds its own state within one model.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DuoStationSupport.Models
{
    public class InfoViewModel : BaseViewModel
    {
        public int InfoId { get; set; }

        public byte? Type { get; set; }

        public string Title { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Time is a plain string, unlike Expires, which is a nullable DateTime.
        /// </summary>
        public string Time { get; set; }

        public string Visibility { get; set; }

        public Guid UniqueId { get; set; }

        public string Solution { get; set; }

        public DateTime? Expires { get; set; }

        public string LangId { get; set; }

        public string Category { get; set; }

        /// <summary>
        /// Rating value and count are nullable, so an unrated entry stays null rather than zero.
        /// </summary>
        public double? RatingValue { get; set; }

        public int? RatingCount { get; set; }

        public string InfoSearchValue { get; set; }

        public string FAQSearchValue { get; set; }

        public string KBSearchValue { get; set; }

        public string InfoSortingValue { get; set; }

        public string FAQSortingValue { get; set; }

        public string KBSortingValue { get; set; }

        public bool ShowInfoDetails { get; set; }

        public bool ShowFAQDetails { get; set; }

        public bool ShowKBDetails { get; set; }

        public string InfoDetailsTitle { get; set; }

        public string FAQDetailsTitle { get; set; }

        public string KBDetailsTitle { get; set; }

        /// <summary>
        /// The three detail ids read 0 when unset.
        /// </summary>
        public int InfoDetailsId { get; set; }

        public int FAQDetailsId { get; set; }

        public int KBDetailsId { get; set; }
    }
}
