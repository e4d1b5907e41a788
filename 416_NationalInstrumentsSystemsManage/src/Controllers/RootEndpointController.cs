/*
 * Answers unauthenticated discovery requests: a readiness probe at "up" and descriptions of the
 * "nisysmgmt" API that list which operations are available. Readiness is read from the lifecycle
 * service on each request. The two discovery routes share one fixed operations table. The root
 * route wraps that table in an object under V1, while the "nisysmgmt/v1" route returns the table
 * directly. The private classes only give the JSON its shape.
 */
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.SystemLink.ServiceBase.Lifecycle;

namespace NationalInstruments.SystemsManagementService.WebApi.Controllers
{
    [ApiController]
    public class RootEndpointController : ControllerBase
    {
        private readonly ILifecycleService _lifecycleService;

        public RootEndpointController(ILifecycleService lifecycleService)
        {
            _lifecycleService = lifecycleService;
        }

        [HttpGet]
        [Route("up")]
        public IActionResult Up()
        {
            // Only the Ready status counts; every other lifecycle status reports success false
            // with a 503.
            bool isReady = _lifecycleService.Status == LifecycleStatus.Ready;
            return new JsonResult(new
            {
                success = isReady
            })
            {
                StatusCode = isReady ? 200 : 503
            };
        }

        [HttpGet]
        [Route("nisysmgmt")]
        public IActionResult RootEndpoint()
        {
            return Ok(GetV1());
        }

        [HttpGet]
        [Route("nisysmgmt/v1")]
        public IActionResult V1()
        {
            return Ok(GetV1Operations());
        }

        private ApiVersion1 GetV1()
        {
            // Built fresh on each call; the root route nests it so that clients read
            // V1.Operations.
            var v1Operations = GetV1Operations();

            return new ApiVersion1
            {
                V1 = v1Operations
            };
        }

        /// <summary>
        /// All ten operations are reported as available at version 1; no runtime state changes
        /// this.
        /// </summary>
        private static V1Operations GetV1Operations()
        {
            return new V1Operations
            {
                Operations = new SystemOperations
                {
                    GetJobs = new Operation { Available = true, Version = 1 },
                    GetSystems = new Operation { Available = true, Version = 1 },
                    GetGroups = new Operation { Available = true, Version = 1 },
                    ManageSystems = new Operation { Available = true, Version = 1 },
                    DiscoverSystems = new Operation { Available = true, Version = 1 },
                    CreateOrCancelJobs = new Operation { Available = true, Version = 1 },
                    ActivateSystems = new Operation { Available = true, Version = 1 },
                    UpdateSystemMetadata = new Operation { Available = true, Version = 1 },
                    ManageFeeds = new Operation { Available = true, Version = 1 },
                    CreateOrUpdateGroups = new Operation { Available = true, Version = 1 },
                }
            };
        }

        private class ApiVersion1
        {
            public V1Operations V1 { get; set; }
        }

        private class V1Operations
        {
            public SystemOperations Operations { get; set; }
        }

        private class SystemOperations
        {
            public Operation GetJobs { get; set; }
            public Operation GetSystems { get; set; }
            public Operation GetGroups { get; set; }
            public Operation ManageSystems { get; set; }
            public Operation DiscoverSystems { get; set; }
            public Operation CreateOrCancelJobs { get; set; }
            public Operation ActivateSystems { get; set; }
            public Operation UpdateSystemMetadata { get; set; }
            public Operation ManageFeeds { get; set; }
            public Operation CreateOrUpdateGroups { get; set; }
        }

        private class Operation
        {
            public bool Available { get; set; }

            public int Version { get; set; }
        }
    }
}
