/*
 * Search hit with an integer id and type, a title, a text and an optional date.
 */
namespace DuoStationRepo.Models.ViewModel;

public class SearchViewModel
{
    public int Id { get; set; }
    public int Type { get; set; }
    public string? Title { get; set; }
    public string? Text { get; set; }
    public DateTime? Date { get; set; }
}
