/*
 * One device row for lists: inventory id, name, integer type, description, serial number,
 * manufacturer and model, debit amount, name, type and two nullable flags, group, subgroup and
 * location, purchase amount, date and supplier, warranty end, and the user's name, organisation,
 * department and telephone.
 */
namespace DuoStationRepo.Models.ViewModel;

public class DeviceViewModel
{
    public Guid InventoryId { get; set; }
    public string? Name { get; set; }
    public int Type { get; set; }
    public string? Description { get; set; }
    public string? SerialNumber { get; set; }
    public string? Manufacturer { get; set; }
    public string? Model { get; set; }
    public double? DebitAmount { get; set; }
    public string? DebitName { get; set; }
    public byte? DebitType { get; set; }
    public bool? DebitActive { get; set; }
    public bool? DebitExist { get; set; }
    public string? Group { get; set; }
    public string? Subgroup { get; set; }
    public string? Location { get; set; }
    public double? PurchaseAmount { get; set; }
    public DateTime? PurchaseDate { get; set; }
    public string? Supplier { get; set; }
    public string? UserName { get; set; }
    public DateTime? WarrantyTo { get; set; }
    public string? Organization { get; set; }
    public string? UserDepartment { get; set; }
    public string? UserTelephone { get; set; }
}
