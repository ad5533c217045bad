/*
 * Lists the software rows recorded for one inventory device, sorted by SoftwareName. An unknown
 * device gives an empty list.
 */
namespace DuoStationRepo.Models.DataAccess;

public class SoftwareDataAccessLayer
{
    private readonly string connectionString;

    public SoftwareDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public IEnumerable<Software> GetDeviceSoftware(Guid inventoryId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Softwares.Where(S => S.SoftwareInventoryId == inventoryId).OrderBy(S => S.SoftwareName).ToList();
    }
}
