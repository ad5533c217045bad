/*
 * Serves cases and the tables around them: filtered or paged case lists shaped as CaseViewModel,
 * single cases, the case number prefix setting, groups, the three category levels, devices, items
 * and contacts. Each method opens a DuoSTATIONContext from the stored connection string and
 * disposes it when it returns, and lists are materialised before that. Both case lists go through
 * ToViewModels, which adds the organisation name through a subquery. GetCases sorts only by
 * columns named in sortColumns, and the category text methods share GetCategoryNames, which walks
 * the levels from the top.
 */
using System.Linq.Expressions;
using DuoStationRepo.Models.ViewModel;

namespace DuoStationRepo.Models.DataAccess;

public class CasesDataAccessLayer
{
    private readonly string connectionString;

    /// <summary>
    /// Only column names found here take part in sorting. The default comparer is case-sensitive,
    /// so "Name" is skipped while "name" sorts by CaseName.
    /// </summary>
    private static readonly Dictionary<string, Expression<Func<Case, object?>>> sortColumns = new()
    {
        ["caseid"] = C => C.CaseId,
        ["name"] = C => C.CaseName,
        ["type"] = C => C.CaseType,
        ["status"] = C => C.CaseStatus,
        ["priority"] = C => C.CasePriority,
        ["reportedby"] = C => C.CaseReportedBy,
        ["assignedto"] = C => C.CaseAssignedTo,
        ["createduser"] = C => C.CaseCreatedUser,
        ["createddate"] = C => C.CaseCreatedDate
    };

    public CasesDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public Case GetCaseData(int caseId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Find looks the case up by its CaseId key and gives null when there is no such case.
        return db.Cases.Find(caseId);
    }

