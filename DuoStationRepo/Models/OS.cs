/*
 * Operating system record tied to an inventory id, with name and service pack.
 */
namespace DuoStationRepo.Models;

public class OS
{
    public int Osid { get; set; }
    public Guid OsinventoryId { get; set; }
    public string? Osname { get; set; }
    public string? OsservicePack { get; set; }
}
