/*
 * Links a case, by CaseId, to an inventory device Guid, keeping the device's name and group.
 */
namespace DuoStationRepo.Models;

public class CaseDevice
{
    public int CaseDeviceId { get; set; }
    public int CaseId { get; set; }
    public Guid? CaseDeviceInventoryId { get; set; }
    public string? CaseDeviceName { get; set; }
    public string? CaseDeviceGroup { get; set; }
}