    /// <summary>
    /// Every case whose name or description holds the filter text; an empty filter gives all.
    /// </summary>
    public IEnumerable<CaseViewModel> GetAllCases(string filter)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        IQueryable<Case> cases = db.Cases;
        // Both null and "" skip the filter.
        if (!string.IsNullOrEmpty(filter))
        {
            // Contains runs in the database, so whether letter case matters follows its collation.
            cases = cases.Where(C => C.CaseName.Contains(filter) || C.CaseDescription.Contains(filter));
        }
        // Ordering by CaseId before the projection gives a stable list order.
        return ToViewModels(db, cases.OrderBy(C => C.CaseId)).ToList();
    }

    /// <summary>
    /// One page of the cases not archived (archived 0) or archived (1), sorted by the listed
    /// columns; page is the page index, count the rows on a page. countOnly gives every row.
    /// </summary>
    public IEnumerable<CaseViewModel> GetCases(int count, int page, int archived, List<SortingViewModel> sortList, string userName, bool countOnly)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Only archived == 1 selects archived cases. Every other value, not just 0, selects the
        // unarchived ones.
        IQueryable<Case> cases = db.Cases.Where(C => C.CaseArchived == (archived == 1));
        // Ordering by a constant produces an IOrderedQueryable that ThenBy can chain onto, so the
        // first sort entry becomes the effective primary order without a special case.
        IOrderedQueryable<Case> ordered = cases.OrderBy(C => 0);
        // Entries apply in list order, so earlier ones take precedence, and unknown names drop out
        // silently. sortList itself must not be null.
        foreach (SortingViewModel sort in sortList.Where(S => sortColumns.ContainsKey(S.ColumnName)))
        {
            ordered = sort.IsDescending ? ordered.ThenByDescending(sortColumns[sort.ColumnName]) : ordered.ThenBy(sortColumns[sort.ColumnName]);
        }
        // CaseId as the last tie-breaker keeps paging deterministic, so rows with equal sort keys
        // cannot swap between pages.
        cases = ordered.ThenBy(C => C.CaseId);
        if (!countOnly && count > 0)
        {
            // page is zero-based: count 20 and page 2 skip 40 rows and return rows 41 to 60.
            // countOnly, or a count of 0 or less, returns every matching row.
            cases = cases.Skip(page * count).Take(count);
        }
        return ToViewModels(db, cases).ToList();
    }

    /// <summary>
    /// Returns a query rather than a list, so the Customers subquery runs in the same SQL
    /// statement. Organisation is null when the case has no customer or that row is missing.
    /// AssignedTo turns null into "", while the other text fields keep null.
    /// </summary>
    private static IQueryable<CaseViewModel> ToViewModels(DuoSTATIONContext db, IQueryable<Case> cases)
    {
        return cases.Select(C => new CaseViewModel
        {
            CaseId = C.CaseId,
            Type = C.CaseType,
            Name = C.CaseName,
            Status = C.CaseStatus,
            Priority = C.CasePriority,
            ReportedBy = C.CaseReportedBy,
            AssignedTo = C.CaseAssignedTo ?? "",
            CreatedUser = C.CaseCreatedUser,
            CreatedDate = C.CaseCreatedDate,
            Organisation = db.Customers.Where(O => O.CustomerId == C.CaseCustomerId).Select(O => O.CustomerName).FirstOrDefault()
        });
    }

    /// <summary>
    /// Saves a new case and returns its id, which is also left on the case.
    /// </summary>
    public int AddCase(Case theCase)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // A Guid set by the caller is kept. Only Guid.Empty is replaced, so cases saved here get a
        // non-empty Guid that document links can use.
        if (theCase.CaseUniqueId == Guid.Empty)
        {
            theCase.CaseUniqueId = Guid.NewGuid();
        }
        db.Cases.Add(theCase);
        db.SaveChanges();
        // SaveChanges writes the database-generated CaseId back onto theCase, so this returns the
        // id rather than the row count.
        return theCase.CaseId;
    }

    public int UpdateCase(Case theCase)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Update writes every column of the case passed in. A CaseId of 0 makes it an insert.
        db.Cases.Update(theCase);
        return db.SaveChanges();
    }

    /// <summary>
    /// The case number prefix kept in the settings table, "" when none is set.
    /// </summary>
    public string GetPrefix()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Settings is keyed by SettingName, so at most one row matches. A missing row and a null
        // value both give "".
        return db.Settings.Where(S => S.SettingName == "CasePrefix").Select(S => S.SettingValue).FirstOrDefault() ?? "";
    }

    public Customer GetOrganisation(Guid customerId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Find gives null when no customer has that Guid.
        return db.Customers.Find(customerId);
    }

    public string GetCaseGroupName(int caseGroupId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Null when no group has that id.
        return db.CaseGroups.Where(G => G.CaseGroupId == caseGroupId).Select(G => G.CaseGroupName).FirstOrDefault();
    }

    public IEnumerable<CaseGroup> GetGroups()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.CaseGroups.OrderBy(G => G.CaseGroupName).ToList();
    }

    public IEnumerable<CategoriesLevel1> GetCategoriesLevel1()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Each level list is sorted by Code alone, not grouped by parent codes.
        return db.CategoriesLevel1.OrderBy(C => C.Code).ToList();
    }

    public IEnumerable<CategoriesLevel2> GetCategoriesLevel2()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.CategoriesLevel2.OrderBy(C => C.Code).ToList();
    }

    public IEnumerable<CategoriesLevel3> GetCategoriesLevel3()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.CategoriesLevel3.OrderBy(C => C.Code).ToList();
    }

    /// <summary>
    /// The name of the deepest category given, "" when none is.
    /// </summary>
    public string GetCategoryText(byte? category1, byte? category2, byte? category3)
    {
        // LastOrDefault picks the deepest name found. With codes for all three levels but no
        // level-3 row, this returns the level-2 name.
        return GetCategoryNames(category1, category2, category3).LastOrDefault() ?? "";
    }

    /// <summary>
    /// The names of the given levels joined from the top, as "Hardware / Printer / Toner".
    /// </summary>
    public string GetCategoryTextCombined(byte? category1, byte? category2, byte? category3)
    {
        // Levels without a row drop out: codes for levels 1 and 2 with no level-2 row give only
        // the level-1 name, and no codes give "".
        return string.Join(" / ", GetCategoryNames(category1, category2, category3));
    }

    /// <summary>
    /// Stops at the first null code. A level-2 code without a level-1 code is ignored, and level 3
    /// is read only when level 2 is given. Lower levels match on their parents' codes as well as
    /// their own, so the same Code under different parents names different categories. Each level
    /// costs one query.
    /// </summary>
    private List<string> GetCategoryNames(byte? category1, byte? category2, byte? category3)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        List<string> names = new List<string>();
        if (category1 == null)
        {
            return names;
        }
        // FirstOrDefault gives null for a code that has no row. The final filter removes those
        // nulls.
        names.Add(db.CategoriesLevel1.Where(C => C.Code == category1).Select(C => C.Name).FirstOrDefault());
        if (category2 != null)
        {
            names.Add(db.CategoriesLevel2.Where(C => C.Category1 == category1 && C.Code == category2).Select(C => C.Name).FirstOrDefault());
            if (category3 != null)
            {
                names.Add(db.CategoriesLevel3.Where(C => C.Category1 == category1 && C.Category2 == category2 && C.Code == category3).Select(C => C.Name).FirstOrDefault());
            }
        }
        return names.Where(N => N != null).ToList();
    }

    public IEnumerable<CaseDevice> GetCaseDevices()
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Every device link of every case, unfiltered and unsorted.
        return db.CaseDevices.ToList();
    }

    public int AddCaseDevice(CaseDevice caseDevice)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        db.CaseDevices.Add(caseDevice);
        return db.SaveChanges();
    }

    public IEnumerable<CaseItem> GetCaseItems(int caseId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.CaseItems.Where(I => I.CaseId == caseId).OrderBy(I => I.CaseItemId).ToList();
    }

    /// <summary>
    /// Saves a new item row; one without a date is dated now.
    /// </summary>
    public int AddCaseItem(CaseItem caseItem)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // ??= keeps a date the caller set. DateTime.Now is local time, not UTC.
        caseItem.CaseItemDate ??= DateTime.Now;
        db.CaseItems.Add(caseItem);
        return db.SaveChanges();
    }

    public int DeleteCaseItem(int caseItemId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        // Find comes first because Remove needs a tracked entity. An unknown id returns 0 and
        // deletes nothing.
        CaseItem caseItem = db.CaseItems.Find(caseItemId);
        if (caseItem == null)
        {
            return 0;
        }
        db.CaseItems.Remove(caseItem);
        return db.SaveChanges();
    }

    public int AddCaseContact(CaseContact caseContact)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        db.CaseContacts.Add(caseContact);
        return db.SaveChanges();
    }
}
