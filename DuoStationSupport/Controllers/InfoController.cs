/*
 * Serves three lists of Info entries, told apart by InfoType (info, FAQ and KB), with their index
 * pages, detail pages and a category tree for filtering. The index actions build a page model from
 * the resolved language, the login state, the cookies and the per-list search and sort values held
 * in the session. The Get methods read the sort and category session keys, then filter entries by
 * category, by visibility for the caller's role and by publish window, sort them and project them
 * to view models. SetCookie writes every one of those session keys, so a new choice only shows up
 * in later list or index requests. IsVisible applies the list visibility rule to one entry, and
 * the detail pages return NotFound when it fails.
 */
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using DuoStationRepo.Models;
using DuoStationRepo.Models.Config;
using DuoStationRepo.Models.DataAccess;
using DuoStationSupport.Models;
using DuoStationSupport.Models.DataAccess;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Text;

namespace DuoStationSupport.Controllers
{
    /// <summary>
    /// Stateless between requests apart from the session, cookies and TempData; every per-visitor
    /// choice lives in those stores, and the fields only hold data-access objects built once per
    /// controller instance.
    /// </summary>
    public class InfoController : Controller
    {
        /// <summary>
        /// Source of every Info row; all three lists, the detail pages and the route-value checks
        /// read entries through it.
        /// </summary>
        private InfoDataAccessLayer objInfo;
        private LanguageDataAccessLayer objLanguage;
        private CustomerDataAccessLayer objCustomer;
        /// <summary>
        /// objCases supplies the combined category text for entries, while objCase below is a
        /// second instance on the same connection string that supplies the three category tables
        /// for the tree.
        /// </summary>
        private CasesDataAccessLayer objCases;
        private UserDataAccessLayer objUser;
        private CasesDataAccessLayer objCase;
        /// <summary>
        /// A snapshot is recomputed per request, so config.Value reflects the settings as they
        /// stand for the current request, including the default language and the Show icon
        /// switches.
        /// </summary>
        private readonly IOptionsSnapshot<DuoStationRepo.Models.Config.ApplicationSettings> config;
        private readonly IOptionsSnapshot<DatabaseSettings> dbConnection;
        public IConfiguration Configuration { get; }

