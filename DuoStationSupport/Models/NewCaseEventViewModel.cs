/*
 * Carries the fields for a new case event: text, time spent as a float, a short type code, creator
 * and the case id.
 */
namespace DuoStationSupport.Models
{
    public class NewCaseEventViewModel : BaseViewModel
    {
        public string Text { get; set; }
        public float Time { get; set; }
        public short Type { get; set; }
        public string CreatedBy { get; set; }
        public int CaseId { get; set; }
    }
}
