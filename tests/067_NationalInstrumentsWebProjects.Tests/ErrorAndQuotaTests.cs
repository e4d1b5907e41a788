/*
 * Pins the dialog texts WebProjectErrorHelper gives for each failure kind and the project viewer's
 * quota arithmetic. The helper is composed with the resource manager and string table in a host,
 * and the test checks the Error, Suggestions and Details it returns. QuotaData is driven by
 * setting its sizes and reading the derived percentage and increase flag.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO.IsolatedStorage;
using System.Net;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.ResourceManager;
using NationalInstruments.Web.Projects;
using NationalInstruments.Web.RalmeMex;
using Xunit;

namespace NationalInstruments.Web.Tests
{
    /// <summary>
    /// The texts the web-project dialogs show for a failure (the error helper as composed with the resource manager and
    /// the assembly's "ProjSvc_" string table), and the quota summary of the project viewer.
    /// </summary>
    public class ErrorAndQuotaTests
    {
        /// <summary>
        /// The helper's texts come through the resource manager, so all three types must be
        /// composed together before the helper is exported.
        /// </summary>
        private static WebProjectErrorHelper ComposedHelper(ICompositionHost host)
        {
            host.AddToComposition(new TypeCatalog(typeof(DiagramResourceManager), typeof(WebProjectErrorHelper), typeof(Projects.Resources.WebProjectResources)));
            return host.GetExportedValue<WebProjectErrorHelper>();
        }

        [Fact]
        public void FailuresGetTheTextOfTheirKindAndAlwaysTheirDetails()
        {
            // With no component locations the host scans nothing, and only the type catalog below
            // is composed.
            using (var host = CompositionHost.InitializeNewHost(null, new ComponentLocation[0]))
            {
                var helper = ComposedHelper(host);

                // The exception message "no" is not the Error text; the Error text depends on the
                // code alone.
                var compile = helper.GetErrorMessage(new ServiceException("no", ErrorCode.CompilationFailed));
                Assert.Equal("The project could not be compiled on the server.", compile.Error);
                Assert.Equal("Fix the errors in the project, save it and try again.", compile.Suggestions);

                var expired = helper.GetErrorMessage(new ServiceException("late", ErrorCode.ExpiredSession));
                // An expired session shows the same Error text as NotAuthorized.
                Assert.Equal(helper.GetErrorMessage(new ServiceException("no", ErrorCode.NotAuthorized)).Error, expired.Error);
                Assert.Contains("authorized", expired.Error);
                Assert.Contains("deployed", helper.GetErrorMessage(new ServiceException("no", ErrorCode.DeployThinClientFailed)).Error);
                Assert.Contains("beta", helper.GetErrorMessage(new ServiceException("no", ErrorCode.NoBetaAccess)).Error);
                Assert.Contains("internal error", helper.GetErrorMessage(new ServiceException("no", ErrorCode.InternalError)).Error);
                // A WebException and a SecurityException both map to the unreachable-server text.
                Assert.Contains("could not be reached", helper.GetErrorMessage(new WebException("down")).Error);
                Assert.Contains("could not be reached", helper.GetErrorMessage(new System.Security.SecurityException("policy")).Error);
                Assert.Contains("local storage", helper.GetErrorMessage(new IsolatedStorageException("full")).Error);

                // An unmapped code leaves Error and Suggestions null, but Details still carries
                // the exception message.
                var unmapped = helper.GetErrorMessage(new ServiceException("gone", ErrorCode.FileNotFound));
                Assert.Null(unmapped.Error);
                Assert.Null(unmapped.Suggestions);
                Assert.Contains("gone", unmapped.Details);
            }
        }

        [Fact]
        public void TheQuotaSummaryFollowsTheSizesAndAnIncreaseIsOfferedOnlyBelowTheCap()
        {
            // The used share is 256 / 1024 = 25 percent. At 1024 MB no increase is offered,
            // because 1024 is not below the cap.
            var quota = new QuotaData(true) { TotalQuotaMB = 1024, UsedQuotaMB = 256 };
            Assert.Equal(25, quota.UsedQuotaPercentage);
            Assert.False(quota.CanIncreaseQuota);

            // At 512 MB the share is 256 / 512 = 50 percent, and 512 is below the cap.
            quota.TotalQuotaMB = 512;
            Assert.Equal(50, quota.UsedQuotaPercentage);
            Assert.True(quota.CanIncreaseQuota);
            // With the constructor flag false, no increase is offered even below the cap.
            Assert.False(new QuotaData(false) { TotalQuotaMB = 512 }.CanIncreaseQuota);

            // A zero total gives 0 percent rather than failing on a division by zero.
            quota.TotalQuotaMB = 0;
            Assert.Equal(0, quota.UsedQuotaPercentage);
        }
    }
}
