namespace DuoStationRepo.Models;

/// <summary>
/// An item row keyed by ItemId. Price and both flags are non-nullable, unlike the text fields, and
/// ItemDataAccessLayer lists items by ItemNumber.
/// </summary>
public class Item
{
    public Guid ItemId { get; set; }
    public string? ItemNumber { get; set; }
    public string? ItemName { get; set; }
    public string? ItemDescription { get; set; }
    public double ItemPrice { get; set; }
    public string? ItemPriceType { get; set; }
    public bool ItemWeb { get; set; }
    public bool ItemNeedsApproval { get; set; }
}
