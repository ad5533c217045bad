/*
 * System information row for one inventory id, held as group, item, property and value text.
 */
namespace DuoStationRepo.Models;

public class SysInfo
{
    public int SysInfoId { get; set; }
    public Guid SysInfoInventoryId { get; set; }
    public string? SysInfoGroup { get; set; }
    public string? SysInfoItem { get; set; }
    public string? SysInfoProperty { get; set; }
    public string? SysInfoValue { get; set; }
}
