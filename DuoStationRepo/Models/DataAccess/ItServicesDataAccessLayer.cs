/*
 * Lists every IT service sorted by ItserviceName, read through a DuoSTATIONContext that is opened
 * and disposed in the call.
 */
namespace DuoStationRepo.Models.DataAccess;

public class ItServicesDataAccessLayer
{
    private readonly string connectionString;

    public ItServicesDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public IEnumerable<Itservice> GetAllItServices()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Itservices.OrderBy(S => S.ItserviceName).ToList();
    }
}
