/*
 * Tests the firmware calls of mxSysFramework against LocalSysApiService, which replays queued XML
 * replies and records each request. A change starts with a BeginFirmwareChange request whose
 * DetailedResult token is forwarded in the multipart upload to the firmware web method. A failing
 * begin reply ends the change with its error. Bad input or a request factory that throws stops the
 * call before anything is sent. Polling repeats status requests, reports each non-terminal state
 * to a progress callback, and reports the terminal state once to the finish callback. Call makes
 * each asynchronous framework call block until its callback arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.SystemApi;
using Xunit;
using static NationalInstruments.SystemApi.Tests.LocalSysApiService;

namespace NationalInstruments.SystemApi.Tests
{
    /// <summary>
    /// Firmware changes: a begin request that hands out a token, the change itself on the
    /// firmware web method, and the status poll that ends on a terminal state.
    /// </summary>
    public class FirmwareTests
    {
        private const string Item = "http://127.0.0.1/nisyscfg/crio1";

        /// <summary>
        /// Every request method of this factory throws NotSupportedException, so any attempt by the
        /// framework to build a request shows up as that exception.
        /// </summary>
        private sealed class OpenOnlyFactory : IRequestFactory
        {
            public IRequest CreateAuthenticatedRequest(string host) { throw new NotSupportedException(); }
            public IRequest CreateEncryptedRequest(string host) { throw new NotSupportedException(); }
            public IRequest CreateOpenRequest(string host) { throw new NotSupportedException(); }
        }

        [Fact]
        public void UpdateFirmwareImage_UploadsTheImageWithTheTokenFromTheBeginRequest()
        {
            using (var service = new LocalSysApiService())
            {
                // Two replies are queued in order: the begin request gets a token in
                // DetailedResult, and the upload gets a bare success.
                service.Answer("0", "<DetailedResult>token-7</DetailedResult>")
                       .Answer("0");
                mxSysFramework framework = service.Framework();
                byte[] image = { 0x4E, 0x49, 0x00, 0xFF };

                // Call blocks until the completion callback hands over its result code.
                var result = Call<mxSysErrorCode>(done => framework.UpdateFirmwareImage(Item, true, true, "crio.cfg", image, (r, u) => done(r), null));

                Assert.Equal(mxSysErrorCode.S_OK, result);
                IList<Request> requests = service.Requests;
                Assert.Equal("BeginFirmwareChange", requests[0].Field("Function"));
                // The begin request sends the stop flag as "1" and the image length in bytes,
                // which is 4 for this image.
                Assert.Equal("1", requests[0].Field("StopTasks"));
                Assert.Equal("4", requests[0].Field("ImageLength"));
                Assert.Equal("/norvolin/server_firmware", requests[1].Path);
                Assert.StartsWith("multipart/form-data; boundary=", requests[1].ContentType);
                string upload = requests[1].Body;
                Assert.Contains("Function=UpdateFirmwareImage&", upload);
                // The token from the begin reply is forwarded, together with Overwrite as 1.
                Assert.Contains("RequestToken=token-7&Overwrite=1&", upload);
                Assert.Contains("name=\"attached_contents\"; filename=\"crio.cfg\"", upload);
                // The leading image bytes must appear in the body as they are.
                Assert.Contains("NI\0", upload);
            }
        }

        [Fact]
        public void FailedBeginRequest_EndsTheChangeWithItsError()
        {
            using (var service = new LocalSysApiService())
            {
                // Only one reply is queued, and its non-zero hr must end the change, so no upload
                // request may follow.
                service.Answer("80040385", "<DetailedResult/>");
                mxSysFramework framework = service.Framework();

                var result = Call<mxSysErrorCode>(done => framework.UpdateFirmwareVersion(Item, false, false, "2.1", (r, u) => done(r), null));

                Assert.Equal(mxSysErrorCode.E_SYSAPI_FIRMWARE_WRONG_STATE, result);
                Assert.Single(service.Requests);
            }
        }

        [Fact]
        public void EmptyImagesAndFactoriesWithoutFirmwareRequests_AreRefusedBeforeAnyRequest()
        {
            using (var service = new LocalSysApiService())
            {
                mxSysFramework framework = service.Framework();

                // An empty image is refused synchronously with an exception, not reported through
                // the callback.
                var empty = Assert.Throws<SysApiException>(() => framework.UpdateFirmwareImage(Item, false, false, "x", new byte[0], (r, u) => { }, null));
                Assert.Equal(mxSysErrorCode.E_SYSAPI_FIRMWARE_BAD_IMAGE, empty.ErrorCode);

                framework.RequestFactory = new OpenOnlyFactory();
                // With the throwing factory, EraseFirmware fails as soon as it builds a request,
                // so nothing reaches the service.
                Assert.Throws<NotSupportedException>(() => framework.EraseFirmware(Item, false, (r, u) => { }, null));
                Assert.Empty(service.Requests);
            }
        }

        [Fact]
        public void PollFirmwareStatus_ReportsProgressUntilATerminalState()
        {
            using (var service = new LocalSysApiService())
            {
                // The first reply comes after the polling interval, so the next poll starts at once.
                service.Answer(new Reply { Body = Results("0", "<CheckFirmwareResult state=\"FFFFFFFE\" percentComplete=\"32\"/>"), DelayMs = 1100 })
                       .Answer("0", "<CheckFirmwareResult state=\"2\" percentComplete=\"64\"/>", "<DetailedResult>done</DetailedResult>");
                mxSysFramework framework = service.Framework();
                var progress = new List<Tuple<FirmwareUpdateStatus, int>>();

                // The progress callback fires for non-terminal states, and the finish callback
                // fires once with the final state, the detail text and the code.
                var result = Call<Tuple<FirmwareUpdateStatus, string, mxSysErrorCode>>(done => framework.PollFirmwareStatus(Item,
                    (state, percent, r, u) => progress.Add(Tuple.Create(state, percent)),
                    (state, detail, r, u) => done(Tuple.Create(state, detail, r)), null));

                Assert.Equal(Tuple.Create(FirmwareUpdateStatus.InstalledNormalOperation, "done", mxSysErrorCode.S_OK), result);
                // Only the first poll gives progress, because the second state is terminal and
                // goes to the finish callback. The percent is expected as 0x32, so the
                // percentComplete attribute is read as hexadecimal.
                Assert.Equal(new[] { Tuple.Create(FirmwareUpdateStatus.WritingFlashingNewImage, 0x32) }, progress);
                // Two requests prove that the poll stopped at the terminal state.
                Assert.Equal(2, service.Requests.Count);
            }
        }
    }
}
