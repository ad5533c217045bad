using DuoStationRepo.Models;

/// <summary>
/// Writes the change log row of a new case: case id, user, time and DS_LOG_NEW.
/// </summary>
public class dsChangeLogCase
{
    public string ConnectionString;
    public int CaseID;
    public string UserName;

    public int Log()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(ConnectionString);
        db.ChangeLogCases.Add(new ChangeLogCase
        {
            ChangeLogCaseCaseId = CaseID,
            ChangeLogCaseUserName = UserName,
            ChangeLogCaseDate = DateTime.Now.ToUniversalTime(),
            ChangeLogCaseAction = (byte)ChangeLogAction.DS_LOG_NEW
        });
        return db.SaveChanges();
    }
}
