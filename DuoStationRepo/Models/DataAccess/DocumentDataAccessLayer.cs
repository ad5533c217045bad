namespace DuoStationRepo.Models.DataAccess;

public class DocumentDataAccessLayer
{
    private readonly string connectionString;

    public DocumentDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public Document GetDocumentData(Guid documentId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Documents.Find(documentId);
    }

    public IEnumerable<DocLink> GetAllCaseDocLinks()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.DocLinks.ToList();
    }

    /// <summary>
    /// Saves the document, leaving its new DocumentId on it, and returns the rows saved.
    /// </summary>
    public int AddDocument(Document document)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        db.Documents.Add(document);
        return db.SaveChanges();
    }

    /// <summary>
    /// Links the document to the case's CaseUniqueId; 1 on success, 0 when there is no such case.
    /// </summary>
    public int AddDocLink(Guid documentId, int caseId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        Case theCase = db.Cases.Find(caseId);
        if (theCase == null)
        {
            return 0;
        }
        db.DocLinks.Add(new DocLink { DocLinkDocumentId = documentId, DocLinkLinkId = theCase.CaseUniqueId });
        return db.SaveChanges();
    }
}
