/*
 * Reads and writes case events. Each call opens its own DuoSTATIONContext from the stored
 * connection string and disposes it before returning, so the entities returned are no longer
 * tracked. Reads are turned into lists before the context goes away, and writes return the
 * SaveChanges row count.
 */
namespace DuoStationRepo.Models.DataAccess;

public class CaseEventDataAccessLayer
{
    private readonly string connectionString;

    public CaseEventDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public IEnumerable<CaseEvent> GetCaseEventDataByCaseID(int caseId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.CaseEvents.Where(E => E.CaseId == caseId).OrderBy(E => E.CaseEventId).ToList();
    }

    public IEnumerable<CaseEvent> GetCaseEventDataByID(int caseEventId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Filters instead of calling Find, so the result is a list holding zero or one event.
        return db.CaseEvents.Where(E => E.CaseEventId == caseEventId).ToList();
    }

    public int AddCaseEvent(CaseEvent caseEvent)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        db.CaseEvents.Add(caseEvent);
        return db.SaveChanges();
    }

    /// <summary>
    /// Saves a changed case event and returns the rows saved.
    /// </summary>
    public int UpdateCase(CaseEvent caseEvent)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Update marks every column as changed, so the whole row is written. An event whose
        // CaseEventId is still 0 is inserted instead of updated.
        db.CaseEvents.Update(caseEvent);
        return db.SaveChanges();
    }
}
