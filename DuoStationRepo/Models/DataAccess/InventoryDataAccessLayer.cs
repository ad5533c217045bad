/*
 * Reads inventory rows through a short-lived DuoSTATIONContext: either the whole table unsorted,
 * or one device by its InventoryId Guid.
 */
namespace DuoStationRepo.Models.DataAccess;

public class InventoryDataAccessLayer
{
    private readonly string connectionString;

    public InventoryDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public IEnumerable<Inventory> GetAllInventory()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Inventories.ToList();
    }

    public Inventory GetInventoryData(Guid inventoryId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Find gives null when no device has that Guid.
        return db.Inventories.Find(inventoryId);
    }
}
