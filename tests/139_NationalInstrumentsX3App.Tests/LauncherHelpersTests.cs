/*
 * Composes the open-url and clipboard helpers in one host with an IClient whose requests all land
 * in Answer. Opened links are recorded in _opened, and clipboard requests are answered at once
 * from _clipboardAnswers, which a test must fill before it asks. The editor reports de-DE and the
 * config gives English help contents, so the expected URLs show which links go to the configured
 * help site and which go to the local web server's language folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.X3.PluginInterfaces;
using Xunit;

namespace NationalInstruments.X3.App.Tests
{
    /// <summary>
    /// The app's helpers that ask the launcher: the editor's links (the activity editor's, the overlay help's) opened
    /// through the open-url helper, help links rewritten to the help pages of the editor's language; the clipboard of
    /// the launcher's machine read for the activity editor's text boxes.
    /// </summary>
    public sealed class LauncherHelpersTests : IDisposable
    {
        /// <summary>
        /// A new host is built for each test, because xUnit makes a new instance per test; Dispose
        /// releases it.
        /// </summary>
        private readonly ICompositionHost _host;
        /// <summary>
        /// Every URL that reached the client in an OpenUrlRequest, in call order.
        /// </summary>
        private readonly List<string> _opened = new List<string>();
        /// <summary>
        /// One answer is taken per clipboard request; a request made with the queue empty makes
        /// Dequeue throw.
        /// </summary>
        private readonly Queue<RequestCompletedEventArgs> _clipboardAnswers = new Queue<RequestCompletedEventArgs>();

        public LauncherHelpersTests()
        {
            // The helper and the config items are parts of the root catalog, which the launcher client and the editor
            // join in the app; here all of them are composed in one host.
            _host = CompositionHost.InitializeWithCatalog(new TypeCatalog(typeof(CompositionHost), typeof(OpenUrlHelper), typeof(CopyPasteHelper), typeof(ConfigItems)));
            var program = new CompositionBatch();
            // Only two client members are given behaviour here. IssueRequest hands the request and
            // its completion handler to Answer. GetUriForWebserver knows only the web-server
            // pseudopath and returns null for any other.
            program.AddExportedValue<IClient>(Handed<IClient>.With(new Dictionary<string, Func<object[], object>>
            {
                { "IssueRequest", args => Answer((ClientRequest)args[0], (EventHandler<RequestCompletedEventArgs>)args[1]) },
                { "GetUriForWebserver", args => (string)args[0] == Pseudopaths.WebServerDirectory ? new Uri("http://localhost:8888/web/") : null },
            }));
            program.AddExportedValue<IX3Editor>(Handed<IX3Editor>.With(new Dictionary<string, Func<object[], object>> { { "get_LanguageString", args => "de-DE" } }));
            // The app's config as the config manager has read it (its download is 088's).
            var config = new Config(XDocument.Parse("<config><defaults><locale>eng</locale></defaults><app-specifics><helpcontents>http://help.example/eng</helpcontents></app-specifics></config>"));
            // Config and SafeConfig are the same object, so the helpers see one config whichever
            // they read.
            program.AddExportedValue(new ConfigItemsManager { Config = config, SafeConfig = config });
            _host.Compose(program);
        }

        public void Dispose()
        {
            _host.Dispose();
        }

        /// <summary>
        /// Open-url requests are recorded and never completed. Any other request must be a
        /// clipboard request, and it is completed synchronously, on the caller's thread, with the
        /// next queued answer.
        /// </summary>
        private object Answer(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler)
        {
            if (request is OpenUrlRequest)
            {
                _opened.Add(((OpenUrlRequest)request).UrlString);
            }
            else
            {
                Assert.IsType<GetClipboardRequest>(request);
                handler(this, _clipboardAnswers.Dequeue());
            }
            return null;
        }

        [Fact]
        public void HelpLinksOpenTheHelpPagesAndOtherLinksOpenAsWebPages()
        {
            var helper = _host.GetExportedValue<IOpenUrlHelper>();
            // A bare help root opens the configured help contents as they stand.
            helper.OpenUrl("ev3Help://editor/");
            // A deeper help path becomes the help site's page.html with the path URL-encoded as a
            // query; the fragment follows, with its space encoded as '+'.
            helper.OpenUrl("ev3Help://editor/apps/index.html#First steps");
            helper.OpenUrl("ev3HelpDirect://editor/apps.html");
            helper.OpenUrl("ev3Help://blocks/LEGO");
            // This blocks folder, unlike the one on the line above, goes to the local web server
            // under the editor's de-DE language, found through GetUriForWebserver. The direct
            // scheme on the next line sends the same path to the help site instead.
            helper.OpenUrl("ev3Help://blocks/Other/move.html#");
            helper.OpenUrl("ev3HelpDirect://blocks/Other/move.html");
            helper.OpenUrl("www.example.com/robots");
            helper.OpenUrl("HTTPS://example.com");

            string local = "http://localhost:8888/web/localizedMapping_B90BDB05-F70E-4B0B-8CEA-031DCF197215/de-DE/";
            Assert.Equal(new[]
            {
                "http://help.example/eng",
                "http://help.example/eng/page.html?Path=editor%2fapps%2findex.html#First+steps",
                "http://help.example/eng/page.html?Path=editor%2fapps.html",
                "http://help.example/eng/page.html?Path=blocks%2fLEGO",
                local + "editor/page.html?Path=blocks%2fOther%2fmove.html#",
                "http://help.example/eng/page.html?Path=blocks%2fOther%2fmove.html",
                "http://www.example.com/robots",
                "HTTPS://example.com",
            }, _opened);
        }

        [Fact]
        public void TheClipboardIsHandedOnOnlyWhenTheLauncherReadIt()
        {
            var helper = _host.GetExportedValue<GuidedHelpFramework.Model.ICopyPasteHelper>();
            var pasted = new List<string>();
            // The three answers, in order, are a text answer, a failed request and a cancelled
            // one; only the first should reach the callback.
            _clipboardAnswers.Enqueue(new RequestCompletedEventArgs(null, false, null, new GetClipboardResponse { ClipboardDataType = "Text", ClipboardContents = "Move" }));
            _clipboardAnswers.Enqueue(new RequestCompletedEventArgs(new IOException("launcher gone"), false, null, null));
            _clipboardAnswers.Enqueue(new RequestCompletedEventArgs(null, true, null, null));
            for (int i = 0; i < 3; i++)
            {
                helper.GetClipboardContents((type, contents) => pasted.Add(type + ":" + contents));
            }
            Assert.Equal(new[] { "Text:Move" }, pasted);
        }
    }
}
