namespace DuoStationRepo.Models;

/// <summary>
/// A log row with the user, the time and an action byte for a change to the case whose CaseId is
/// ChangeLogCaseCaseId.
/// </summary>
public class ChangeLogCase
{
    public int ChangeLogCaseId { get; set; }
    public int ChangeLogCaseCaseId { get; set; }
    public string? ChangeLogCaseUserName { get; set; }
    public DateTime ChangeLogCaseDate { get; set; }
    public byte ChangeLogCaseAction { get; set; }
}
