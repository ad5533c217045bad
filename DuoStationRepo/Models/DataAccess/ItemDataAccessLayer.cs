/*
 * Reads items through a short-lived DuoSTATIONContext: either all of them sorted by ItemNumber, or
 * one by its ItemId Guid, with null when it is missing.
 */
namespace DuoStationRepo.Models.DataAccess;

public class ItemDataAccessLayer
{
    private readonly string connectionString;

    public ItemDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public IEnumerable<Item> GetAllItems()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // ItemNumber is text, so the sort is textual and "10" comes before "9".
        return db.Items.OrderBy(I => I.ItemNumber).ToList();
    }

    public Item GetItemData(Guid itemId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Items.Find(itemId);
    }
}
