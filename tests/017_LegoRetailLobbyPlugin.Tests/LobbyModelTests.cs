/*
 * Recreates on disk the resource tree the lobby reads: a language folder with lobby.xml, content
 * packs with pack.xml files, and a zipped project. It runs the lobby's loader against a stub
 * editor, then checks the models, quick-start items, localized values and cache files that result.
 * A class fixture builds the tree once under a temporary root and deletes it at the end. Tests
 * that add a pack remove it in a finally block, so the shared tree stays as built. Lobby.Load
 * registers the editor and collects what the loader's events hand it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using Lego.Retail.Lobby;
using Lego.Retail.LobbyPlugin;
using NationalInstruments.X3.Plugins;
using NationalInstruments.X3.PluginInterfaces;
using Xunit;

namespace Lego.Retail.LobbyPlugin.Tests
{
    /// <summary>
    /// The editor finds the lobby plug-in by ICreateLobby and hands it the editor; the lobby (MainPage.Init) then builds its
    /// model from the editor's resources: lobby.xml of the editor's language and the content packs beside it. The WPF
    /// page itself does not run under Mono, so the tests take the model's path from the imported editor on.
    /// </summary>
    public sealed class LobbyModelTests : IClassFixture<LobbyModelTests.Resources>
    {
        /// <summary>
        /// Static, so the fixture, the editor and every test agree on one root; the cache also
        /// lives under it.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "lobby-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Pack and project paths are built with the platform separator, while image paths are
        /// expected to be joined with a forward slash.
        /// </summary>
        private static readonly char Sep = Path.DirectorySeparatorChar;
        private readonly Editor TheEditor;

        public LobbyModelTests(Resources resources)
        {
            TheEditor = resources.Editor;
        }

        [Fact]
        public void ThePluginCreatesTheLobbyModelFromTheEditorsResources()
        {
            // The catalog holds only the plug-in's creator. The editor is added as an exported
            // value so the creator's editor import can be satisfied.
            var container = new CompositionContainer(new TypeCatalog(typeof(LobbyCreator)));
            container.ComposeExportedValue<IX3Editor>(TheEditor);
            var creator = (LobbyCreator)container.GetExportedValue<ICreateLobby>();
            Assert.Same(TheEditor, creator.X3Editor);

            Lobby lobby = Lobby.Load(creator.X3Editor);

            // Only the track pack remains; the German folder and the folder without pack.xml are
            // skipped.
            ModelRobot robot = Assert.Single(lobby.Models);
            // Images resolve under a nonlocalized folder next to the language folder, not inside
            // the pack folder.
            string images = Path.Combine(Root, "ContentPacks", "Retail", "nonlocalized", "LEGO", "TRACK3R");
            Assert.Equal(images + "/idle.png", robot.imagePath);
            Assert.Equal(images + "/static.png", robot.staticImagePath);
            // An empty src attribute gives null rather than a path.
            Assert.Null(robot.mouseOverImagePath);
            Assert.Equal("Track Robot", robot.project.ProjectName);
            Assert.Equal(PackFolder("TRACK3R") + Sep + "Robot.ev3", robot.project.ProjectPath);
            Assert.Equal(2, robot.project.DifficultyLevel);
            Assert.Equal(images + "/title.png", robot.project.TitleImage);
            Assert.Equal("Drives on tracks", robot.project.subEntries.Single().Description);
            // The four numbers of a hotspot's coordinates become x, y, width and height.
            Assert.Equal(new Rect(10, 20, 30, 40), robot.highlightChildData[0].pointrect);
            // The texts True, false and False read as true, false and false.
            Assert.Equal(new[] { true, false, false }, robot.highlightChildData.Select(point => point.action));
            Assert.Equal("Arm", robot.highlightChildData[0].title);

            string quickStart = Path.Combine(Root, "ContentPacks", "Retail", "ENG", "LEGO") + Sep;
            // The quick-start items are numbered from 1 in document order.
            Assert.Equal(new[] { 1, 2 }, lobby.QuickStart.Select(item => item.curIndex));
            Assert.Equal("Getting Started", lobby.QuickStart[0].Title);
            Assert.Equal(quickStart + "qs1.png", lobby.QuickStart[0].Picture);
            Assert.Equal(quickStart + "qs1.mp4", lobby.QuickStart[0].VideoPath);
            // The second item's empty image src gives no picture.
            Assert.Null(lobby.QuickStart[1].Picture);
            Assert.Equal("http://help.example/guide", lobby.QuickStart[1].EditorHelpContentUrl);

            Assert.Equal("Schnellstart", LocalizedContentProvider.GetLocalizedValue("QuickStart"));
            Assert.Null(LocalizedContentProvider.GetLocalizedValue("QuickStartItems"));
            // Named download addresses come from UrlForDownloadXml; a name that is not listed
            // gives null.
            Assert.Equal("http://news.example/feed.xml", LocalizedContentProvider.GetUrlToDownloadXml("RssFeed"));
            Assert.Null(LocalizedContentProvider.GetUrlToDownloadXml("BonusModel"));
        }

        [Fact]
        public void PacksOfAnotherLanguageOrWithoutPackXmlAreLeftOutAndAProjectlessPackTakesTheEmptyProject()
        {
            Lobby lobby = Lobby.Load(TheEditor);

            // GERMAN is shown for the DEU editor only, and NOPACK has no pack.xml.
            Assert.Single(lobby.Models);
            Assert.DoesNotContain(lobby.Models, robot => robot.imagePath.Contains("GERMAN") || robot.imagePath.Contains("NOPACK"));

            // Lower-case eng still matches the editor's ENG, since this pack is found below. An
            // empty projectPath makes the loader fall back to the empty project in the language
            // folder's Internal folder.
            WriteFile(PackFolder("EMPTY") + Sep + "pack.xml", Pack(projectPath: "", language: "eng"));
            try
            {
                ModelRobot robot = Lobby.Load(TheEditor).Models.Single(model => model.imagePath.Contains("EMPTY"));
                Assert.Equal(Path.Combine(Root, "ContentPacks", "Retail", "ENG", "Internal", "emptyProject.ev3"), robot.project.ProjectPath);
                // The empty project file is not there, so its title stays unknown.
                Assert.Null(robot.project.ProjectName);
            }
            finally
            {
                // Removing the pack keeps the shared tree as the other tests expect it.
                Directory.Delete(PackFolder("EMPTY"), true);
            }
        }

        [Fact]
        public void TheCacheRecordsEachPacksVersionAndTheProjectFilesItExtracted()
        {
            Lobby.Load(TheEditor);

            // The cache sits under the data folder that CreateResources points XDG_DATA_HOME at.
            string cache = Path.Combine(Root, "data", "LEGO", "MINDSTORMS EV3", "LobbyCache", "Retail");
            string pack = PackFolder("TRACK3R") + Sep + "pack.xml";
            // Each packversion.lut line is the pack.xml path and its version, separated by a
            // comma.
            Assert.Contains(pack + ",1.0.1", File.ReadAllLines(Path.Combine(cache, "packversion.lut")));
            string[] extracted = File.ReadAllLines(Path.Combine(cache, "tempfiles.lut"));
            // A tempfiles.lut line pairs an archive path and an entry name, joined by ---, with
            // the file the entry was extracted to, after a comma.
            string title = extracted.Single(line => line.StartsWith(PackFolder("TRACK3R") + Sep + "Robot.ev3---___ProjectTitle,"));
            Assert.Equal("Track Robot", File.ReadAllText(title.Substring(title.IndexOf(',') + 1)));
        }

        [Fact]
        public void APackWithABadHotspotStopsTheLoad()
        {
            // The hotspot has two numbers where four are expected. The empty language, the same as
            // the track pack's, keeps this pack in the load.
            WriteFile(PackFolder("BAD") + Sep + "pack.xml", Pack(projectPath: "Robot.ev3", language: "", coord: "10,20"));
            try
            {
                // The loader does not catch the IndexOutOfRangeException, so the whole load fails.
                Assert.Throws<IndexOutOfRangeException>(() => Lobby.Load(TheEditor));
            }
            finally
            {
                Directory.Delete(PackFolder("BAD"), true);
            }
        }

        /// <summary>
        /// The lobby's model as its page receives it from the loader.
        /// </summary>
        private sealed class Lobby
        {
            /// <summary>
            /// Filled by the loader's loaded event.
            /// </summary>
            public List<ModelRobot> Models;
            /// <summary>
            /// Filled by the loader's QuickStartLoaded event.
            /// </summary>
            public ObservableCollection<BottomCoverFlow> QuickStart;

            public static Lobby Load(IX3Editor editor)
            {
                // As MainPage.Init does with the editor it is handed.
                X3EditorWrapper.Initialize(editor);
                var lobby = new Lobby();
                var loader = new DynamicLoader();
                loader.loaded += (s, models) => lobby.Models = models.ToList();
                loader.QuickStartLoaded += items => lobby.QuickStart = items;
                // The fields are read right after this call returns, so both events must fire
                // during LoadFromDisk.
                loader.LoadFromDisk(editor.ResourcesRoot, "lobby.xml");
                return lobby;
            }
        }

        /// <summary>
        /// Pack folders sit under the English language folder, which the ENG editor reads.
        /// </summary>
        private static string PackFolder(string name)
        {
            return Path.Combine(Root, "ContentPacks", "Retail", "ENG", "LEGO", name);
        }

        /// <summary>
        /// The editor's resources: the English lobby.xml, a pack with its project, a German-only pack and a folder with
        /// no pack.xml; the lobby's cache goes to a folder of its own. The lobby keeps the first editor it is handed, so
        /// all tests share one.
        /// </summary>
        public sealed class Resources : IDisposable
        {
            /// <summary>
            /// A static field is created once, so every fixture instance returns the same editor
            /// and the resources are written only once.
            /// </summary>
            private static readonly Editor TheOnlyEditor = CreateResources();

            public Editor Editor
            {
                get { return TheOnlyEditor; }
            }

            public void Dispose()
            {
                // Deleting the root also removes the cache, which lives under it.
                Directory.Delete(Root, true);
            }
        }

        private static Editor CreateResources()
        {
            // Set before any load, so the lobby's cache is written under the test root rather than
            // the user's data folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            WriteFile(Path.Combine(Root, "ContentPacks", "Retail", "ENG", "lobby.xml"),
                "<Lobby><FontName><MainFontName>Korataki</MainFontName><FontFallBackValue>NanumGothic</FontFallBackValue></FontName>" +
                "<LocalizedContent><QuickStart>Schnellstart</QuickStart>" +
                "<UrlForDownloadXml><RssFeed>http://news.example/feed.xml</RssFeed></UrlForDownloadXml>" +
                "<QuickStartItems>" +
                "<item><title>Getting Started</title><image src=\"qs1.png\" /><video>qs1.mp4</video></item>" +
                "<item><title>Help</title><image src=\"\" /><editorhelpcontent>http://help.example/guide</editorhelpcontent></item>" +
                "</QuickStartItems></LocalizedContent></Lobby>");
            // The track pack has no language restriction and a project archive beside it.
            WriteFile(PackFolder("TRACK3R") + Sep + "pack.xml", Pack(projectPath: "Robot.ev3", language: ""));
            // The project is a zip archive whose title and description entries the loader reads
            // and extracts.
            using (ZipArchive project = ZipFile.Open(PackFolder("TRACK3R") + Sep + "Robot.ev3", ZipArchiveMode.Create))
            {
                AddEntry(project, "___ProjectTitle", "Track Robot");
                AddEntry(project, "___ProjectDescription", "Drives on tracks");
                AddEntry(project, "Program.ev3p", "<program />");
            }
            // Restricted to DEU, so the ENG editor never shows it; it has no project archive of
            // its own.
            WriteFile(PackFolder("GERMAN") + Sep + "pack.xml", Pack(projectPath: "Robot.ev3", language: "DEU"));
            // A folder with a file but no pack.xml.
            WriteFile(PackFolder("NOPACK") + Sep + "readme.txt", "no pack here");
            return new Editor();
        }

        /// <summary>
        /// Builds a pack.xml with three hotspots. The coord parameter replaces the first hotspot's
        /// coordinates, so a test can make them malformed.
        /// </summary>
        private static string Pack(string projectPath, string language, string coord = "10,20,30,40")
        {
            return "<ContentPack><version>1.0.1</version><OnlyShowForEditorLanguage>" + language + "</OnlyShowForEditorLanguage>" +
                "<img src=\"idle.png\" /><staticimage src=\"static.png\" /><actionimage src=\"action.png\" /><mouseoverimage src=\"\" />" +
                "<projectPath>" + projectPath + "</projectPath><difficultylevel>2</difficultylevel><titleimage src=\"title.png\" />" +
                "<point1coord>" + coord + "</point1coord><point1title>Arm</point1title><point1desc>Grabs</point1desc><point1action>True</point1action>" +
                "<point2coord>50,60,10,10</point2coord><point2title>Eye</point2title><point2desc>Sees</point2desc><point2action>false</point2action>" +
                "<point3coord>1,2,3,4</point3coord><point3title>Track</point3title><point3desc>Drives</point3desc><point3action>False</point3action>" +
                "</ContentPack>";
        }

        private static void AddEntry(ZipArchive archive, string name, string text)
        {
            // Disposing the writer flushes the text and closes the entry stream.
            using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
            {
                writer.Write(text);
            }
        }

        private static void WriteFile(string path, string text)
        {
            // Creates any missing parent folders first, so a pack folder exists as soon as its
            // first file is written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// The editor that loads the lobby, with its resources in the test's folder and English as its language; other
        /// services are the helpers' stub's.
        /// </summary>
        public sealed class Editor : StubX3Localization, IX3Editor
        {
            /// <summary>
            /// Root doubles as the resources root, so ContentPacks sits directly below it.
            /// </summary>
            string IX3Editor.ResourcesRoot
            {
                get { return Root; }
            }

            string IX3Editor.LanguageString
            {
                get { return "ENG"; }
            }
        }
    }
}
