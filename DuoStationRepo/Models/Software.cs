/*
 * Software entry for one inventory id: name, version and manufacturer, with an integer key.
 */
namespace DuoStationRepo.Models;

public class Software
{
    public int SoftwareId { get; set; }
    public Guid SoftwareInventoryId { get; set; }
    public string? SoftwareName { get; set; }
    public string? SoftwareVersion { get; set; }
    public string? SoftwareManufacturer { get; set; }
}
