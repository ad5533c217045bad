/*
 * Reads customers, each call with its own short-lived DuoSTATIONContext. The single lookups give
 * null when nothing matches.
 */
namespace DuoStationRepo.Models.DataAccess;

public class CustomerDataAccessLayer
{
    private readonly string connectionString;

    public CustomerDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public Customer GetCustomerData(Guid customerId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Customers.Find(customerId);
    }

    public Customer GetCustomerDataByName(string customerName)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Exact name match. When names repeat, the row chosen is whichever the database returns
        // first, in no set order.
        return db.Customers.Where(C => C.CustomerName == customerName).FirstOrDefault();
    }

    public IEnumerable<Customer> GetAllCustomers()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // The whole table, unsorted.
        return db.Customers.ToList();
    }
}
