/*
 * Carries a new order's header fields, optional delivery and change dates, and its items as case
 * items from the repository models.
 */
using DuoStationRepo.Models;
using System;
using System.Collections.Generic;

namespace DuoStationSupport.Models
{
    public class NewOrderViewModel : BaseViewModel
    {
        public string OrderedBy { get; set; }
        public string DeliverTo { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
        public bool Notify { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? ChangedDate { get; set; }
        /// <summary>
        /// Items may be null, because nothing here initialises it.
        /// </summary>
        public IEnumerable<CaseItem> Items { get; set; }
    }
}
