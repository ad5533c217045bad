/*
 * Carries a search text and an integer search type code.
 */
namespace DuoStationSupport.Models
{
    public class SearchingViewModel : BaseViewModel
    {
        public string SearchValue { get; set; }
        public int SearchType { get; set; }
    }
}
