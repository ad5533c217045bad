/*
 * Sets up the ASP.NET Core web app. ConfigureServices registers cookie sign-in, session state, MVC
 * controllers with views whose JSON keeps property names as declared, and three settings sections
 * bound to option classes. Configure then builds the request pipeline: error handling by
 * environment, HTTPS redirect, static files, English/Swedish localization read from a culture
 * cookie, routing, authentication, authorization, session and finally the controller routes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using DuoStationRepo.Models.Config;
using System.Text.Json;

namespace DuoStationSupport
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            // The scheme name "CookieAuth" must be the same in both calls; requests that need
            // sign-in are redirected to /User/LoginPartial, and the cookie stays valid for 30
            // days.
            services.AddAuthentication("CookieAuth")
                .AddCookie("CookieAuth", config =>
                {
                    config.Cookie.Name = "LoginCookie";
                    config.LoginPath = "/User/LoginPartial";
                    config.ExpireTimeSpan = new TimeSpan(days: 30, hours: 0, minutes: 0, seconds: 0);
                });

            services.AddSession();

            services.AddControllersWithViews()
                    .AddJsonOptions(options =>
                    {
                        // A null naming policy writes JSON property names exactly as the C# names
                        // instead of the camelCase default, so client code must use the same
                        // casing.
                        options.JsonSerializerOptions.PropertyNamingPolicy = null;
                    });

            // Each section is bound to its options class for injection as IOptions<T>; note that
            // DatabaseSettings is filled from the ConnectionStrings section.
            services.Configure<ApplicationSettings>(Configuration.GetSection("ApplicationSettings"));
            services.Configure<DatabaseSettings>   (Configuration.GetSection("ConnectionStrings"));
            services.Configure<DuoSTATIONSettings> (Configuration.GetSection("DuoSTATIONSettings"));
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Home/Error");
                // The default HSTS value is 30 days. You may want to change this for production scenarios, see https://aka.ms/aspnetcore-hsts.
                app.UseHsts();
            }

            app.UseHttpsRedirection();
            app.UseStaticFiles();

            List<CultureInfo> supportedCultures = new List<CultureInfo>
            {
                new CultureInfo("en"),
                new CultureInfo("sv")
            };

            var localizationOptions = new RequestLocalizationOptions
            {
                DefaultRequestCulture = new RequestCulture("en"),
                SupportedCultures     = supportedCultures,
                SupportedUICultures   = supportedCultures
            };

            // The default provider list contains a cookie provider; First would throw if it were
            // missing. Renaming it makes the chosen culture come from the "UserCulture" cookie,
            // and cultures other than en or sv fall back to en.
            var cookieProvider = localizationOptions.RequestCultureProviders.OfType<CookieRequestCultureProvider>().First();
            cookieProvider.CookieName = "UserCulture";

            // Localization runs before routing and endpoints so controllers and views already see
            // the request culture.
            app.UseRequestLocalization(localizationOptions);

            app.UseRouting();

            // Authentication must come before authorization so the user is known when access is
            // checked, and both sit after UseRouting so the selected endpoint's rules are
            // available.
            app.UseAuthentication();
            app.UseAuthorization();

            //services.AddSession() + middleware необходимо разместить перед вызовос app.UseCors в методе Startup.Configure
            //которая должна идти перед app.UseEndpoints
            app.UseSession();

            // Session middleware is added before the endpoints, so controllers can read and write
            // HttpContext.Session.
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllerRoute(
                    name: "default",
                    pattern: "{controller=Home}/{action=Index}/{id?}");
            });
        }
    }
}
