/*
 * One event entry on a case, found by CaseId. CaseEventDataAccessLayer lists a case's events in
 * CaseEventId order and adds or updates single entries.
 */
namespace DuoStationRepo.Models;

public class CaseEvent
{
    public int CaseEventId { get; set; }
    public int CaseId { get; set; }
    public string? CaseEventText { get; set; }
    public string? CaseEventCreatedUser { get; set; }
    public DateTime? CaseEventCreatedDate { get; set; }
    public float? CaseEventTime { get; set; }
    public short? CaseEventType { get; set; }
    public byte? CaseEventStatus { get; set; }
    public bool? CaseEventWeb { get; set; }
}
