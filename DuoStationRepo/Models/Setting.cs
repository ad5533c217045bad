/*
 * Name and value pair; only the value may be null.
 */
namespace DuoStationRepo.Models;

public class Setting
{
    public string SettingName { get; set; }
    public string? SettingValue { get; set; }
}
