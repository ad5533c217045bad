/*
 * One inventory device keyed by the InventoryId Guid. Case device links and the OS, software and
 * system info lookups all find a device by this Guid. Among these fields, InventoryType is the
 * only non-nullable number. InventoryDebitId has the same Guid type as the Debit key.
 */
namespace DuoStationRepo.Models;

public class Inventory
{
    public Guid InventoryId { get; set; }
    public string? InventoryName { get; set; }
    public int InventoryType { get; set; }
    public string? InventoryDescription { get; set; }
    public string? InventorySerialNumber { get; set; }
    public string? InventoryManufacturer { get; set; }
    public string? InventoryModel { get; set; }
    public string? InventoryGroup { get; set; }
    public string? InventorySubgroup { get; set; }
    public string? InventoryLocation { get; set; }
    public string? InventorySupplier { get; set; }
    public string? InventoryUserName { get; set; }
    public Guid? InventoryCustomerId { get; set; }
    public Guid? InventoryDebitId { get; set; }
    public bool? InventoryDebitActive { get; set; }
    public bool? InventoryDebitExist { get; set; }
    public double? InventoryPurchaseAmount { get; set; }
    public DateTime? InventoryPurchaseDate { get; set; }
    public DateTime? InventoryWarrantyTo { get; set; }
}
