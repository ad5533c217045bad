/*
 * Error page model in which ShowRequestId is true only for a non-empty RequestId.
 */
using System.ComponentModel.DataAnnotations;

namespace DuoStationSupport.Models
{
    public class ErrorViewModel : BaseViewModel
    {
        public string RequestId { get; set; }

        public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
    }
}
