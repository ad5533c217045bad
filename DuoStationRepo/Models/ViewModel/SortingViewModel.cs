/*
 * One sort key, for example "name" ascending, passed to GetCases.
 */
namespace DuoStationRepo.Models.ViewModel;

public class SortingViewModel
{
    public string? ColumnName { get; set; }
    public bool IsDescending { get; set; }
}
