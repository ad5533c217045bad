/*
 * One support case row. CaseId is the int key that event, item, contact and device rows refer to
 * through their CaseId. CaseUniqueId is the Guid that document links store.
 */
namespace DuoStationRepo.Models;

public class Case
{
    public int CaseId { get; set; }
    /// <summary>
    /// AddCase replaces Guid.Empty here with a new Guid, and AddDocLink copies this value into
    /// DocLinkLinkId.
    /// </summary>
    public Guid CaseUniqueId { get; set; }
    public string? CaseName { get; set; }
    public string? CaseDescription { get; set; }
    public string? CaseNotes { get; set; }
    public string? CaseAssignedTo { get; set; }
    public string? CaseReportedBy { get; set; }
    public string? CaseCreatedUser { get; set; }
    public DateTime? CaseCreatedDate { get; set; }
    public DateTime? CaseReportedDate { get; set; }
    public DateTime? CaseChangedDate { get; set; }
    public DateTime? CaseCalcDate { get; set; }
    public double? CaseCalcTime { get; set; }
    public bool? CaseNotify { get; set; }
    public bool? CaseDebit { get; set; }
    public string? CaseExternalNumber { get; set; }
    public byte? CaseType { get; set; }
    public byte? CaseStatus { get; set; }
    public short? CasePriority { get; set; }
    public Guid? CaseServiceId { get; set; }
    public int? CaseGroupId { get; set; }
    /// <summary>
    /// These three bytes are looked up as Code in the three category tables, each level together
    /// with the levels above it, by GetCategoryNames.
    /// </summary>
    public byte? CaseCategory1 { get; set; }
    public byte? CaseCategory2 { get; set; }
    public byte? CaseCategory3 { get; set; }
    public Guid? CaseCustomerId { get; set; }
    /// <summary>
    /// Not nullable. GetCases returns archived cases when its archived argument is 1 and the rest
    /// otherwise.
    /// </summary>
    public bool CaseArchived { get; set; }
    public bool? CaseServiceLevelUpdate { get; set; }
    public bool? CaseIsTemplate { get; set; }
}
