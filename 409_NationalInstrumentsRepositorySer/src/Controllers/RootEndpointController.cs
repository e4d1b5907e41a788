/*
 * Exposes a health probe and a write-permission probe. The health endpoint answers 200 only when
 * the lifecycle is Active and no data migration is running; otherwise it answers 503. In both
 * cases it returns a JSON body.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.Lifecycle;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    [ApiController]
    public class RootEndpointController : ControllerBase
    {
        private const string MigratingDataMessage = "MigratingData";

        readonly ILifecycleService _lifecycleService;
        readonly IDataMigrationManager _migrationManager;

        public RootEndpointController(ILifecycleService lifecycleService, IDataMigrationManager migrationManager)
        {
            _lifecycleService = lifecycleService;
            _migrationManager = migrationManager;
        }

        [HttpGet]
        [Route("up")]
        [Route("nirepo/v1/ping")]
        public IActionResult UpAsync()
        {
            var serviceActive = _lifecycleService.Status == LifecycleStatus.Active;
            var migrating = _migrationManager.IsMigrating;

            // The body's status reflects only the lifecycle, so during a migration it can be true
            // while the code is 503.
            return new JsonResult(new { status = serviceActive, message = migrating ? MigratingDataMessage : string.Empty })
            {
                StatusCode = (serviceActive && !migrating) ? StatusCodes.Status200OK : StatusCodes.Status503ServiceUnavailable
            };
        }

        /// <summary>
        /// There is no body logic: a request that passes NIApiKeyAuthorize simply gets 200.
        /// </summary>
        [HttpGet, HttpHead]
        [Route("nirepo/v1/can-write")]
        [NIApiKeyAuthorize]
        public IActionResult CanWrite() => Ok();
    }
}
