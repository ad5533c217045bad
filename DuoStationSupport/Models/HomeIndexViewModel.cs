/*
 * Gathers the start page's data on top of BaseViewModel: cases, plus info and FAQ entries, which
 * share the repository Info type, and an HTML string.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DuoStationRepo.Models;

namespace DuoStationSupport.Models
{
    public class HomeIndexViewModel : BaseViewModel
    {
        public IEnumerable<DuoStationRepo.Models.Case> CasesList { get; set; }

        public IEnumerable<DuoStationRepo.Models.Info> InfoList { get; set; }

        public IEnumerable<DuoStationRepo.Models.Info> FaqList { get; set; }

        public string StartPageHtmlContent { get; set; }
    }
}
