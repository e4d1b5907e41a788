/*
 * Each test builds a message, round-trips it through Pass with serializers built the way each side
 * builds them, and checks the copy field by field. Requests use the same
 * LauncherRequest.AllClasses on both sides. Responses are written with LauncherResponse.AllClasses
 * and read with that list plus ExceptionResponse, so a type missing from a list fails at Serialize
 * or at CanDeserialize. Assert.Single also checks that exactly one message comes out of each list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using NationalInstruments.X3.ClientInterfaces;
using Xunit;

namespace NationalInstruments.X3.LauncherShared.Tests
{
    /// <summary>
    /// The launcher's messages as they travel: the app's client (092, through 104's SocketClientBase) serializes
    /// a ClientRequestList over LauncherRequest.AllClasses, the launcher service (144) reads it over its
    /// HandledRequestTypes (the same list) and answers over LauncherResponse.AllClasses, which the client reads
    /// with ExceptionResponse added.
    /// </summary>
    public class LauncherMessagesTests
    {
        /// <summary>
        /// Writer and reader are separate XmlSerializer instances built from the same type list, as
        /// the two processes would build them.
        /// </summary>
        private static ClientRequest SendToLauncher(ClientRequest request)
        {
            var appSide = new XmlSerializer(typeof(ClientRequestList), LauncherRequest.AllClasses);
            var launcherSide = new XmlSerializer(typeof(ClientRequestList), LauncherRequest.AllClasses);
            return Assert.Single(((ClientRequestList)Pass(appSide, launcherSide, new ClientRequestList(request))).List);
        }

        private static ClientResponse AnswerToApp(ClientResponse response)
        {
            // Only the reading side knows ExceptionResponse; these tests never write one.
            var appTypes = LauncherResponse.AllClasses.Concat(new[] { typeof(ExceptionResponse) }).ToArray();
            var launcherSide = new XmlSerializer(typeof(ClientResponseList), LauncherResponse.AllClasses);
            var appSide = new XmlSerializer(typeof(ClientResponseList), appTypes);
            return Assert.Single(((ClientResponseList)Pass(launcherSide, appSide, new ClientResponseList(response))).List);
        }

        /// <summary>
        /// Serializes into memory, then reads from a new stream over the bytes with character
        /// checking off, so characters outside XML's allowed set still read back. CanDeserialize is
        /// asserted first, checking that the root element matches the reader's type before
        /// Deserialize runs.
        /// </summary>
        private static object Pass(XmlSerializer writer, XmlSerializer reader, object value)
        {
            using (var byteStream = new MemoryStream())
            {
                writer.Serialize(byteStream, value);
                using (var readStream = new MemoryStream(byteStream.ToArray()))
                using (var xmlReader = XmlReader.Create(readStream, new XmlReaderSettings { CheckCharacters = false }))
                {
                    Assert.True(reader.CanDeserialize(xmlReader));
                    return reader.Deserialize(xmlReader);
                }
            }
        }

        [Fact]
        public void StartupMenuTheAppDeliversReachesTheLauncherWhole()
        {
            var file = new X3MenuItem("File", "FileMenu");
            // The title holds <, > and &, which must be escaped on the way out and come back
            // unchanged. The first shortcut is read back as WindowsShortcut and the second as
            // MacShortcut.
            file.AddItem(new X3MenuItem("Open <project> & more", "Open",
                new X3ShortcutKey(Key.O, ModifierKeys.Control | ModifierKeys.Shift),
                new X3ShortcutKey(Key.O, ModifierKeys.Command)));
            // A separator has no shortcuts, and its WindowsShortcut comes back null.
            file.AddItem(new X3MenuItem(string.Empty, X3MenuItem.SeparatorTag));
            // Help sets three flags away from their defaults, and its Windows shortcut has no
            // modifiers.
            file.AddItem(new X3MenuItem("Help", "Help", new X3ShortcutKey(Key.F1), new X3ShortcutKey(Key.QuestionMark, ModifierKeys.Command | ModifierKeys.Shift)) { IsWindowsOnly = true, IsChecked = true, IsEnabled = false });
            var sent = new DeliverInitialSilverlightSuppliedInfoRequest
            {
                Menus = new List<X3MenuItem> { file },
                MacApplicationMenuTagsToTitles = new List<XmlSerializableKeyValuePair> { new XmlSerializableKeyValuePair { Key = "About", Value = "About X3" } },
                WindowTitle = "Project 1",
                LocalizedEditorHasCrashedString = "crashed",
                ApplicationLanguageString = "zh-Hans",
                IPAddress = "localhost"
            };

            var received = Assert.IsType<DeliverInitialSilverlightSuppliedInfoRequest>(SendToLauncher(sent));

            var menu = Assert.Single(received.Menus);
            Assert.Equal(new[] { "Open", X3MenuItem.SeparatorTag, "Help" }, menu.MenuItems.Select(item => item.Tag));
            var open = menu.MenuItems[0];
            Assert.Equal("Open <project> & more", open.Title);
            // Open never set IsEnabled, so it comes back true.
            Assert.True(open.IsEnabled);
            Assert.Equal(Key.O, open.WindowsShortcut.Key);
            Assert.Equal(ModifierKeys.Control | ModifierKeys.Shift, open.WindowsShortcut.Modifiers);
            Assert.Equal(ModifierKeys.Command, open.MacShortcut.Modifiers);
            Assert.Null(menu.MenuItems[1].WindowsShortcut);
            var help = menu.MenuItems[2];
            Assert.Equal(ModifierKeys.None, help.WindowsShortcut.Modifiers);
            Assert.Equal(Key.QuestionMark, help.MacShortcut.Key);
            Assert.Equal(ModifierKeys.Command | ModifierKeys.Shift, help.MacShortcut.Modifiers);
            Assert.True(help.IsWindowsOnly && help.IsChecked && !help.IsEnabled && !help.IsMacOnly);
            var pair = Assert.Single(received.MacApplicationMenuTagsToTitles);
            Assert.Equal("About", pair.Key);
            Assert.Equal("About X3", pair.Value);
            Assert.Equal("Project 1", received.WindowTitle);
            Assert.Equal("crashed", received.LocalizedEditorHasCrashedString);
            Assert.Equal("zh-Hans", received.ApplicationLanguageString);
            Assert.Equal("localhost", received.IPAddress);

            // The empty response is checked only for its type after the return trip.
            Assert.IsType<DeliverInitialSilverlightSuppliedInfoResponse>(AnswerToApp(new DeliverInitialSilverlightSuppliedInfoResponse()));
        }

        [Fact]
        public void MenuBatchUpdateKeepsUnsetFieldsApartFromFalse()
        {
            // The app's MenuManager (102) sends only the fields that changed; the rest stay null.
            var sent = new BatchUpdateMenuItemRequest
            {
                Updates = new List<UpdateMenuItem>
                {
                    new UpdateMenuItem { Tag = "Save", IsEnabled = false },
                    new UpdateMenuItem { Tag = "Grid", IsChecked = true, IsHidden = false }
                }
            };

            // Each nullable flag comes back null if it was not set, or with the value sent, so
            // false stays distinct from not sent.
            var received = Assert.IsType<BatchUpdateMenuItemRequest>(SendToLauncher(sent));

            Assert.Equal(new[] { "Save", "Grid" }, received.Updates.Select(update => update.Tag));
            Assert.Equal(false, received.Updates[0].IsEnabled);
            Assert.Null(received.Updates[0].IsChecked);
            Assert.Null(received.Updates[0].IsHidden);
            Assert.Null(received.Updates[1].IsEnabled);
            Assert.Equal(true, received.Updates[1].IsChecked);
            Assert.Equal(false, received.Updates[1].IsHidden);
        }

        [Fact]
        public void EveryLauncherRequestTravelsAndHasItsResponseAtTheSameIndex()
        {
            var requests = LauncherRequest.AllClasses;
            var responses = LauncherResponse.AllClasses;

            // The two lists line up by index, each response named as its request with Request
            // replaced by Response. Activator.CreateInstance needs a public parameterless
            // constructor on every listed type.
            Assert.Equal(requests.Length, responses.Length);
            for (int i = 0; i < requests.Length; i++)
            {
                Assert.Equal(requests[i].Name.Replace("Request", "Response"), responses[i].Name);
                Assert.IsType(requests[i], SendToLauncher((ClientRequest)Activator.CreateInstance(requests[i])));
                Assert.IsType(responses[i], AnswerToApp((ClientResponse)Activator.CreateInstance(responses[i])));
            }

            // Each call hands out its own array, so the service's copy can't be changed by another caller.
            requests[0] = null;
            // The first entry must be X3StartPromptForStorageNameRequest, so changing the list's
            // order changes this check.
            Assert.Equal(typeof(X3StartPromptForStorageNameRequest), LauncherRequest.AllClasses[0]);

            // The 033 types the lists take in, and a request that carries 033's options.
            Assert.Contains(typeof(AppShutdownRequest), LauncherRequest.AllClasses);
            // Multiselect is never set, and it comes back false.
            var prompt = (X3StartPromptForStorageNameRequest)SendToLauncher(new X3StartPromptForStorageNameRequest
            {
                Options = new X3PromptForStorageNameOptions { DefaultFileName = "a.ev3", Filter = "*.ev3", PromptForOpen = true, Title = "Open" }
            });
            Assert.Equal("a.ev3", prompt.Options.DefaultFileName);
            Assert.Equal("*.ev3", prompt.Options.Filter);
            Assert.True(prompt.Options.PromptForOpen);
            Assert.False(prompt.Options.Multiselect);
        }

        [Fact]
        public void FontResponsesBringTheDllPathOfTheirBaseBackToTheApp()
        {
            // The app (134) reads either font response as the abstract FontPushedIntoDllResponse.
            var found = (FontPushedIntoDllResponse)AnswerToApp(new FindFontAndPushIntoDllResponse
            {
                Version = "5.1",
                DllPath = "/tmp/x3fonts.dll",
                FallbackString = "/NationalInstruments.X3.Fonts;component/foundfont.ttf#STHeiti"
            });
            // Version exists only on the derived type, so it is read after IsType; DllPath and
            // FallbackString come through the abstract base.
            Assert.Equal("5.1", Assert.IsType<FindFontAndPushIntoDllResponse>(found).Version);
            Assert.Equal("/tmp/x3fonts.dll", found.DllPath);
            Assert.Equal("/NationalInstruments.X3.Fonts;component/foundfont.ttf#STHeiti", found.FallbackString);

            var specified = (FontPushedIntoDllResponse)AnswerToApp(new SpecifyFontFileAndPushIntoDllResponse { DllPath = "/tmp/other.dll" });
            Assert.IsType<SpecifyFontFileAndPushIntoDllResponse>(specified);
            Assert.Equal("/tmp/other.dll", specified.DllPath);
            // An unset FallbackString comes back null.
            Assert.Null(specified.FallbackString);
        }
    }
}
