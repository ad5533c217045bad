/*
 * Builds the portal's home page and its error page. Each request picks a language id and loads
 * translations for it. Signed-in users also get their organisation name and up to five recent
 * cases they reported, hold or created. Everyone gets the info and FAQ articles their role may
 * see. The drawer height shrinks for each hidden menu icon, and the response writes a returnUrl
 * cookie and, when the translations ask for it, a language cookie.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using DuoStationRepo.Models;
using DuoStationRepo.Models.Config;
using DuoStationRepo.Models.DataAccess;
using DuoStationSupport.Models;
using DuoStationSupport.Models.DataAccess;

namespace DuoStationSupport.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// The three database layers share the DuoSTATION connection string and are created anew
        /// with each controller instance; the language layer reads the options snapshot instead.
        /// </summary>
        private CasesDataAccessLayer objCase;
        private InfoDataAccessLayer objInfo;
        private UserDataAccessLayer objUser;
        private LanguageDataAccessLayer objLanguage;
        private readonly IOptionsSnapshot<ApplicationSettings> config;
        public IConfiguration Configuration { get; }

        public HomeController(IOptionsSnapshot<ApplicationSettings> _config, IConfiguration _configuration)
        {
            config = _config;
            Configuration = _configuration;
            objCase = new CasesDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objInfo = new InfoDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objUser = new UserDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objLanguage = new LanguageDataAccessLayer(config);
        }

        /// <summary>
        /// The cookie wins over the configured default, and TempData is checked last so it
        /// overrides both; reading TempData this way marks the entry for removal at the end of the
        /// request.
        /// </summary>
        private string GetLanguage()
        {
            string langId;
            if (HttpContext.Request.Cookies["language"] != null)
            {
                langId = HttpContext.Request.Cookies["language"];
            }
            else
            {
                langId = config.Value.System.DefaultLanguageID;
            }
            if (TempData["language"] != null)
            {
                langId = TempData["language"].ToString();
            }
            return langId;
        }

        public IActionResult Index()
        {
            string langId = GetLanguage();
            // CasesList starts empty so visitors, who skip the case query below, still hand the
            // view a list.
            HomeIndexViewModel model = new HomeIndexViewModel
            {
                Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID),
                ReturnUrl = "home/index",
                Config = config.Value,
                CaseIdPrefix = objCase.GetPrefix(),
                CasesList = new List<Case>()
            };
            model.ShowLogin = !HttpContext.User.Identity.IsAuthenticated;
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                string userName = HttpContext.User.Identity.Name;
                model.MyOrganisation = objUser.GetUserOrganisationName(userName);
                // All cases are loaded and filtered in memory; the five newest by CreatedDate are
                // then fetched again one by one through GetCaseData.
                model.CasesList = objCase.GetAllCases("").Where(C => C.ReportedBy == userName || C.AssignedTo == userName || C.CreatedUser == userName)
                    .OrderByDescending(C => C.CreatedDate).Take(5).Select(C => objCase.GetCaseData(C.CaseId)).ToList();
            }
            // Only the exact string "true" turns this on; a missing cookie leaves the model
            // default.
            if (HttpContext.Request.Cookies["ShowNewOrder"] == "true")
            {
                model.ShowNewOrder = true;
            }
            model.InfoList = GetVisibleInfo(InfoType.DS_INFO_TYPE_INFO);
            model.FaqList = GetVisibleInfo(InfoType.DS_INFO_TYPE_FAQ);

            // Starts at 400 and loses 40 for each of the seven icon settings not equal to
            // BoolParam.True: two hidden icons give 320, all seven give 120.
            model.DrawerHeight = 400;
            foreach (int icon in new[] { config.Value.Show.IconCases, config.Value.Show.IconDevices, config.Value.Show.IconFAQ, config.Value.Show.IconInfo, config.Value.Show.IconKB, config.Value.Show.IconNewCase, config.Value.Show.IconSearch })
            {
                if (icon != BoolParam.True)
                {
                    model.DrawerHeight -= 40;
                }
            }

            HttpContext.Response.Cookies.Append("returnUrl", model.ReturnUrl);
            // The language cookie is written only when the translation layer sets this flag, and
            // the flag is cleared on the model before the view renders.
            if (model.Translations.SetLangCookie)
            {
                HttpContext.Response.Cookies.Append("language", langId);
                model.Translations.SetLangCookie = false;
            }
            return View(model);
        }

        /// <summary>
        /// The articles of that type the visitor may see, as InfoController lists them: not expired,
        /// not in the future, newest first.
        /// </summary>
        private List<Info> GetVisibleInfo(InfoType type)
        {
            List<Info> infos = objInfo.GetAllInfo().Where(I => I.InfoType == (byte)type).ToList();
            // Roles H, HD and A see only visibilities above the admins value; other signed-in
            // roles see the all and users values, visitors only the all value.
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                var userRole = HttpContext.User.Claims.Where(C => C.Type == ClaimTypes.Role).SingleOrDefault().Value;
                if (userRole == "H" || userRole == "HD" || userRole == "A")
                {
                    infos = infos.Where(D => D.InfoVisibility > (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ADMINS).ToList();
                }
                else
                {
                    infos = infos.Where(D => D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL || D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_USERS).ToList();
                }
            }
            else
            {
                infos = infos.Where(D => D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL).ToList();
            }
            // A null InfoExpires or InfoTime passes its check; both bounds compare with local
            // DateTime.Now.
            return infos.Where(D => (D.InfoExpires > DateTime.Now || D.InfoExpires == null) && (D.InfoTime < DateTime.Now || D.InfoTime == null))
                .OrderByDescending(O => O.InfoTime).ToList();
        }

        /// <summary>
        /// Duration 0, no location and NoStore keep clients and proxies from caching an error
        /// answer.
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            // The current diagnostic Activity's id is preferred; without one the request's trace
            // identifier is shown.
            var model = new ErrorViewModel
            {
                RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier,
                Translations = objLanguage.GetTranslations(GetLanguage(), config.Value.System.DefaultLanguageID),
                Config = config.Value
            };
            return View(model);
        }
    }
}
