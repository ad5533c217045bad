/*
 * Finds one debit by its DebitId key through a short-lived DuoSTATIONContext. Find gives null when
 * there is no such debit.
 */
namespace DuoStationRepo.Models.DataAccess;

public class DebitDataAccessLayer
{
    private readonly string connectionString;

    public DebitDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public Debit GetDebitData(Guid debitId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Debits.Find(debitId);
    }
}
