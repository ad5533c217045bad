/*
 * Describes a tree node whose children nest in Items, while ParentId also names its parent by
 * string id.
 */
using System.Collections.Generic;

namespace DuoStationSupport.Models
{
    public class TreeViewModel
    {
        public string ID { get; set; }
        public string ParentId { get; set; }
        public string Text { get; set; }
        public bool Expanded { get; set; }
        public bool Selected { get; set; }
        public int Image { get; set; }
        /// <summary>
        /// The children are of this same type, so a tree of any depth nests here. Items stays null
        /// until it is assigned.
        /// </summary>
        public IEnumerable<TreeViewModel> Items { get; set; }
    }
}
