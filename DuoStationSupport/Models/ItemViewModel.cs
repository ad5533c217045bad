/*
 * Holds one item's number, name, description, price, its web and approval flags, and a PriceType
 * string, on top of BaseViewModel.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DuoStationSupport.Models
{
    public class ItemViewModel : BaseViewModel
    {
        public Guid ItemId { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// A non-nullable double, so an unset price reads as 0.
        /// </summary>
        public double Price { get; set; }
        public bool Web { get; set; }
        public bool NeedsApproval { get; set; }
        public string PriceType { get; set; }
    }
}
