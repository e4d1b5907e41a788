/*
 * Tests the certificate list and upload models against the local System API service that
 * UseService points the shared host at. Each test queues the service's reply, starts the model's
 * asynchronous operation through Await, and then checks the model's state and the request the
 * service recorded. Await wants the completion handler subscribed before the start call, so that a
 * fast reply cannot be missed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using NationalInstruments.Config.Certificates.Models;
using NationalInstruments.Config.MAX;
using NationalInstruments.SystemApi.Tests;
using Xunit;
using static NationalInstruments.Config.NetworkConfig.Tests.Target;

namespace NationalInstruments.Config.NetworkConfig.Tests
{
    /// <summary>
    /// The certificate management of the network page: the target's certificate list and the upload of a
    /// certificate, through the target's certificate web service.
    /// </summary>
    public class CertificatesTests
    {
        /// <summary>Runs the start with a context that posts the completions to the thread pool, and waits for them.</summary>
        private static void Await(Action start, Action<Action> whenDone)
        {
            // done is set by the handler that whenDone attaches. It is attached before start runs,
            // because the reply may complete on another thread before start returns.
            var done = new ManualResetEventSlim();
            whenDone(done.Set);
            SynchronizationContext saved = SynchronizationContext.Current;
            // A plain SynchronizationContext posts callbacks to the thread pool, so the completion
            // never needs this thread, which is blocked in done.Wait below. The caller's context
            // is put back in finally even if start throws.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                start();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(saved);
            }
            // The twenty-second bound turns a request that never completes into a failed assertion
            // with this message instead of a hung test.
            Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "The request did not complete.");
        }

        [Fact]
        public void Reset_ListsTheTargetsCertificatesButTheBuiltInOnes()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // The reply holds four certificates. b1 has builtIn="yes" and is expected to be
                // left out, while r1 has builtIn="no" and is kept. r1 has no type attribute, and
                // its subject and issuer names differ only in case ("lab ca" and "LAB CA"); it is
                // expected as a root authority. i1 is issued by "lab ca" under another subject and
                // is expected as an intermediate.
                service.Answer(new LocalSysApiService.Reply
                {
                    Body = "<certificates>"
                        + "<certificate certID=\"c1\" type=\"client\"><subject><cn>me</cn></subject><issuer><cn>lab ca</cn></issuer></certificate>"
                        + "<certificate certID=\"b1\" builtIn=\"yes\"><subject><cn>vendor</cn></subject><issuer><cn>vendor</cn></issuer></certificate>"
                        + "<certificate certID=\"r1\" builtIn=\"no\"><subject><cn>lab ca</cn></subject><issuer><cn>LAB CA</cn></issuer></certificate>"
                        + "<certificate certID=\"i1\"><subject><cn>lab sub</cn></subject><issuer><cn>lab ca</cn></issuer></certificate>"
                        + "</certificates>",
                });
                var model = new CertificateManagementModel();

                Await(model.Reset, done => model.ResetComplete += (sender, e) => done());

                // The expected IDs keep the reply's order with b1 removed.
                Assert.Equal(new[] { "c1", "r1", "i1" }, model.Certificates.Select(certificate => certificate.ID));
                Assert.Equal(
                    new[] { CertificateType.ClientCertificate, CertificateType.RootCertificateAuthority, CertificateType.IntermediateCertificateAuthority },
                    model.Certificates.Select(certificate => certificate.Type).ToArray());
                Assert.False(model.IsSearching);
                // Single() also checks that Reset sent exactly one request.
                Assert.Equal("/certmgt/info", service.Requests.Single().Path);
            }
        }

        [Fact]
        public void Reset_ThatFails_KeepsTheListAndWarns()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // The queued reply carries status 500 and no body.
                service.Answer(new LocalSysApiService.Reply { Status = 500 });
                var model = new CertificateManagementModel();
                string warning = null;
                EventHandler<MessageEventArgs> warn = (sender, e) => warning = e.Message;
                // The warning arrives through the shared host object, so the handler is removed in
                // finally; otherwise it would catch warnings from later tests.
                ExternalHostApp.Current.WarningMessageRequested += warn;
                try
                {
                    Await(model.Reset, done => model.ResetComplete += (sender, e) => done());
                }
                finally
                {
                    ExternalHostApp.Current.WarningMessageRequested -= warn;
                }

                // The model starts empty, so an empty list shows the failed reset added nothing.
                Assert.Empty(model.Certificates);
                Assert.False(model.IsSearching);
                // Contains("(500)") only checks that the status code appears somewhere in the
                // message, inside parentheses.
                Assert.Contains("(500)", warning);
            }
        }

        [Fact]
        public void Upload_PostsTheCertificateAndItsKeyAndReportsSuccess()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // The test expects status="0" in the upload reply to end in UploadSucceeded.
                service.Answer(new LocalSysApiService.Reply { Body = "<upload status=\"0\"/>" });
                // GetTempFileName creates both files on disk, so they are deleted in finally
                // whatever the asserts do.
                string certificate = Path.GetTempFileName(), key = Path.GetTempFileName();
                try
                {
                    File.WriteAllText(certificate, "CERTIFICATE BYTES");
                    File.WriteAllText(key, "KEY BYTES");
                    var model = new CertificateUploadModel
                    {
                        CertificateFile = new FileInfo(certificate),
                        PrivateKeyFile = new FileInfo(key),
                        IsUploadingPrivateKey = true,
                        PrivateKeyPassword = "secret",
                    };
                    // CanUpload is checked before starting, so a failure here points at the
                    // model's input rules rather than the request.
                    Assert.True(model.CanUpload);

                    Await(model.BeginUpload, done => model.UploadSucceeded += (sender, e) => done());

                    LocalSysApiService.Request upload = service.Requests.Single();
                    Assert.Equal("/certmgt/upload", upload.Path);
                    // The upload is a multipart form with a generated boundary, so only the prefix
                    // of the content type is compared.
                    Assert.StartsWith("multipart/form-data; boundary=", upload.ContentType);
                    // The descriptor names each file by its file name only, not its full path. It
                    // places the private key file and its password inside the upload element.
                    Assert.Contains("<upload certfile=\"" + Path.GetFileName(certificate) + "\"><private keyfile=\"" + Path.GetFileName(key) + "\" password=\"secret\" /></upload>", upload.Body);
                    // The file contents appear in the body as written, which shows the files
                    // themselves are sent and not just their names.
                    Assert.Contains("CERTIFICATE BYTES", upload.Body);
                    Assert.Contains("KEY BYTES", upload.Body);
                }
                finally
                {
                    File.Delete(certificate);
                    File.Delete(key);
                }
            }
        }
    }
}
