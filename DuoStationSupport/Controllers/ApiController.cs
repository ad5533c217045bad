/*
 * Defines an API controller whose constructor builds data-access objects for cases, documents and
 * case events, each given a database connection string from injected configuration.
 */
using Microsoft.AspNetCore.Mvc;
using DuoStationRepo.Models.DataAccess;
using DuoStationRepo.Models;

using Microsoft.Extensions.Configuration;
using DuoStationRepo.Models.Config;
using Microsoft.Extensions.Options;
using Microsoft.Data.SqlClient;
using Microsoft.AspNetCore.Hosting;

namespace DuoStationSupport.Controllers
{
    /// <summary>
    /// The [controller] token resolves to the class name without the Controller suffix, so the
    /// route prefix is api/Api.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class ApiController : ControllerBase
    {
        CasesDataAccessLayer objCase;
        DocumentDataAccessLayer objDoc;
        CaseEventDataAccessLayer objCaseEvent;
        public IConfiguration Configuration { get; }
        private readonly IOptionsSnapshot<ApplicationSettings> config;
        private readonly IOptionsSnapshot<DatabaseSettings> dbConnection;
        public ApiController(IOptionsSnapshot<ApplicationSettings> _config, IOptionsSnapshot<DatabaseSettings> _dbConnection, IConfiguration configuration)
        {
            config = _config;
            Configuration = configuration;
            dbConnection = _dbConnection;
            // The case layer takes its connection string from the ConnectionStrings section, while
            // the document and event layers read it from the bound DatabaseSettings, so the two
            // can differ.
            objCase = new CasesDataAccessLayer(Configuration.GetConnectionString("DuoSTATION"));
            objDoc = new DocumentDataAccessLayer(dbConnection.Value.DuoSTATION);
            objCaseEvent = new CaseEventDataAccessLayer(dbConnection.Value.DuoSTATION);
        }
    }
}
