/*
 * Reads info articles through a DuoSTATIONContext that lives only for the call: either all of them
 * in no set order, or one by its InfoId key.
 */
namespace DuoStationRepo.Models.DataAccess;

public class InfoDataAccessLayer
{
    private readonly string connectionString;

    public InfoDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public IEnumerable<Info> GetAllInfo()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Infos.ToList();
    }

    public Info GetInfoData(int infoId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Null when no article has that id.
        return db.Infos.Find(infoId);
    }
}
