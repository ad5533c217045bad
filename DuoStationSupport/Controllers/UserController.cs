using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using System.DirectoryServices;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.FileProviders;
using DuoStationRepo.Models.DataAccess;
using DuoStationSupport.Models.DataAccess;
using DuoStationRepo.Models;
using DuoStationSupport.Models;
using DevExtreme.AspNet.Mvc;
using DevExtreme.AspNet.Data;
using Microsoft.AspNetCore.Http;
using DuoStationRepo.Models.Config;

namespace DuoStationSupport.Controllers
{
    public class UserController : Controller
    {
        private UserDataAccessLayer objUser;
        private LanguageDataAccessLayer objLanguage;
        private CustomerDataAccessLayer objCustomer;

        private readonly IOptionsSnapshot<ApplicationSettings> config;
        private readonly IOptionsSnapshot<DatabaseSettings> dbConnection;
        private readonly IOptionsSnapshot<DuoSTATIONSettings> ldapSettings;

		
		public IConfiguration Configuration { get; }

		public UserController(IOptionsSnapshot<DatabaseSettings> _dbConnection, IOptionsSnapshot<ApplicationSettings> _config, IOptionsSnapshot<DuoSTATIONSettings> _ldapSettings, IConfiguration configuration)
        {
            dbConnection = _dbConnection;
            config = _config;
            ldapSettings = _ldapSettings;
			Configuration = configuration;

			//Create the database connection.
			objUser = new UserDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
			objCustomer = new CustomerDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
			objLanguage = new LanguageDataAccessLayer(config);

		}

		public bool IsInternetExplorer()
        {
            if (HttpContext.Request.Headers["User-Agent"].ToString().Contains("MSIE") || HttpContext.Request.Headers["User-Agent"].ToString().Contains("Trident"))
            {
                    return true;
            }

            return false;
        }

		//Route so that url's in format "domain/controller" call the correct action. 
		[Route("/users")]
		public IActionResult UserIndex(string routeValue = "")
		{
			//Set the language associated with this session.
			string langId;
			if (HttpContext.Request.Cookies["language"] != null)
			{
				langId = HttpContext.Request.Cookies["language"];
			}
			else
			{
				langId = config.Value.System.DefaultLanguageID;
			}

			//If we are coming from another controller, set the language to match the other controllers language.
			if (TempData["language"] != null)
			{
				langId = TempData["language"].ToString();
			}



			//Generic object to generate header, footer and other stuff and also to
			//to pass some data from the controller to the view.
			UsersViewModel usersViewModel = new UsersViewModel
			{
				Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID),
				ReturnUrl = "user/userindex",
				Config = config.Value,
			};
			
			//Check that the current user is authenticated and not anonymous.
			usersViewModel.ShowLogin = !HttpContext.User.Identity.IsAuthenticated;


			//Set a viewdata value that can determine which css files are to be loaded.
			usersViewModel.IsInternetExplorer = IsInternetExplorer();

			//Get the current users access level.
			if (HttpContext.User.Identity.IsAuthenticated)
			{
				usersViewModel.MyOrganisation = objUser.GetUserOrganisationName(HttpContext.User.Identity.Name);
				var userRole = HttpContext.User.Claims.Where(C => C.Type == ClaimTypes.Role).SingleOrDefault().Value;
				if (userRole == "A")
				{
					usersViewModel.AuthLevel = 3;
				}
			}

			//Check if we want the new order popup.
			if ((HttpContext.Request.Cookies["ShowNewOrder"] != null) && (HttpContext.Request.Cookies["ShowNewOrder"] == "true"))
			{
				usersViewModel.ShowNewOrder = true;
			}


