/*
 * Serves the case pages of the support site and the AJAX endpoints behind them. It covers listing,
 * viewing, creating and updating cases, case events, purchase orders with their items, and
 * documents attached to cases. The constructor builds data-access objects from the configured
 * connection strings and loads the case settings file. Page actions go through GenerateViewModel,
 * which resolves the language, copies the case and works out an AuthLevel from the user's single
 * role claim; list endpoints pass their rows through GetPermittedCases and, for grids, through
 * DevExtreme's DataSourceLoader. State between requests is kept in cookies, session and TempData:
 * language, list filters, page size, the open CaseId, the SelectedType case type and pending order
 * items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using DuoStationRepo.Models;
using DuoStationRepo.Models.Config;
using DuoStationRepo.Models.DataAccess;
using DuoStationRepo.Models.ViewModel;
using DuoStationSupport.Models;
using DuoStationSupport.Models.DataAccess;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace DuoStationSupport.Controllers
{
    /// <summary>
    /// ASP.NET Core creates a new controller for each request, so every field below, including
    /// settingsManager, is rebuilt per request and is not shared between users.
    /// </summary>
    public class CaseController : Controller
    {
        /// <summary>
        /// Data-access objects built once in the constructor. Most take the DuoSTATION connection
        /// string through IConfiguration; objDoc and objCaseEvent take it from DatabaseSettings,
        /// and objLanguage takes the application settings instead.
        /// </summary>
        private CasesDataAccessLayer objCase;
        private DocumentDataAccessLayer objDoc;
        private CaseEventDataAccessLayer objCaseEvent;
        private UserDataAccessLayer objUser;
        private InventoryDataAccessLayer objInv;
        private LanguageDataAccessLayer objLanguage;
        private ServicesDataAccessLayer objService;
        private DeviceDataAccessLayer objDevice;
        private CustomerDataAccessLayer objCustomer;
        private ItServicesDataAccessLayer objItService;
        private ItemDataAccessLayer objItem;
        /// <summary>
        /// Holds the per-case-type settings (status lists, defaults matched on name and
        /// description) loaded from a file under the configured system path. GenerateViewModel and
        /// Error reload it before use.
        /// </summary>
        private dsCasesSettingsManager settingsManager;
        public IConfiguration Configuration { get; }
        /// <summary>
        /// IOptionsSnapshot is resolved per request, so config and dbConnection carry the
        /// configuration values as they stand for this request.
        /// </summary>
        private readonly IOptionsSnapshot<ApplicationSettings> config;
        private readonly IOptionsSnapshot<DatabaseSettings> dbConnection;

        //To keep track of the logs
        private readonly ILogger<CaseController> logger;

        //Constructor
        public CaseController(ILogger<CaseController> _logger, IOptionsSnapshot<ApplicationSettings> _config, IOptionsSnapshot<DatabaseSettings> _dbConnection, IConfiguration _configuration)
        {
            logger = _logger;
            config = _config;
            Configuration = _configuration;
            dbConnection = _dbConnection;

            //Clarify references and create data access classes
            objCase = new CasesDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            // Document and case-event access read the connection string from the bound
            // DatabaseSettings object rather than from the ConnectionStrings section used by the
            // other data-access objects.
            objDoc = new DocumentDataAccessLayer(dbConnection.Value.DuoSTATION);
            objCaseEvent = new CaseEventDataAccessLayer(dbConnection.Value.DuoSTATION);
            objUser = new UserDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objInv = new InventoryDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            // The language layer needs the whole application settings and not a connection string.
            objLanguage = new LanguageDataAccessLayer(config);
            objService = new ServicesDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objDevice = new DeviceDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objCustomer = new CustomerDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objItService = new ItServicesDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objItem = new ItemDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            // Loading happens here so that the settings are filled before any action asks them for
            // status lists or case defaults.
            settingsManager = new dsCasesSettingsManager(config.Value.System.SystemPath);
            settingsManager.LoadFromFile();
        }

        /// <summary>
        /// Returns true when the User-Agent header contains MSIE, which older Internet Explorer
        /// sends, or Trident, the engine token that IE 11 sends without MSIE. A missing header
        /// turns into an empty string, which gives false.
        /// </summary>
        public bool IsInternetExplorer()
        {
            if (HttpContext.Request.Headers["User-Agent"].ToString().Contains("MSIE")||
           HttpContext.Request.Headers["User-Agent"].ToString().Contains("Trident"))
            { // this informtion found here http://msdn.microsoft.com/en-us/library/ms537503.aspx
                return true;
            }
            return false;
        }

        //Set Language and page-content Globally
        private CasesViewModel GenerateViewModel(int caseId = 0)
        {
            // Builds the page model shared by most views: language, case fields for caseId, and
            // the AuthLevel that views use to decide what to show. A caseId of 0 means no case is
            // loaded, and the return URL is then reset to the case index.
            CasesViewModel newData = new CasesViewModel();
           
            // Language precedence is TempData, then the language cookie, then the configured
            // default. For example, cookie X together with TempData Y gives Y.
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
            newData.IsInternetExplorer = IsInternetExplorer();
            newData.CaseId = caseId;
            // The default id is passed along with the chosen one so the language layer has a
            // fallback. When its result comes back with SetLangCookie set, the cookie is written
            // near the end of this method.
            newData.Translations = objLanguage.GetTranslations(langId,config.Value.System.DefaultLanguageID);
            newData.CaseIdPrefix = objCase.GetPrefix();
            newData.Config = config.Value;
            // The file is reloaded on every page build, so edits to the settings file show up
            // without a restart.
            settingsManager.LoadFromFile();
            newData.SettingsManager = settingsManager;
            // Case fields and AuthLevel are filled only for signed-in users; anonymous requests
            // keep the model's default values for both.
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                // Requires exactly one role claim on an authenticated user, because
                // SingleOrDefault throws when there are several. The role letter decides AuthLevel
                // below.
                var authLevel = HttpContext.User.Claims.Where(C => C.Type == ClaimTypes.Role).SingleOrDefault().Value;
                if (caseId != 0)
                {
                    // Fields are copied only when the case exists. Otherwise AssignedTo and
                    // ReportedBy stay null, so only role A reaches level 3 and most other roles
                    // fall to 1 or 0.
                    var myCase = objCase.GetCaseData(caseId);
                    if (myCase != null)
                    {
                        newData.Archived = myCase.CaseArchived;
                        newData.AssignedTo = myCase.CaseAssignedTo;
                        newData.CreatedUser = myCase.CaseCreatedUser;
                        newData.Description = myCase.CaseDescription;
                        newData.Id = myCase.CaseId;
                        newData.Name = myCase.CaseName;
                        newData.Notes = myCase.CaseNotes;
                        newData.ReportedBy = myCase.CaseReportedBy;
                        newData.Status = myCase.CaseStatus;
                        newData.Type = myCase.CaseType;
                        if (myCase.CasePriority.HasValue)
                        {
                            newData.Priority = myCase.CasePriority.Value;
                        }
                        // Organisation holds the customer's name, not its id. It stays null when
                        // an id is set but no customer is found, and becomes an empty string when
                        // the case has no customer id.
                        if (myCase.CaseCustomerId.HasValue)
                        {
                            Customer customer = objCase.GetOrganisation(myCase.CaseCustomerId.Value);
                            if (customer != null)
                            {
                                newData.Organisation = customer.CustomerName;
                            }
                        }
                        else
                        {
                            newData.Organisation = "";
                        }
                        // GroupName actually carries the numeric group id, with 0 standing for no
                        // group.
                        if (myCase.CaseGroupId.HasValue)
                        {
                            newData.GroupName = myCase.CaseGroupId.Value;
                        }
                        else
                        {
                            newData.GroupName = 0;
                        }
                    }
                }
                // The signed-in user's organisation name; D and HD roles compare it with the
                // case's organisation name below.
                newData.MyOrganisation = objUser.GetUserOrganisationName(HttpContext.User.Identity.Name);

                // Per-case access: A gets 3. H gets 3 when assigned or reporter, else 1. D and HD
                // get 3 when assigned or reporter, 2 when the organisation names match, else 1.
                // Any other role gets 1 if it reported the case, else 0. Example: role D viewing a
                // case reported by a colleague in the same organisation gets 2.
                if (authLevel == "A")
                {
                    newData.AuthLevel = 3; //See everything
                }
                else if (authLevel == "H")
                {
                    if (newData.AssignedTo == HttpContext.User.Identity.Name || newData.ReportedBy == HttpContext.User.Identity.Name)
                    {
                        newData.AuthLevel = 3;
                    }
                    else
                    {
                        newData.AuthLevel = 1; //See cases you are assigned to/reported
                    }
                }
                else if (authLevel == "D" || authLevel == "HD")
                {
                    if (newData.AssignedTo == HttpContext.User.Identity.Name || newData.ReportedBy == HttpContext.User.Identity.Name)
                    {
                        newData.AuthLevel = 3;
                    }
                    else if(newData.Organisation == newData.MyOrganisation)
                    {
                        newData.AuthLevel = 2; //See cases in the same work-place
                    }
                    else
                    {
                        newData.AuthLevel = 1; //See cases you are assigned to/reported
                    }
                }
                else if (newData.ReportedBy == HttpContext.User.Identity.Name)
                {
                    newData.AuthLevel = 1; //See cases you are assigned to/reported
                }
                else
                {
                    newData.AuthLevel = 0; //See no cases
                }
            }
            // IsLoggedIn is true for anonymous requests, so ShowLogin is set exactly when nobody
            // is signed in.
            newData.ShowLogin = IsLoggedIn();
            // SplitReturnUrl writes showNewCase into TempData before redirecting. Reading it here
            // marks it for removal, so the flag applies to one page load only.
            if(TempData["showNewCase"] != null)
            {
                newData.ShowNewCase = (bool)TempData["showNewCase"];
            }
            else
            {
                newData.ShowNewCase = false;
            }

            // Only pages without a case (caseId 0) record the case index as the return URL, both
            // in the model and in the returnUrl cookie.
            if (caseId == 0)
            {
                newData.ReturnUrl = "case/caseindex";
                HttpContext.Response.Cookies.Append("returnUrl", newData.ReturnUrl);
            }

            if (newData.Translations.SetLangCookie)
            {
                // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                HttpContext.Response.Cookies.Append("language", langId);
                newData.Translations.SetLangCookie = false; //Don't want to set the same cookie again
            }

            return newData;
        }

        /// <summary>
        /// Case list page, reachable through three routes. routeValue 'new' opens the new-case form
        /// and 'newOrder' the order form. Any other routeValue is parsed as a case id whose details
        /// open over the list; with no routeValue, a query id does the same.
        /// </summary>
        [Route("Case.aspx")]
        [Route("/cases")] //the old way
        [Route("/cases/{routeValue}")] //new way
        public IActionResult CaseIndex(string routeValue = "",string id = "")
        {
            // Starts from the shared model without a case, then clears the three overlay flags so
            // that only the branches below can turn them on.
            CasesViewModel newData = GenerateViewModel(0);
            newData.ShowNewCase = false;
            newData.ShowCaseDetails = false;
            newData.ShowNewOrder = false;
            if (routeValue == "new") //In case we want to create a new Case with the old URL
            {
                newData.ShowNewCase = true;
            }
            else if (routeValue == "newOrder")
            {
                newData.ShowNewOrder = true ;
            }
            else if(routeValue != "") //This is if we are changing from the old to the new url
            {
                newData.ShowCaseDetails = true;
                // int.Parse throws FormatException for a non-numeric segment such as /cases/abc.
                // For /cases/42 the details of case 42 open, titled with its name and tagged with
                // its type number as text.
                newData.CaseDetailsId = int.Parse(routeValue);
                Case myCase = objCase.GetCaseData(newData.CaseDetailsId);
                if (myCase.CaseType.HasValue)
                {
                    newData.CaseDetailsType = myCase.CaseType.Value.ToString();
                }
                else
                {
                    newData.CaseDetailsType = "";
                }
                newData.CaseDetailsTitle = myCase.CaseName;
            }
            else if(routeValue == "" && id != "")
            {
                newData.ShowCaseDetails = true;
                // Same as the route branch, for links that pass the case as ?id= instead of a path
                // segment.
                newData.CaseDetailsId = int.Parse(id);
                Case myCase = objCase.GetCaseData(newData.CaseDetailsId);
                if (myCase.CaseType.HasValue)
                {
                    newData.CaseDetailsType = myCase.CaseType.Value.ToString();
                }
                else
                {
                    newData.CaseDetailsType = "";
                }
                newData.CaseDetailsTitle = myCase.CaseName;
            }

            // The ShowNewOrder cookie, which SubmitItemList sets, overrides the route: 'true'
            // opens the order form and any other value closes it, even after /cases/newOrder.
            if (HttpContext.Request.Cookies["ShowNewOrder"] != null)
            {
                if (HttpContext.Request.Cookies["ShowNewOrder"] == "true")
                {
                    newData.ShowNewOrder = true;
                }
                else
                {
                    newData.ShowNewOrder = false;
                }
            }
            // Grid state is restored from the client: the case filter and status filter come from
            // cookies, the free-text search from session. These are the places SetCookie writes
            // to.
            newData.CaseFilterValue = HttpContext.Request.Cookies["CaseFilterValue"];
            if (HttpContext.Request.Cookies["CaseStatusFilterValue"] !=null)
            {
                // The status filter cookie must hold a number; GetCaseList reads the same cookie
                // as the text '1', '2' or '3'.
                newData.StatusFilterValue = int.Parse(HttpContext.Request.Cookies["CaseStatusFilterValue"]);
            }
            if (HttpContext.Session.GetString("CaseSearchValue") != null)
            {
                newData.CaseSearchValue = HttpContext.Session.GetString("CaseSearchValue");
            }
            // The grid shows 10 rows per page unless the PageSize cookie holds another number.
            newData.PageSize = 10;
            if (HttpContext.Request.Cookies["PageSize"] != null)
            {
                newData.PageSize = int.Parse(HttpContext.Request.Cookies["PageSize"]);
            }

            // The drawer starts at 400 and loses 40 for each of the seven menu icons that is not
            // turned on. For example, two hidden icons give 320, and all seven hidden give 120.
            newData.DrawerHeight = 400;
            if(config.Value.Show.IconCases != BoolParam.True)
            {
                newData.DrawerHeight = newData.DrawerHeight - 40;
            }
            if (config.Value.Show.IconDevices != BoolParam.True)
            {
                newData.DrawerHeight = newData.DrawerHeight - 40;
            }
            if (config.Value.Show.IconFAQ != BoolParam.True)
            {
                newData.DrawerHeight = newData.DrawerHeight - 40;
            }
            if (config.Value.Show.IconInfo != BoolParam.True)
            {
                newData.DrawerHeight = newData.DrawerHeight - 40;
            }
            if (config.Value.Show.IconKB != BoolParam.True)
            {
                newData.DrawerHeight = newData.DrawerHeight - 40;
            }
            if (config.Value.Show.IconNewCase != BoolParam.True)
            {
                newData.DrawerHeight = newData.DrawerHeight - 40;
            }
            if (config.Value.Show.IconSearch != BoolParam.True)
            {
                newData.DrawerHeight = newData.DrawerHeight - 40;
            }

        // Replaces the per-case AuthLevel from GenerateViewModel with a list-level value that
        // matches GetPermittedCases: A and HD see all (3), D its organisation (2), H its own cases
        // (1), others none (0).
        if (HttpContext.User.Identity.IsAuthenticated)
            {
                var authLevel = HttpContext.User.Claims.Where(C => C.Type == ClaimTypes.Role).SingleOrDefault().Value;

                if (authLevel == "A" || authLevel == "HD")
                {
                    newData.AuthLevel = 3; //See everything
                }
                else if (authLevel == "H")
                {
                    newData.AuthLevel = 1;//See cases you are assigned to/reported
                }
                else if (authLevel == "D")
                {
                    newData.AuthLevel = 2; //See cases in the same work-place
                }
                else
                {
                    newData.AuthLevel = 0; //See no cases
                }
            }
            else
            {
                // Anonymous visitors get the login prompt and none of the overlays, whatever the
                // route asked for.
                newData.ShowLogin = true;
                newData.ShowCaseDetails = false;
                newData.ShowNewCase = false;
                newData.ShowNewOrder = false;
            }

            return View(newData);
        }

       
        
        /// <summary>
        /// Full details page for one case. It stores the id in the CaseId cookie, which
        /// SubmitItemList, CaseDetailsItems, UpdateCaseItems and ClearOrderCookies read to know
        /// which case an order step belongs to.
        /// </summary>
        [Route("/case/caseDetails/{caseId}")]
        public IActionResult CaseDetails(int caseId)
        {
            var model = new CaseDetailsViewModel();

            HttpContext.Response.Cookies.Append("CaseId", caseId.ToString());

            var cvm = GenerateViewModel(caseId);
            // The case is loaded again for fields GenerateViewModel does not copy: service, calc
            // date, categories and the unique id used for documents.
            Case theCase = objCase.GetCaseData(caseId);
           
            //Old
            model.CaseId = cvm.CaseId;
            model.AssignedTo = cvm.AssignedTo;
            model.CreatedUser = cvm.CreatedUser;
            model.Description = cvm.Description;
            model.CaseGroup = cvm.GroupName;
            model.Name = cvm.Name;
            // GenerateViewModel keeps only the organisation name, so the id is found again by that
            // name. Organisation stays unset when no customer carries that name.
            Customer customer = objCustomer.GetCustomerDataByName(cvm.Organisation);
            if (customer != null)
            {
                model.Organisation = customer.CustomerId;
            }
            model.IsInternetExplorer = cvm.IsInternetExplorer;
            model.ReportedBy = cvm.ReportedBy;
            model.Services = cvm.Services;
            model.Config = cvm.Config;
            model.AuthLevel = cvm.AuthLevel;
            model.SettingsManager = cvm.SettingsManager;
            model.Translations = cvm.Translations;

            //New
            if (theCase.CaseServiceId.HasValue)
            {
                model.Service = theCase.CaseServiceId.Value;
            }
          
            if (cvm.Type.HasValue)
            {
                model.Type = cvm.Type;
                // Status settings depend on the case type, so the view can offer only the statuses
                // configured for that type.
                model.StatusSettings = settingsManager.GetSettingsByCaseType(cvm.Type.Value);
            }
            if (theCase.CasePriority.HasValue)
            {
                model.Priority = theCase.CasePriority;
            }
            if (cvm.Status.HasValue)
            {
                model.Status = cvm.Status;
            }
            if (theCase.CaseCalcDate.HasValue)
            {
                // Dates are written in UTC throughout this controller, so CalcDate is turned back
                // into server local time for display.
                model.CalcDate = theCase.CaseCalcDate.Value.ToLocalTime();
            }
            model.CaseEvents = objCaseEvent.GetCaseEventDataByCaseID(caseId);
            model.CaseIdPrefix = cvm.CaseIdPrefix;

            // Only the first device linked to the case is shown; DeviceName holds its inventory
            // id.
            CaseDevice caseDevice = objCase.GetCaseDevices().Where(D => D.CaseId == caseId).FirstOrDefault();
            if (caseDevice != null)
            {
                if (caseDevice.CaseDeviceInventoryId != null)
                {
                    model.DeviceName = caseDevice.CaseDeviceInventoryId.Value;
                }
            }
            // Preselected node for the organisation picker. Its ID and ParentId use the same
            // string forms that GetOrganisationTree builds, so the view can match the node in that
            // tree.
            model.OrganisationObject = new TreeViewModel();
            if (theCase.CaseCustomerId != null)
            {
                model.OrganisationId = theCase.CaseCustomerId.ToString();
                model.OrganisationObject.ID = theCase.CaseCustomerId.ToString();
                Customer org = objCustomer.GetCustomerData(theCase.CaseCustomerId.Value);
                model.OrganisationObject.Selected = true;
                
                if (org != null)
                {
                    if(org.CustomerParentId != null)
                    {
                        model.OrganisationObject.ParentId = org.CustomerParentId.Value.ToString();
                    }
                }
            }
            // The category node id follows GetCategoryTree's format '1', '1_2' or '1_2_3', with
            // ParentId one level up. Each deeper level overwrites the one before, so the deepest
            // set level wins. Example: categories 4, 7 and 2 give ID '4_7_2' and ParentId '4_7'.
            model.CategoryObject = new TreeViewModel();
            if (theCase.CaseCategory1 != null)
            {
                model.CategoryLevel1 = theCase.CaseCategory1;
                model.CategoryObject.ID = theCase.CaseCategory1.Value.ToString();
                model.CategoryObject.Selected = true;
            }
            if (theCase.CaseCategory2 != null)
            {
                model.CategoryLevel2 = theCase.CaseCategory2;
                model.CategoryObject.ID = theCase.CaseCategory1.Value + "_" + theCase.CaseCategory2.Value;
                model.CategoryObject.ParentId = theCase.CaseCategory1.Value.ToString();
                model.CategoryObject.Selected = true;

            }
            if (theCase.CaseCategory3 != null)
            {
                model.CategoryLevel3 = theCase.CaseCategory3;
                model.CategoryObject.ID = theCase.CaseCategory1.Value + "_" + theCase.CaseCategory2.Value + "_" + theCase.CaseCategory3.Value;
                model.CategoryObject.ParentId = theCase.CaseCategory1.Value + "_" + theCase.CaseCategory2.Value;
                model.CategoryObject.Selected = true;
            }
            // Readable category path built from the three levels; it is used both as CategoryId
            // and as the node text.
            model.CategoryId = objCase.GetCategoryText(model.CategoryLevel1, model.CategoryLevel2, model.CategoryLevel3);
            model.CategoryObject.Text = model.CategoryId;
            
            //Format Id
            model.IdFormatted = FormatId(caseId, cvm.CaseIdPrefix);

            // Links are matched on the case's unique id rather than its numeric id. Every document
            // link is loaded and then filtered in memory.
            var docLinks = objDoc.GetAllCaseDocLinks().Where(D => D.DocLinkLinkId == theCase.CaseUniqueId).ToList(); //Actually getting the document links
            var viewModels = new List<DocumentViewModel>();
            foreach (var item in docLinks)
            {
                Document doc = objDoc.GetDocumentData(item.DocLinkDocumentId);
                // The file type is the text after the last dot of the stored path, so 'a1b2.pdf'
                // gives 'pdf'. With no dot, LastIndexOf returns -1 and the whole path comes back.
                string suffix = doc.DocumentPath.Substring(doc.DocumentPath.LastIndexOf(".")+1);
                viewModels.Add(new DocumentViewModel
                {
                    DocumentPath = doc.DocumentPath,
                    DocumentId = doc.DocumentId,
                    DocumentName = doc.DocumentName,
                    DocumentFileType = suffix
                });
            }
            model.Documents = viewModels;
            return View(model);

        }
        /// <summary>
        /// Builds the display id: prefix, '#', then the number padded on the left with zeros to six
        /// digits. Prefix 'C' and id 42 give 'C#000042'; ids of six or more digits are neither
        /// padded nor cut.
        /// </summary>
        public string FormatId(int id, string prefix)
        {
            string ID = prefix + "#";
            for (int i = 6; i > id.ToString().Length; i--) //Formatting to 6 signs similar to Duo4WIN
            {
                ID = ID + "0";
            }
            ID = ID + id.ToString();
            return ID;
        }
        
        /// <summary>
        /// Joins category parts with underscores, in the same form as the tree ids. cat3 is used
        /// only when cat2 is present, so ('1', null, '3') gives '1'.
        /// </summary>
        public string ConcatCategories(string cat1, string cat2, string cat3)
        {
            string retString = cat1;
            if (cat2 != null)
            {
                retString = retString + "_" + cat2;
                if (cat3 != null)
                {
                    retString = retString + "_" + cat3;
                }
            }
            return retString;
        }

        /// <summary>
        /// Returns true when the request is not authenticated. Callers store the result as
        /// ShowLogin, so true means the login prompt should show.
        /// </summary>
        public bool IsLoggedIn()
        {
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Renders the new-case form. A posted submission is reused so entered values survive, and
        /// any langId argument is overwritten by the cookie or the default.
        /// </summary>
        public IActionResult NewCase(AddCaseViewModel submission = null, string langId = "")
        {
            AddCaseViewModel viewModel = new AddCaseViewModel();
           
            if (submission != null)
            {
                viewModel = submission;
            }
            if (HttpContext.Request.Cookies["language"] != null)
            {
                langId = HttpContext.Request.Cookies["language"];
            }
            else
            {
                langId = config.Value.System.DefaultLanguageID;
            }
            viewModel.Translations = objLanguage.GetTranslations(langId,config.Value.System.DefaultLanguageID);
            viewModel.ShowLogin = IsLoggedIn();
            viewModel.Config = config.Value;
            viewModel.SettingsManager = settingsManager;
            viewModel.IsInternetExplorer = IsInternetExplorer();
            if (viewModel.Translations.SetLangCookie)
            {
                // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                HttpContext.Response.Cookies.Append("language", langId);
                viewModel.Translations.SetLangCookie = false; //Don't want to set the same cookie again
            }
           
            
            return View(viewModel);
        }
        /// <summary>
        /// Creates a case from the form and returns its id, or 0 when a required field is missing.
        /// Fields the user left empty are filled from case settings matched on name and
        /// description. Each NewCase.Use option set to 2 makes its field mandatory.
        /// </summary>
        public int CreateCase(AddCaseViewModel submission)
        {

            try
            {
                // The reporter's user record supplies the case's customer and the change-log user
                // name; a chosen device below can replace that customer.
                User user = objUser.GetUserDataByName(submission.ReportedBy,"");
                // Timestamps are stored in UTC; display code converts them back with ToLocalTime.
                Case myCase = new Case
                {
                    CaseAssignedTo = submission.AssignedTo,
                    CaseDescription = submission.Description,
                    CaseCreatedUser = submission.CreatedUser,
                    CaseCreatedDate = DateTime.Now.ToUniversalTime(),
                    CaseReportedDate = DateTime.Now.ToUniversalTime(),
                    CaseReportedBy = submission.ReportedBy,
                    CaseNotify = submission.MailNotice,
                    CaseName = submission.Name,
                    CasePriority = submission.Priority,
                    CaseType = submission.Type,
                    CaseServiceId = submission.Service,
                    CaseGroupId = submission.CaseGroup,
                    CaseCategory1 = submission.CategoryLevel1,
                    CaseCategory2 = submission.CategoryLevel2,
                    CaseCategory3 = submission.CategoryLevel3
                };
                //Change Log
                dsChangeLogCase logger = new dsChangeLogCase();
                // The change log writes to the same database. It is filled in now but written only
                // after the case is added, once its id is known, and only when ShouldLog allows.
                logger.ConnectionString = dbConnection.Value.DuoSTATION;
                if (user != null) //Maybe we could have a feature that adds all the information if there is a logged in user
                {
                    myCase.CaseCustomerId = user.UserCustomerId;
                    logger.UserName = user.UserLoginName;
                }
                else
                {
                    logger.UserName = User.Identity.Name;
                }
                Inventory inv = new Inventory();
                // A chosen device sets the case's customer to the device's owner, overriding the
                // reporter's customer. Without a device, inv stays an empty Inventory.
                if (submission.DeviceName != System.Guid.Empty)
                {
                    inv = objInv.GetInventoryData(submission.DeviceName);
                    myCase.CaseCustomerId = inv.InventoryCustomerId;
                }
                bool createCase = true;
                // Fallback for a posted model without translations. An empty langId is passed and
                // the language layer works from the default id; the labels appended below need
                // these translations.
                if (submission.Translations == null)
                {
                    string langId = "";
                    submission.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
                    if (submission.Translations.SetLangCookie)
                    {
                        // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                        HttpContext.Response.Cookies.Append("language", langId);
                        submission.Translations.SetLangCookie = false; //Don't want to set the same cookie again
                    }
                }
                if (submission.Config == null)
                {
                    submission.Config = config.Value;
                }
                if(submission.SettingsManager == null)
                {
                    submission.SettingsManager = settingsManager;
                }
                if (submission.ReturnUrl == "" || submission.ReturnUrl == null)
                {
                    submission.ReturnUrl = "home/index";
                }
                // Phone number and organisation have no column of their own here, so they are
                // appended to the description under their translated labels. The organisation is
                // written as its Guid.
                if(submission.PhoneNumber != null && submission.PhoneNumber != "")
                {
                    myCase.CaseDescription = myCase.CaseDescription + "\n\n" + submission.Translations.AddCase_PhoneNumberLabel + ":\n" + submission.PhoneNumber;
                }

               if(submission.Organisation != System.Guid.Empty)
                {
                    myCase.CaseDescription = myCase.CaseDescription + "\n\n" + submission.Translations.AddCase_OrganisationLabel + ":\n" + submission.Organisation.ToString();
                }

                // A case without a name is never created. createCase gathers every check so that
                // all rules are evaluated before the single decision below.
                if (submission.Name == null || submission.Name == "")
                {
                    createCase = false;
                }

          
                // Case settings matched on name and description fill only fields that are still
                // empty, and negative setting values mean unset. CaseStatus is never taken from
                // the form, so a new case gets a status only from these settings.
                dsCaseSettings cs = settingsManager.GetCaseSettings(submission.Name, submission.Description);
                if (cs != null)
                {
                    if (cs.CaseStatus >= 0)
                    {
                        if (myCase.CaseStatus == null)
                        {
                            myCase.CaseStatus = (byte)cs.CaseStatus;
                        }
                    }
                    if (cs.CaseType >= 0)
                    {
                        if (myCase.CaseType == null)
                        {
                            myCase.CaseType = (byte)cs.CaseType;
                        }
                    }
                    if (cs.CaseGroupID >= 0)
                    {
                        if (myCase.CaseGroupId == null)
                        {
                            myCase.CaseGroupId = cs.CaseGroupID;
                        }
                    }
                    // Assignment from settings applies only when both the setting has a name and
                    // the form left it empty.
                    if (!string.IsNullOrEmpty(cs.CaseAssignedTo) && string.IsNullOrEmpty(myCase.CaseAssignedTo))
                    {
                        myCase.CaseAssignedTo = cs.CaseAssignedTo;
                    }
                    if (cs.CaseCategory1 >= 0)
                    {
                        if (myCase.CaseCategory1 == null)
                        {
                            myCase.CaseCategory1 = (byte)cs.CaseCategory1;
                        }
                    }
                    if (cs.CaseCategory2 >= 0)
                    {
                        if (myCase.CaseCategory2 == null)
                        {
                            myCase.CaseCategory2 = (byte)cs.CaseCategory2;
                        }
                    }
                    if (cs.CaseCategory3 >= 0)
                    {
                        if (myCase.CaseCategory3 == null)
                        {
                            myCase.CaseCategory3 = (byte)cs.CaseCategory3;
                        }
                    }
                }
                // Decided after the settings are applied, because type and status may both come
                // from them. If either is still null, no change log is written.
                bool shouldLog = ShouldLog(myCase.CaseType, myCase.CaseStatus);

                // A Use option equal to 2 makes the form field mandatory; other values leave it
                // optional. The checks read the submission, not the filled-in case, so a type
                // supplied only by settings does not satisfy UseCaseType 2.
                if (config.Value.NewCase.UseCaseType == 2)
                {
                    if (submission.Type == null)
                    {
                        createCase = false;
                    }
                }
                if (config.Value.NewCase.UseCaseGroup == 2)
                {
                    if (submission.CaseGroup == null)
                    {
                        createCase = false;
                    }
                }
                if (config.Value.NewCase.UseTelephone == 2)
                {
                    if (submission.PhoneNumber == null || submission.PhoneNumber == "")
                    {
                        createCase = false;
                    }
                }

                if (config.Value.NewCase.UseCaseService == 2)
                {
                    if (submission.Service == System.Guid.Empty)
                    {
                        createCase = false;
                    }
                }
                if (config.Value.NewCase.UseCaseCategory == 2)
                {
                    if (submission.CategoryLevel1 == null)
                    {
                        createCase = false;
                    }
                }
                if (config.Value.NewCase.UseOrganisation == 2)
                {
                    if (submission.Organisation == System.Guid.Empty)
                    {
                        createCase = false;
                    }
                }
                if (config.Value.NewCase.UseReportedBy == 2)
                {
                    if(submission.ReportedBy == null || submission.ReportedBy == "")
                    {
                        createCase = false;
                    }
                }
                if (config.Value.NewCase.UseCasePriority == 2)
                {
                    // With a mandatory priority, the explicit 'none' priority counts as missing.
                    if (submission.Priority == (short)CasePriority.DS_CASE_PRIO_NONE)
                    {
                        createCase = false;
                    }
                }
                if (config.Value.NewCase.UseDeviceName == 2)
                {
                    if (submission.DeviceName == System.Guid.Empty)
                    {
                        createCase = false;
                    }
                }

                if (myCase != null)
                {
                    if (createCase)
                    {
                        // AddCase returns the new id, which the change log records before it is
                        // written.
                        var resultCaseId = objCase.AddCase(myCase);
                        logger.CaseID = resultCaseId;
                        if (shouldLog)
                        {
                            logger.Log();
                        }
                        string group = null;
                        if(myCase.CaseGroupId != null)
                        {
                            group = objCase.GetCaseGroupName(myCase.CaseGroupId.Value);
                        }
                        // The device link stores the inventory name and the case group name. It is
                        // saved only when a device was chosen; otherwise inv is still the empty
                        // Inventory made above.
                        CaseDevice caseDevice = new CaseDevice
                        {
                            CaseId = resultCaseId,
                            CaseDeviceInventoryId = submission.DeviceName,
                            CaseDeviceName = inv.InventoryName,
                            CaseDeviceGroup = group
                        };

                        if (submission.DeviceName != System.Guid.Empty)
                        {
                            objCase.AddCaseDevice(caseDevice);
                        }

                        return myCase.CaseId;
                    }
                }
                // On rejection the submission is flagged to reopen the form, and 0 tells the
                // caller that nothing was created.
                submission.ShowNewCase = true;
                return 0; //Same as false
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Shows one case event for editing. An unknown id returns 404; otherwise the parent case's
        /// page model provides access level, translations and the id prefix.
        /// </summary>
        [Route("/caseEventDetails/{caseEventId}")]
        public IActionResult CaseEventDetails(int caseEventId)
        {
            NewCaseEventViewModel submission = new NewCaseEventViewModel();
            CaseEvent caseEvent = objCaseEvent.GetCaseEventDataByID(caseEventId).FirstOrDefault();
            if(caseEvent != null)
            {
                var cvm = GenerateViewModel(caseEvent.CaseId);
                submission.Services = cvm.Services;
                submission.Config = cvm.Config;
                submission.AuthLevel = cvm.AuthLevel;
                submission.SettingsManager = cvm.SettingsManager;
                submission.Translations = cvm.Translations;
                submission.CaseIdPrefix = cvm.CaseIdPrefix;
            }
            else
            {
                return NotFound();
            }
            
            submission.Id = caseEventId;
            submission.Config = config.Value;
            submission.CaseId = caseEvent.CaseId;
            submission.CreatedBy = caseEvent.CaseEventCreatedUser;
            submission.Text = caseEvent.CaseEventText;
            if(caseEvent.CaseEventTime != null)
            {
                // The stored event time is narrowed to short for the form.
                submission.Time = (short)caseEvent.CaseEventTime.Value;
            }
            if (caseEvent.CaseEventType != null)
            {
                submission.Type = caseEvent.CaseEventType.Value;
            }

            return View(submission);
        }


        /// <summary>
        /// Renders the event list of a case. Its model mirrors CaseDetails but leaves out devices,
        /// categories and documents.
        /// </summary>
        [Route("/caseEvents/{caseId}")]
        public IActionResult CaseEvent(CaseDetailsViewModel submission = null, int caseId = 0)
        {
            if (submission.Translations == null) //IE work-around
            {
                string langId = "";
               
                submission.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
                if (submission.Translations.SetLangCookie)
                {
                    // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                    HttpContext.Response.Cookies.Append("language", langId);
                    submission.Translations.SetLangCookie = false; //Don't want to set the same cookie again
                }
            }
            var model = new CaseDetailsViewModel();

            // The case id comes from the route; GenerateViewModel computes this user's AuthLevel
            // for that case.
            var cvm = GenerateViewModel(caseId);
            Case theCase = objCase.GetCaseData(caseId);

            //Old
            model.CaseId = cvm.CaseId;
            model.AssignedTo = cvm.AssignedTo;
            model.CreatedUser = cvm.CreatedUser;
            model.Description = cvm.Description;
            model.CaseGroup = cvm.GroupName;
            model.Name = cvm.Name;
            Customer customer = objCustomer.GetCustomerDataByName(cvm.Organisation);
            if (customer != null)
            {
                model.Organisation = customer.CustomerId;
            }
            model.ReportedBy = cvm.ReportedBy;
            model.Services = cvm.Services;
            model.Config = config.Value;
            model.AuthLevel = cvm.AuthLevel;
            model.SettingsManager = cvm.SettingsManager;
            model.Translations = cvm.Translations;
            model.CaseIdPrefix = cvm.CaseIdPrefix;


            //New
            if (theCase.CaseServiceId.HasValue)
            {
                model.Service = theCase.CaseServiceId.Value;
            }

            if (cvm.Type.HasValue)
            {
                model.Type = cvm.Type;
                model.StatusSettings = settingsManager.GetSettingsByCaseType(cvm.Type.Value);
            }
            if (theCase.CasePriority.HasValue)
            {
                model.Priority = theCase.CasePriority;
            }
            if (cvm.Status.HasValue)
            {
                model.Status = cvm.Status;
            }
            if (theCase.CaseCalcDate.HasValue)
            {
                model.CalcDate = theCase.CaseCalcDate.Value.ToLocalTime();
            }
            // Events come in data-layer order; getCaseEventList returns the same events newest
            // first.
            model.CaseEvents = objCaseEvent.GetCaseEventDataByCaseID(caseId);

            return View(model); 
        }
        /// <summary>
        /// Turns 'controller/action' or 'controller/action/id' into a redirect and puts the three
        /// overlay flags into TempData for the next page. Example: 'case/caseindex/42' redirects to
        /// CaseIndex on Case with id 42. The string needs at least one slash.
        /// </summary>
        private IActionResult SplitReturnUrl(string returnUrl, bool loginShow, bool newCaseShow,bool newOrderShow)
        {
            var controllerName = returnUrl.Split("/").First();
            var actionName = returnUrl.Split("/").ElementAt(1);
            TempData["showNewCase"] = newCaseShow;
            TempData["showLogin"] = loginShow;
            TempData["showNewOrder"] = newOrderShow;
            if (returnUrl.Split("/").Length == 3)
            {
                var reqId = returnUrl.Split("/").ElementAt(2);
                return RedirectToAction(actionName, controllerName, new { id = reqId });
            }
            else
            {
                return RedirectToAction(actionName, controllerName);
            }
        }

        /// <summary>
        /// Form for adding an event to a case. Like NewCase, it reuses the posted model and takes
        /// the language from the cookie or the default.
        /// </summary>
        [Route("/newCaseEvent/{caseId}")]
        public IActionResult NewCaseEvent(NewCaseEventViewModel submission = null, string langId = "")
        {
            NewCaseEventViewModel viewModel = new NewCaseEventViewModel();
           

            if(submission != null)
            {
                viewModel = submission;
            }
            if (HttpContext.Request.Cookies["language"] != null)
            {
                langId = HttpContext.Request.Cookies["language"];
            }
            else
            {
                langId = config.Value.System.DefaultLanguageID;
            }
            viewModel.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
            viewModel.ShowLogin = IsLoggedIn();
            viewModel.Config = config.Value;
            viewModel.SettingsManager = settingsManager;
            if (viewModel.Translations.SetLangCookie)
            {
                // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                HttpContext.Response.Cookies.Append("language", langId);
                viewModel.Translations.SetLangCookie = false; //Don't want to set the same cookie again
            }

            return View(viewModel);
        }
        /// <summary>
        /// Stores a new event built from the posted text, author, time, type and case, with status
        /// 0 and the current UTC time, and returns true. Missing translations, config, settings and
        /// return URL on the submission are filled in first.
        /// </summary>
        public bool CreateCaseEvent(NewCaseEventViewModel submission)
        {
            
            try
            {
                // The author's user record is looked up by the posted CreatedBy name.
                User user = objUser.GetUserDataByName(submission.CreatedBy, "");
                CaseEvent caseEvent = new CaseEvent
                {
                    CaseEventText = submission.Text,
                    CaseEventCreatedUser = submission.CreatedBy,
                    CaseEventTime = submission.Time,
                    CaseEventType = submission.Type,
                    CaseId = submission.CaseId,
                    CaseEventCreatedDate = DateTime.Now.ToUniversalTime(),
                    CaseEventStatus = 0,
                    CaseEventWeb = true //To get it to leave the notification bubble
                };
                bool createCaseEvent = true;

                if (submission.Translations == null)
                {
                    string langId = "";
                    submission.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
                    if (submission.Translations.SetLangCookie)
                    {
                        // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                        HttpContext.Response.Cookies.Append("language", langId);
                        submission.Translations.SetLangCookie = false; //Don't want to set the same cookie again
                    }
                }
                if (submission.Config == null)
                {
                    submission.Config = config.Value;
                }
                if (submission.SettingsManager == null)
                {
                    submission.SettingsManager = settingsManager;
                }
                if (submission.ReturnUrl == "" || submission.ReturnUrl == null)
                {
                    submission.ReturnUrl = "home/index";
                }

                if (caseEvent != null)
                {
                    if (createCaseEvent)
                    {
                        objCaseEvent.AddCaseEvent(caseEvent);

                        return true;
                    }
                }
                return false;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Overwrites the text, type and time of an existing event. Returns true only when the
        /// update reports a non-zero result; an unknown id or any exception gives false.
        /// </summary>
        public bool UpdateCaseEvent(NewCaseEventViewModel submission)
        {
            try
            {
                CaseEvent caseEvent = objCaseEvent.GetCaseEventDataByID(submission.Id).FirstOrDefault();
                if (caseEvent != null)
                {
                    caseEvent.CaseEventText = submission.Text;
                    caseEvent.CaseEventType = submission.Type;
                    caseEvent.CaseEventTime = submission.Time;
                    var result = objCaseEvent.UpdateCase(caseEvent);
                    if (result == 0)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Error page, never cached. It resolves language and settings the same way
        /// GenerateViewModel does, and shows the current Activity id or else the request's trace
        /// identifier.
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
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

            var model = new ErrorViewModel
            {
                RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier,
                Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID)
            };
            model.Config = config.Value;
            settingsManager.LoadFromFile();
            model.SettingsManager = settingsManager;
            return View(model);
        }

        #region Api Calls

        /// <summary>
        /// Returns the permitted cases, narrowed first by the CaseFilterValue cookie and then by
        /// the CaseStatusFilterValue cookie. Unknown or missing values leave the list as it is.
        /// </summary>
        [HttpGet]
        public IEnumerable<CaseViewModel> GetCaseList(string user, string organisation)
        {
            List<CaseViewModel> caseList = GetPermittedCases(objCase.GetAllCases("").ToList());
            var cookie = HttpContext.Request.Cookies["CaseFilterValue"];

            switch (cookie)
            {
                // alt1 matches any role of the user, alt2 the reporter, alt3 the assignee, alt4
                // unassigned cases (an empty string, not null), alt5 assigned to the user or
                // unassigned, and alt7 the same organisation name. There is no alt6 branch, so
                // alt6 falls to default.
                case "alt1":
                    caseList = caseList.Where(C => C.ReportedBy == user || C.CreatedUser == user || C.AssignedTo == user).ToList();
                    break;
                case "alt2":
                    caseList = caseList.Where(C => C.ReportedBy == user).ToList();
                    break;
                case "alt3":
                    caseList = caseList.Where(C => C.AssignedTo == user).ToList();
                    break;
                case "alt4":
                    caseList = caseList.Where(C => C.AssignedTo == "").ToList();
                    break;
                case "alt5":
                    caseList = caseList.Where(C => C.AssignedTo == user || C.AssignedTo == "").ToList();
                    break;
                case "alt7":
                    caseList = caseList.Where(C => C.Organisation == organisation).ToList();
                    break;
                default:
                    break;
            }

            var statusCookie = HttpContext.Request.Cookies["CaseStatusFilterValue"];

            // The status groups depend on the numeric order of CaseStatus. '1' is the range new
            // through waiting, '2' is paused or postponed, '3' is the range cancelled through not
            // approved.
            switch (statusCookie)
            {
                case "1":
                    caseList = caseList.Where(C => C.Status >= (byte)CaseStatus.DS_CASE_STATUS_NEW && C.Status <= (byte)CaseStatus.DS_CASE_STATUS_WAITING).ToList();
                    break;
                case "2":
                    caseList = caseList.Where(C => C.Status == (byte)CaseStatus.DS_CASE_STATUS_PAUSED || C.Status == (byte)CaseStatus.DS_CASE_STATUS_POSTPONED).ToList();
                    break;
                case "3":
                    caseList = caseList.Where(C => C.Status >= (byte)CaseStatus.DS_CASE_STATUS_CANCELLED && C.Status <= (byte)CaseStatus.DS_CASE_STATUS_NOTAPPROVED).ToList();
                    break;
                default:
                    break;
            }
            return caseList;
        }
		
        /// <summary>
        /// Server-side paging for the grid. DevExtreme sends Skip as a row offset, which is divided
        /// by Take to get a page number: Skip 30 with Take 10 asks for page 3. With Take 0 the page
        /// stays 0.
        /// </summary>
        [HttpGet]
        public object GetCases(DataSourceLoadOptions loadOptions)
        {
            int take = loadOptions.Take;
            int skip = 0;
            if (loadOptions.Take > 0)
            {
                skip = loadOptions.Skip / loadOptions.Take;
            }
            List<SortingViewModel> sortList = new List<SortingViewModel>();
            if (loadOptions.Sort != null)
            {
                foreach (SortingInfo item in loadOptions.Sort)
                {
                    // Column names are lowercased before they reach the data layer.
                    sortList.Add(new SortingViewModel { ColumnName = item.Selector.ToLower(), IsDescending = item.Desc });
                }
            }
            // Called twice: once for the page rows and once with the count flag for the total.
            // Both results go through the same permission filter, and Count is the number of rows
            // the second call keeps.
            List<CaseViewModel> cases = GetPermittedCases(objCase.GetCases(take, skip, 0, sortList, HttpContext.User.Identity.Name, false).ToList());
            int count = GetPermittedCases(objCase.GetCases(take, skip, 0, sortList, HttpContext.User.Identity.Name,true).ToList()).Count();
            return new { Cases = cases ,Count = count };
        }

        [HttpGet]
        public IEnumerable<CaseViewModel> GetAllCases()
        {
            return GetPermittedCases(objCase.GetAllCases("").ToList());
        }

        /// <summary>
        /// The cases the signed-in user may list, by the access levels of CaseIndex: all for A and HD,
        /// the ones they reported or handle for H, their organisation's for D, none for others.
        /// </summary>
        private List<CaseViewModel> GetPermittedCases(List<CaseViewModel> caseList)
        {
            // Anonymous requests keep an empty role and so get an empty list.
            string authLevel = "";
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                authLevel = HttpContext.User.Claims.Where(C => C.Type == ClaimTypes.Role).SingleOrDefault().Value;
            }
            string userName = HttpContext.User.Identity.Name;
            if (authLevel == "A" || authLevel == "HD")
            {
                return caseList;
            }
            else if (authLevel == "H")
            {
                return caseList.Where(C => C.ReportedBy == userName || C.AssignedTo == userName).ToList();
            }
            else if (authLevel == "D")
            {
                // D users are matched by organisation name, not id, the same comparison
                // GenerateViewModel makes.
                string myOrganisation = objUser.GetUserOrganisationName(userName);
                return caseList.Where(C => C.Organisation == myOrganisation).ToList();
            }
            return new List<CaseViewModel>();
        }

        /// <summary>
        /// Loads every service and keeps those whose inventory id matches.
        /// </summary>
        [HttpGet]
        public IEnumerable<Service> GetServices(System.Guid inventoryId)
        {
            return objService.GetAllServices().Where(s => s.ServiceInventoryId == inventoryId);
        }

        /// <summary>
        /// Saves edits from the details form. A status change adds an automatic event when that
        /// status has Log set in the list getConfigList picks from the SelectedType cookie.
        /// Category levels 2 and 3 sent as 0 are stored as null. Returns false when the update
        /// count is 0 or anything throws.
        /// </summary>
        public bool UpdateCase(CaseDetailsViewModel submission)
        {
            try
            {
                Case theCase = objCase.GetCaseData(submission.CaseId);
                List<dsCaseStatus> statusConfigList = getConfigList();

                if (theCase != null)
                {
                    theCase.CaseName = submission.Name;
                    theCase.CaseReportedBy = submission.ReportedBy;
                    theCase.CaseAssignedTo = submission.AssignedTo;
                    theCase.CaseDescription = submission.Description;
                    theCase.CaseType = submission.Type;
                    theCase.CasePriority = submission.Priority;
                    if (submission.Status != theCase.CaseStatus)
                    {
                        if (submission.Status != null)
                        {
                            theCase.CaseStatus = submission.Status;
                            // The status number is used as an index, so status n reads entry n of
                            // the configured list. GetStatuses uses the same numbering.
                            dsCaseStatus c = statusConfigList.ElementAt(submission.Status.Value);
                            //Add Case Event If Needed
                            if (c.Log)
                            {
                                CaseEvent caseEvent = new CaseEvent
                                {
                                    CaseId = theCase.CaseId,
                                    CaseEventType = (short)CaseEventType.DS_CASE_EVENT_TYPE_AUTO,
                                    CaseEventCreatedDate = DateTime.Now.ToUniversalTime(),
                                    CaseEventCreatedUser = User.Identity.Name,
                                    CaseEventStatus = submission.Status
                                };
                                objCaseEvent.AddCaseEvent(caseEvent);
                            }
                        }
                    }
                    // The change date is set on every save, in UTC.
                    theCase.CaseChangedDate = DateTime.Now.ToUniversalTime();
                    theCase.CaseGroupId = submission.CaseGroup;
                    theCase.CaseServiceId = submission.Service;
                    theCase.CaseCustomerId = submission.Organisation;
                    theCase.CaseCategory1 = submission.CategoryLevel1;
                    if (submission.CategoryLevel2 == 0)
                    {
                        theCase.CaseCategory2 = null;
                    }
                    else
                    {
                        theCase.CaseCategory2 = submission.CategoryLevel2;
                    }
                    if (submission.CategoryLevel3 == 0)
                    {
                        theCase.CaseCategory3 = null;
                    }
                    else
                    {
                        theCase.CaseCategory3 = submission.CategoryLevel3;
                    }
                }
                var retValue = objCase.UpdateCase(theCase);
                Inventory inv = new Inventory();
                // Keeps one device row per case. An existing row is pointed at the new device, or
                // emptied when the device is cleared; a new row is built only when a device is
                // chosen. AddCaseDevice is then called with whatever row was found or built.
                CaseDevice caseDevice = objDevice.GetAllCaseDevices().Where(CD => CD.CaseId == theCase.CaseId).FirstOrDefault();
                if (caseDevice != null)
                {
                    if (submission.DeviceName == Guid.Empty)
                    {
                        caseDevice.CaseDeviceInventoryId = submission.DeviceName;
                        caseDevice.CaseDeviceName = "";
                        caseDevice.CaseDeviceGroup = "";
                    }
                    else
                    {
                        inv = objInv.GetInventoryData(submission.DeviceName);
                        caseDevice.CaseDeviceInventoryId = submission.DeviceName;
                        caseDevice.CaseDeviceName = inv.InventoryName;
                        caseDevice.CaseDeviceGroup = inv.InventoryGroup;
                    }
                }
                else if (submission.DeviceName != Guid.Empty)
                {
                    inv = objInv.GetInventoryData(submission.DeviceName);
                    caseDevice = new CaseDevice
                    {
                        CaseId = submission.CaseId,
                        CaseDeviceInventoryId = submission.DeviceName,
                        CaseDeviceName = inv.InventoryName,
                        CaseDeviceGroup = inv.InventoryGroup
                    };
                }
                objDevice.AddCaseDevice(caseDevice);
                if (retValue == 0)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Order form. It pre-fills from cookies left by earlier steps and deletes each one it
        /// reads, so each applies once. Items picked on the front page arrive as NewOrderItems0,
        /// NewOrderItems1 and so on.
        /// </summary>
        public IActionResult NewOrder(NewOrderViewModel submission = null, string langId = "")
        {
            NewOrderViewModel viewModel = new NewOrderViewModel();
            if (submission != null)
            {
                viewModel = submission;
            }
            if (HttpContext.Request.Cookies["language"] != null)
            {
                langId = HttpContext.Request.Cookies["language"];
            }
            else
            {
                langId = config.Value.System.DefaultLanguageID;
            }
            viewModel.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
            viewModel.ShowLogin = IsLoggedIn();
            viewModel.IsInternetExplorer = IsInternetExplorer();
            viewModel.Config = config.Value;
            viewModel.SettingsManager = settingsManager;
            if (viewModel.Translations.SetLangCookie)
            {
                // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                HttpContext.Response.Cookies.Append("language", langId);
                viewModel.Translations.SetLangCookie = false; //Don't want to set the same cookie again
            }

            // OrderedBy comes from the UserFullName cookie and stays null when that cookie is
            // absent.
            viewModel.OrderedBy = HttpContext.Request.Cookies["UserFullName"];
            if (HttpContext.Request.Cookies["DeliverTo"] != null)
            {
                viewModel.DeliverTo = HttpContext.Request.Cookies["DeliverTo"];
                HttpContext.Response.Cookies.Delete("DeliverTo");
            }
            if (HttpContext.Request.Cookies["Reference"] != null)
            {
                viewModel.Reference = HttpContext.Request.Cookies["Reference"];
                HttpContext.Response.Cookies.Delete("Reference");
            }
            if (HttpContext.Request.Cookies["DeliveryDate"] != null)
            {
                HttpContext.Response.Cookies.Delete("DeliveryDate");
            }

            List<CaseItem> items = new List<CaseItem>();
            bool itemCookiesLeft = true;

            //Items added on the front-page
            int i = 0;
            // Reading stops at the first missing index, so with cookies 0, 1 and 3 only items 0
            // and 1 load. Each becomes a CaseItem with count 1 and the item's current price.
            while (itemCookiesLeft)
            {
                if (HttpContext.Request.Cookies["NewOrderItems" + i.ToString()] != null)
                {
                    Item item = objItem.GetItemData(Guid.Parse(HttpContext.Request.Cookies["NewOrderItems" + i.ToString()]));                   
                    CaseItem newItem = new CaseItem
                    {
                        CaseItemCount = 1,
                        CaseItemDescription = item.ItemDescription,
                        CaseItemName = item.ItemName,
                        CaseItemNeedsApproval = item.ItemNeedsApproval,
                        CaseItemNumber = item.ItemNumber,
                        CaseItemPrice = item.ItemPrice
                    };
                    items.Add(newItem);
                    HttpContext.Response.Cookies.Delete("NewOrderItems" + i.ToString());
                    i++;
                }
                else
                {
                    itemCookiesLeft = false;
                }
            }
            viewModel.Items = items;
            return View(viewModel);
        }
        /// <summary>
        /// DataSourceLoader applies the widget's filter, sort and paging in memory to the full
        /// list.
        /// </summary>
        public object GetCategoriesLevel1(DataSourceLoadOptions loadOptions)
        {
            List<CategoriesLevel1> categories = objCase.GetCategoriesLevel1().ToList();
            return DataSourceLoader.Load(categories, loadOptions);

        }

        public object GetGroups(DataSourceLoadOptions loadOptions)
        {
            List<CaseGroup> groups = objCase.GetGroups().ToList();
            return DataSourceLoader.Load(groups, loadOptions);

        }
        [HttpGet]
        public object GetItServices(DataSourceLoadOptions loadOptions)
        {
            List<Itservice> itServices = objItService.GetAllItServices().ToList();
            return DataSourceLoader.Load(itServices, loadOptions);
        }
        /// <summary>
        /// Returns at most the first 100 IT services.
        /// </summary>
        [HttpGet]
        public IEnumerable<Itservice> GetItService()
        {
            return objItService.GetAllItServices().Take(100);
        }
        /// <summary>
        /// Devices of one case, with grid options applied in memory.
        /// </summary>
        public object GetCaseDevices(int CaseId, DataSourceLoadOptions loadOptions)
        {
            List<CaseDevice> caseDevices = objCase.GetCaseDevices().Where(D => D.CaseId == CaseId).ToList();
            return DataSourceLoader.Load(caseDevices, loadOptions);
        }
        /// <summary>
        /// Builds a flat node list with ids '1', '1_2' and '1_2_3' and parent ids one level up, so
        /// the tree widget can nest them. The deepest given level is marked Selected and the levels
        /// above it Expanded. Example: category1 4 and category2 7 with no category3 expand '4' and
        /// select '4_7'.
        /// </summary>
        public object GetCategoryTree(DataSourceLoadOptions loadOptions, int? category1, int? category2, int? category3)
        {
            List<CategoriesLevel1> cat1List = objCase.GetCategoriesLevel1().ToList();
            List<CategoriesLevel2> cat2List = objCase.GetCategoriesLevel2().ToList();
            List<CategoriesLevel3> cat3List = objCase.GetCategoriesLevel3().ToList();
            List<TreeViewModel> categoryItems = new List<TreeViewModel>();

            foreach (CategoriesLevel1 cat1Item in cat1List)
            {
                //Level I
                if (cat1Item.Code == category1)
                {
                    if (category2 != null)
                    {
                        categoryItems.Add(
                            new TreeViewModel()
                            {
                                ID = cat1Item.Code.Value.ToString(),
                                ParentId = null,
                                Text = cat1Item.Name,
                                Expanded = true
                            });
                    }
                    else
                    {
                        categoryItems.Add(
                            new TreeViewModel()
                            {
                                ID = cat1Item.Code.Value.ToString(),
                                ParentId = null,
                                Text = cat1Item.Name,
                                Selected = true
                            }); //This is the last level, selected
                    }
                }
                else
                {
                    categoryItems.Add(
                         new TreeViewModel()
                         {
                             ID = cat1Item.Code.Value.ToString(),
                             ParentId = null,
                             Text = cat1Item.Name
                         });
                }

                //Level II
                foreach (CategoriesLevel2 cat2Item in cat2List.Where(c => c.Category1 == cat1Item.Code))
                {
                    if (cat1Item.Code == category1 && cat2Item.Code == category2)
                    {
                        if (category3 != null)
                        {
                            categoryItems.Add(
                                new TreeViewModel()
                                {
                                    ID = cat2Item.Category1 + "_" + cat2Item.Code,
                                    ParentId = cat2Item.Category1.ToString(),
                                    Text = cat2Item.Name,
                                    Expanded = true
                                });
                        }
                        else
                        {
                            categoryItems.Add(
                                new TreeViewModel()
                                {
                                    ID = cat2Item.Category1 + "_" + cat2Item.Code,
                                    ParentId = cat2Item.Category1.ToString(),
                                    Text = cat2Item.Name,
                                    Selected = true
                                });
                        }
                    }
                    else
                    {
                        categoryItems.Add(
                            new TreeViewModel()
                            {
                                ID = cat2Item.Category1 + "_" + cat2Item.Code,
                                ParentId = cat2Item.Category1.ToString(),
                                Text = cat2Item.Name
                            });
                    }

                    //Level III
                    foreach (CategoriesLevel3 cat3Item in cat3List.Where(c => c.Category2 == cat2Item.Code && c.Category1 == cat1Item.Code))
                    {
                        if (cat1Item.Code == category1 && cat2Item.Code == category2 && cat3Item.Code == category3)
                        {
                            categoryItems.Add(
                                new TreeViewModel()
                                {
                                    ID = cat3Item.Category1 + "_" + cat3Item.Category2 + "_" + cat3Item.Code,
                                    ParentId = cat3Item.Category1 + "_" + cat3Item.Category2,
                                    Text = cat3Item.Name,
                                    Selected = true
                                });
                        }
                        else
                        {
                            categoryItems.Add(
                                new TreeViewModel()
                                {
                                    ID = cat3Item.Category1 + "_" + cat3Item.Category2 + "_" + cat3Item.Code,
                                    ParentId = cat3Item.Category1 + "_" + cat3Item.Category2,
                                    Text = cat3Item.Name
                                });
                        }
                    }
                }
            }
            return DataSourceLoader.Load(categoryItems, loadOptions);
        }
        /// <summary>
        /// Stores a UI value in session when session is true, otherwise in a cookie lasting 30
        /// days. An empty or null value removes the entry instead.
        /// </summary>
        public void SetCookie(string cookie, string value,bool session) //Language and Filter
        {
            if (session == true)
            {
                if (!(value == ""||value == null))
                {
                    HttpContext.Session.SetString(cookie, value);
                }
                else
                {
                    HttpContext.Session.Remove(cookie);
                }
            }
            else
            {
                if (!(value == "" || value == null))
                {
                    HttpContext.Response.Cookies.Append(cookie, value, new CookieOptions()
                    {
                        Expires = DateTime.Now.AddDays(30)
                    });
                }
                else
                {
                    HttpContext.Response.Cookies.Delete(cookie);
                }
            }
        }
        /// <summary>
        /// Status options for the case type in the SelectedType cookie. The 13 translated names are
        /// listed in status-number order, and the configured status at index n gets name n. Only
        /// entries with Show set are returned, so the settings list may have at most 13 entries.
        /// </summary>
        public object GetStatuses(DataSourceLoadOptions loadOptions, string langId)
        {
            if (HttpContext.Request.Cookies["language"] != null)
            {
                langId = HttpContext.Request.Cookies["language"];
            }
            else
            {
                langId = config.Value.System.DefaultLanguageID;
            }
            LanguageViewModel lang = objLanguage.GetTranslations(langId,config.Value.System.DefaultLanguageID);
            List<StatusViewModel> statusList = new List<StatusViewModel>();
            List<dsCaseStatus> statusConfigList = getConfigList();
            List<string> statusText = new List<string>();
            statusText.Add(lang.CaseIndex_StatusTextNew);
            statusText.Add (lang.CaseIndex_StatusTextReceived);
            statusText.Add(lang.CaseIndex_StatusTextAssigned);
            statusText.Add (lang.CaseIndex_StatusTextWorking);
            statusText.Add (lang.CaseIndex_StatusTextTesting);
            statusText.Add (lang.CaseIndex_StatusTextWaiting);
            statusText.Add (lang.CaseIndex_StatusTextPaused);
            statusText.Add (lang.CaseIndex_StatusTextPostponed);
            statusText.Add (lang.CaseIndex_StatusTextCancelled);
            statusText.Add (lang.CaseIndex_StatusTextDone);
            statusText.Add (lang.CaseIndex_StatusTextStopped);
            statusText.Add (lang.CaseIndex_StatusTextApproved);
            statusText.Add (lang.CaseIndex_StatusTextNotApproved);
            int statusInt = 0;
            foreach (dsCaseStatus status in statusConfigList)
            {
                if (status.Show)
                {
                    // statusInt also advances for hidden entries, so ids keep the real status
                    // numbers: with status 1 hidden, the ids run 0, 2, 3.
                    statusList.Add(new StatusViewModel() { Id = statusInt, Text = statusText.ElementAt(statusInt),Visibility = status.Show });
                }
                statusInt++;
            }
            return DataSourceLoader.Load(statusList, loadOptions);
        }

        /// <summary>
        /// Flat customer tree for the organisation picker. The given organisation is selected and
        /// each ancestor up to the root is expanded, then the nodes are sorted by name. A null
        /// parent id becomes an empty ParentId string.
        /// </summary>
        public object GetOrganisationTree(DataSourceLoadOptions loadOptions, Guid OrganisationId)
        {
            List<Customer> orgList = objCustomer.GetAllCustomers().ToList();
            List<TreeViewModel> treeList = new List<TreeViewModel>();
            foreach (Customer org in orgList)
            {
                treeList.Add(new TreeViewModel()
                {
                    ID = org.CustomerId.ToString(),
                    ParentId = org.CustomerParentId.ToString(),
                    Text = org.CustomerName,
                    Selected = false,
                    Image = org.CustomerType.Value
                });
            }
            Customer selectedCustomer = orgList.Find(T => T.CustomerId == OrganisationId);
            if (selectedCustomer != null)
            {
                treeList.Find(T => T.ID == selectedCustomer.CustomerId.ToString()).Selected = true;
                // Walks up by parent id, marking each parent node Expanded, until a customer
                // without a parent is reached.
                while (selectedCustomer.CustomerParentId != null)
                {
                    treeList.Find(T => T.ID == selectedCustomer.CustomerParentId.ToString()).Expanded = true;
                    selectedCustomer = orgList.Find(T => T.CustomerId == selectedCustomer.CustomerParentId);
                }
            }
            treeList = treeList.OrderBy(T => T.Text).ToList();
            return DataSourceLoader.Load(treeList, loadOptions);
        }

        /// <summary>
        /// Same events as the details page, ordered newest first by creation date.
        /// </summary>
        public List<CaseEvent> getCaseEventList(int caseId)
        {
            return objCaseEvent.GetCaseEventDataByCaseID(caseId).OrderByDescending(E => E.CaseEventCreatedDate).ToList();
        }

        /// <summary>
        /// Picks the status list for the case type named by the SelectedType cookie, '0' to '6'; a
        /// missing or other value falls back to the general list. The result is a new list, so
        /// callers that add or remove entries leave the settings unchanged.
        /// </summary>
        private List<dsCaseStatus> getConfigList() //To see which statuses are availiable
        {
            List<dsCaseStatus> statusList = new List<dsCaseStatus>();
            if (HttpContext.Request.Cookies["SelectedType"] == "0")
            {
                statusList = settingsManager.GeneralCasesSettings.StatusSettings;
            }
            else if (HttpContext.Request.Cookies["SelectedType"] == "1")
            {
                statusList = settingsManager.SupportCasesSettings.StatusSettings;
            }
            else if (HttpContext.Request.Cookies["SelectedType"] == "2")
            {
                statusList = settingsManager.PurchaseCasesSettings.StatusSettings;
            }
            else if (HttpContext.Request.Cookies["SelectedType"] == "3")
            {
                statusList = settingsManager.ChangeCasesSettings.StatusSettings;
            }
            else if (HttpContext.Request.Cookies["SelectedType"] == "4")
            {
                statusList = settingsManager.ProblemCasesSettings.StatusSettings;
            }
            else if (HttpContext.Request.Cookies["SelectedType"] == "5")
            {
                statusList = settingsManager.IncidentCasesSettings.StatusSettings;
            }
            else if (HttpContext.Request.Cookies["SelectedType"] == "6")
            {
                statusList = settingsManager.RequestCasesSettings.StatusSettings;
            }
            else
            {
                statusList = settingsManager.GeneralCasesSettings.StatusSettings;
            }
            return statusList.ToList();
        }

        /// <summary>
        /// Tells whether a new case of this type and status should be change-logged, using the Log
        /// flag of that status in the type's settings, with the status as index. A null type or
        /// status gives false.
        /// </summary>
        private bool ShouldLog(byte? type, byte? status)
        {
            if(type != null && status != null)
            {
                List<dsCaseStatus> statusList = new List<dsCaseStatus>();
                if (type.Value == (byte)CaseType.DS_CASE_TYPE_GENERAL)
                {
                    statusList = settingsManager.GeneralCasesSettings.StatusSettings;
                }
                else if (type.Value == (byte)CaseType.DS_CASE_TYPE_SUPPORT)
                {
                    statusList = settingsManager.SupportCasesSettings.StatusSettings;
                }
                else if (type.Value == (byte)CaseType.DS_CASE_TYPE_PURCHASE)
                {
                    statusList = settingsManager.PurchaseCasesSettings.StatusSettings;
                }
                else if (type.Value == (byte)CaseType.DS_CASE_TYPE_CHANGE)
                {
                    statusList = settingsManager.ChangeCasesSettings.StatusSettings;
                }
                else if (type.Value == (byte)CaseType.DS_CASE_TYPE_PROBLEM)
                {
                    statusList = settingsManager.ProblemCasesSettings.StatusSettings;
                }
                else if (type.Value == (byte)CaseType.DS_CASE_TYPE_INCIDENT)
                {
                    statusList = settingsManager.IncidentCasesSettings.StatusSettings;
                }
                else if (type.Value == (byte)CaseType.DS_CASE_TYPE_REQUEST)
                {
                    statusList = settingsManager.RequestCasesSettings.StatusSettings;
                }
                return statusList.ElementAt(status.Value).Log;
            }
            return false;
        }

        public IEnumerable<Item> GetItems()
        {
            return objItem.GetAllItems();
        }

        //Order
        public IActionResult ItemsList(NewOrderViewModel submission = null)
        {
            // Item picker page for orders. OrderedBy is the signed-in user's full name, or null
            // when no user record matches.
            if(submission.Translations == null) //IE work-around
            {
                string langId = "";
                submission.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
                if (submission.Translations.SetLangCookie)
                {
                    // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                    HttpContext.Response.Cookies.Append("language", langId);
                    submission.Translations.SetLangCookie = false; //Don't want to set the same cookie again
                }
            }
            NewOrderViewModel viewModel = new NewOrderViewModel();
            User user = objUser.GetUserDataByName(User.Identity.Name, "");
            viewModel.OrderedBy = user?.UserFullName;
            // GenerateViewModel with id 0 also sets the returnUrl cookie to the case index.
            var cvm = GenerateViewModel(0);
            viewModel.Config = config.Value;
            viewModel.AuthLevel = cvm.AuthLevel;
            viewModel.SettingsManager = settingsManager;
            viewModel.Translations = cvm.Translations;
            viewModel.CaseIdPrefix = cvm.CaseIdPrefix;
            viewModel.ReturnUrl = cvm.ReturnUrl;
            return View(viewModel);
        }

        #region ItemDetailsViewModel
        /// <summary>
        /// Details of one item, looked up by its name in the route. An unknown name renders the
        /// page with only the shared fields set.
        /// </summary>
        [Route("/items/{itemName}")]
        public IActionResult ItemDetails(string itemName)
        {
            CasesViewModel cvm = GenerateViewModel(0);
           
            if (cvm.Translations == null) //IE work-around
            {
                string langId = "";
                cvm.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
                if (cvm.Translations.SetLangCookie)
                {
                    // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                    HttpContext.Response.Cookies.Append("language", langId);
                    cvm.Translations.SetLangCookie = false; //Don't want to set the same cookie again
                }
            }
            Item thisItem = objItem.GetAllItems().Where(I => I.ItemName == itemName).FirstOrDefault();
            ItemViewModel viewModel = new ItemViewModel
            {
                Config = config.Value,
                AuthLevel = cvm.AuthLevel,
                SettingsManager = settingsManager,
                Translations = cvm.Translations,
                CaseIdPrefix = cvm.CaseIdPrefix,
                ReturnUrl = cvm.ReturnUrl
            };
            if (itemName != string.Empty && thisItem != null)
            {
                viewModel.ItemId = thisItem.ItemId;
                viewModel.Number = thisItem.ItemNumber;
                viewModel.Web = thisItem.ItemWeb;
                viewModel.Description = thisItem.ItemDescription;
                viewModel.Name = thisItem.ItemName;
                viewModel.NeedsApproval = thisItem.ItemNeedsApproval;
                viewModel.Price = thisItem.ItemPrice;
                viewModel.PriceType = thisItem.ItemPriceType;
            }
            return View(viewModel);
        }

        /// <summary>
        /// Handles the item picker submit. Without a CaseId cookie the picks go into
        /// NewOrderItems0..n cookies plus ShowNewOrder for the order form, and 1 is returned. With
        /// a CaseId cookie they are added to that case, skipping item numbers it already has, and 2
        /// is returned.
        /// </summary>
        public int SubmitItemList(IEnumerable<Item> submission)
        {
            if (HttpContext.Request.Cookies["CaseId"] == null)
            {
                for (int i = 0; i < submission.Count(); i++)
                {
                    HttpContext.Response.Cookies.Append("NewOrderItems" + i.ToString(), submission.ElementAt(i).ItemId.ToString());
                }
                HttpContext.Response.Cookies.Append("ShowNewOrder", "true");
                return 1;
            }
            else
            {
                int caseId = int.Parse(HttpContext.Request.Cookies["CaseId"]);
                IEnumerable<CaseItem> existingItems = objCase.GetCaseItems(caseId);
                for (int i = 0; i < submission.Count(); i++)
                {
                    Item item = submission.ElementAt(i);
                    CaseItem caseItem = new CaseItem
                    {
                        CaseId = int.Parse(HttpContext.Request.Cookies["CaseId"]),
                        CaseItemName = item.ItemName,
                        CaseItemCount = 1,
                        CaseItemDescription = item.ItemDescription,
                        CaseItemNeedsApproval = item.ItemNeedsApproval,
                        CaseItemNumber = item.ItemNumber,
                        CaseItemPrice = item.ItemPrice
                    };
                    // Duplicates are judged by item number against the items the case already had.
                    if (existingItems.Where(C => C.CaseItemNumber == item.ItemNumber).Count() == 0)
                    {
                        objCase.AddCaseItem(caseItem);
                    }
                }
                return 2;
            }   
        }
        /// <summary>
        /// Removes the CaseId cookie when it is present. Only when it is absent and saveCookies is
        /// true does it remove ShowNewOrder. Always returns true.
        /// </summary>
        public bool ClearOrderCookies(bool saveCookies = false)
        {
            if (HttpContext.Request.Cookies["CaseId"] != null)
            {
                HttpContext.Response.Cookies.Delete("CaseId");
            }
            else if (saveCookies)
            {
                if (HttpContext.Request.Cookies["ShowNewOrder"] != null)
                {
                    HttpContext.Response.Cookies.Delete("ShowNewOrder");
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Creates a purchase case from the order form with status new, normal priority and the
        /// name 'Web order'. It then adds the items, an external 'Web order created' event and, for
        /// a known user, an orderer contact, and redirects to the return URL.
        /// </summary>
        public IActionResult CreateOrder(NewOrderViewModel submission)
        {
            try
            {
                List<dsCaseStatus> statusConfigList = getConfigList();
                if (submission.Translations == null)
                {
                    string langId = "";
                    submission.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
                    if (submission.Translations.SetLangCookie)
                    {
                        // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                        HttpContext.Response.Cookies.Append("language", langId);
                        submission.Translations.SetLangCookie = false; //Don't want to set the same cookie again
                    }
                }
                // The description holds the translated deliver-to label with its value, a blank
                // line, then the description label and the text, each on its own line.
                Case myCase = new Case
                {
                    CaseDescription = submission.Translations.NewOrder_DeliverToLabel + ": " + "\n" + " " + submission.DeliverTo + " " + "\n" + " " + "\n" + " " + submission.Translations.NewOrder_DescriptionLabel + ": "+ "\n" + " " + submission.Description,
                 
                    CaseCreatedDate = DateTime.Now.ToUniversalTime(),
                    CaseReportedDate = DateTime.Now.ToUniversalTime(),
                    CaseChangedDate = DateTime.Now.ToUniversalTime(),
                    CaseCalcTime = null,
                    CaseDebit = true,
                    CaseExternalNumber = submission.Reference,
                    CaseType = (byte)CaseType.DS_CASE_TYPE_PURCHASE,
                    CaseCalcDate = submission.DeliveryDate, 
                    CaseArchived = false,
                    CaseServiceLevelUpdate = false,
                    CaseIsTemplate = false,
                    CaseStatus = (byte)CaseStatus.DS_CASE_STATUS_NEW,
                    CasePriority = (short)CasePriority.DS_CASE_PRIO_NORMAL,
                    CaseName = "Web order",
                    CaseReportedBy = User.Identity.Name
                };

                //Change Log
                User user = objUser.GetUserDataByName(myCase.CaseReportedBy,"");
                // A missing or past delivery date is replaced with the current time, in UTC.
                if (submission.DeliveryDate == null || (submission.DeliveryDate < DateTime.Now) || submission.DeliveryDate == null) //Timezone issue
                {
                    myCase.CaseCalcDate = DateTime.Now.ToUniversalTime();
                }
                dsChangeLogCase logger = new dsChangeLogCase();
                logger.ConnectionString = dbConnection.Value.DuoSTATION;
                if (user != null) //Maybe we could have a feature that adds all the information if there is a logged in user
                {
                    myCase.CaseCustomerId = user.UserCustomerId;
                    logger.UserName = user.UserLoginName;
                }
                else
                {
                    logger.UserName = User.Identity.Name;
                }

                // With the purchase type and status new fixed above, the log flag comes from the
                // new entry of the purchase settings.
                bool shouldLog = ShouldLog(myCase.CaseType, myCase.CaseStatus);
                if (myCase != null)
                {
                    var resultCaseId = objCase.AddCase(myCase);
                    logger.CaseID = resultCaseId;
                    if (shouldLog)
                    {
                        logger.Log();
                    }
                    string group = null;
                    if (myCase.CaseGroupId != null)
                    {
                        group = objCase.GetCaseGroupName(myCase.CaseGroupId.Value);
                    }
                    if(submission.Items != null && submission.Items.Count() > 0)
                    {
                        foreach (CaseItem item in submission.Items)
                        {
                            // Each item gets the new case id before it is stored.
                            item.CaseId = myCase.CaseId;
                            objCase.AddCaseItem(item);
                        }
                    }
                    //Adding event that its created
                    CaseEvent ce = new CaseEvent
                    {
                        CaseEventType = (short)CaseEventType.DS_CASE_EVENT_TYPE_EXTERNAL,
                        CaseEventCreatedDate = DateTime.Now.ToUniversalTime(),
                        CaseEventCreatedUser = User.Identity.Name,
                        CaseEventStatus = myCase.CaseStatus,
                        CaseId = resultCaseId,
                        CaseEventText = "Web order created",
                        CaseEventWeb = true
                    };
                    // The creation event is flagged as web so it leaves the notification bubble,
                    // as in CreateCaseEvent.
                    objCaseEvent.AddCaseEvent(ce);
                    if (user != null)
                    {
                        CaseContact contact = new CaseContact
                        {
                            CaseId = myCase.CaseId,
                            CaseContactName = user.UserFullName,
                            CaseContactRole = (byte)CaseContactRole.DS_CASE_CONTACT_ORDERER,
                            CaseContactGroup = user.UserGroupName
                        };
                        objCase.AddCaseContact(contact);
                    }
                    if (submission.ReturnUrl == "" || submission.ReturnUrl == null)
                    {
                        submission.ReturnUrl = "home/index";
                    }
                   // No overlay flags are passed on, so the target page opens without the order
                   // form.
                   return SplitReturnUrl(submission.ReturnUrl, false, false, false);
                }
                submission.ShowNewOrder = true;
                return RedirectToAction("NewOrder",submission);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Item list of a case. The case id comes from the route, else from the CaseId cookie set
        /// by CaseDetails, else it stays 0.
        /// </summary>
        [Route("/caseItems/{caseId}")]
        public IActionResult CaseDetailsItems(NewOrderViewModel submission = null, int caseId = 0, string langId = "")
        {
            NewOrderViewModel viewModel = new NewOrderViewModel();
            if (submission != null)
            {
                viewModel = submission;
            }
            if (HttpContext.Request.Cookies["language"] != null)
            {
                langId = HttpContext.Request.Cookies["language"];
            }
            else
            {
                langId = config.Value.System.DefaultLanguageID;
            }
            viewModel.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);
            viewModel.ShowLogin = IsLoggedIn();
            viewModel.IsInternetExplorer = IsInternetExplorer();
            viewModel.Config = config.Value;
            viewModel.SettingsManager = settingsManager;
            if (viewModel.Translations.SetLangCookie)
            {
                // The cookie must be stored simultaneously or you get a language out of sync until page is reloaded
                HttpContext.Response.Cookies.Append("language", langId);
                viewModel.Translations.SetLangCookie = false; //Don't want to set the same cookie again
            }

            int theCaseId = caseId;
            if(caseId != 0)
            {
                theCaseId = caseId;
            }
            else if(HttpContext.Request.Cookies["CaseId"] != null)
            {
                theCaseId = int.Parse(HttpContext.Request.Cookies["CaseId"]);
            }
            viewModel.Items = objCase.GetCaseItems(theCaseId);
            return View(viewModel);
        }

        public IEnumerable<CaseItem> GetCaseItems(int caseId)
        {
            return objCase.GetCaseItems(caseId);
        }

        /// <summary>
        /// Brings a case's items in line with the posted list. An item whose count changed is
        /// deleted and added again with its old date and id 0; when the list is shorter, items
        /// missing from it are deleted. A CaseId cookie overrides the argument. Any exception, such
        /// as a posted id not among the existing items, gives false.
        /// </summary>
        public bool UpdateCaseItems(IEnumerable<CaseItem> submission, int caseId = 0)
        {
            try
            {
                if(HttpContext.Request.Cookies["CaseId"] != null)
                {
                    caseId = int.Parse(HttpContext.Request.Cookies["CaseId"]);
                }
                IEnumerable<CaseItem> existingItems = objCase.GetCaseItems(caseId);
                foreach (CaseItem CI in submission)
                {
                    if (CI.CaseItemCount != existingItems.Where(C => C.CaseItemId == CI.CaseItemId).Single().CaseItemCount)
                    {
                        CI.CaseItemDate = existingItems.Where(C => C.CaseItemId == CI.CaseItemId).Single().CaseItemDate;
                        objCase.DeleteCaseItem(CI.CaseItemId);
                        CI.CaseItemId = 0;
                        objCase.AddCaseItem(CI);
                    }
                }
                if(submission.Count() < existingItems.Count())
                {
                    foreach (var CI in existingItems)
                    {
                        if(submission.Where(S => S.CaseItemId == CI.CaseItemId).Count() == 0)
                        {
                            objCase.DeleteCaseItem(CI.CaseItemId);
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        //Document
        [Route("/openDocument")]
        public async Task<IActionResult> OpenDocument(Guid docId)
        {
            // Streams a stored document, resolving relative paths under FileUploadPath. The
            // download name is the document's name with the stored file's extension, so
            // 'report.docx' stored as 'abc.pdf' downloads as 'report.pdf'. A missing file
            // redirects to Error.
            Document docDoc = objDoc.GetDocumentData(docId);
            string path;
            if (Path.IsPathRooted(docDoc.DocumentPath))
            {
                path = docDoc.DocumentPath;
            }
            else
            {
                path = Path.Combine(config.Value.System.FileUploadPath, docDoc.DocumentPath);
            }
            string downloadFileName = Path.GetFileNameWithoutExtension(docDoc.DocumentName) + Path.GetExtension(docDoc.DocumentPath);
            if (System.IO.File.Exists(path))
            {
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);

                var contentType = "";
                var contentTypeProvider = new FileExtensionContentTypeProvider();

                // Unknown extensions fall back to the generic binary content type.
                if (contentTypeProvider.TryGetContentType(path, out string contentTyp))
                {
                    contentType = contentTyp;
                }
                else
                {
                    contentType = "application/octet-stream";
                }
                // PDFs are sent without a file name so the browser can show them inline; other
                // types download under downloadFileName.
                if (contentType == "application/pdf")
                {
                    return File(fs, contentType);
                }
                return File(fs, contentType, downloadFileName); //last data is the same name that the file will be saved with.
            }
            return RedirectToAction("Error");
        }

        /// <summary>
        /// Saves an upload sent as base64 text under a new Guid file name that keeps the original
        /// extension, then records the document and links it to the case. Returns true only when
        /// the record and the link are both stored, and false when the file write fails.
        /// </summary>
        [HttpPost]
        public async Task<bool> CreateDocument(string myFile,string fileName, int caseId)
        {
            
            byte[] bytes = Convert.FromBase64String(myFile);          
            // The extension is the text after the last dot, and Path.GetFileName drops any
            // directory part from it.
            string fileSuffix = Path.GetFileName(fileName.Substring(fileName.LastIndexOf(".")+1));
            string newFileName = Guid.NewGuid().ToString()  + "." + fileSuffix;
            string path = Path.Combine(config.Value.System.FileUploadPath, newFileName);
            try
            {
                System.IO.File.WriteAllBytes(path, bytes);
            }
            catch
            {
                return false;
            }
            Document doc = new Document
            {
                DocumentName = fileName,
                DocumentPath = newFileName
            };
            // Only the generated file name is stored as the path, so OpenDocument later resolves
            // it under FileUploadPath.
            var result = objDoc.AddDocument(doc);
            if (result > 0)
            {
                if (objDoc.AddDocLink(doc.DocumentId, caseId) == 1)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
