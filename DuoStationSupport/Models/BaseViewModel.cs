/*
 * Carries the state shared by the page models derived from it: login and validation flags, return
 * URL, error text, settings objects, service names and layout values. It holds no logic, so each
 * property starts at its type's default, and Translations, Config, Services and SettingsManager
 * stay null until a caller sets them.
 */
using System.ComponentModel.DataAnnotations;
using DuoStationRepo.Models.Config;
using System.Collections.Generic;

namespace DuoStationSupport.Models
{
    public class BaseViewModel
    {
        public int Id { get; set; }
        public LanguageViewModel Translations { get; set; }
        public bool ShowLogin { get; set; }
        public string ReturnUrl { get; set; }
        public string ErrorMessage { get; set; }
        public string CaseIdPrefix { get; set; }
        public string MyOrganisation { get; set; }
        public ApplicationSettings Config { get; set; }
        public bool ShowNewCase { get; set; }
        public List<string> Services { get; set; }
        public bool PasswordValid { get; set; }
        public bool UserNameValid { get; set; }
        public dsCasesSettingsManager SettingsManager { get; set; }
        public int AuthLevel { get; set; }
        public int DrawerHeight { get; set; }
        public bool ShowCaseDetails { get; set; }
        public bool IsInternetExplorer { get; set; }
        public bool ShowNewOrder { get; set; }
    }
}
