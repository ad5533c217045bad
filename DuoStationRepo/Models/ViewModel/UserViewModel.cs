/*
 * Flattened user for lists: id, login, full and group names, mail, telephone, department and
 * organisation.
 */
namespace DuoStationRepo.Models.ViewModel;

public class UserViewModel
{
    public Guid UserId { get; set; }
    public string? LoginName { get; set; }
    public string? FullName { get; set; }
    public string? GroupName { get; set; }
    public string? Mail { get; set; }
    public string? Telephone { get; set; }
    public string? Department { get; set; }
    public string? Organisation { get; set; }
}
