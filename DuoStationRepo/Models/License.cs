/*
 * Holds one license record: a Guid key, optional name, comment and type, and a nullable integer
 * group id.
 */
namespace DuoStationRepo.Models;

public class License
{
    public Guid LicenseId { get; set; }
    public string? LicenseName { get; set; }
    public string? LicenseComment { get; set; }
    public int? LicenseType { get; set; }
    public int? LicenseGroupId { get; set; }
}
