namespace DuoStationRepo.Models;

/// <summary>
/// An item line on a case, found by CaseId. AddCaseItem dates an item that has no CaseItemDate with
/// the current local time. Price and approval are not nullable.
/// </summary>
public class CaseItem
{
    public int CaseItemId { get; set; }
    public int CaseId { get; set; }
    public string? CaseItemNumber { get; set; }
    public string? CaseItemName { get; set; }
    public string? CaseItemDescription { get; set; }
    public int? CaseItemCount { get; set; }
    public double CaseItemPrice { get; set; }
    public bool CaseItemNeedsApproval { get; set; }
    public DateTime? CaseItemDate { get; set; }
}
