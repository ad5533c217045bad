/*
 * Lists every service sorted by ServiceName, using a DuoSTATIONContext that lives only for the
 * call.
 */
namespace DuoStationRepo.Models.DataAccess;

public class ServicesDataAccessLayer
{
    private readonly string connectionString;

    public ServicesDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public IEnumerable<Service> GetAllServices()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Services.OrderBy(S => S.ServiceName).ToList();
    }
}
