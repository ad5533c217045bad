namespace DuoStationRepo.Models.DataAccess;

public class DeviceDataAccessLayer
{
    private readonly string connectionString;

    public DeviceDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public Inventory GetInventoryData(Guid inventoryId)
    {
        return new InventoryDataAccessLayer(connectionString).GetInventoryData(inventoryId);
    }

    public IEnumerable<CaseDevice> GetAllCaseDevices()
    {
        return new CasesDataAccessLayer(connectionString).GetCaseDevices();
    }

    /// <summary>
    /// Saves a changed link or a new one and returns the rows saved; nothing for null.
    /// </summary>
    public int AddCaseDevice(CaseDevice? caseDevice)
    {
        if (caseDevice == null)
        {
            return 0;
        }
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        db.CaseDevices.Update(caseDevice);
        return db.SaveChanges();
    }
}
