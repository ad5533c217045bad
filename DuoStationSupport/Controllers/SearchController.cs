/*
 * Serves the search page and the grid data behind it, with session state linking the two.
 * SearchIndex picks the display language, builds the view model and reads back the current search
 * text and type filter from session. SetCookie stores those two values in session, not in cookies.
 * GetSearchResult reads them on each grid load, queries cases and info entries, narrows them by
 * type and hands the list to DataSourceLoader for paging and sorting. A new search therefore shows
 * only after SetCookie has run for it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using DuoStationSupport.Models;
using DuoStationSupport.Models.DataAccess;
using DevExtreme.AspNet.Mvc;
using DevExtreme.AspNet.Data.ResponseModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication;
using System.ComponentModel.DataAnnotations;
using DevExtreme.AspNet.Data;
using Microsoft.Extensions.Configuration;
using DuoStationRepo.Models.ViewModel;
using DuoStationRepo.Models.DataAccess;
using DuoStationRepo.Models.Config;

namespace DuoStationSupport.Controllers
{
    public class SearchController : Controller
    {
        #region Class Connections
        /// <summary>
        /// Four of these layers are built on the DuoSTATION connection string; the language layer
        /// takes the application settings instead.
        /// </summary>
        LanguageDataAccessLayer objLanguage;
        SearchDataAccessLayer objSearch;
        UserDataAccessLayer objUser;
        CustomerDataAccessLayer objCustomer;
        CasesDataAccessLayer objCase;

        private readonly Microsoft.Extensions.Options.IOptionsSnapshot<ApplicationSettings> config;
        private readonly Microsoft.Extensions.Options.IOptionsSnapshot<DatabaseSettings> dbConnection;
        #endregion
        public IConfiguration Configuration { get; }
        /// <summary>
        /// ASP.NET Core creates a controller per request, so every data access layer here is
        /// rebuilt on each request.
        /// </summary>
        public SearchController(Microsoft.Extensions.Options.IOptionsSnapshot<ApplicationSettings> _config, Microsoft.Extensions.Options.IOptionsSnapshot<DatabaseSettings> _dbConnection, IConfiguration _configuration)
        {
            config = _config;
            Configuration = _configuration;
            dbConnection = _dbConnection;

            objLanguage = new LanguageDataAccessLayer(config);
            objSearch = new SearchDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objUser = new UserDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objCustomer = new CustomerDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objCase = new CasesDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
        }

        #region internetexplorer
        /// <summary>
        /// A missing User-Agent header turns into an empty string, so the method returns false
        /// rather than failing.
        /// </summary>
        public bool IsInternetExplorer()
        {
            if (HttpContext.Request.Headers["User-Agent"].ToString().Contains("MSIE") || HttpContext.Request.Headers["User-Agent"].ToString().Contains("Trident"))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region serachindex
        [Route("/search")]
        public IActionResult SearchIndex(string langId = "")
        {
            // The incoming langId is always replaced: by the language cookie when one exists,
            // otherwise by the configured default language.
            if (HttpContext.Request.Cookies["language"] != null)
            {
                langId = HttpContext.Request.Cookies["language"];
            }
            else
            { langId = config.Value.System.DefaultLanguageID; }

            // A language placed in TempData by an earlier request overrides both the cookie and
            // the default for this render.
            if (TempData["language"] != null)
            {
                langId = TempData["language"].ToString();
            }

            SearchingViewModel searchingViewModel = new SearchingViewModel();
            searchingViewModel.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
            searchingViewModel.ReturnUrl = "search/searchindex";
            searchingViewModel.IsInternetExplorer = IsInternetExplorer();
            if (HttpContext.Request.Cookies["ShowNewOrder"] != null && HttpContext.Request.Cookies["ShowNewOrder"] == "true")
            {
                searchingViewModel.ShowNewOrder = true;
            }
            searchingViewModel.DrawerHeight = GetDrawerHeight();
            // When the translation lookup asks for it, the chosen language is saved as a cookie
            // and the flag is cleared before the view sees it.
            if (searchingViewModel.Translations.SetLangCookie)
            {
                HttpContext.Response.Cookies.Append("language", langId);
                searchingViewModel.Translations.SetLangCookie = false;
            }

            searchingViewModel.SearchValue = HttpContext.Session.GetString("SearchValue");
            // int.Parse throws if session holds non-numeric text, since SetCookie stores any
            // non-empty value. Without a stored filter, -1 is used, which GetSearchResult treats
            // as showing all results.
            if (HttpContext.Session.GetString("SearchTypeFilter") != null)
            {
                searchingViewModel.SearchType = int.Parse(HttpContext.Session.GetString("SearchTypeFilter"));
            }
            else
            {
                searchingViewModel.SearchType = -1;
            }

            searchingViewModel.ShowLogin = !HttpContext.User.Identity.IsAuthenticated;
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                searchingViewModel.MyOrganisation = objUser.GetUserOrganisationName(HttpContext.User.Identity.Name);
            }
            // Records this page in a cookie as the return target.
            HttpContext.Response.Cookies.Append("returnUrl", searchingViewModel.ReturnUrl);
            searchingViewModel.Config = config.Value;
            searchingViewModel.CaseIdPrefix = objCase.GetPrefix();
            return View(searchingViewModel);
        }
        #endregion

        #region setCookie
        /// <summary>
        /// A cookie name of "SearchValue" sets the search text, and any other name sets the type
        /// filter. A null or empty value removes the session key, which clears that part of the
        /// search.
        /// </summary>
        public void SetCookie(string cookie, string value)
        {
            if (cookie == "SearchValue")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("SearchValue", value);
                }
                else
                {
                    HttpContext.Session.Remove("SearchValue");
                }

            }
            else
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("SearchTypeFilter", value);
                }
                else
                {
                    HttpContext.Session.Remove("SearchTypeFilter");
                }
            }

        }

        #endregion

        #region Search
        /// <summary>
        /// Both queries run on every grid load, whatever the filter. With no search text in
        /// session, all three lists stay empty and the grid gets zero rows.
        /// </summary>
        public object GetSearchResult(DataSourceLoadOptions loadOptions)
        {
            string search = HttpContext.Session.GetString("SearchValue");

            int searchType = -1;
            if (HttpContext.Session.GetString("SearchTypeFilter") != null)
            {
                searchType = int.Parse(HttpContext.Session.GetString("SearchTypeFilter"));
            }
            List<SearchViewModel> allResults = new List<SearchViewModel>();
            List<SearchViewModel> caseResults = new List<SearchViewModel>();
            List<SearchViewModel> infoResults = new List<SearchViewModel>();


            if (search != null)
            {
                caseResults = objSearch.GetSearchesCases(search).ToList();
                infoResults = objSearch.GetSearchesInfo(search).ToList();
                allResults = caseResults.Concat(infoResults).ToList();
            }

            // The three info types filter infoResults by each row's Type. SEARCH_TYPE_CASE returns
            // only cases. Any other value, including -1, returns the combined list with cases
            // first; for example, 3 cases and 5 info rows give 8 rows.
            if (searchType == (int)InfoType.DS_INFO_TYPE_INFO)
            {
                return DataSourceLoader.Load(infoResults.Where(i => i.Type == (int)InfoType.DS_INFO_TYPE_INFO), loadOptions);
            }
            if (searchType == (int)InfoType.DS_INFO_TYPE_FAQ)
            {
                return DataSourceLoader.Load(infoResults.Where(i => i.Type == (int)InfoType.DS_INFO_TYPE_FAQ), loadOptions);
            }
            if (searchType == (int)InfoType.DS_INFO_TYPE_KB)
            {
                return DataSourceLoader.Load(infoResults.Where(i => i.Type == (int)InfoType.DS_INFO_TYPE_KB), loadOptions);
            }
            if (searchType == SearchDataAccessLayer.SEARCH_TYPE_CASE)
            {
                return DataSourceLoader.Load(caseResults, loadOptions);
            }
            else
            {
                return DataSourceLoader.Load(allResults, loadOptions);
            }

        }
        #endregion
        /// <summary>
        /// Starts at 400 and takes off 40 for each of seven icons not set to BoolParam.True. With
        /// two icons hidden the result is 320, and with all seven hidden it is 120.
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
            if (config.Value.Show.IconInfo != BoolParam.True) { height -= 40; }
            if (config.Value.Show.IconKB != BoolParam.True)
            {
                height -= 40;
            }
            if (config.Value.Show.IconNewCase != BoolParam.True) { height -= 40; }
            if (config.Value.Show.IconSearch != BoolParam.True) { height -= 40; }
            return height;
        }
    }
}
