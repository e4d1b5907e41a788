/*
 * Tests the shell's link provider against a loopback services server whose routes the test sets,
 * and the sorted message list that a message group feeds. The link test composes the server's
 * state into the host before creating the provider. It then loads twice, first from an XML feed
 * and then from a 500 reply, and checks that the failed load keeps the links from the first load.
 * The message test adds and removes whole collections and single messages, and checks the list's
 * order after each step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Shell.Extensions;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.Tests;
using Xunit;

namespace NationalInstruments.Shell.Tests
{
    // The shell's links (fetched from the link service, played on a loopback server) and its message list.
    public sealed class ShellServicesTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each test instance works in a
        /// directory of its own.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "shell" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public ShellServicesTests()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
        }

        public void Dispose()
        {
            _host.Dispose();
            // Deleting the directory is best effort: an IOException is swallowed so that Dispose
            // does not fail the test.
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        private LinkServiceLinkProvider NewLinkProvider(ServicesServer server)
        {
            // Each call composes one more state, made from the given server, into this test's
            // shared host.
            var batch = new CompositionBatch();
            batch.AddExportedValue(server.NewState());
            _host.CompositionContainer.Compose(batch);
            // As the shell makes it (ShellInstance.InitializeNew), the service state composed first.
            return _host.CreateInstance<LinkServiceLinkProvider>();
        }

        private static bool Load(LinkServiceLinkProvider provider)
        {
            // LoadLinks reports through a callback, so a TaskCompletionSource turns that into a
            // task the test can wait on. TrySetResult also keeps a second callback from throwing.
            var done = new TaskCompletionSource<bool>();
            provider.LoadLinks(null, loaded => done.TrySetResult(loaded));
            // Waits up to 20 seconds, so a load that never finishes fails with this message
            // instead of hanging the run.
            Assert.True(done.Task.Wait(20000), "the links did not load");
            return done.Task.Result;
        }

        [Fact]
        public void TheLinksComeFromTheLinkServiceAndAFailedLoadKeepsThem()
        {
            using (var server = new ServicesServer())
            {
                // The feed holds two resources, each an id with an href. The HelpLink assertion
                // below shows that the help link is the one with id uibuilder-2010-online-help.
                server.Routes["GET /links/links.xml"] = r => ServicesServer.Reply.Xml("<Feed>" +
                    "<Resource><Id>uibuilder-2010-online-help</Id><Link href='http://example.com/help' /></Resource>" +
                    "<Resource><Id>uibuilder-2010-product-forum</Id><Link href='http://example.com/forum' /></Resource></Feed>");
                LinkServiceLinkProvider provider = NewLinkProvider(server);
                // Before any load, no links are available and HelpLink is null.
                Assert.False(provider.LinksAvailable);
                Assert.Null(provider.HelpLink);

                Assert.True(Load(provider));
                Assert.True(provider.LinksAvailable);
                Assert.Equal(new Uri("http://example.com/help"), provider.HelpLink);
                Assert.Equal(new Uri("http://example.com/forum"), provider.GetLink("uibuilder-2010-product-forum"));
                // An id that is not in the feed yields null rather than an exception.
                Assert.Null(provider.GetLink("uibuilder-2010-pw-reset"));

                // The route is replaced so that the next request gets a 500 status. Load then
                // returns false, and the help link from the first load is still there.
                server.Routes["GET /links/links.xml"] = r => ServicesServer.Reply.Status(500, 0);
                Assert.False(Load(provider));
                Assert.Equal(new Uri("http://example.com/help"), provider.HelpLink);
            }
        }

        private static Message NewMessage(MessageSeverity severity, int code)
        {
            return new Message(null, severity, "test", code);
        }

        [Fact]
        public void MessagesAreListedMostSevereFirstAsTheyComeAndGo()
        {
            // Each message's code identifies it in the assertions. Severities are mixed so that
            // the list's order shows sorting by severity rather than by insertion.
            var first = new MessageCollection { NewMessage(MessageSeverity.Information, 1), NewMessage(MessageSeverity.Error, 2) };
            var second = new MessageCollection { NewMessage(MessageSeverity.Warning, 3) };
            var group = new MessageGroup();
            group.AddCollection(first);
            var list = new SortedMessagesCollection { AllMessages = group };
            // Only the first collection is in the group, so error 2 comes before information 1.
            Assert.Equal(new[] { 2, 1 }, list.Select(m => m.Code).ToArray());

            group.AddCollection(second);
            // Adding a message to a collection that is already in the group updates the list as
            // well. The new error 4 joins error 2 at the front.
            first.Add(NewMessage(MessageSeverity.Error, 4));
            Assert.Equal(new[] { MessageSeverity.Error, MessageSeverity.Error, MessageSeverity.Warning, MessageSeverity.Information }, list.Select(m => m.Severity).ToArray());
            // Index 2 is the only warning, code 3.
            Assert.Equal(3, list[2].Code);

            first.RemoveAt(1);
            group.RemoveCollection(second);
            // Trace: first held info 1, error 2, error 4, so RemoveAt(1) drops error 2. Removing
            // the second collection drops warning 3, which leaves error 4 followed by info 1.
            Assert.Equal(new[] { 4, 1 }, list.Select(m => m.Code).ToArray());

            // A cleared collection is told as a reset, and the list is rebuilt from what is left.
            first.Clear();
            Assert.Empty(list);
        }
    }
}
