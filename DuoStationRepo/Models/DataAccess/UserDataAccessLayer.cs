using DuoStationRepo.Models.ViewModel;

namespace DuoStationRepo.Models.DataAccess;

public class UserDataAccessLayer
{
    private readonly string connectionString;

    public UserDataAccessLayer(string connectionString)
    {
        this.connectionString = connectionString;
    }

    /// <summary>
    /// The user of that login name in that group; an empty group matches any. Null when none.
    /// </summary>
    public User GetUserDataByName(string name, string groupName)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Users.Where(U => U.UserLoginName == name && (string.IsNullOrEmpty(groupName) || U.UserGroupName == groupName)).FirstOrDefault();
    }

    /// <summary>
    /// The name of the organisation of the user of that login name; null when there is no such
    /// user, the user has no organisation or it is missing.
    /// </summary>
    public string? GetUserOrganisationName(string name)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        Guid? customerId = db.Users.Where(U => U.UserLoginName == name).Select(U => U.UserCustomerId).FirstOrDefault();
        return db.Customers.Where(C => C.CustomerId == customerId).Select(C => C.CustomerName).FirstOrDefault();
    }

    public User GetUserDataById(Guid userId)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        return db.Users.Find(userId);
    }

    public IEnumerable<UserViewModel> GetAllUsers()
    {
        return GetUsers(0, 0, "loginName", "", false, false);
    }

    /// <summary>
    /// One page (page index, count rows; count 0 gives all) of the users whose login or full name
    /// holds the filter, sorted by loginName, fullName or organisation.
    /// </summary>
    public IEnumerable<UserViewModel> GetUsers(int count, int page, string sortColumn, string filter, bool isDescending, bool countOnly)
    {
        using DuoSTATIONContext db = new DuoSTATIONContext(connectionString);
        IQueryable<UserViewModel> users = db.Users
            .Where(U => string.IsNullOrEmpty(filter) || U.UserLoginName.Contains(filter) || U.UserFullName.Contains(filter))
            .Select(U => new UserViewModel
            {
                UserId = U.UserId,
                LoginName = U.UserLoginName,
                FullName = U.UserFullName ?? "",
                GroupName = U.UserGroupName,
                Mail = U.UserMail,
                Telephone = U.UserTelephone,
                Department = U.UserDepartment,
                Organisation = db.Customers.Where(C => C.CustomerId == U.UserCustomerId).Select(C => C.CustomerName).FirstOrDefault()
            });
        users = sortColumn switch
        {
            "fullName" => isDescending ? users.OrderByDescending(U => U.FullName) : users.OrderBy(U => U.FullName),
            "organisation" => isDescending ? users.OrderByDescending(U => U.Organisation) : users.OrderBy(U => U.Organisation),
            _ => isDescending ? users.OrderByDescending(U => U.LoginName) : users.OrderBy(U => U.LoginName)
        };
        if (!countOnly && count > 0)
        {
            users = users.Skip(page * count).Take(count);
        }
        return users.ToList();
    }
}