        /// <summary>
        /// Every SQL-backed layer is built from the "DuoSTATION" connection string, while the
        /// language layer takes the settings snapshot itself, because it needs the default-language
        /// configuration rather than a database string.
        /// </summary>
        public InfoController(IOptionsSnapshot<DuoStationRepo.Models.Config.ApplicationSettings> _config, IOptionsSnapshot<DatabaseSettings> _dbConnection, IConfiguration _configuration)
        {
            config = _config;
            Configuration = _configuration;
            dbConnection = _dbConnection;
            objInfo = new InfoDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objLanguage = new LanguageDataAccessLayer(config);
            objCustomer = new CustomerDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objCases = new CasesDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objUser = new UserDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objCase = new CasesDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
        }
        /// <summary>
        /// Matches on the "MSIE" and "Trident" substrings of the User-Agent header; a request
        /// without that header yields an empty string and so returns false.
        /// </summary>
        public bool IsInternetExplorer()
        {
            if (Request.Headers["User-Agent"].ToString().Contains("MSIE") || Request.Headers["User-Agent"].ToString().Contains("Trident"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds the model for a detail page; with the default infoId of 0 it returns only
        /// translations, config and the browser flag, and with a real id it copies the stored entry
        /// into the model.
        /// </summary>
        private InfoViewModel GenerateInfoViewModel(int infoId = 0)
        {
            // Language precedence: the "language" cookie when present, otherwise the configured
            // default, and a TempData value overrides both; the same three-step choice is repeated
            // in every index action.
            string language;
            if (HttpContext.Request.Cookies["language"] != null)
            {
                language = HttpContext.Request.Cookies["language"];
            }
            else
            {
                language = config.Value.System.DefaultLanguageID;
            }
            // Reading TempData through the indexer marks the value for removal at the end of the
            // request, so a language passed this way applies to one following request only.
            if (TempData["language"] != null)
            {
                language = TempData["language"].ToString();
            }
            InfoViewModel model = new InfoViewModel
            {
                Translations = objLanguage.GetTranslations(language, config.Value.System.DefaultLanguageID),
                Config = config.Value
            };
            model.IsInternetExplorer = IsInternetExplorer();
            // The entry is fetched without a null check here, so callers must first confirm it
            // exists; InfoDetails and FAQDetails do that through IsVisible.
            if (infoId != 0)
            {
                Info info = objInfo.GetInfoData(infoId);
                model.Category = objCases.GetCategoryTextCombined(info.InfoCategory1, info.InfoCategory2, info.InfoCategory3);
                model.Expires = info.InfoExpires;
                model.Id = info.InfoId;
                model.LangId = info.InfoLangId;
                model.RatingCount = info.InfoRatingCount;
                model.RatingValue = info.InfoRatingValue;
                model.Solution = info.InfoSolution;
                model.Text = info.InfoText;
                // Unlike the list projections, which use "yyyy-MM-dd", the detail time goes
                // through the default ToString, so its text follows the server's current culture.
                model.Time = info.InfoTime.ToString();
                model.Title = info.InfoTitle;
                model.Type = info.InfoType;
                model.UniqueId = info.InfoUniqueId;
                // Maps the stored visibility byte to a translated label: handlers, all and users
                // each get their own text, and any other value, the admin level included, falls to
                // the "don't show" text.
                if (info.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_HANDLERS)
                {
                    model.Visibility = model.Translations.InfoDetails_VisibilityAssignedTo;
                }
                else if (info.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL)
                {
                    model.Visibility = model.Translations.InfoDetails_VisibilityAll;
                }
                else if (info.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_USERS)
                {
                    model.Visibility = model.Translations.InfoDetails_VisibilityLoggedIn;
                }
                else
                {
                    model.Visibility = model.Translations.InfoDetails_VisibilityDontShow;
                }
            }
            return model;
        }
        /// <summary>
        /// Both routes reach this action; on "/info" routeValue keeps its empty default, and on
        /// "/info/{n}" the :int constraint means the value parses as an int.
        /// </summary>
        [Route("/info")]
        [Route("/info/{routeValue:int}")]
        public IActionResult InfoIndex(string routeValue = "")
        {
            string language;
            if (HttpContext.Request.Cookies["language"] != null)
            {
                language = HttpContext.Request.Cookies["language"];
            }
            else
            {
                language = config.Value.System.DefaultLanguageID;
            }
            if (TempData["language"] != null)
            {
                language = TempData["language"].ToString();
            }
            InfoViewModel model = new InfoViewModel
            {
                Translations = objLanguage.GetTranslations(language, config.Value.System.DefaultLanguageID),
                ReturnUrl = "info/infoindex",
                Config = config.Value
            };
            // The login prompt is shown exactly when the caller is anonymous, and only an
            // authenticated caller gets an organisation name looked up by identity name.
            model.ShowLogin = !HttpContext.User.Identity.IsAuthenticated;
            model.IsInternetExplorer = IsInternetExplorer();
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                model.MyOrganisation = objUser.GetUserOrganisationName(HttpContext.User.Identity.Name);
            }
            // ShowNewOrder stays false unless the cookie holds exactly "true"; any other value,
            // including "True", leaves it off.
            if (HttpContext.Request.Cookies["ShowNewOrder"] != null)
            {
                if (HttpContext.Request.Cookies["ShowNewOrder"] == "true")
                {
                    model.ShowNewOrder = true;
                }
            }
            // The drawer height depends only on configuration, so it is the same for every visitor
            // under the same settings.
            model.DrawerHeight = GetDrawerHeight();
            // The session search value is passed back to the page so the search box is filled
            // again; an absent key becomes an empty string rather than null.
            if (HttpContext.Session.GetString("InfoSearchValue") != null)
            {
                model.InfoSearchValue = HttpContext.Session.GetString("InfoSearchValue");
            }
            else
            {
                model.InfoSearchValue = "";
            }
            if (HttpContext.Session.GetString("InfoFilterValue") != null)
            {
                model.InfoSortingValue = HttpContext.Session.GetString("InfoFilterValue");
            }
            else
            {
                // "alt1" is the default sort shown on the page; GetInfo treats every value other
                // than "alt2", absent included, as sort by time.
                model.InfoSortingValue = "alt1";
            }
            // Every index visit overwrites the returnUrl cookie with this page's path, so
            // whichever list was opened last is the one recorded.
            HttpContext.Response.Cookies.Append("returnUrl", model.ReturnUrl);
            // The language cookie is written only when the translation layer asks for it, and the
            // flag is then cleared on the model before the view sees it.
            if (model.Translations.SetLangCookie)
            {
                HttpContext.Response.Cookies.Append("language", language);
                model.Translations.SetLangCookie = false;
            }
            // The detail pane opens only for an existing entry the caller may see; a missing id or
            // an invisible entry quietly renders the plain list instead of an error, and the entry
            // is read a second time to take its title.
            if (routeValue != "" && IsVisible(objInfo.GetInfoData(int.Parse(routeValue))))
            {
                model.ShowInfoDetails = true;
                model.InfoDetailsId = int.Parse(routeValue);
                Info info = objInfo.GetInfoData(model.InfoDetailsId);
                model.InfoDetailsTitle = info.InfoTitle;
            }
            return View(model);
        }
        /// <summary>
        /// The id is looked up without checking its InfoType, so any visible entry can be shown
        /// here whatever list it belongs to.
        /// </summary>
        [Route("/info/infodetails/{infoId}")]
        public IActionResult InfoDetails(int infoId)
        {
            // IsVisible returns false for a missing entry too, so unknown ids and entries hidden
            // from this caller both produce NotFound.
            if (!IsVisible(objInfo.GetInfoData(infoId)))
            {
                return NotFound();
            }
            InfoViewModel model = GenerateInfoViewModel(infoId);
            return View(model);
        }
        /// <summary>
        /// Same flow as InfoIndex but on the FAQ session keys and route, and it also passes the
        /// stored FAQ category filter to the page.
        /// </summary>
        [Route("/faq")]
        [Route("/faq/{routeValue:int}")]
        public IActionResult FAQIndex(string routeValue = "")
        {
            string language;
            if (HttpContext.Request.Cookies["language"] != null)
            {
                language = HttpContext.Request.Cookies["language"];
            }
            else
            {
                language = config.Value.System.DefaultLanguageID;
            }
            if (TempData["language"] != null)
            {
                language = TempData["language"].ToString();
            }
            InfoViewModel model = new InfoViewModel
            {
                Translations = objLanguage.GetTranslations(language, config.Value.System.DefaultLanguageID),
                ReturnUrl = "info/faqindex",
                Config = config.Value
            };
            model.ShowLogin = !HttpContext.User.Identity.IsAuthenticated;
            model.IsInternetExplorer = IsInternetExplorer();
            if (HttpContext.Request.Cookies["ShowNewOrder"] != null)
            {
                if (HttpContext.Request.Cookies["ShowNewOrder"] == "true")
                {
                    model.ShowNewOrder = true;
                }
            }
            model.DrawerHeight = GetDrawerHeight();
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                model.MyOrganisation = objUser.GetUserOrganisationName(HttpContext.User.Identity.Name);
            }
            if (HttpContext.Session.GetString("FAQSearchValue") != null)
            {
                model.FAQSearchValue = HttpContext.Session.GetString("FAQSearchValue");
            }
            else
            {
                model.FAQSearchValue = "";
            }
            if (HttpContext.Session.GetString("FAQFilterValue") != null)
            {
                model.FAQSortingValue = HttpContext.Session.GetString("FAQFilterValue");
            }
            else
            {
                model.FAQSortingValue = "alt1";
            }
            HttpContext.Response.Cookies.Append("returnUrl", model.ReturnUrl);
            if (model.Translations.SetLangCookie)
            {
                HttpContext.Response.Cookies.Append("language", language);
                model.Translations.SetLangCookie = false;
            }
            // The raw category string, such as "3_7", is handed to the view unparsed; it may be
            // null when no FAQ category has been chosen.
            model.Category = HttpContext.Session.GetString("FAQCategoryFilter");
            // As in InfoIndex, the route id is shown only if the entry exists and IsVisible
            // passes; its type is not checked against FAQ.
            if (routeValue != "" && IsVisible(objInfo.GetInfoData(int.Parse(routeValue))))
            {
                model.ShowFAQDetails = true;
                model.FAQDetailsId = int.Parse(routeValue);
                Info info = objInfo.GetInfoData(model.FAQDetailsId);
                model.FAQDetailsTitle = info.InfoTitle;
            }
            return View(model);
        }
        /// <summary>
        /// Guards with IsVisible before building the model, so GenerateInfoViewModel never sees a
        /// null entry from this route.
        /// </summary>
        [Route("/info/faqdetails/{faqId}")]
        public IActionResult FAQDetails(int faqId)
        {
            if (!IsVisible(objInfo.GetInfoData(faqId)))
            {
                return NotFound();
            }
            InfoViewModel model = GenerateInfoViewModel(faqId);
            return View(model);
        }
        /// <summary>
        /// Same flow as InfoIndex on the KB session keys and route; unlike FAQIndex it does not
        /// pass a category string to the view.
        /// </summary>
        [Route("/kb")]
        [Route("/kb/{routeValue:int}")]
        public IActionResult KBIndex(string routeValue = "")
        {
            string language;
            if (HttpContext.Request.Cookies["language"] != null)
            {
                language = HttpContext.Request.Cookies["language"];
            }
            else
            {
                language = config.Value.System.DefaultLanguageID;
            }
            if (TempData["language"] != null)
            {
                language = TempData["language"].ToString();
            }
            InfoViewModel model = new InfoViewModel
            {
                Translations = objLanguage.GetTranslations(language, config.Value.System.DefaultLanguageID),
                ReturnUrl = "info/kbindex",
                Config = config.Value
            };
            model.ShowLogin = !HttpContext.User.Identity.IsAuthenticated;
            model.IsInternetExplorer = IsInternetExplorer();
            if (HttpContext.Request.Cookies["ShowNewOrder"] != null)
            {
                if (HttpContext.Request.Cookies["ShowNewOrder"] == "true")
                {
                    model.ShowNewOrder = true;
                }
            }
            model.DrawerHeight = GetDrawerHeight();
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                model.MyOrganisation = objUser.GetUserOrganisationName(HttpContext.User.Identity.Name);
            }
            if (HttpContext.Session.GetString("KBSearchValue") != null)
            {
                model.KBSearchValue = HttpContext.Session.GetString("KBSearchValue");
            }
            else
            {
                model.KBSearchValue = "";
            }
            if (HttpContext.Session.GetString("KBFilterValue") != null)
            {
                model.KBSortingValue = HttpContext.Session.GetString("KBFilterValue");
            }
            else
            {
                model.KBSortingValue = "alt1";
            }
            HttpContext.Response.Cookies.Append("returnUrl", model.ReturnUrl);
            if (model.Translations.SetLangCookie)
            {
                HttpContext.Response.Cookies.Append("language", language);
                model.Translations.SetLangCookie = false;
            }
            // A non-empty routeValue here always comes from the "/kb/{n}" route, whose int
            // constraint keeps int.Parse from failing.
            if (routeValue != "" && IsVisible(objInfo.GetInfoData(int.Parse(routeValue))))
            {
                model.ShowKBDetails = true;
                model.KBDetailsId = int.Parse(routeValue);
                Info info = objInfo.GetInfoData(model.KBDetailsId);
                model.KBDetailsTitle = info.InfoTitle;
            }
            return View(model);
        }
        /// <summary>
        /// Every filter below works in memory on the full list from GetAllInfo, narrowed step by
        /// step; each step is materialised with ToList, and the result is projected to view models.
        /// </summary>
        public IEnumerable<InfoViewModel> GetInfo()
        {
            List<Info> infos = objInfo.GetAllInfo().Where(I => I.InfoType == (byte)InfoType.DS_INFO_TYPE_INFO).ToList();
            // getCategory parses the session string once per level, so the same string is parsed
            // three times; with "3_7" the levels come back as 3, 7 and null.
            int? category1 = getCategory(1, "Info"), category2 = getCategory(2, "Info"), category3 = getCategory(3, "Info");
            if (category1 != null)
            {
                // An entry must equal the parsed value at all three levels, a missing level
                // included, so a filter of "3" does not pull in entries filed under "3_7"; with no
                // filter, category1 is null and every category passes.
                infos = infos.Where(I => I.InfoCategory1 == (byte?)category1 && I.InfoCategory2 == (byte?)category2 && I.InfoCategory3 == (byte?)category3).ToList();
            }
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                // The role is read as a single role claim, so an authenticated caller is expected
                // to carry exactly one.
                var userRole = HttpContext.User.Claims.Where(C => C.Type == ClaimTypes.Role).SingleOrDefault().Value;
                if (userRole == "H" || userRole == "HD" || userRole == "A")
                {
                    // Roles "H", "HD" and "A" see every entry whose visibility value is
                    // numerically above the admin level, which lets this rule depend on the order
                    // of the enum values.
                    infos = infos.Where(D => D.InfoVisibility > (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ADMINS).ToList();
                }
                else
                {
                    // Other signed-in roles see only the "all" and "users" levels, and anonymous
                    // callers below see only "all"; IsVisible repeats the same three cases for
                    // single entries.
                    infos = infos.Where(D => D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL || D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_USERS).ToList();
                }
            }
            else
            {
                infos = infos.Where(D => D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL).ToList();
            }
            // Publish window: an entry stays listed while its expiry is in the future or unset,
            // and DateTime.Now means server local time.
            infos = infos.Where(D => D.InfoExpires > DateTime.Now || D.InfoExpires == null).ToList();
            // An entry with a start time in the future is left out until that time passes, while
            // an unset time counts as already published.
            infos = infos.Where(E => E.InfoTime < DateTime.Now || E.InfoTime == null).ToList();
            // Only "alt2" sorts by title; any other session value, or none, sorts by InfoTime
            // ascending, and null times sort first.
            if (HttpContext.Session.GetString("InfoFilterValue") == "alt2")
            {
                infos = infos.OrderBy(O => O.InfoTitle).ToList();
            }
            else
            {
                infos = infos.OrderBy(O => O.InfoTime).ToList();
            }
            // Each row triggers its own GetCategoryTextCombined call, so the lookups grow with the
            // number of entries left after filtering.
            return infos.Select(I => new InfoViewModel
            {
                InfoId = I.InfoId,
                Category = objCases.GetCategoryTextCombined(I.InfoCategory1, I.InfoCategory2, I.InfoCategory3),
                Expires = I.InfoExpires,
                LangId = I.InfoLangId,
                RatingCount = I.InfoRatingCount,
                RatingValue = I.InfoRatingValue,
                Solution = I.InfoSolution,
                Text = I.InfoText,
                Time = I.InfoTime?.ToString("yyyy-MM-dd"),
                Title = I.InfoTitle,
                Type = I.InfoType
            }).ToList();
        }
        /// <summary>
        /// Same pipeline as GetInfo but limited to the FAQ type and driven by the FAQFilterValue
        /// and FAQCategoryFilter session keys.
        /// </summary>
        public IEnumerable<InfoViewModel> GetFAQ()
        {
            List<Info> faqs = objInfo.GetAllInfo().Where(I => I.InfoType == (byte)InfoType.DS_INFO_TYPE_FAQ).ToList();
            int? category1 = getCategory(1, "FAQ"), category2 = getCategory(2, "FAQ"), category3 = getCategory(3, "FAQ");
            if (category1 != null)
            {
                faqs = faqs.Where(I => I.InfoCategory1 == (byte?)category1 && I.InfoCategory2 == (byte?)category2 && I.InfoCategory3 == (byte?)category3).ToList();
            }
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                var userRole = HttpContext.User.Claims.Where(C => C.Type == ClaimTypes.Role).SingleOrDefault().Value;
                if (userRole == "H" || userRole == "HD" || userRole == "A")
                {
                    faqs = faqs.Where(D => D.InfoVisibility > (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ADMINS).ToList();
                }
                else
                {
                    faqs = faqs.Where(D => D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL || D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_USERS).ToList();
                }
            }
            else
            {
                faqs = faqs.Where(D => D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL).ToList();
            }
            faqs = faqs.Where(D => D.InfoExpires > DateTime.Now || D.InfoExpires == null).ToList();
            faqs = faqs.Where(E => E.InfoTime < DateTime.Now || E.InfoTime == null).ToList();
            if (HttpContext.Session.GetString("FAQFilterValue") == "alt2")
            {
                faqs = faqs.OrderBy(O => O.InfoTitle).ToList();
            }
            else
            {
                faqs = faqs.OrderBy(O => O.InfoTime).ToList();
            }
            return faqs.Select(I => new InfoViewModel
            {
                InfoId = I.InfoId,
                Category = objCases.GetCategoryTextCombined(I.InfoCategory1, I.InfoCategory2, I.InfoCategory3),
                Expires = I.InfoExpires,
                LangId = I.InfoLangId,
                RatingCount = I.InfoRatingCount,
                RatingValue = I.InfoRatingValue,
                Solution = I.InfoSolution,
                Text = I.InfoText,
                Time = I.InfoTime?.ToString("yyyy-MM-dd"),
                Title = I.InfoTitle,
                Type = I.InfoType
            }).ToList();
        }
        /// <summary>
        /// Same pipeline as GetInfo but limited to the KB type and driven by the KBFilterValue and
        /// KBCategoryFilter session keys.
        /// </summary>
        public IEnumerable<InfoViewModel> GetKB()
        {
            List<Info> kbs = objInfo.GetAllInfo().Where(I => I.InfoType == (byte)InfoType.DS_INFO_TYPE_KB).ToList();
            int? category1 = getCategory(1, "KB"), category2 = getCategory(2, "KB"), category3 = getCategory(3, "KB");
            if (category1 != null)
            {
                kbs = kbs.Where(I => I.InfoCategory1 == (byte?)category1 && I.InfoCategory2 == (byte?)category2 && I.InfoCategory3 == (byte?)category3).ToList();
            }
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                var userRole = HttpContext.User.Claims.Where(C => C.Type == ClaimTypes.Role).SingleOrDefault().Value;
                if (userRole == "H" || userRole == "HD" || userRole == "A")
                {
                    kbs = kbs.Where(D => D.InfoVisibility > (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ADMINS).ToList();
                }
                else
                {
                    kbs = kbs.Where(D => D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL || D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_USERS).ToList();
                }
            }
            else
            {
                kbs = kbs.Where(D => D.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL).ToList();
            }
            kbs = kbs.Where(D => D.InfoExpires > DateTime.Now || D.InfoExpires == null).ToList();
            kbs = kbs.Where(E => E.InfoTime < DateTime.Now || E.InfoTime == null).ToList();
            if (HttpContext.Session.GetString("KBFilterValue") == "alt2")
            {
                kbs = kbs.OrderBy(O => O.InfoTitle).ToList();
            }
            else
            {
                kbs = kbs.OrderBy(O => O.InfoTime).ToList();
            }
            return kbs.Select(I => new InfoViewModel
            {
                InfoId = I.InfoId,
                Category = objCases.GetCategoryTextCombined(I.InfoCategory1, I.InfoCategory2, I.InfoCategory3),
                Expires = I.InfoExpires,
                LangId = I.InfoLangId,
                RatingCount = I.InfoRatingCount,
                RatingValue = I.InfoRatingValue,
                Solution = I.InfoSolution,
                Text = I.InfoText,
                Time = I.InfoTime?.ToString("yyyy-MM-dd"),
                Title = I.InfoTitle,
                Type = I.InfoType
            }).ToList();
        }
        /// <summary>
        /// Whether the visitor may see the entry, by the visibility rule of the lists.
        /// </summary>
        private bool IsVisible(Info info)
        {
            // A null entry counts as not visible, which is how callers turn a lookup of an unknown
            // id into NotFound or a closed detail pane.
            if (info == null)
            {
                return false;
            }
            if (!HttpContext.User.Identity.IsAuthenticated)
            {
                return info.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL;
            }
            // Reached only for authenticated callers, and like the list methods it reads exactly
            // one role claim.
            var userRole = HttpContext.User.Claims.Where(C => C.Type == ClaimTypes.Role).SingleOrDefault().Value;
            if (userRole == "H" || userRole == "HD" || userRole == "A")
            {
                return info.InfoVisibility > (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ADMINS;
            }
            return info.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_ALL || info.InfoVisibility == (byte)CaseVisibility.DS_CASE_VISIBLE_FOR_USERS;
        }
        /// <summary>
        /// Parses the list's session category filter in the form "a", "a_b" or "a_b_c" and returns
        /// the level asked for; with "3_7_2", level 1 gives 3, level 2 gives 7 and level 3 gives 2.
        /// </summary>
        private int? getCategory(int level, string type)
        {
            int? cat1 = null;
            int? cat2 = null;
            int? cat3 = null;
            string category;
            // Only "FAQ" and "Info" are matched by name; any other type string, "KB" included,
            // reads the KB key.
            if (type == "FAQ")
            {
                category = HttpContext.Session.GetString("FAQCategoryFilter");
            }
            else if (type == "Info")
            {
                category = HttpContext.Session.GetString("InfoCategoryFilter");
            }
            else
            {
                category = HttpContext.Session.GetString("KBCategoryFilter");
            }
            // With no stored filter all three levels stay null, which the Get methods take to mean
            // no category filtering.
            if (category != null)
            {
                var separatorIndex = category.IndexOf("_");
                if (separatorIndex != -1)
                {
                    // Each part goes through int.Parse, so a filter string must hold only numeric
                    // parts or parsing throws; any text after a second underscore is given to
                    // int.Parse as the third part whole.
                    cat1 = int.Parse(category.Substring(0, separatorIndex));
                    var rest = category.Substring(separatorIndex + 1);
                    separatorIndex = rest.IndexOf("_");
                    if (separatorIndex != -1)
                    {
                        cat2 = int.Parse(rest.Substring(0, separatorIndex));
                        rest = rest.Substring(separatorIndex + 1);
                        cat3 = int.Parse(rest);
                    }
                    else
                    {
                        cat2 = int.Parse(rest);
                    }
                }
                else
                {
                    cat1 = int.Parse(category);
                }
            }
            // Any level other than 1 or 2 returns the third part, so passing 0 or 4 behaves like
            // 3.
            if (level == 1)
            {
                return cat1;
            }
            else if (level == 2)
            {
                return cat2;
            }
            else
            {
                return cat3;
            }
        }
        /// <summary>
        /// The drawer height starts at 400 and loses 40 for each of the seven Show icons not set to
        /// True; with two icons hidden it is 320, and with all seven hidden it falls to 120.
        /// </summary>
        private int GetDrawerHeight()
        {
            int height = 400;
            if (config.Value.Show.IconCases != BoolParam.True)
            {
                height -= 40;
            }
            if (config.Value.Show.IconDevices != BoolParam.True)
            {
                height -= 40;
            }
            if (config.Value.Show.IconFAQ != BoolParam.True)
            {
                height -= 40;
            }
            if (config.Value.Show.IconInfo != BoolParam.True)
            {
                height -= 40;
            }
            if (config.Value.Show.IconKB != BoolParam.True)
            {
                height -= 40;
            }
            if (config.Value.Show.IconNewCase != BoolParam.True)
            {
                height -= 40;
            }
            if (config.Value.Show.IconSearch != BoolParam.True)
            {
                height -= 40;
            }
            return height;
        }
        /// <summary>
        /// The name is matched against nine fixed keys and the value is written to the session, not
        /// to a cookie. Search and sort names gain a "Value" suffix ("InfoSearch" becomes
        /// "InfoSearchValue"), while category-filter names are used as they are. An unknown name
        /// does nothing.
        /// </summary>
        public void SetCookie(string cookie, string value)
        {
            if (cookie == "InfoSearch")
            {
                // A null or empty value removes the key, which returns the readers to their
                // defaults: an empty search, the "alt1" sort and no category filter.
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("InfoSearchValue", value);
                }
                else
                {
                    HttpContext.Session.Remove("InfoSearchValue");
                }
            }
            else if (cookie == "FAQSearch")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("FAQSearchValue", value);
                }
                else
                {
                    HttpContext.Session.Remove("FAQSearchValue");
                }
            }
            else if (cookie == "KBSearch")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("KBSearchValue", value);
                }
                else
                {
                    HttpContext.Session.Remove("KBSearchValue");
                }
            }
            else if (cookie == "FAQFilter")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("FAQFilterValue", value);
                }
                else
                {
                    HttpContext.Session.Remove("FAQFilterValue");
                }
            }
            else if (cookie == "FAQCategoryFilter")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("FAQCategoryFilter", value);
                }
                else
                {
                    HttpContext.Session.Remove("FAQCategoryFilter");
                }
            }
            else if (cookie == "InfoFilter")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("InfoFilterValue", value);
                }
                else
                {
                    HttpContext.Session.Remove("InfoFilterValue");
                }
            }
            else if (cookie == "InfoCategoryFilter")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("InfoCategoryFilter", value);
                }
                else
                {
                    HttpContext.Session.Remove("InfoCategoryFilter");
                }
            }
            else if (cookie == "KBFilter")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("KBFilterValue", value);
                }
                else
                {
                    HttpContext.Session.Remove("KBFilterValue");
                }
            }
            else if (cookie == "KBCategoryFilter")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("KBCategoryFilter", value);
                }
                else
                {
                    HttpContext.Session.Remove("KBCategoryFilter");
                }
            }
        }
        /// <summary>
        /// Builds a flat parent-linked list of all category levels for the tree, with node IDs in
        /// the same "a", "a_b" and "a_b_c" form that getCategory parses, and marks the node
        /// matching the category argument.
        /// </summary>
        public object GetCategoryTree(DataSourceLoadOptions loadOptions, string category)
        {
            List<DuoStationRepo.Models.CategoriesLevel1> categories1 = objCase.GetCategoriesLevel1().ToList();
            List<DuoStationRepo.Models.CategoriesLevel2> categories2 = objCase.GetCategoriesLevel2().ToList();
            List<DuoStationRepo.Models.CategoriesLevel3> categories3 = objCase.GetCategoriesLevel3().ToList();
            int? selectedCat1 = null, selectedCat2 = null, selectedCat3 = null;
            // Same parsing as getCategory, applied to the argument instead of the session, with
            // the same int.Parse rules for each part.
            if (category != null)
            {
                var separatorIndex = category.IndexOf("_");
                if (separatorIndex != -1)
                {
                    selectedCat1 = int.Parse(category.Substring(0, separatorIndex));
                    var rest = category.Substring(separatorIndex + 1);
                    separatorIndex = rest.IndexOf("_");
                    if (separatorIndex != -1)
                    {
                        selectedCat2 = int.Parse(rest.Substring(0, separatorIndex));
                        rest = rest.Substring(separatorIndex + 1);
                        selectedCat3 = int.Parse(rest);
                    }
                    else
                    {
                        selectedCat2 = int.Parse(rest);
                    }
                }
                else
                {
                    selectedCat1 = int.Parse(category);
                }
            }
            // Nodes are added parent before child, and ParentId repeats the parent's ID string, so
            // the tree can rebuild the hierarchy from the flat list.
            var model = new List<TreeViewModel>();
            foreach (var cat1 in categories1)
            {
                // The deepest selected level is marked Selected and its ancestors Expanded; for
                // "3_7", node "3" is expanded and node "3_7" is selected.
                if (cat1.Code == selectedCat1)
                {
                    if (selectedCat2 != null)
                    {
                        model.Add(new TreeViewModel() { ID = cat1.Code.ToString(), ParentId = null, Text = cat1.Name, Expanded = true });
                    }
                    else
                    {
                        model.Add(new TreeViewModel() { ID = cat1.Code.ToString(), ParentId = null, Text = cat1.Name, Selected = true });
                    }
                }
                else
                {
                    model.Add(new TreeViewModel() { ID = cat1.Code.ToString(), ParentId = null, Text = cat1.Name });
                }
                // Children are matched by their stored Category1 code, so a level-2 row whose
                // parent code has no level-1 row is never added.
                foreach (var cat2 in categories2.Where(c => c.Category1 == cat1.Code))
                {
                    if (cat1.Code == selectedCat1 && cat2.Code == selectedCat2)
                    {
                        if (selectedCat3 != null)
                        {
                            model.Add(new TreeViewModel() { ID = string.Format("{0}_{1}", cat2.Category1, cat2.Code), ParentId = cat2.Category1.ToString(), Text = cat2.Name, Expanded = true });
                        }
                        else
                        {
                            model.Add(new TreeViewModel() { ID = string.Format("{0}_{1}", cat2.Category1, cat2.Code), ParentId = cat2.Category1.ToString(), Text = cat2.Name, Selected = true });
                        }
                    }
                    else
                    {
                        model.Add(new TreeViewModel() { ID = string.Format("{0}_{1}", cat2.Category1, cat2.Code), ParentId = cat2.Category1.ToString(), Text = cat2.Name });
                    }
                    // Level-3 rows must match both parent codes, so a level-2 code reused under
                    // different level-1 parents still attaches each level-3 row only under its own
                    // chain.
                    foreach (var cat3 in categories3.Where(w => w.Category2 == cat2.Code && w.Category1 == cat1.Code))
                    {
                        if (cat1.Code == selectedCat1 && cat2.Code == selectedCat2 && cat3.Code == selectedCat3)
                        {
                            model.Add(new TreeViewModel() { ID = string.Format("{0}_{1}_{2}", cat3.Category1, cat3.Category2, cat3.Code), ParentId = string.Format("{0}_{1}", cat3.Category1, cat3.Category2), Text = cat3.Name, Selected = true });
                        }
                        else
                        {
                            model.Add(new TreeViewModel() { ID = string.Format("{0}_{1}_{2}", cat3.Category1, cat3.Category2, cat3.Code), ParentId = string.Format("{0}_{1}", cat3.Category1, cat3.Category2), Text = cat3.Name });
                        }
                    }
                }
            }
            // DataSourceLoader applies the grid or tree's load options, such as filter, sort and
            // paging, to the in-memory list before it is returned.
            return DataSourceLoader.Load(model, loadOptions);
        }
    }
}
