/*
 * Holds one inventory device's record, with its identity, grouping, hardware, warranty, purchase
 * and debit details, plus the device list's filter, search, preset, grid state and page size.
 * Nullable dates, amounts and debit fields let a missing value stay distinct from zero or false.
 * The type adds no logic to BaseViewModel's shared state.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DuoStationSupport.Models
{
    public class DevicesViewModel : BaseViewModel
    {
        /// <summary>
        /// A Guid key that is Guid.Empty until set.
        /// </summary>
        public Guid InventoryId { get; set; }

        public int Type { get; set; }
        
        public string Name { get; set; }

        public string Group { get; set; }

        public string Organization { get; set; }

        public string Location { get; set; }

        public string Subgroup { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }

        public string Description { get; set; }

        public string SerialNumber { get; set; }

        public DateTime? WarrantyTo { get; set; }

        public string Supplier { get; set; }

        public DateTime? PurchaseDate { get; set; }

        /// <summary>
        /// Amounts are doubles, so they carry binary floating-point rounding, and null means no
        /// amount was given.
        /// </summary>
        public double? PurchaseAmount { get; set; }

        public bool? DebitExist { get; set; }

        public bool? DebitActive { get; set; }

        public byte? DebitType { get; set; }

        public string DebitName { get; set; }

        public double? DebitAmount { get; set; }

        public string OperatingSystem { get; set; }

        public string ServicePack { get; set; }

        public string Processor { get; set; }

        public string Memory { get; set; }

        public int TypeFilterValue { get; set; }

        public string DeviceFilterValue { get; set; }

        public string DeviceSearchValue { get; set; }

        public int DeviceFilterPreset { get; set; }

        /// <summary>
        /// Kept as an opaque string, which nothing in this type parses.
        /// </summary>
        public string DeviceGridState { get; set; }

        public int PageSize { get; set; }
    }
}
