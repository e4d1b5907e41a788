/*
 * Drives mxSysFramework's callback-based jobs against LocalSysApiService on the loopback
 * interface. The service replays queued answers in order and records each request's path, body and
 * form fields. Each job is started inside Call, which hands it a done delegate and returns
 * whatever the callback passes to done. The cases check the posted form, how replies are read into
 * bags, URI lists and experts, and how localhost URIs are rewritten to the addressed host. They
 * also check how HTTP, reply and key-fetch failures map to mxSysErrorCode values. Malformed
 * targets and negative diagnostic modes throw from the call itself, before any request is made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using NationalInstruments.SystemApi;
using Xunit;
using static NationalInstruments.SystemApi.Tests.LocalSysApiService;

namespace NationalInstruments.SystemApi.Tests
{
    /// <summary>
    /// mxSysFramework's jobs against a System API web service on the loopback interface: the posted
    /// form, the reading of the reply, and the error codes the callbacks receive.
    /// </summary>
    public class WebClientTests
    {
        /// <summary>
        /// Target names a host and one plugin section with no item; Item adds an item section,
        /// which target-only calls reject.
        /// </summary>
        private const string Target = "http://127.0.0.1/nisyscfg";
        private const string Item = "http://127.0.0.1/nisyscfg/dev1";

        /// <summary>
        /// Tag and type are written in uppercase hex, matching the tag text that the form fields
        /// and the service XML use.
        /// </summary>
        private static string Prop(AttributeTagID tag, AttributeType type, string value)
        {
            return string.Format("<Property tag=\"{0:X}\" type=\"{1:X}\">{2}</Property>", (int)tag, (int)type, value);
        }

        [Fact]
        public void SearchForItemsAndProperties_ReadsEachBagAndPointsItsUriAtTheAddressedHost()
        {
            using (var service = new LocalSysApiService())
            {
                // A fresh GUID checks that the Guid type survives the round trip exactly.
                Guid id = Guid.NewGuid();
                // The first argument is the reply's result code: "0" yields S_OK here, "1" yields
                // S_FALSE and "80004005" yields E_SYSAPI_FAIL further down. The values probe the
                // edges: a negative int, uint.MaxValue as 4294967295, and a bool given as "1".
                service.Answer("0", "<PropertyBags><PropertyBag>"
                    + Prop(AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/dev1")
                    + Prop(AttributeTagID.SlotNumber, AttributeType.Int, "-3")
                    + Prop(AttributeTagID.VendorNumber, AttributeType.UnsignedInt, "4294967295")
                    + Prop(AttributeTagID.IsProductNI, AttributeType.Bool, "1")
                    + Prop(AttributeTagID.CalIntLastTempC, AttributeType.Double, "21.5")
                    + Prop(AttributeTagID.DriverUniqueID0, AttributeType.Guid, id.ToString())
                    + "</PropertyBag><PropertyBag>"
                    + Prop(AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/dev2")
                    + "</PropertyBag></PropertyBags>");
                mxSysFramework framework = service.Framework();

                var result = Call<Tuple<List<SysPropertyBag>, mxSysErrorCode>>(done =>
                    framework.SearchForItemsAndProperties(Target, (bags, r, u) => done(Tuple.Create(bags, r)), null));

                Assert.Equal(mxSysErrorCode.S_OK, result.Item2);
                SysPropertyBag first = result.Item1[0];
                // The reply said localhost, and the bag reports the host that was addressed, still
                // without a scheme.
                Assert.Equal("//127.0.0.1/nisyscfg/dev1", first.GetProperty<string>(AttributeTagID.ItemURI));
                Assert.Equal(-3, first.GetProperty<int>(AttributeTagID.SlotNumber));
                Assert.Equal(uint.MaxValue, first.GetProperty<uint>(AttributeTagID.VendorNumber));
                Assert.True(first.GetProperty<bool>(AttributeTagID.IsProductNI));
                Assert.Equal(21.5, first.GetProperty<double>(AttributeTagID.CalIntLastTempC));
                Assert.Equal(id, first.GetProperty<Guid>(AttributeTagID.DriverUniqueID0));
                // Bags read from a reply carry no changed marks.
                Assert.Empty(first.ChangedTags);
                Assert.Equal("//127.0.0.1/nisyscfg/dev2", result.Item1[1].GetProperty<string>(AttributeTagID.ItemURI));

                // One search makes exactly one request.
                Request request = service.Requests.Single();
                // Plain reads post to /norvolin/server; renames, deletes and diagnostics go to the
                // authenticated path.
                Assert.Equal("/norvolin/server", request.Path);
                Assert.Equal("SearchForItemsAndProperties", request.Field("Function"));
                Assert.Equal("nisyscfg", request.Field("Plugins"));
                Assert.Equal("1", request.Field("FilterMode"));
                // An unfiltered search posts FilterMode 1 with no bags, and Items is omitted
                // because the target has no item section.
                Assert.Equal("0", request.Field("NbrBags"));
                Assert.Equal("UTF-8", request.Field("response_encoding"));
                Assert.Null(request.Field("Items"));
            }
        }

        [Fact]
        public void SearchForItemsAndPropertiesFiltered_PostsTheFilterInHexAndATimestampThatReadsBack()
        {
            using (var service = new LocalSysApiService())
            {
                service.Answer("0", "<PropertyBags/>");
                mxSysFramework framework = service.Framework();
                // The extra 1234567 ticks put 0.1234567 s past the second, so the round trip below
                // proves 100 ns precision is kept.
                var when = new DateTime(2015, 6, 1, 12, 30, 15, DateTimeKind.Utc).AddTicks(1234567);
                SysPropertyBag filter = framework.CreateFilterBag();
                filter.SetProperty(AttributeTagID.VendorNumber, 0x1093u);
                filter.SetProperty(AttributeTagID.IsProductNI, true);
                filter.SetProperty(AttributeTagID.CalIntLastTime, when);

                var result = Call<Tuple<List<SysPropertyBag>, mxSysErrorCode>>(done =>
                    framework.SearchForItemsAndPropertiesFiltered(Target, FilterMode.Any, filter, (bags, r, u) => done(Tuple.Create(bags, r)), null));

                Assert.Equal(mxSysErrorCode.S_OK, result.Item2);
                Assert.Empty(result.Item1);
                Request request = service.Requests.Single();
                // FilterMode.Any posts as 2, against 1 for the unfiltered search.
                Assert.Equal("2", request.Field("FilterMode"));
                Assert.Equal("1", request.Field("NbrBags"));
                // Form fields are indexed by bag and then by tag, in the order the tags were set.
                Assert.Equal("3", request.Field("NbrTags_0"));
                Assert.Equal("1003000", request.Field("Tag_0_0"));
                Assert.Equal("3", request.Field("Type_0_0"));
                // The tag goes out in hex, but the value 0x1093 is posted in decimal as 4243.
                Assert.Equal("4243", request.Field("Value_0_0"));
                Assert.Equal("1008000", request.Field("Tag_0_1"));
                // A true bool posts as 1.
                Assert.Equal("1", request.Field("Value_0_1"));
                Assert.Equal("7", request.Field("Type_0_2"));

                string words = request.Field("Value_0_2");
                Assert.Equal(4, words.Split(' ').Length);
                // Feeding the posted words back through FromXmlString must return the exact
                // DateTime, so the writer and the reader agree on the four-word layout.
                SysPropertyBag back = SysPropertyBag.FromXmlString("<PropertyBag>" + Prop(AttributeTagID.CalIntLastTime, AttributeType.Timestamp, words) + "</PropertyBag>");
                Assert.Equal(when, back.GetProperty<DateTime>(AttributeTagID.CalIntLastTime));
            }
        }

        /// <summary>
        /// HTTP 401 and 403 map to unauthorized, 404 to a missing target and 500 to a plain
        /// failure. A 200 reply is then checked in turn: text that is not XML is a syntax error,
        /// and a wrong root, an unknown child or a repeated URIs block is unexpected. A failing hr
        /// attribute maps to its own code, 80040375 to a missing item here.
        /// </summary>
        [Theory]
        [InlineData(401, null, mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED)]
        [InlineData(403, null, mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED)]
        [InlineData(404, null, mxSysErrorCode.E_SYSAPI_URI_TARGET_NOT_EXIST)]
        [InlineData(500, null, mxSysErrorCode.E_SYSAPI_FAIL)]
        [InlineData(200, "not xml", mxSysErrorCode.E_SYSAPI_RESPONSE_SYNTAX)]
        [InlineData(200, "<Other hr=\"0\"><URIs/></Other>", mxSysErrorCode.E_SYSAPI_UNEXPECTED)]
        [InlineData(200, "<NorvoLin_Results hr=\"0\"><Surprise/></NorvoLin_Results>", mxSysErrorCode.E_SYSAPI_UNEXPECTED)]
        [InlineData(200, "<NorvoLin_Results hr=\"0\"><URIs/><DebugInformation/><URIs/></NorvoLin_Results>", mxSysErrorCode.E_SYSAPI_UNEXPECTED)]
        [InlineData(200, "<NorvoLin_Results hr=\"80040375\"><URIs><URI>//localhost/x</URI></URIs></NorvoLin_Results>", mxSysErrorCode.E_SYSAPI_ITEM_NOT_EXIST)]
        public void FailedRequests_ReachTheCallbackAsErrorCodesWithAnEmptyResult(int status, string body, mxSysErrorCode expected)
        {
            using (var service = new LocalSysApiService())
            {
                // A null body in the data becomes an empty reply body.
                service.Answer(new Reply { Status = status, Body = body ?? "" });
                mxSysFramework framework = service.Framework();

                var result = Call<Tuple<IEnumerable<string>, mxSysErrorCode>>(done =>
                    framework.SearchForItemNames(Target, (uris, r, u) => done(Tuple.Create(uris, r)), null));

                Assert.Equal(expected, result.Item2);
                // Even on failure the callback gets an empty sequence rather than null.
                Assert.Empty(result.Item1);
            }
        }

        [Fact]
        public void UnreachableTarget_ReachesTheCallbackAsAFailure()
        {
            int closedPort;
            using (var service = new LocalSysApiService())
            {
                // The port is taken from a service that is then disposed, so the framework
                // connects to a port where this service no longer listens.
                closedPort = service.Port;
            }
            var framework = new mxSysFramework { ServerPort = closedPort, Authenticator = new TestAuthenticator() };

            var result = Call<mxSysErrorCode>(done => framework.SearchForItemNames(Target, (uris, r, u) => done(r), null));

            // An unreachable server reports E_SYSAPI_FAIL, not the server-not-found code used for
            // key-fetch failures.
            Assert.Equal(mxSysErrorCode.E_SYSAPI_FAIL, result);
        }

        [Fact]
        public void SlowReply_IsAbortedAfterTheTimeoutAndReportedAsTimeout()
        {
            using (var service = new LocalSysApiService())
            {
                // The reply is held back 3000 ms, ten times the 300 set as DefaultTimeout below.
                service.Answer(new Reply { Body = Results("0", "<URIs/>"), DelayMs = 3000 });
                mxSysFramework framework = service.Framework();
                framework.DefaultTimeout = 300;

                var result = Call<mxSysErrorCode>(done => framework.SearchForItemNames(Target, (uris, r, u) => done(r), null));

                Assert.Equal(mxSysErrorCode.E_SYSAPI_TIMEOUT, result);
            }
        }

        [Theory]
        [InlineData("http://127.0.0.1/nisyscfg/dev1")]           // items are not allowed in a target
        [InlineData("http://127.0.0.1/nisyscfg/dev1/extra")]     // too many sections
        [InlineData("ftp://127.0.0.1/nisyscfg")]                 // scheme
        [InlineData("http:/x/127.0.0.1/nisyscfg")]               // "//" must be empty between
        [InlineData("http://127.0.0.1:70000/nisyscfg")]          // port above 65535
        [InlineData("http://127.0.0.1:port/nisyscfg")]           // port not a number
        [InlineData("http://:80/nisyscfg")]                      // no host
        [InlineData("127.0.0.1")]                                // no host section at all
        public void MalformedTargets_AreRejectedBeforeAnyRequest(string target)
        {
            // Each target breaks one rule from the data above, and UriFormatException is thrown
            // from the call rather than passed to the callback.
            using (var service = new LocalSysApiService())
            {
                mxSysFramework framework = service.Framework();

                Assert.Throws<UriFormatException>(() => framework.SearchForItemNames(target, (uris, r, u) => { }, null));
                // No request reaches the service for a malformed target.
                Assert.Empty(service.Requests);
            }
        }

        [Fact]
        public void SearchForItemNames_AcceptsASchemeRelativeTargetAndRewritesTheHostOfEachUri()
        {
            using (var service = new LocalSysApiService())
            {
                // Only localhost is rewritten; a URI naming another host keeps it.
                service.Answer("0", "<URIs><URI>//localhost/nisyscfg/a</URI><URI>//other/nisyscfg/b</URI></URIs>");
                mxSysFramework framework = service.Framework();

                var result = Call<Tuple<IEnumerable<string>, mxSysErrorCode>>(done =>
                    framework.SearchForItemNames("//127.0.0.1/nisyscfg", (uris, r, u) => done(Tuple.Create(uris, r)), null));

                Assert.Equal(new[] { "//127.0.0.1/nisyscfg/a", "//other/nisyscfg/b" }, result.Item1);
            }
        }

        [Fact]
        public void GetPropertiesOfItem_PostsTheItemsOfTheUri()
        {
            using (var service = new LocalSysApiService())
            {
                service.Answer("0", "<PropertyBag>" + Prop(AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/dev1") + "</PropertyBag>");
                mxSysFramework framework = service.Framework();

                // Comma-separated plugin and item sections are posted verbatim as the Plugins and
                // Items fields.
                var result = Call<SysPropertyBag>(done => framework.GetPropertiesOfItem("http://127.0.0.1/nisyscfg,daqmx/dev1,dev2", (bag, r, u) => done(bag), null));

                Assert.Equal("//127.0.0.1/nisyscfg/dev1", result.GetProperty<string>(AttributeTagID.ItemURI));
                Request request = service.Requests.Single();
                Assert.Equal("nisyscfg,daqmx", request.Field("Plugins"));
                Assert.Equal("dev1,dev2", request.Field("Items"));
            }
        }

        [Fact]
        public void EnumSystemExperts_ReadsEachExpert()
        {
            using (var service = new LocalSysApiService())
            {
                Guid id = Guid.NewGuid();
                // The ExpertInfo attributes become the expert's properties, including the product
                // GUID.
                service.Answer("0", "<SystemExperts><ExpertInfo productID=\"" + id + "\" productDisplayName=\"DAQmx\" productVersion=\"9.0\" programmaticName=\"daqmx\"/></SystemExperts>");
                mxSysFramework framework = service.Framework();

                var experts = Call<List<mxSysExpertInfo>>(done => framework.EnumSystemExperts(Target, (e, r, u) => done(e.ToList()), null));

                mxSysExpertInfo expert = experts.Single();
                Assert.Equal(id, expert.ProductId);
                Assert.Equal("daqmx", expert.ProgrammaticName);
            }
        }

        [Fact]
        public void PopulateOrRefreshProperties_AsksForTheTagsAndFillsTheCallersBag()
        {
            using (var service = new LocalSysApiService())
            {
                service.Answer("1", "<PropertyBag>" + Prop(AttributeTagID.SerialNumber, AttributeType.UnicodeString, "01ABCDEF") + "</PropertyBag>");
                mxSysFramework framework = service.Framework();
                var bag = new SysPropertyBag();
                // PopulateOrRefreshProperties takes no URI argument, so the bag's ItemURI is what
                // addresses the request.
                bag.SetProperty(AttributeTagID.ItemURI, Item);

                var result = Call<Tuple<SysPropertyBag, mxSysErrorCode>>(done =>
                    framework.PopulateOrRefreshProperties(bag, (b, r, u) => done(Tuple.Create(b, r)), null, AttributeTagID.SerialNumber, AttributeTagID.ModelName));

                // The reply is merged into the caller's own bag, and that same instance is handed
                // back, with hr 1 arriving as S_FALSE.
                Assert.Same(bag, result.Item1);
                Assert.Equal(mxSysErrorCode.S_FALSE, result.Item2);
                Assert.Equal("01ABCDEF", bag.GetProperty<string>(AttributeTagID.SerialNumber));
                Request request = service.Requests.Single();
                // Both requested tags are posted in the order given, even though the reply returns
                // only one of them.
                Assert.Equal("2", request.Field("NbrTags"));
                Assert.Equal("1007000", request.Field("Tag_0"));
                Assert.Equal("1006000", request.Field("Tag_1"));
                Assert.Equal("0", request.Field("AllowAsyncNotification"));
            }
        }

        [Fact]
        public void RenameAlias_ReportsTheConflictAndBothChangedUrisOnlyWhenTwoComeBack()
        {
            using (var service = new LocalSysApiService())
            {
                // The two answers are consumed by the two calls in order.
                service.Answer("0", "<RenameAliasResult conflictExisted=\"1\"><URIs><URI>//localhost/nisyscfg/old</URI><URI>//localhost/nisyscfg/new</URI></URIs></RenameAliasResult>")
                       .Answer("0", "<RenameAliasResult conflictExisted=\"0\"><URIs><URI>//localhost/nisyscfg/new</URI></URIs></RenameAliasResult>");
                mxSysFramework framework = service.Framework();

                var both = Call<string[]>(done => framework.RenameAlias(Item, "Dev 1", RenameValidationMode.UpdateDependencies,
                    (conflict, conflictUri, itemUri, r, u) => done(new[] { conflict.ToString(), conflictUri, itemUri }), null));
                var one = Call<string[]>(done => framework.RenameAlias(Item, "Dev 1", RenameValidationMode.None,
                    (conflict, conflictUri, itemUri, r, u) => done(new[] { conflict.ToString(), conflictUri, itemUri }), null));

                // With two URIs back, the first is the conflicting item and the second is the
                // renamed item, both rewritten to the addressed host. With only one URI back, both
                // are null, even though one was returned.
                Assert.Equal(new[] { "True", "//127.0.0.1/nisyscfg/old", "//127.0.0.1/nisyscfg/new" }, both);
                Assert.Equal(new[] { "False", null, null }, one);
                Request request = service.Requests[0];
                Assert.Equal("/norvolin/server_authenticated", request.Path);
                Assert.Equal("Dev 1", request.Field("ItemName"));
                // The alias is posted as given, space included, and UpdateDependencies posts as 6.
                Assert.Equal("6", request.Field("RenameValidationMode"));
            }
        }

        [Fact]
        public void PersistPropertyChanges_SendsOnlyChangedBagsAndClearsTheirChangesOnSuccess()
        {
            using (var service = new LocalSysApiService())
            {
                // The optional last argument adds a DetailedResult to the reply, which reaches the
                // callback as the detail string, while requiresRestart becomes the restart flag.
                service.Answer("0", "<PersistChanges requiresRestart=\"1\"/>", "<DetailedResult>saved</DetailedResult>")
                       .Answer("80004005", "<PersistChanges/>", "<DetailedResult>refused</DetailedResult>");
                mxSysFramework framework = service.Framework();
                var bag = new SysPropertyBag();
                // ItemURI is set unmarked, so the bag starts with no changes.
                bag.SetProperty(AttributeTagID.ItemURI, Item, false);

                var unchanged = Call<Tuple<bool, string, mxSysErrorCode>>(done =>
                    framework.PersistPropertyChanges(bag, false, (restart, detail, r, u) => done(Tuple.Create(restart, detail, r)), null));
                Assert.Equal(Tuple.Create(false, "", mxSysErrorCode.S_FALSE), unchanged);
                // With nothing changed, the callback gets S_FALSE and an empty detail string, and
                // no request is made.
                Assert.Empty(service.Requests);

                bag.SetProperty(AttributeTagID.SystemUserComment, "rack 2");
                var saved = Call<Tuple<bool, string, mxSysErrorCode>>(done =>
                    framework.PersistPropertyChanges(bag, true, (restart, detail, r, u) => done(Tuple.Create(restart, detail, r)), null));
                Assert.Equal(Tuple.Create(true, "saved", mxSysErrorCode.S_OK), saved);
                Assert.Empty(bag.ChangedTags);
                Request request = service.Requests.Single();
                // Only the one marked tag is sent, and ValidateOnly posts as 1; the changed set is
                // still cleared after success.
                Assert.Equal("1", request.Field("ValidateOnly"));
                Assert.Equal("1", request.Field("NbrTags"));
                Assert.Equal("103D000", request.Field("Tag_0"));

                bag.SetProperty(AttributeTagID.SystemUserComment, "rack 3");
                var refused = Call<Tuple<bool, string, mxSysErrorCode>>(done =>
                    framework.PersistPropertyChanges(bag, false, (restart, detail, r, u) => done(Tuple.Create(restart, detail, r)), null));
                // A failing hr still passes the detail string through and leaves the tag marked,
                // so the change is kept for another attempt.
                Assert.Equal(Tuple.Create(false, "refused", mxSysErrorCode.E_SYSAPI_FAIL), refused);
                Assert.True(bag.IsPropertyChanged(AttributeTagID.SystemUserComment));
            }
        }

        [Fact]
        public void EncryptedPersist_FetchesTheKeyThenSendsTheFormEncryptedAndUrlSafe()
        {
            using (var service = new LocalSysApiService())
            {
                service.Answer("0", "<PersistChanges/>");
                var authenticator = new TestAuthenticator();
                mxSysFramework framework = service.Framework(authenticator);
                var bag = new SysPropertyBag();
                bag.SetProperty(AttributeTagID.ItemURI, Item);

                // The extra true argument selects the encrypted form.
                var result = Call<mxSysErrorCode>(done => framework.PersistPropertyChanges(bag, false, true, (restart, detail, r, u) => done(r), null));

                Assert.Equal(mxSysErrorCode.S_OK, result);
                // The key fetched from the server is the one used for encryption.
                Assert.Equal(authenticator.KeyFromServer, authenticator.EncryptKey);
                string body = service.Requests.Single().Body;
                Assert.StartsWith("encrypted_data=", body);
                string cipher = body.Substring("encrypted_data=".Length);
                Assert.DoesNotContain("+", cipher);
                Assert.DoesNotContain("/", cipher);
                // The cipher is Base64 with + written as - and / written as _. Reversing that
                // substitution and decrypting with the same key yields the plain form, which holds
                // the Function field.
                byte[] plain = authenticator.Decrypt(authenticator.EncryptKey, Convert.FromBase64String(cipher.Replace("-", "+").Replace("_", "/")));
                Assert.Contains("Function=PersistPropertyChanges&", Encoding.UTF8.GetString(plain));
            }
        }

        [Theory]
        [InlineData(WebExceptionStatus.ConnectFailure, mxSysErrorCode.E_SYSAPI_SERVER_NOT_FOUND)]
        [InlineData(WebExceptionStatus.ProtocolError, mxSysErrorCode.E_SYSAPI_SERVER_WEBDAV)]
        public void EncryptionKeyThatCannotBeFetched_ReachesTheCallbackAsAServerError(WebExceptionStatus status, mxSysErrorCode expected)
        {
            using (var service = new LocalSysApiService())
            {
                service.Answer("0", "<PersistChanges/>");
                // The key fetch fails with the given WebExceptionStatus: ConnectFailure maps to
                // server-not-found, and ProtocolError maps to the WebDAV server code.
                var authenticator = new TestAuthenticator { OpenKeyFailure = new WebException("no key", status) };
                mxSysFramework framework = service.Framework(authenticator);
                var bag = new SysPropertyBag();
                bag.SetProperty(AttributeTagID.ItemURI, Item);

                var result = Call<mxSysErrorCode>(done => framework.PersistPropertyChanges(bag, false, true, (restart, detail, r, u) => done(r), null));

                Assert.Equal(expected, result);
                // A failed key fetch leaves the bag's changes marked.
                Assert.True(bag.IsPropertyChanged(AttributeTagID.ItemURI));
            }
        }

        [Fact]
        public void RequiredBaseUri_OfTheAuthenticatorReplacesHostAndPort()
        {
            using (var service = new LocalSysApiService())
            {
                service.Answer("0", "<URIs/>");
                // The required base URI supplies host, port and a path prefix, overriding both
                // ServerPort 1 and the host named in the target.
                var authenticator = new TestAuthenticator2 { RequiredBaseUri = new Uri(string.Format("http://127.0.0.1:{0}/proxy/", service.Port)) };
                var framework = new mxSysFramework { ServerPort = 1, Authenticator = authenticator };

                var result = Call<mxSysErrorCode>(done => framework.SearchForItemNames("http://unreachable-host/nisyscfg", (uris, r, u) => done(r), null));

                Assert.Equal(mxSysErrorCode.S_OK, result);
                // The prefix /proxy/ is joined in front of the usual norvolin/server path.
                Assert.Equal("/proxy/norvolin/server", service.Requests.Single().Path);
            }
        }

        [Fact]
        public void DiagnosticsAndDelete_PostTheirModeAndReturnTheDetailedResult()
        {
            using (var service = new LocalSysApiService())
            {
                // The four answers serve the four calls below in order.
                service.Answer("0", "<DeleteResult/>", "<DetailedResult>reset</DetailedResult>")
                       .Answer("0", "<DetailedResult>self test passed</DetailedResult>")
                       .Answer("0", "<DetailedResult>calibrated</DetailedResult>")
                       .Answer("0", "<DeleteResult otherItemsDeleted=\"1\"/>", "<DetailedResult>gone</DetailedResult>");
                mxSysFramework framework = service.Framework();

                Assert.Equal(mxSysErrorCode.S_OK, Call<mxSysErrorCode>(done => framework.PerformDeviceReset(Item, 2, (r, u) => done(r), null)));
                Assert.Equal("self test passed", Call<string>(done => framework.DiagnosticSelfTest(Item, 4, (d, r, u) => done(d), null)));
                Assert.Equal("calibrated", Call<string>(done => framework.DiagnosticSelfCalibrate(Item, (d, r, u) => done(d), null)));
                // otherItemsDeleted="1" arrives as true, and DeleteItemAndDependencies posts
                // DeleteMode 1.
                var deleted = Call<Tuple<bool, string>>(done => framework.DeleteItem(Item, DeleteValidationMode.DeleteItemAndDependencies, (others, d, r, u) => done(Tuple.Create(others, d)), null));
                Assert.Equal(Tuple.Create(true, "gone"), deleted);

                IList<Request> requests = service.Requests;
                Assert.Equal("2", requests[0].Field("DiagnosticMode"));
                Assert.Equal("DiagnosticSelfCalibrate", requests[2].Field("Function"));
                Assert.Equal("1", requests[3].Field("DeleteMode"));
                // Resets, self tests, calibrations and deletes all use the authenticated path.
                Assert.All(requests, r => Assert.Equal("/norvolin/server_authenticated", r.Path));
            }
        }

        [Fact]
        public void NegativeDiagnosticModes_AreRejectedBeforeAnyRequest()
        {
            using (var service = new LocalSysApiService())
            {
                mxSysFramework framework = service.Framework();

                // A negative mode throws ArgumentOutOfRangeException from the call itself, and no
                // request is sent.
                Assert.Throws<ArgumentOutOfRangeException>(() => framework.PerformDeviceReset(Item, -1, (r, u) => { }, null));
                Assert.Throws<ArgumentOutOfRangeException>(() => framework.DiagnosticSelfTest(Item, -1, (d, r, u) => { }, null));
                Assert.Empty(service.Requests);
            }
        }
    }
}
