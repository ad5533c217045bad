/*
 * Flat row for case lists: id, name, nullable type, status and priority, who reported, holds and
 * created the case, creation date and organisation.
 */
namespace DuoStationRepo.Models.ViewModel;

public class CaseViewModel
{
    public int CaseId { get; set; }
    public byte? Type { get; set; }
    public string? Name { get; set; }
    public byte? Status { get; set; }
    public short? Priority { get; set; }
    public string? ReportedBy { get; set; }
    public string? AssignedTo { get; set; }
    public string? CreatedUser { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? Organisation { get; set; }
}
