/*
 * Returns the first OS row recorded for an inventory device, or null. When a device has several
 * rows, which one is returned follows no set order.
 */
namespace DuoStationRepo.Models.DataAccess;

public class OSDataAccessLayer
{
    private readonly string connectionString;

    public OSDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public OS GetDeviceOS(Guid inventoryId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.OS.Where(O => O.OsinventoryId == inventoryId).FirstOrDefault();
    }
}
