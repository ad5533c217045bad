/*
 * Serves the device inventory pages and the data calls behind their grids. DeviceIndex builds the
 * list page's view model from the language cookie or TempData, configuration, and the filter,
 * page-size and grid-state values that SetCookie stored earlier in cookies and session. GetDevices
 * reads the same filter cookies to narrow the full inventory and enriches each row with debit,
 * customer and user lookups. DeviceDetails assembles one device with its operating system and
 * hardware details. Values written by SetCookie reach the request cookies only on the next
 * request, so filters apply from then on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using DuoStationSupport.Models;
using DuoStationSupport.Models.DataAccess;
using DuoStationRepo.Models;
using DuoStationRepo.Models.ViewModel;
using DuoStationRepo.Models.DataAccess;
using DuoStationRepo.Models.Config;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;

namespace DuoStationSupport.Controllers
{
    /// <summary>
    /// MVC controller; each instance creates its own data access objects instead of receiving them
    /// through dependency injection.
    /// </summary>
    public class DeviceController : Controller
    {
        /// <summary>
        /// Every database-backed layer below is created in the constructor from the same
        /// "DuoSTATION" connection string and lives as long as this controller instance.
        /// </summary>
        private DeviceDataAccessLayer objDevice  ;
        private UserDataAccessLayer objUser;
        private InventoryDataAccessLayer objInventory;
        private CustomerDataAccessLayer objCustomer;
        private LanguageDataAccessLayer objLanguage;
        private SoftwareDataAccessLayer objSoftware;
        private DebitDataAccessLayer objDebit;
        private OSDataAccessLayer objOS;
        private SysInfoDataAccessLayer objSysInfo;
        /// <summary>
        /// Built from the configured system path and handed to the details view through the model.
        /// </summary>
        private dsCasesSettingsManager settingsManager;
        public IConfiguration Configuration { get; }
        /// <summary>
        /// IOptionsSnapshot is recomputed per request, so settings changed in configuration are
        /// seen by the next request without a restart.
        /// </summary>
        private readonly IOptionsSnapshot<ApplicationSettings> config;
        private readonly IOptionsSnapshot<DatabaseSettings> dbConnection;
        private readonly ILogger<DeviceController> _logger;

        public DeviceController(ILogger<DeviceController> logger, IOptionsSnapshot<ApplicationSettings> _config, IOptionsSnapshot<DatabaseSettings> _dbConnection, IConfiguration configuration)
        {
            _logger = logger;
            config = _config;
            Configuration = configuration;
            dbConnection = _dbConnection;
            objDevice = new DeviceDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objInventory = new InventoryDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objUser = new UserDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objCustomer = new CustomerDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objSoftware = new SoftwareDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objDebit = new DebitDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objOS = new OSDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objSysInfo = new SysInfoDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            // Unlike the other layers, translations come from the application settings rather than
            // a connection string.
            objLanguage = new LanguageDataAccessLayer(config);
            settingsManager = new dsCasesSettingsManager(config.Value.System.SystemPath);
        }

        /// <summary>
        /// "MSIE" matches Internet Explorer up to version 10 and "Trident" matches version 11,
        /// which no longer sends "MSIE". A missing User-Agent header yields an empty string and
        /// therefore false.
        /// </summary>
        public bool IsInternetExplorer()
        {
            if (HttpContext.Request.Headers["User-Agent"].ToString().Contains("MSIE") || HttpContext.Request.Headers["User-Agent"].ToString().Contains("Trident"))
            {
                return true;
            }

            return false;
        }

        [Route("/devices")]
        public IActionResult DeviceIndex()
        {
            string lang;
            // The language is picked in rising priority: configured default, then the "language"
            // cookie, then TempData. For example, cookie "de" plus TempData "en" gives "en".
            if (HttpContext.Request.Cookies["language"] != null)
            {
                lang = HttpContext.Request.Cookies["language"];
            }
            else
            {
                lang = config.Value.System.DefaultLanguageID;
            }
            if (TempData["language"] != null)
            {
                lang = TempData["language"].ToString();
            }
            // ReturnUrl is fixed so that a login started from this page returns to the device
            // list.
            var model = new DevicesViewModel { Translations = objLanguage.GetTranslations(lang, config.Value.System.DefaultLanguageID), ReturnUrl = "device/deviceindex", Config = config.Value };
            // Anonymous visitors get the login prompt and no organisation name.
            model.ShowLogin = !HttpContext.User.Identity.IsAuthenticated;
            model.IsInternetExplorer = IsInternetExplorer();
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                model.MyOrganisation = objUser.GetUserOrganisationName(HttpContext.User.Identity.Name);
            }
            // Written without an expiry, so it is a session cookie replaced on every visit to this
            // page.
            HttpContext.Response.Cookies.Append("returnUrl", model.ReturnUrl);
            // The translation layer raises SetLangCookie when the chosen language should be
            // remembered; the flag is cleared once the cookie is written so the view does not act
            // on it again.
            if (model.Translations.SetLangCookie)
            {
                HttpContext.Response.Cookies.Append("language", lang);
                model.Translations.SetLangCookie = false;
            }
            // Only the exact text "true" enables it; any other value leaves the model's default.
            if (HttpContext.Request.Cookies["ShowNewOrder"] != null && HttpContext.Request.Cookies["ShowNewOrder"] == "true")
            {
                model.ShowNewOrder = true;
            }
            // The drawer starts at 400 and loses 40 for each of the seven icons not set to True.
            // With FAQ and KB hidden the height is 320; with all seven hidden it is 120.
            model.DrawerHeight = 400;
            if (config.Value.Show.IconCases != BoolParam.True)
            {
                model.DrawerHeight -= 40;
            }
            if (config.Value.Show.IconDevices != BoolParam.True)
            {
                model.DrawerHeight -= 40;
            }
            if (config.Value.Show.IconFAQ != BoolParam.True)
            {
                model.DrawerHeight -= 40;
            }
            if (config.Value.Show.IconInfo != BoolParam.True)
            {
                model.DrawerHeight -= 40;
            }
            if (config.Value.Show.IconKB != BoolParam.True)
            {
                model.DrawerHeight -= 40;
            }
            if (config.Value.Show.IconNewCase != BoolParam.True)
            {
                model.DrawerHeight -= 40;
            }
            if (config.Value.Show.IconSearch != BoolParam.True)
            {
                model.DrawerHeight -= 40;
            }
            // "alt4" matches none of the ownership branches in GetDevices, so by default the grid
            // lists all inventory.
            if (HttpContext.Request.Cookies["DeviceFilterValue"] != null)
            {
                model.DeviceFilterValue = HttpContext.Request.Cookies["DeviceFilterValue"];
            }
            else
            {
                model.DeviceFilterValue = "alt4";
            }
            if (HttpContext.Request.Cookies["DeviceTypeFilterValue"] != null)
            {
                // The cookie must hold integer text, or Int32.Parse throws and the page fails; 0
                // means no type filter.
                model.TypeFilterValue = Int32.Parse(HttpContext.Request.Cookies["DeviceTypeFilterValue"]);
            }
            else
            {
                model.TypeFilterValue = 0;
            }
            // The search text is kept in session, not in a cookie, matching how SetCookie stores
            // the "Search" key.
            if (HttpContext.Session.GetString("DeviceSearchValue") != null)
            {
                model.DeviceSearchValue = HttpContext.Session.GetString("DeviceSearchValue");
            }
            else
            {
                model.DeviceSearchValue = "";
            }
            if (HttpContext.Request.Cookies["DeviceFilterPresetValue"] != null)
            {
                // Defaults to preset 1 when the cookie is absent; the same integer rule as the
                // type filter applies.
                model.DeviceFilterPreset = Int32.Parse(HttpContext.Request.Cookies["DeviceFilterPresetValue"]);
            }
            else
            {
                model.DeviceFilterPreset = 1;
            }
            if (HttpContext.Request.Cookies["DevicePageSize"] != null)
            {
                // Page size defaults to 10 rows.
                model.PageSize = Int32.Parse(HttpContext.Request.Cookies["DevicePageSize"]);
            }
            else
            {
                model.PageSize = 10;
            }
            if (HttpContext.Request.Cookies["GridStateValue"] != null)
            {
                // Without the cookie, the grid state stays at whatever the view model defaults to.
                model.DeviceGridState = HttpContext.Request.Cookies["GridStateValue"];
            }
            return View(model);
        }

        /// <summary>
        /// The device id comes from the route; all loading happens in GenerateViewModel.
        /// </summary>
        [Route("/device/devicedetails/{deviceId}")]
        public IActionResult DeviceDetails(Guid deviceId)
        {
            var model = GenerateViewModel(deviceId);
            return View(model);
        }

        /// <summary>
        /// Returns an empty list to anonymous callers. Otherwise it loads the whole inventory and
        /// filters it in memory, first by ownership from the DeviceFilterValue cookie, then by type
        /// range from the DeviceTypeFilterValue cookie, before projecting rows.
        /// </summary>
        public IEnumerable<DeviceViewModel> GetDevices(string user, string organisation)
        {
            if (!HttpContext.User.Identity.IsAuthenticated)
            {
                return new List<DeviceViewModel>();
            }
            var theInventory = objInventory.GetAllInventory().ToList();
            // The null-conditional accesses below keep an unknown organisation name from throwing
            // inside the filters.
            var myOrganisation = objCustomer.GetCustomerDataByName(organisation);
            if (HttpContext.Request.Cookies["DeviceFilterValue"]  == "alt1")
            {
                theInventory = theInventory.Where(D => D.InventoryUserName == user).ToList();
            }
            if (HttpContext.Request.Cookies["DeviceFilterValue"] == "alt2")
            {
                // "alt1" keeps the given user's devices, "alt2" the organisation's, and "alt3"
                // adds devices of the organisation's parent customer.
                theInventory = theInventory.Where(D => D.InventoryCustomerId == myOrganisation?.CustomerId).ToList();
            }
            if (HttpContext.Request.Cookies["DeviceFilterValue"] == "alt3")
            {
                theInventory = theInventory.Where(D => D.InventoryCustomerId == myOrganisation?.CustomerId || D.InventoryCustomerId == myOrganisation?.CustomerParentId).ToList();
            }
            // Type codes are grouped by numeric ranges. For example, type 1301 passes filter "2"
            // and 7120 passes filter "6", while 1300 itself is in neither "1" (below 1300) nor "2"
            // (above 1300). A missing cookie or "0" applies no type filter.
            if (HttpContext.Request.Cookies["DeviceTypeFilterValue"] == "1")
            {
                theInventory = theInventory.Where(D => D.InventoryType > 0 && D.InventoryType < 1300).ToList();
            }
            else if (HttpContext.Request.Cookies["DeviceTypeFilterValue"] == "2")
            {
                theInventory = theInventory.Where(D => D.InventoryType > 1300 && D.InventoryType <= 1302).ToList();
            }
            else if (HttpContext.Request.Cookies["DeviceTypeFilterValue"] == "3")
            {
                theInventory = theInventory.Where(D => D.InventoryType == 2001).ToList();
            }
            else if (HttpContext.Request.Cookies["DeviceTypeFilterValue"] == "4")
            {
                theInventory = theInventory.Where(D => D.InventoryType == 3001).ToList();
            }
            else if (HttpContext.Request.Cookies["DeviceTypeFilterValue"] == "5")
            {
                theInventory = theInventory.Where(D => D.InventoryType >= 6001 && D.InventoryType <= 6301).ToList();
            }
            else if (HttpContext.Request.Cookies["DeviceTypeFilterValue"] == "6")
            {
                theInventory = theInventory.Where(D => (D.InventoryType >= 7101 && D.InventoryType <= 7131) || D.InventoryType == 7301 || D.InventoryType == 7401 || D.InventoryType == 7411).ToList();
            }
            else if (HttpContext.Request.Cookies["DeviceTypeFilterValue"] == "7")
            {
                theInventory = theInventory.Where(D => D.InventoryType == 2101 || D.InventoryType == 3101 || D.InventoryType == 4001 || D.InventoryType == 4101 || D.InventoryType == 4201 || D.InventoryType == 5001 || D.InventoryType == 5101 || D.InventoryType == 7001 || D.InventoryType == 7201).ToList();
            }
            // Each projected row can issue up to three debit lookups, one customer lookup and two
            // user lookups, so the cost grows with the number of rows that survive the filters.
            return theInventory.Select(D => new DeviceViewModel
            {
                InventoryId = D.InventoryId,
                Name = D.InventoryName,
                Type = D.InventoryType,
                Description = D.InventoryDescription,
                SerialNumber = D.InventorySerialNumber,
                Manufacturer = D.InventoryManufacturer,
                Model = D.InventoryModel,
                DebitAmount = GetDebitAmount(D.InventoryDebitId),
                DebitName = GetDebitName(D.InventoryDebitId),
                DebitType = GetDebitType(D.InventoryDebitId),
                DebitActive = D.InventoryDebitActive,
                DebitExist = D.InventoryDebitExist,
                Group = D.InventoryGroup,
                Location = D.InventoryLocation,
                PurchaseAmount = D.InventoryPurchaseAmount,
                PurchaseDate = D.InventoryPurchaseDate,
                Subgroup = D.InventorySubgroup,
                Supplier = D.InventorySupplier,
                UserName = D.InventoryUserName,
                WarrantyTo = D.InventoryWarrantyTo,
                Organization = GetCustomerName(D.InventoryCustomerId),
                UserDepartment = GetUserDepartment(D.InventoryUserName),
                UserTelephone = GetUserTelephone(D.InventoryUserName)
            }).ToList();
        }

        /// <summary>
        /// A null debit id gives null. Otherwise the debit record is dereferenced directly, so it
        /// must exist for every referenced id; the nullable amount is passed through unchanged.
        /// </summary>
        private double? GetDebitAmount(Guid? theGuid)
        {
            if (theGuid != null)
            {
                Debit theDebit = objDebit.GetDebitData(theGuid.Value);
                if (theDebit.DebitAmount != null)
                {
                    return theDebit.DebitAmount.Value;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Loads the debit record again on its own; the same existence requirement applies.
        /// </summary>
        private string GetDebitName(Guid? theGuid)
        {
            if (theGuid != null)
            {
                Debit theDebit = objDebit.GetDebitData(theGuid.Value);
                return theDebit.DebitName;
            }
            return null;
        }

        /// <summary>
        /// Returns the debit type as a nullable byte, or null when there is no debit id or no
        /// stored type.
        /// </summary>
        private byte? GetDebitType(Guid? theGuid)
        {
            if (theGuid != null)
            {
                Debit theDebit = objDebit.GetDebitData(theGuid.Value);
                if (theDebit.DebitType != null)
                {
                    return theDebit.DebitType.Value;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Resolves a customer id to its name; a non-null id must refer to an existing customer
        /// record.
        /// </summary>
        private string GetCustomerName(Guid? theGuid)
        {
            if (theGuid != null)
            {
                var theCustomer = objCustomer.GetCustomerData(theGuid.Value);
                return theCustomer.CustomerName;
            }
            return null;
        }

        /// <summary>
        /// Returns null when the device has no OS record. GetOSServicePack repeats the same lookup
        /// for the service pack field.
        /// </summary>
        private string GetOSName(Guid theGuid)
        {
            OS theOS = objOS.GetDeviceOS(theGuid);
            if (theOS != null)
            {
                return theOS.Osname;
            }
            return null;
        }

        private string GetOSServicePack(Guid theGuid)
        {
            OS theOS = objOS.GetDeviceOS(theGuid);
            if (theOS != null)
            {
                return theOS.OsservicePack;
            }
            return null;
        }
        /// <summary>
        /// Empty or null user names give "" rather than null, unlike the Guid-based helpers. The
        /// user is looked up with an empty group name.
        /// </summary>
        private string GetUserDepartment(string username)
        {
            if (username != "" && username != null)
            {
                User theUser = objUser.GetUserDataByName(username, "");
                if (theUser != null)
                {
                    return theUser.UserDepartment;
                }
                return "";
            }
            return "";
        }
        /// <summary>
        /// Same lookup and empty-string rules as GetUserDepartment, returning the telephone number.
        /// </summary>
        private string GetUserTelephone(string username)
        {
            if (username != "" && username != null)
            {
                User theUser = objUser.GetUserDataByName(username, "");
                if (theUser != null)
                {
                    return theUser.UserTelephone;
                }
                return "";
            }
            return "";
        }
        /// <summary>
        /// Takes the first system-info row in group "Processors" with property "Name". When a
        /// device reports several processors, only the first listed is shown.
        /// </summary>
        private string GetSysInfoProcessor(Guid theGuid)
        {
            SysInfo theSysInfo = objSysInfo.GetDeviceSysInfo(theGuid).Where(S => S.SysInfoGroup == "Processors" && S.SysInfoProperty == "Name").FirstOrDefault();
            if (theSysInfo != null)
            {
                return theSysInfo.SysInfoValue;
            }
            return null;
        }
        /// <summary>
        /// Requires all three keys to match: group "Memory", item "RAM", property "Total".
        /// Otherwise the result is null.
        /// </summary>
        private string GetSysInfoMemory(Guid theGuid)
        {
            SysInfo theSysInfo = objSysInfo.GetDeviceSysInfo(theGuid).Where(S => S.SysInfoGroup == "Memory" && S.SysInfoItem == "RAM" && S.SysInfoProperty == "Total").FirstOrDefault();
            if (theSysInfo != null)
            {
                return theSysInfo.SysInfoValue;
            }
            return null;
        }
        /// <summary>
        /// Uses the same language precedence as DeviceIndex. The device is read through objDevice
        /// rather than the inventory list and is dereferenced directly, so an unknown id fails
        /// here. The OS, service pack, processor and memory lookups are all keyed by the loaded
        /// device's InventoryId.
        /// </summary>
        private DevicesViewModel GenerateViewModel(Guid deviceId)
        {
            DevicesViewModel model = new DevicesViewModel();
            string lang;
            if (HttpContext.Request.Cookies["language"] != null)
            {
                lang = HttpContext.Request.Cookies["language"];
            }
            else
            {
                lang = config.Value.System.DefaultLanguageID;
            }
            if (TempData["language"] != null)
            {
                lang = TempData["language"].ToString();
            }
            model.InventoryId = deviceId;
            model.Translations = objLanguage.GetTranslations(lang, config.Value.System.DefaultLanguageID);
            model.Config = config.Value;
            model.SettingsManager = settingsManager;
            var theDevice = objDevice.GetInventoryData(deviceId);
            model.Name = theDevice.InventoryName;
            model.Description = theDevice.InventoryDescription;
            model.Group = theDevice.InventoryGroup;
            model.Location = theDevice.InventoryLocation;
            model.Subgroup = theDevice.InventorySubgroup;
            model.DebitActive = theDevice.InventoryDebitActive;
            model.DebitAmount = GetDebitAmount(theDevice.InventoryDebitId);
            model.DebitExist = theDevice.InventoryDebitExist;
            model.DebitType = GetDebitType(theDevice.InventoryDebitId);
            model.DebitName = GetDebitName(theDevice.InventoryDebitId);
            model.Manufacturer = theDevice.InventoryManufacturer;
            model.Model = theDevice.InventoryModel;
            model.OperatingSystem = GetOSName(theDevice.InventoryId);
            model.Organization = GetCustomerName(theDevice.InventoryCustomerId);
            model.PurchaseAmount = theDevice.InventoryPurchaseAmount;
            model.PurchaseDate = theDevice.InventoryPurchaseDate;
            model.SerialNumber = theDevice.InventorySerialNumber;
            model.ServicePack = GetOSServicePack(theDevice.InventoryId);
            model.Supplier = theDevice.InventorySupplier;
            model.Type = theDevice.InventoryType;
            model.WarrantyTo = theDevice.InventoryWarrantyTo;
            model.Processor = GetSysInfoProcessor(theDevice.InventoryId);
            model.Memory = GetSysInfoMemory(theDevice.InventoryId);
            return model;
        }

        /// <summary>
        /// Compares the user name case-sensitively and returns the first matching device's name, or
        /// null when the user has none.
        /// </summary>
        public string GetUserDeviceName(string name, string groupName)
        {
            var theDevice = objInventory.GetAllInventory().Where(I => I.InventoryUserName == name).FirstOrDefault();
            return theDevice?.InventoryName;
        }

        /// <summary>
        /// Resolves the user by name and group, then matches devices by login name ignoring case,
        /// sorted by device name. If the user is not found, every inventory item is returned.
        /// DataSourceLoader then applies the grid's paging, sorting and filtering from loadOptions.
        /// </summary>
        public object GetUserDevices(string name, string groupName, DataSourceLoadOptions loadOptions)
        {
            var theUser = objUser.GetUserDataByName(name, groupName);
            List<Inventory> theInventory = new List<Inventory>();
            if (theUser != null)
            {
                theInventory = objInventory.GetAllInventory().Where(I => string.Equals(I.InventoryUserName, theUser.UserLoginName, StringComparison.OrdinalIgnoreCase)).OrderBy(O => O.InventoryName).ToList();
            }
            else
            {
                theInventory = objInventory.GetAllInventory().OrderBy(O => O.InventoryName).ToList();
            }
            return DataSourceLoader.Load(theInventory, loadOptions);
        }

        /// <summary>
        /// Maps a short key from the client to a storage slot. "Search" goes into session, and the
        /// other keys become cookies that expire after 30 days. An empty or null value clears the
        /// slot, and an unrecognised key does nothing. Written cookies are read by DeviceIndex and
        /// GetDevices only on later requests.
        /// </summary>
        public void SetCookie(string cookie, string value)
        {
            if (cookie == "Search")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Session.SetString("DeviceSearchValue", value);
                }
                else
                {
                    HttpContext.Session.Remove("DeviceSearchValue");
                }
            }
            else if (cookie == "TypeFilter")
            {
                if (value != "" && value != null)
                {
                    // Stored as text; DeviceIndex later parses it with Int32.Parse, so it must be
                    // numeric.
                    HttpContext.Response.Cookies.Append("DeviceTypeFilterValue", value, new CookieOptions() { Expires = DateTime.Now.AddDays(30) });
                }
                else
                {
                    HttpContext.Response.Cookies.Delete("DeviceTypeFilterValue");
                }
            }
            else if (cookie == "DeviceFilter")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Response.Cookies.Append("DeviceFilterValue", value, new CookieOptions() { Expires = DateTime.Now.AddDays(30) });
                }
                else
                {
                    HttpContext.Response.Cookies.Delete("DeviceFilterValue");
                }
            }
            else if (cookie == "FilterPreset")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Response.Cookies.Append("DeviceFilterPresetValue", value, new CookieOptions() { Expires = DateTime.Now.AddDays(30) });
                }
                else
                {
                    HttpContext.Response.Cookies.Delete("DeviceFilterPresetValue");
                }
            }
            else if (cookie == "GridState")
            {
                if (value != "" && value != null)
                {
                    // The grid state is stored as one cookie value, so it is bounded by the
                    // browser's cookie size limit.
                    HttpContext.Response.Cookies.Append("GridStateValue", value, new CookieOptions() { Expires = DateTime.Now.AddDays(30) });
                }
                else
                {
                    HttpContext.Response.Cookies.Delete("GridStateValue");
                }
            }
            else if (cookie == "PageSize")
            {
                if (value != "" && value != null)
                {
                    HttpContext.Response.Cookies.Append("DevicePageSize", value, new CookieOptions() { Expires = DateTime.Now.AddDays(30) });
                }
                else
                {
                    HttpContext.Response.Cookies.Delete("DevicePageSize");
                }
            }
        }

        /// <summary>
        /// Returns the software recorded for one inventory item, materialised into a list before it
        /// leaves the controller.
        /// </summary>
        public IEnumerable<Software> GetSoftwares(Guid inventoryId)
        {
            return objSoftware.GetDeviceSoftware(inventoryId).ToList();
        }
    }
}
