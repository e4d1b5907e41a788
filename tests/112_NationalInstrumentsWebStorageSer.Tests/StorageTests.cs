/*
 * The tests run the storage client against ServicesServer, a loopback server whose handlers are
 * registered per "METHOD path" and whose recorded requests can be read back. Calls.Args runs an
 * asynchronous call and returns its completed event args, so every assertion runs after the call
 * has finished. Web tests sign in through the server, which supplies the auth token header.
 * ProjectServer keeps one item dictionary shared by all its handlers, so saves and renames change
 * what later lists and reads return. Zip tests export a web project and open the bytes through a
 * zip client. The quota test uses the local client and needs no server.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.StorageServices;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Web.StorageServices.Quota;
using Xunit;

namespace NationalInstruments.Web.Tests
{
    /// <summary>
    /// Project storage through ProjectServicesClient, as the web-projects dialogs call it: web projects against the
    /// loopback services, a project bundled to a zip and opened from it, the local store's quota.
    /// </summary>
    public class StorageTests
    {
        private static ProjectServicesClient WebClient(ServicesServer server)
        {
            // Each call builds a new client on a fresh signed-in state from this server.
            return ProjectServicesClient.Create(ClientArgs.CreateWeb(server.NewState(Credentials.CreateFromUsernamePassword("ann", "pw"))));
        }

        private static GetProjectsForCurrentUserCompletedEventArgs List(ProjectServicesClient client)
        {
            return Calls.Args<GetProjectsForCurrentUserCompletedEventArgs>(cb => client.GetProjectsForCurrentUserAsync(cb));
        }

        [Fact]
        public void WebProjectsAreListedAfterSigningIn()
        {
            using (var server = new ServicesServer())
            {
                // The first project has a nil modification date; the second carries only an id and
                // a name.
                server.AddSignedIn("GET /storage/projects/", r => ServicesServer.Reply.Xml(
                    "<ProjectMetadataCollection xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
                    "<ProjectMetadata><Id>p1</Id><ProjectName>Tank</ProjectName><OwnerId>ann</OwnerId>" +
                    "<CreationDate>2012-03-04T05:06:07Z</CreationDate><ModificationDate xsi:nil='true' /><RootItem>Main.gvi</RootItem></ProjectMetadata>" +
                    "<ProjectMetadata><Id>p2</Id><ProjectName>Pump</ProjectName></ProjectMetadata></ProjectMetadataCollection>"));
                var client = WebClient(server);

                var listed = List(client);

                Assert.Null(listed.Error);
                Assert.Equal(new[] { "Tank", "Pump" }, listed.GetProjects().Select(p => p.ProjectName));
                Assert.Equal("Main.gvi", listed.GetProjects()[0].RootItem);
                // A nil date is read as DateTime.MinValue.
                Assert.Equal(DateTime.MinValue, listed.GetProjects()[0].ModificationDate);
                var request = server.RequestsTo("GET /storage/projects/").Single();
                // The logical GET goes over the wire as a POST, and it carries the session token
                // issued at sign-in.
                Assert.Equal("POST", request.WireMethod);
                Assert.Equal("token-1", request.Header("x-ni-authtoken"));

                // The later handler takes effect for the next call, so the same client sees an
                // empty collection and then a 500 status, which maps to ErrorCode.InternalError.
                server.AddSignedIn("GET /storage/projects/", r => ServicesServer.Reply.Xml("<ProjectMetadataCollection />"));
                Assert.Empty(List(client).GetProjects());

                server.AddSignedIn("GET /storage/projects/", r => ServicesServer.Reply.Status(500, 0));
                var failed = List(client);
                Assert.Equal(ErrorCode.InternalError, Calls.Code(failed.Error));
            }
        }

        [Fact]
        public void CreatingAWebProjectPostsItsMetadataAndGivesTheNewId()
        {
            using (var server = new ServicesServer())
            {
                // The 201 reply body is the new project's id, which becomes ProjectId.
                server.AddSignedIn("POST /storage/projects/", r => ServicesServer.Reply.Status(201, 0, "p7"));

                var created = Calls.Args<CreateProjectCompletedEventArgs>(cb =>
                    WebClient(server).CreateProjectAsync(new ProjectMetadata("Tank", "Main.gvi"), cb));

                Assert.Null(created.Error);
                Assert.Equal("p7", created.ProjectId);
                var request = server.RequestsTo("POST /storage/projects/").Single();
                // A real POST carries no method-override header.
                Assert.Null(request.Header("X-HTTP-Method-Override"));
                Assert.Equal("application/xml", request.Header("Content-Type"));
                var body = XDocument.Parse(request.Text).Root;
                Assert.Equal("ProjectMetadata", body.Name.LocalName);
                Assert.Equal("Tank", body.Element("ProjectName").Value);
                // A creation date that was never set is written as xsi:nil rather than left out.
                Assert.Equal("true", body.Element("CreationDate").Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")).Value);
            }
        }

        /// <summary>Serves project p7 with one item; saved items are kept; a rename moves one.</summary>
        private static ServicesServer ProjectServer()
        {
            var server = new ServicesServer();
            var items = new System.Collections.Generic.Dictionary<string, byte[]> { { "Main.gvi", Encoding.UTF8.GetBytes("<vi />") } };
            // The listing is built on each request from the current dictionary keys, with a
            // leading slash on each id, so it reflects later saves and renames.
            server.AddSignedIn("GET /storage/projects/p7/items/", r => ServicesServer.Reply.Xml("<ProjectItemCollection>" +
                string.Concat(items.Keys.Select(k => "<ProjectItem><Id>/" + k + "</Id><ModificationDate>2012-03-04T05:06:07Z</ModificationDate></ProjectItem>")) +
                "</ProjectItemCollection>"));
            // Only these three item paths have handlers. An item missing from the dictionary is
            // answered with 404.
            foreach (var name in new[] { "Main.gvi", "notes.txt", "old.txt" })
            {
                // Each handler closes over its own name.
                var id = name;
                server.AddSignedIn("GET /storage/projects/p7/items/" + id, r => items.ContainsKey(id) ?
                    ServicesServer.Reply.Xml(Encoding.UTF8.GetString(items[id])) : ServicesServer.Reply.Status(404, 0));
                server.AddSignedIn("PUT /storage/projects/p7/items/" + id, r =>
                {
                    var source = r.Header("x-ni-rename-source");
                    // With a rename-source header, the target takes the source's bytes and the
                    // source is removed. Without one, the request body is stored.
                    items[id] = source == null ? r.Body : items[source];
                    if (source != null)
                    {
                        items.Remove(source);
                    }
                    return ServicesServer.Reply.Status(200, 0);
                });
            }
            return server;
        }

        [Fact]
        public void WebProjectItemsAreListedSavedRenamedAndMissingOnesAreFileNotFound()
        {
            using (var server = ProjectServer())
            {
                var provider = WebClient(server).CreateProjectProvider("p7");

                var listed = Calls.Args<GetItemsCompletedEventArgs>(cb => provider.GetItemsAsync(null, cb));
                // The provider reports the id without the slash that the server's listing puts in
                // front of it.
                Assert.Equal("Main.gvi", listed.GetItems().Single().Id);

                // Bytes written to the saveable's stream are sent only when SaveAsync is called,
                // as an octet-stream PUT.
                var saveable = provider.BeginSaveItem("old.txt");
                var text = Encoding.UTF8.GetBytes("hello");
                saveable.Stream.Write(text, 0, text.Length);
                Assert.Null(Calls.Args<SaveItemCompletedEventArgs>(cb => saveable.SaveAsync(cb)).Error);
                var put = server.RequestsTo("PUT /storage/projects/p7/items/old.txt").Single();
                Assert.Equal("hello", put.Text);
                Assert.Equal("application/octet-stream", put.Header("Content-Type"));

                Assert.Null(Calls.Args<RenameItemCompletedEventArgs>(cb => provider.RenameItemAsync("old.txt", "notes.txt", cb)).Error);
                // A rename is a PUT to the new name, and the old name travels in the rename-source
                // header.
                Assert.Equal("old.txt", server.RequestsTo("PUT /storage/projects/p7/items/notes.txt").Single().Header("x-ni-rename-source"));

                var missing = Calls.Args<ReadItemCompletedEventArgs>(cb => provider.ReadItemAsync("old.txt", cb));
                // After the rename, the old name gets a 404, which is reported as
                // ErrorCode.FileNotFound.
                Assert.Equal(ErrorCode.FileNotFound, Calls.Code(missing.Error));
                var moved = Calls.Args<ReadItemCompletedEventArgs>(cb => provider.ReadItemAsync("notes.txt", cb));
                Assert.Equal("hello", new StreamReader(moved.Stream).ReadToEnd());
            }
        }

        [Fact]
        public void AWebProjectExportedToZipOpensAsAReadOnlyZipProject()
        {
            using (var server = ProjectServer())
            {
                var exported = Calls.Args<ExportToZipCompletedEventArgs>(cb => WebClient(server).CreateProjectProvider("p7").ExportToZipAsync(cb));
                Assert.Null(exported.Error);

                // The zip client works on the exported bytes alone. The project id passed to the
                // read-only provider is not checked against anything, so "any" works.
                var zip = ProjectServicesClient.Create(ClientArgs.CreateZip(new MemoryStream(exported.GetZip())));
                var provider = zip.CreateReadOnlyProjectProvider("any");
                Assert.Equal(StorageType.ZipStorage, provider.StorageType);
                Assert.Equal("Main.gvi", Calls.Args<GetItemsCompletedEventArgs>(cb => provider.GetItemsAsync(null, cb)).GetItems().Single().Id);
                var read = Calls.Args<ReadItemCompletedEventArgs>(cb => provider.ReadItemAsync("Main.gvi", cb));
                Assert.Equal("<vi />", new StreamReader(read.Stream).ReadToEnd());
                // Reading the item again gives its content again.
                read = Calls.Args<ReadItemCompletedEventArgs>(cb => provider.ReadItemAsync("Main.gvi", cb));
                Assert.Equal("<vi />", new StreamReader(read.Stream).ReadToEnd());
                // Here the missing item's Error is a FileNotFoundException, unlike the web
                // client's error code.
                Assert.IsType<FileNotFoundException>(Calls.Args<ReadItemCompletedEventArgs>(cb => provider.ReadItemAsync("other.gvi", cb)).Error);
                // A zip client refuses a writable provider.
                Assert.Throws<NotSupportedException>(() => zip.CreateProjectProvider("any"));
            }
        }

        [Fact]
        public void AZipClientOpensItsProjectReadOnlyASecondTime()
        {
            using (var server = ProjectServer())
            {
                var exported = Calls.Args<ExportToZipCompletedEventArgs>(cb => WebClient(server).CreateProjectProvider("p7").ExportToZipAsync(cb));
                var zip = ProjectServicesClient.Create(ClientArgs.CreateZip(new MemoryStream(exported.GetZip())));
                zip.CreateReadOnlyProjectProvider("any");

                // A second read-only provider on the same zip client can still read the item.
                var provider = zip.CreateReadOnlyProjectProvider("any");

                var read = Calls.Args<ReadItemCompletedEventArgs>(cb => provider.ReadItemAsync("Main.gvi", cb));
                Assert.Equal("<vi />", new StreamReader(read.Stream).ReadToEnd());
            }
        }

        [Fact]
        public void LocalQuotaReportsUsedAsTotalLessAvailable()
        {
            var client = ProjectServicesClient.Create(ClientArgs.CreateLocal());
            var quota = Assert.IsAssignableFrom<IQuotaIncrease>(client);

            // The local client also implements IQuotaIncrease. The completed event is wired to the
            // callback before the call, and "state" comes back as UserState.
            var reply = Calls.Args<GetQuotaCompletedEventArgs>(cb =>
            {
                quota.GetQuotaCompleted += (s, e) => cb(e);
                quota.GetQuotaAsync("state");
            });

            Assert.Null(reply.Error);
            Assert.Equal("state", reply.UserState);
            Assert.True(reply.TotalQuotaBytes > 0);
            // Used is derived as total minus available; for example, a total of 100 with 30
            // available reports 70 used.
            Assert.Equal(reply.TotalQuotaBytes, reply.UsedQuotaBytes + reply.AvailableQuotaBytes);
        }

        [Fact]
        public void ItemIdentifiersAreCheckedForNameExtensionAndReservedDevices()
        {
            // The second argument demands an extension, so "Main" passes without that demand and
            // fails with it. Folder paths with spaces are accepted.
            Assert.True(ProjectServicesClient.IsValidItemIdentifier("folder/sub folder/Main.gvi", true));
            Assert.True(ProjectServicesClient.IsValidItemIdentifier("Main", false));
            Assert.False(ProjectServicesClient.IsValidItemIdentifier("Main", true));
            // A reserved device name is refused even inside a folder and even with an extension.
            Assert.False(ProjectServicesClient.IsValidItemIdentifier("folder/CON.txt", true));
            Assert.False(ProjectServicesClient.IsValidItemIdentifier("a/../b?.txt", false));
            Assert.False(ProjectServicesClient.IsValidItemIdentifier("", false));
        }
    }
}
