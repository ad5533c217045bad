/*
 * Lists the system info rows of one inventory device in no set order. The list is empty when the
 * device has none.
 */
namespace DuoStationRepo.Models.DataAccess;

public class SysInfoDataAccessLayer
{
    private readonly string connectionString;

    public SysInfoDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public IEnumerable<SysInfo> GetDeviceSysInfo(Guid inventoryId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.SysInfos.Where(S => S.SysInfoInventoryId == inventoryId).ToList();
    }
}
