/*
 * Runs text searches over cases and info articles and maps both to SearchViewModel, so their
 * results fit one list. Cases carry Type SEARCH_TYPE_CASE and articles carry their own InfoType.
 * Each search wraps the text in % for a SQL LIKE match anywhere in the field, orders newest first
 * and uses its own short-lived context.
 */
using DuoStationRepo.Models.ViewModel;
using Microsoft.EntityFrameworkCore;

namespace DuoStationRepo.Models.DataAccess;

public class SearchDataAccessLayer
{
    /// <summary>
    /// The Type a case gets in the search results, after the info types 0 to 2.
    /// </summary>
    public const int SEARCH_TYPE_CASE = 3;

    private readonly string connectionString;

    public SearchDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public IEnumerable<SearchViewModel> GetSearchesCases(string text)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // The text is not escaped, so % and _ in it act as wildcards: "a_c" also finds "abc". An
        // empty text gives "%%", which matches every non-null field.
        string pattern = "%" + text + "%";
        return db.Cases.Where(C => EF.Functions.Like(C.CaseName, pattern) || EF.Functions.Like(C.CaseDescription, pattern))
            .OrderByDescending(C => C.CaseCreatedDate)
            .Select(C => new SearchViewModel { Id = C.CaseId, Type = SEARCH_TYPE_CASE, Title = C.CaseName, Text = C.CaseDescription, Date = C.CaseCreatedDate })
            .ToList();
    }

    /// <summary>
    /// Info, FAQ and KB articles; Type is the article's InfoType.
    /// </summary>
    public IEnumerable<SearchViewModel> GetSearchesInfo(string text)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        string pattern = "%" + text + "%";
        // A null InfoType becomes 0 in the result.
        return db.Infos.Where(I => EF.Functions.Like(I.InfoTitle, pattern) || EF.Functions.Like(I.InfoText, pattern))
            .OrderByDescending(I => I.InfoTime)
            .Select(I => new SearchViewModel { Id = I.InfoId, Type = I.InfoType ?? 0, Title = I.InfoTitle, Text = I.InfoText, Date = I.InfoTime })
            .ToList();
    }
}