			//Set the height of drawer containing the icon display.
			usersViewModel.DrawerHeight = 400;
			if (config.Value.Show.IconCases != BoolParam.True)
			{
				usersViewModel.DrawerHeight = usersViewModel.DrawerHeight - 40;
			}
			if (config.Value.Show.IconDevices != BoolParam.True)
			{
				usersViewModel.DrawerHeight = usersViewModel.DrawerHeight - 40;
			}
			if (config.Value.Show.IconFAQ != BoolParam.True)
			{
				usersViewModel.DrawerHeight = usersViewModel.DrawerHeight - 40;
			}
			if (config.Value.Show.IconInfo != BoolParam.True)
			{
				usersViewModel.DrawerHeight = usersViewModel.DrawerHeight - 40;
			}
			if (config.Value.Show.IconKB != BoolParam.True)
			{
				usersViewModel.DrawerHeight = usersViewModel.DrawerHeight - 40;
			}
			if (config.Value.Show.IconNewCase != BoolParam.True)
			{
				usersViewModel.DrawerHeight = usersViewModel.DrawerHeight - 40;
			}
			if (config.Value.Show.IconSearch != BoolParam.True)
			{
				usersViewModel.DrawerHeight = usersViewModel.DrawerHeight - 40;
			}


			//Set the cookies value that contains the current url. Used for when we do a login and needs to redirect back to current controller.
			HttpContext.Response.Cookies.Append("returnUrl", usersViewModel.ReturnUrl);

			//This gets toggled to false in the languagepartial view when language is changed. 
			if (usersViewModel.Translations.SetLangCookie == true)
			{
				HttpContext.Response.Cookies.Append("language", langId);
				usersViewModel.Translations.SetLangCookie = false;
			}


			//Retrieve cookie containg the value for the filtering of username datagrid.
			if (HttpContext.Request.Cookies["UserFilterValue"] != null)
			{
				usersViewModel.UserFilterValue = HttpContext.Request.Cookies["UserFilterValue"];
			}
			else
			{
				usersViewModel.UserFilterValue = "alt2";
			}

			//Retrieve session containing the value to be input in search filed when reloading page.
			if (HttpContext.Session.GetString("UserSearchValue") != null)
			{
				usersViewModel.UserSearchValue = HttpContext.Session.GetString("UserSearchValue");
			}
			else
			{
				usersViewModel.UserSearchValue = "";
			}

			//Retrieve cookie containing the value of page size in datagrid.
			if (HttpContext.Request.Cookies["UserPageSize"] != null)
			{
				usersViewModel.PageSize = int.Parse(HttpContext.Request.Cookies["UserPageSize"]);
			}
			else
			{
				usersViewModel.PageSize = 10;
			}

			if (routeValue != "")
			{
				//We are opening page with route that should show user details. 
				usersViewModel.ShowUserDetails = true;
				usersViewModel.UserDetailsId = Guid.Parse(routeValue);
				var userdata = objUser.GetUserDataById(usersViewModel.UserDetailsId);
				usersViewModel.UserDetailsTitle = userdata?.UserFullName;
			}


			return View(usersViewModel);
		}

		//Route so that url's in format "domain/controller" call the correct action. 
		[Route("/user/userdetails/{userId}")]
		public IActionResult UserDetails(Guid? userId)
        {
			UsersViewModel userDetailsViewModel = new UsersViewModel();

			//Get the users language.
			//Get the language associated with this session.
			string langId;
			if (HttpContext.Request.Cookies["language"] != null)
			{
				langId = HttpContext.Request.Cookies["language"];
			}
			else
			{
				langId = config.Value.System.DefaultLanguageID;
			}

			//If we are coming from another controller, set the language to match the other controllers language.
			if (TempData["language"] != null)
			{
				langId = TempData["language"].ToString();
			}

			userDetailsViewModel.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);

			//Set config settings
			userDetailsViewModel.Config = config.Value;

			//Get the specified user or the one logged in. Only an administrator sees another user.
			User user = new User();
			string userName = HttpContext.User.Identity.Name;



			if (userId.HasValue)
			{
				user = objUser.GetUserDataById(userId.Value);

			}
			else
			{
				user = objUser.GetUserDataByName(userName, "");
			}
			if (user == null || (user.UserLoginName != userName && !HttpContext.User.IsInRole("A")))
			{
				return NotFound();
			}

