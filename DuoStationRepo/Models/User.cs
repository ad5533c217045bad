/*
 * User record: login and group names, contact details, company and department, an optional
 * customer id, three nullable flags for administrator, handler and decision maker, and an
 * authentication type string.
 */
namespace DuoStationRepo.Models;

public class User
{
    public Guid UserId { get; set; }
    public string? UserLoginName { get; set; }
    public string? UserGroupName { get; set; }
    public string? UserFullName { get; set; }
    public string? UserMail { get; set; }
    public string? UserTelephone { get; set; }
    public string? UserMobile { get; set; }
    public string? UserCompany { get; set; }
    public string? UserDepartment { get; set; }
    public string? UserDescription { get; set; }
    public Guid? UserCustomerId { get; set; }
    public bool? UserAdministrator { get; set; }
    public bool? UserHandler { get; set; }
    public bool? UserDecisionmaker { get; set; }
    public string? UserAuthType { get; set; }
}
