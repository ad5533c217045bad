/*
 * Holds one license group: an integer id, a nullable integer parent id, a name, notes, and a
 * separate Guid. Its id has the same int type as License.LicenseGroupId.
 */
namespace DuoStationRepo.Models;

public class LicenseGroup
{
    public int LicenseGroupId { get; set; }
    public int? LicenseGroupParentId { get; set; }
    public string? LicenseGroupName { get; set; }
    public string? LicenseGroupNotes { get; set; }
    public Guid LicenseGroupUniqueId { get; set; }
}
