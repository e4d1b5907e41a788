/*
 * Exercises the features, feedback and link clients against a ServicesServer on loopback. Each
 * test checks what the client hands to its completion callback and the exact routes and headers
 * the server recorded. Every test makes a fresh server and state, so token numbering restarts at
 * token-1 and the directory is read anew. The request log shows the order of the steps a call
 * takes: the directory read and any sign-in come before the signed-in request, and a renewal
 * appears as a repeated request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;
using NationalInstruments.Web.RalmeMex.Features;
using NationalInstruments.Web.RalmeMex.Feedback;
using NationalInstruments.Web.RalmeMex.Links;
using Xunit;

namespace NationalInstruments.Web.Tests
{
    /// <summary>
    /// The signed-in services (features, feedback) and the links: the checks each call runs before it is sent
    /// (endpoint directory, sign-in), the renewal of a refused session, and the error replies.
    /// </summary>
    public class ServiceCallTests
    {
        /// <summary>
        /// Credentials the server accepts. Later Same checks compare against this exact instance to
        /// tell stored credentials from ones a provider supplied.
        /// </summary>
        private static readonly Credentials Ann = Credentials.CreateFromUsernamePassword("ann", "pw");

        /// <summary>Answers each named feature with a "level" attribute of the name's length.</summary>
        private static void AddFeatures(ServicesServer server)
        {
            // The request body is parsed as XML and each Name element is echoed back, so a request
            // naming deploy gets level 6. The route goes through AddSignedIn, so it answers 401
            // with subcode 0 unless the request carries a token that a sign-in issued.
            server.AddSignedIn("POST /features", r => ServicesServer.Reply.Xml("<Features>" + string.Concat(
                XDocument.Parse(r.Text).Descendants("Name").Select(n =>
                    "<Feature><Name>" + n.Value + "</Name><Attributes><Attribute name='level'>" + n.Value.Length +
                    "</Attribute></Attributes></Feature>")) + "</Features>"));
        }

        /// <summary>
        /// Starts one features request on a new client that shares the given state. It blocks until
        /// the callback runs and returns the feature set and the error as a pair.
        /// </summary>
        private static Tuple<LicensedWebFeatureSet, Exception> GetFeatures(ServiceState state, params string[] names)
        {
            return Calls.Complete<LicensedWebFeatureSet>(cb => new FeaturesServiceClient(state).GetLicensedFeaturesAsync(names, null, cb));
        }

        [Fact]
        public void FeaturesCallSignsInWithTheStoredCredentialsAndParsesTheReply()
        {
            using (var server = new ServicesServer())
            {
                AddFeatures(server);
                var state = server.NewState(Ann);

                var reply = GetFeatures(state, "web", "deploy");

                Assert.Null(reply.Item2);
                Assert.Equal(new[] { "web", "deploy" }, reply.Item1.Features.Select(f => f.Name));
                Assert.Equal("6", reply.Item1.Features.Last().Attributes["level"]);
                // Three requests in order: the directory is read, the stored credentials sign in,
                // then the features call is sent with the token that sign-in returned.
                Assert.Equal(new[] { "GET /services.xml", "POST /auth/login", "POST /features" }, server.Requests.Select(r => r.Route));
                Assert.Equal("token-1", server.Requests[2].Header("x-ni-authtoken"));
                Assert.Equal("ann", state.Session.UserDetails.Username);
            }
        }

        [Fact]
        public void ARefusedSessionIsRenewedOnceAndTheCallRepeated()
        {
            using (var server = new ServicesServer())
            {
                AddFeatures(server);
                var state = server.NewState(Ann);
                // The server never issued this token, so the first features request is refused
                // with 401 and subcode 0.
                state.Session = new Session("stale", "s", UserDetails.Default);

                var renewed = GetFeatures(state, "web");
                Assert.Null(renewed.Item2);
                // The stale token is sent first. After a renewed sign-in the same call is repeated
                // with token-1, and the caller sees only the success.
                Assert.Equal(new[] { "stale", "token-1" }, server.RequestsTo("POST /features").Select(r => r.Header("x-ni-authtoken")));

                // From here every features request is refused. The renewal still happens once and
                // the repeated call is refused too, so the error reaches the callback. That adds
                // two more requests, four in all.
                server.Routes["POST /features"] = r => ServicesServer.Reply.Status(401, 0);
                var refused = GetFeatures(state, "web");
                Assert.Equal(ErrorCode.NotAuthenticated, Calls.Code(refused.Item2));
                Assert.Null(refused.Item1);
                Assert.Equal(4, server.RequestsTo("POST /features").Length);
            }
        }

        [Fact]
        public void AStatusSubcodeDecidesTheErrorAndNotAuthorizedIsNotRetried()
        {
            using (var server = new ServicesServer())
            {
                var state = server.NewState(Ann);
                // Subcode 3 on a 401 maps to NotAuthorized. The single recorded request shows this
                // error gets no renewal and retry, unlike subcode 0.
                server.Routes["POST /features"] = r => ServicesServer.Reply.Status(401, 3);
                Assert.Equal(ErrorCode.NotAuthorized, Calls.Code(GetFeatures(state, "web").Item2));
                Assert.Single(server.RequestsTo("POST /features"));

                // The subcode also decides the error on a 400: subcode 1 maps to
                // CompilationFailed.
                server.Routes["POST /features"] = r => ServicesServer.Reply.Status(400, 1);
                Assert.Equal(ErrorCode.CompilationFailed, Calls.Code(GetFeatures(state, "web").Item2));
            }
        }

        /// <summary>
        /// Records the forceNewCredentials flag of each request and answers synchronously with
        /// whatever Give holds, including null.
        /// </summary>
        private sealed class Provider : IProvideCredentials
        {
            public Credentials Give;
            public List<bool> Asked = new List<bool>();

            public bool CanProvideCredentials
            {
                get { return true; }
            }

            public void GetCredentials(bool forceNewCredentials, Action<Credentials> onComplete)
            {
                Asked.Add(forceNewCredentials);
                onComplete(Give);
            }
        }

        [Fact]
        public void RefusedOrMissingCredentialsAreAskedForAndTheGivenOnesKept()
        {
            using (var server = new ServicesServer())
            {
                AddFeatures(server);
                var provider = new Provider { Give = Ann };
                // The stored password old is refused by the sign-in route. The provider is then
                // asked with true, and the credentials it gives replace the stored ones.
                var state = server.NewState(Credentials.CreateFromUsernamePassword("ann", "old"), provider);

                Assert.Null(GetFeatures(state, "web").Item2);
                Assert.Equal(new[] { true }, provider.Asked);
                Assert.Same(Ann, state.Credentials);

                // With no stored credentials, the provider is asked with false.
                var fresh = server.NewState(null, provider);
                Assert.Null(GetFeatures(fresh, "web").Item2);
                Assert.Equal(new[] { true, false }, provider.Asked);

                // When the provider gives null, the call fails with NotAuthenticated and no
                // credentials are stored.
                provider.Give = null;
                var cancelled = server.NewState(null, provider);
                Assert.Equal(ErrorCode.NotAuthenticated, Calls.Code(GetFeatures(cancelled, "web").Item2));
                Assert.Null(cancelled.Credentials);
            }
        }

        [Fact]
        public void WithoutCredentialsOrProviderTheCallFailsBeforeItIsSent()
        {
            using (var server = new ServicesServer())
            {
                AddFeatures(server);

                // NewState with no arguments has neither credentials nor a provider.
                var reply = GetFeatures(server.NewState(), "web");

                Assert.Equal(ErrorCode.NotAuthenticated, Calls.Code(reply.Item2));
                // No features request reaches the server, so the failure is decided before the
                // call is sent.
                Assert.Empty(server.RequestsTo("POST /features"));
            }
        }

        [Fact]
        public void TheDirectoryIsReadOnceAndOnlyItsEnabledAbsoluteServicesAreKept()
        {
            using (var server = new ServicesServer())
            {
                var state = server.NewState();
                // Calls.Args is used because the validator's callback takes two arguments; they
                // are packed into a tuple so one value can be returned.
                var endpoints = new HttpEndpointService(state);

                // Three validations share one HttpEndpointService. The single directory request
                // asserted below shows the directory was read once and reused.
                var off = Calls.Args<Tuple<bool, Exception>>(cb => new EndpointPreValidate("off", endpoints, state).ValidateAsync((ok, e) => cb(Tuple.Create(ok, e))));
                var links = Calls.Args<Tuple<bool, Exception>>(cb => new EndpointPreValidate("links", endpoints, state).ValidateAsync((ok, e) => cb(Tuple.Create(ok, e))));
                var relative = Calls.Args<Tuple<bool, Exception>>(cb => new EndpointPreValidate("relative", endpoints, state).ValidateAsync((ok, e) => cb(Tuple.Create(ok, e))));

                Assert.False(off.Item1);
                Assert.Equal("Required service is disabled", off.Item2.Message);
                Assert.True(links.Item1);
                // The relative service's base has no scheme, so it fails validation. Links keeps
                // its absolute base, and off is absent from the endpoint map because its enabled
                // attribute is false.
                Assert.False(relative.Item1);
                Assert.Equal(new Uri(server.Url + "links/"), state.ServiceEndpoints["links"]);
                Assert.False(state.ServiceEndpoints.ContainsKey("off"));
                Assert.Single(server.RequestsTo("GET /services.xml"));
            }
        }

        [Fact]
        public void FeedbackIsPostedAsItsDocumentAndFailuresReportFalse()
        {
            using (var server = new ServicesServer())
            {
                // A 201 status document with subcode 0 counts as a successful submission.
                server.AddSignedIn("POST /feedback", r => ServicesServer.Reply.Status(201, 0));
                var state = server.NewState(Ann);
                var client = new FeedbackServiceClient(state);

                var sent = Calls.Complete<bool>(cb => client.SubmitFeedbackAsync("Bug", "It broke", null, cb));
                Assert.True(sent.Item1);
                var body = XDocument.Parse(server.RequestsTo("POST /feedback").Single().Text).Root;
                Assert.Equal("Feedback", body.Name.LocalName);
                Assert.Equal("Bug", body.Element("Category").Value);
                Assert.Equal("It broke", body.Element("Text").Value);

                // A plain-text 503 is not a status document, so the failure comes through as the
                // WebException from the HTTP layer rather than a ServiceException.
                server.Routes["POST /feedback"] = r => new ServicesServer.Reply { Code = 503, ContentType = "text/plain", Body = "down" };
                var down = Calls.Complete<bool>(cb => client.SubmitFeedbackAsync("Bug", "x", null, cb));
                Assert.False(down.Item1);
                Assert.IsType<WebException>(down.Item2);

                // A 200 reply typed as a status document whose root is not Status cannot be read
                // as one, and that is reported as InternalError.
                server.Routes["POST /feedback"] = r => new ServicesServer.Reply { ContentType = ServicesServer.StatusType, Body = "<NotStatus />" };
                var malformed = Calls.Complete<bool>(cb => client.SubmitFeedbackAsync("Bug", "x", null, cb));
                Assert.False(malformed.Item1);
                Assert.Equal(ErrorCode.InternalError, Calls.Code(malformed.Item2));
            }
        }

        [Fact]
        public void LinksAreReadFromTheFeedWithoutSigningIn()
        {
            using (var server = new ServicesServer())
            {
                // Four resources cover the cases: two with absolute hrefs are kept, while broken's
                // relative href and none's missing Link are dropped. A title is not required.
                server.Routes["GET /links/links.xml"] = r => ServicesServer.Reply.Xml("<Feed>" +
                    "<Resource><Id>help</Id><Link href='http://example.com/help' title='Help' /></Resource>" +
                    "<Resource><Id>account</Id><Link href='http://example.com/account' /></Resource>" +
                    "<Resource><Id>broken</Id><Link href='not absolute' /></Resource><Resource><Id>none</Id></Resource></Feed>");

                var reply = Calls.Complete<Dictionary<string, Uri>>(cb => new LinkServiceClient(server.NewState()).GetLinks("links.xml", null, cb));

                Assert.Null(reply.Item2);
                // Keys are sorted before the comparison because a Dictionary's enumeration order
                // is not defined.
                Assert.Equal(new[] { "account", "help" }, reply.Item1.Keys.OrderBy(k => k));
                Assert.Equal(new Uri("http://example.com/help"), reply.Item1["help"]);
                Assert.Empty(server.RequestsTo("POST /auth/login"));
            }
        }
    }
}
