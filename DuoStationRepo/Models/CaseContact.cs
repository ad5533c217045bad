/*
 * A contact tied to a case by CaseId, with a role byte; CasesDataAccessLayer.AddCaseContact
 * inserts these.
 */
namespace DuoStationRepo.Models;

public class CaseContact
{
    public int CaseContactId { get; set; }
    public int CaseId { get; set; }
    public string? CaseContactName { get; set; }
    public byte? CaseContactRole { get; set; }
    public string? CaseContactGroup { get; set; }
}
