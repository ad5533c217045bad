/*
 * A named group; Case.CaseGroupId holds a CaseGroupId from here.
 */
namespace DuoStationRepo.Models;

public class CaseGroup
{
    public int CaseGroupId { get; set; }
    public string? CaseGroupName { get; set; }
}