			userDetailsViewModel.FullName = user.UserFullName;
			userDetailsViewModel.GroupName = user.UserGroupName;
			userDetailsViewModel.LoginName = user.UserLoginName;
			userDetailsViewModel.Mail = user.UserMail;
			userDetailsViewModel.Telephone = user.UserTelephone;
			userDetailsViewModel.Company = user.UserCompany;
			userDetailsViewModel.Department = user.UserDepartment;
			userDetailsViewModel.Description = user.UserDescription;

			if (user.UserCustomerId.HasValue)
			{
				userDetailsViewModel.Organisation = objCustomer.GetCustomerData(user.UserCustomerId.Value).CustomerName;
			}
			if (user.UserAdministrator.HasValue)
			{
				userDetailsViewModel.IsAdmin = user.UserAdministrator.Value;
			}
			if (user.UserHandler.HasValue)
			{
				userDetailsViewModel.IsHandler = user.UserHandler.Value;
			}
			if (user.UserDecisionmaker.HasValue)
			{
				userDetailsViewModel.IsDecisionmaker = user.UserDecisionmaker.Value;
			}


			return View(userDetailsViewModel);
		}

		[HttpGet]
		public IActionResult LoginPartial()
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

			LoginViewModel viewModel = new LoginViewModel();

			//output existing return url that was previously stored in the url cookie.
			if (HttpContext.Request.Cookies["returnUrl"] != null)
			{
				viewModel.ReturnUrl = HttpContext.Request.Cookies["returnUrl"];
			}
			else
			{
				viewModel.ReturnUrl = "home/index";
			}

			//Did we get a username validation failure on last login attempt.
			if (HttpContext.Request.Cookies["UserNameValid"] != null)
			{
				if (HttpContext.Request.Cookies["UserNameValid"] == "true")
				{
					viewModel.UserNameValid = true;
				}
				else
				{
					viewModel.UserNameValid = false;
					HttpContext.Response.Cookies.Append("UserNameValid", "true");
				}
			}
			else
			{
				viewModel.UserNameValid = true;
			}


			//Did we get a password validation failure on last login attempt.
			if (HttpContext.Request.Cookies["PasswordValid"] != null)
			{
				if (HttpContext.Request.Cookies["PasswordValid"] == "true")
				{
					viewModel.PasswordValid = true;
				}
				else
				{
					viewModel.PasswordValid = false;
					HttpContext.Response.Cookies.Append("PasswordValid", "true");
				}
			}
			else
			{
				viewModel.PasswordValid = true;
			}

			//Pass the last used username to the view.
			viewModel.UserName = HttpContext.Request.Cookies["UserName"];

			//Show the config values to view.
			viewModel.Config = config.Value;
			viewModel.Translations = objLanguage.GetTranslations(langId, HttpContext.Request.Cookies["language"]);

			return View(viewModel);
		}



		[HttpPost]
		public async Task<IActionResult> Login(LoginViewModel submission)
		{
			//If null then try to login with Service account.
			string tmpUserName = submission.UserName ?? "SG";

			TempData["UserNameValid"] = true;
			TempData["PasswordValid"] = true;

			string validLogin = "true";

			//Lets validate the username by checking if it exists in the database.
			//We used to support multi AD servers and here is where the users access was determined.

			User thisUser = GetUser(tmpUserName);

			//Turns out that validation is done. Now set the roles.
			string userRole = "";

			if (thisUser != null)
			{
				//Validate with the AD password if AD auth type

				if (thisUser.UserAuthType == "AD")
				{
					validLogin = AuthenticateAD(thisUser.UserGroupName, thisUser.UserLoginName, submission.Password);
				}

				if (thisUser.UserHandler == true)
				{
					userRole = "H";
				}
				if (thisUser.UserDecisionmaker == true)
				{
					if (userRole == "")
					{
						userRole = "D";
					}
					else
					{
						userRole = "HD";
					}
				}

				if (thisUser.UserAdministrator == true)
				{
					userRole = "A";
				}
			}
			else
			{
				//We did not find the user in our database. So we don't validate with the AD server.
				TempData["UserNameValid"] = false;
				HttpContext.Response.Cookies.Append("UserNameValid", "false");
				validLogin = "false";
			}


			if (validLogin == "true")
			{
				//Require the user to at least have a Name and Role claims.
				var claims = new List<Claim>{
			 new Claim(ClaimTypes.Name, thisUser.UserLoginName),
			 new Claim(ClaimTypes.Email, thisUser.UserMail ?? ""),
			 new Claim(ClaimTypes.Role, userRole)
			};

				// create identity
				//Scheme name must be the same as the CookieAuthenticationDefaults.AuthenticationScheme
				var identity = new ClaimsIdentity(claims, "Login Identity");

				// create principal
				var principal = new ClaimsPrincipal(new[] { identity });

				// sign-in
				var properties = new AuthenticationProperties
				{
					IsPersistent = false
				};


				if (config.Value.System.UseLoginCookies == BoolParam.True)
				{
					properties.IsPersistent = true;
				}

				await HttpContext.SignInAsync(principal, properties);

				CookieOptions cookieOptions = new CookieOptions();

				cookieOptions.Expires = DateTime.MaxValue;
				cookieOptions.MaxAge = TimeSpan.MaxValue;

				HttpContext.Response.Cookies.Append("UserName", thisUser.UserLoginName, cookieOptions);
				HttpContext.Response.Cookies.Append("UserFullName", thisUser.UserFullName ?? "", cookieOptions);
				HttpContext.Response.Cookies.Append("UserRole", userRole, cookieOptions);
				TempData["OrganisationID"] = thisUser.UserCustomerId;

				HttpContext.Response.Cookies.Append("PasswordValid", "true");

				return Ok();

			}
			else
			{
				//Ok no validation. Show login page again with errors. 
				if (submission.Translations == null)
				{
					string langId = HttpContext.Request.Cookies["language"];

					submission.Translations = objLanguage.GetTranslations(langId, config.Value.System.DefaultLanguageID);

					if (submission.Translations.SetLangCookie == true)
					{
						HttpContext.Response.Cookies.Append("language", langId);
						submission.Translations.SetLangCookie = false;
					}

				}

				if (submission.ReturnUrl == "")
				{
					submission.ReturnUrl = "home/index";
				}

				submission.ShowLogin = true;
				HttpContext.Response.Cookies.Append("PasswordValid", "false");

				if ((TempData["UserNameValid"] != null) && ((bool)TempData["UserNameValid"] == true))
				{
					TempData["PasswordValid"] = false;
				}

				//Send back as json result to get around validation errors if any.

				JsonResult jResult = new JsonResult(submission);
				jResult.StatusCode = 403;
				return jResult;
			}
		}


		IActionResult SplitReturnUrl(string returnUrl, bool loginShow, bool newCaseShow = false)
		{
			string controllerName = returnUrl.Split("/").First();
			string actionName = returnUrl.Split("/").ElementAt(1);
			TempData["showLogin"] = loginShow;
			TempData["showNewCase"] = newCaseShow;

			if (returnUrl.Split("/").Length == 3)
			{
				string reqId = returnUrl.Split("/").ElementAt(2);
				return RedirectToAction(actionName, controllerName, new { reqId });
			}

			return RedirectToAction(actionName, controllerName);
		}

		public User GetUser(string UserName)
		{
			string splitUserName = UserName;
			string groupName = "";

			if (UserName.Contains('\\'))
			{
				int domainNamePos = UserName.IndexOf('\\');
				splitUserName = UserName.Substring(domainNamePos + 1);
				groupName = UserName.Substring(0, domainNamePos);

			}

			User checkUser;
			if (groupName != "" && groupName != null)
			{
				checkUser = objUser.GetUserDataByName(splitUserName, groupName);
			}
			else
			{
				checkUser = objUser.GetUserDataByName(splitUserName, "");
			}

			return checkUser;
		}

		//This method will test the password 
		//and return the result back to the view 
		//by using Json result
		public JsonResult TestPasswordValidation([FromBody]LoginViewModel validateValues)
		{
			string UserName = validateValues.UserName;
			string Password = validateValues.Password;

			
			string validLogin = "true";

			User checkUser = GetUser(UserName);

			if (checkUser != null)
			{
				if(checkUser.UserAuthType == "AD")
				{
					validLogin = AuthenticateAD(checkUser.UserGroupName, checkUser.UserLoginName, Password);
				}				
			}
			else
			{
				validLogin = "false";
			}

			return Json(validLogin);
		}

		public JsonResult TestValidation(string UserName, string Password)
		{
			


			if (UserName == "SG")
				return Json(true);
			else
				return Json(Password + " and " + UserName + " is not correct");
		}


		public async Task<IActionResult> Logout()
		{
			await HttpContext.SignOutAsync();

			return RedirectToAction("Index", "Home");
		}

		[HttpGet]
		private string AuthenticateAD(string userGroupName, string userLoginName, string Password)
		{
			//An empty password would bind anonymously or with the server's own account.
			if (string.IsNullOrEmpty(Password))
			{
				return "false";
			}
			//First we check custom domain names
			//Next we try with the actual grupname
			try
			{
				string ldapServer = userGroupName;

				foreach (LDAPObject l in ldapSettings.Value.LDAPSettings)
				{
					if (l.Key == userGroupName)
					{
						ldapServer = l.Value;
					}
				}


				using DirectoryEntry adEntry = new DirectoryEntry(
				 "LDAP://" + ldapServer,  // LDAP://domain which user is part of
				 userGroupName + @"\" + userLoginName, //Domain and User to be authenticated
				 Password);

				var nativeObject = adEntry.NativeObject;

				adEntry.Close();

				return "true";
			}
			catch (Exception)

			{
				return "false";
			}
		}


		public object GetUsers(DataSourceLoadOptions loadOptions)
		{
			int skipIndex = 0;
			int countIndex = 50;

			if (loadOptions.Take > 0)
			{
				countIndex = loadOptions.Skip + loadOptions.Take;
				skipIndex = loadOptions.Skip / loadOptions.Take;
			}
			string filter = "";
			List<DuoStationRepo.Models.ViewModel.UserViewModel> tmpList = objUser.GetUsers(100000, 0, "loginName", filter, false, false).Where(U => U.FullName.Contains(filter)).ToList();




			return DataSourceLoader.Load(tmpList, loadOptions);
		}


		public string GetPhoneNumber(string name, string groupName)
		{
			User thisUser = objUser.GetUserDataByName(name, groupName);

			if (thisUser != null)
			{
				if (thisUser.UserMobile != null)
				{
					return thisUser.UserMobile;
				}
				else
				{
					return "";
				}
			}
			else
			{
				return "";
			}

		}



		public List<DuoStationRepo.Models.ViewModel.UserViewModel> GetUserList(string organisation)
		{

			List<DuoStationRepo.Models.ViewModel.UserViewModel> tmpList = objUser.GetAllUsers().ToList();

			if (HttpContext.Request.Cookies["UserFilterValue"] == "alt1")
			{
				tmpList = tmpList.Where(U => U.Organisation == organisation).ToList();
			}

			return tmpList;
		}

		public void SetCookie(string cookie, string value)
		{
            if(cookie == "Search" )
            {
				if ((value != "") && (value != null))
				{
					HttpContext.Session.SetString("UserSearchValue", value);
				}
				else
				{
					HttpContext.Session.Remove("UserSearchValue");
				}
			}

			if (cookie == "PageSize")
			{
				if ((value != "") && (value != null))
				{
					CookieOptions option = new CookieOptions();
					option.Expires = DateTime.Now.AddDays(30);
					HttpContext.Response.Cookies.Append("UserPageSize", value, option);
				}
				else
				{
					HttpContext.Response.Cookies.Delete("UserPageSize");
				}
			}

			if (cookie == "UserFilter")
			{
				if ((value != "") && (value != null))
				{
					CookieOptions option = new CookieOptions();
					option.Expires = DateTime.Now.AddDays(30);
					HttpContext.Response.Cookies.Append("UserFilterValue", value, option);
				}
				else
				{
					HttpContext.Response.Cookies.Delete("UserFilterValue");
				}
			}
		}

		

	}
}
