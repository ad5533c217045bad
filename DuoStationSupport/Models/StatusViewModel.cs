/*
 * Carries one status entry: its id, display text and a visibility flag.
 */
namespace DuoStationSupport.Models
{
    public class StatusViewModel
    {
        public int Id { get; set; }
        public bool Visibility { get; set; }
        public string Text { get; set; }
    }
}
