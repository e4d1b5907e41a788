/*
 * Tests that a WLAN client certificate property fills its choices from the target's certificate
 * list and keeps the value already in its property bag. BeginChoiceUpdate is started under a
 * RecordingContext. That context runs each posted callback inline, keeps any exception it throws,
 * and signals once a callback whose target is the certificate model has run. The test waits on
 * that signal before reading Choices and Value.
 */
using System;
using System.Linq;
using System.Threading;
using NationalInstruments.Config.Certificates.Models;
using NationalInstruments.Config.NetworkConfig.Models;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Tests;
using Xunit;
using static NationalInstruments.Config.NetworkConfig.Tests.Target;

namespace NationalInstruments.Config.NetworkConfig.Tests
{
    /// <summary>
    /// The WLAN client certificate choices, filled from the target's certificate list.
    /// </summary>
    public class ClientCertificateChoicesTests
    {
        /// <summary>
        /// Runs each posted callback on the posting thread, keeps what it threw, and tells when the certificate
        /// model's completion has run (the runtime may post callbacks of its own).
        /// </summary>
        private sealed class RecordingContext : SynchronizationContext
        {
            /// <summary>
            /// Done is set only in Post, after a callback whose delegate target is a
            /// CertificateManagementModel has run.
            /// </summary>
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            /// <summary>
            /// Error keeps only the last exception thrown; an earlier one is overwritten.
            /// </summary>
            public Exception Error;

            public override void Post(SendOrPostCallback d, object state)
            {
                try
                {
                    // Running the callback inline means it executes on whichever thread posted it,
                    // with no queue in between.
                    d(state);
                }
                catch (Exception e)
                {
                    Error = e;
                }
                finally
                {
                    // This check is in finally, so Done is set even when that callback threw; the
                    // test can then report Error instead of timing out. Callbacks with other
                    // targets still run but do not end the wait.
                    if (d.Target is CertificateManagementModel)
                    {
                        Done.Set();
                    }
                }
            }
        }

        [Fact]
        public void FirstRefresh_ListsTheSelectedCertificateInServerOrder()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                service.Answer(new LocalSysApiService.Reply
                {
                    Body = "<certificates>"
                        + "<certificate certID=\"c1\" type=\"client\"><subject><cn>a</cn></subject><issuer><cn>ca</cn></issuer></certificate>"
                        + "<certificate certID=\"c2\" type=\"client\"><subject><cn>b</cn></subject><issuer><cn>ca</cn></issuer></certificate>"
                        + "<certificate certID=\"c3\" type=\"client\"><subject><cn>c</cn></subject><issuer><cn>ca</cn></issuer></certificate>"
                        + "</certificates>",
                });
                var bag = new SysPropertyBag();
                // The WLAN client certificate's tag (NetworkAttribute.WlanClientCertificate, internal to the part).
                bag.SetProperty((AttributeTagID)(13 << 24 | 0x00142000), "c2");
                // The property model is built over the bag just set, which holds "c2" as its
                // current value.
                var model = new ClientCertificatePropertyModel(bag);
                var context = new RecordingContext();

                SynchronizationContext saved = SynchronizationContext.Current;
                // Only BeginChoiceUpdate runs with the recording context current. The caller's
                // context is restored in finally even if the call throws.
                SynchronizationContext.SetSynchronizationContext(context);
                try
                {
                    model.BeginChoiceUpdate();
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(saved);
                }

                Assert.True(context.Done.Wait(TimeSpan.FromSeconds(20)), "The request did not complete.");
                // A null Error shows that no posted callback threw, including the one that filled
                // the choices.
                Assert.Null(context.Error);
                Assert.Equal(new[] { "c1", "c2", "c3" }, model.Choices.Select(certificate => certificate.ID));
                // Value is expected to be a Certificate whose ID matches the bag's "c2", while the
                // choices above keep the server's order c1, c2, c3.
                Assert.Equal("c2", ((Certificate)model.Value).ID);
            }
        }
    }
}
