/*
 * Tests the function-panel, UI-resource and project-file readers on files built in temp folders.
 * FunctionPanelTests writes synthetic panels: a 200-byte header with big-endian integers, and an
 * ASCII description at 104 for version 5 or at 84 otherwise. When auto-loaded panels are given,
 * the header also stores an offset to a tail made of a count and length-prefixed names. VXIPNPPATH
 * points at a folder that is never created. CviUiResourceTests covers writing the callback table
 * and the declaration built for each callback kind. CviProjectTests checks that bad project files
 * are refused and leave the project empty.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using NationalInstruments.VSDesigner.Cvi;
using NationalInstruments.VSDesigner.ErrorHandling;
using Xunit;

namespace NationalInstruments.VSDesigner.Tests
{
    public class FunctionPanelTests : IDisposable
    {
        /// <summary>
        /// Written at offset 0; IsValid accepts a file only when it holds this value, as the 1234
        /// case shows.
        /// </summary>
        private const int Magic = 1946026426;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fp" + Guid.NewGuid().ToString("N"));

        public FunctionPanelTests()
        {
            Directory.CreateDirectory(_dir);
            // Panels outside the VXIplug&play framework: the framework folder is elsewhere.
            Environment.SetEnvironmentVariable("VXIPNPPATH", Path.Combine(Path.GetTempPath(), "no-vxipnp"));
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Writes big-endian, most significant byte first: 200 becomes 00 00 00 C8.
        /// </summary>
        private static void PutInt(byte[] data, int offset, int value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }

        // A panel file: magic, version, description at the version's offset, then the auto-loaded panel names.
        private string WritePanel(string name, int magic = Magic, int version = 5, string description = "", params string[] autoLoaded)
        {
            // The header length is fixed at 200 so the auto-load offset written at 36 points just
            // past it, where the tail starts.
            var data = new byte[200];
            PutInt(data, 0, magic);
            PutInt(data, 4, version);
            // The header starts zeroed, so the description ends at the first following zero byte;
            // "Four" at 84 ends at 88. An empty description writes nothing and reads back as
            // empty.
            Encoding.ASCII.GetBytes(description, 0, description.Length, data, version == 5 ? 104 : 84);
            var tail = new MemoryStream();
            if (autoLoaded.Length > 0)
            {
                // Set only when there is a list; otherwise offset 36 stays zero.
                PutInt(data, 36, data.Length);
                var count = new byte[4];
                // The tail is a 4-byte count, then for each name a 4-byte length and its ASCII
                // bytes with no terminator: "leaf.fp" is 00 00 00 07 followed by 7 bytes.
                PutInt(count, 0, autoLoaded.Length);
                tail.Write(count, 0, 4);
                foreach (string module in autoLoaded)
                {
                    var length = new byte[4];
                    PutInt(length, 0, module.Length);
                    tail.Write(length, 0, 4);
                    tail.Write(Encoding.ASCII.GetBytes(module), 0, module.Length);
                }
            }
            string path = Path.Combine(_dir, name);
            using (var file = File.Create(path))
            {
                file.Write(data, 0, data.Length);
                tail.WriteTo(file);
            }
            return path;
        }

        private string Touch(string name)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, "");
            return path;
        }

        [Fact]
        public void APanelBringsItsHeaderAndSourceIntoTheProject()
        {
            string panel = WritePanel("scope.fp");
            string header = Touch("scope.h");
            string source = Touch("scope.c");
            // A library is also present, but with a source file beside the panel only the header
            // and the source are listed.
            Touch("scope.lib");
            var files = new CviProjectFileList();

            Assert.True(FunctionPanel.GetFunctionPanelFiles(panel, files, true));

            Assert.Equal(2, files.Count);
            Assert.Equal(header, files[0].Path);
            Assert.Equal(CviProjectFile.ProjectFileType.Include, files[0].FileType);
            Assert.Equal(source, files[1].Path);
            Assert.Equal(CviProjectFile.ProjectFileType.CSource, files[1].FileType);
            // The source is added, but flagged Exclude.
            Assert.True(files[1].Exclude);
        }

        [Fact]
        public void WithoutSourceTheLibraryThenTheObjectFileIsTheImplementation()
        {
            string panel = WritePanel("dmm.fp");
            string library = Touch("dmm.lib");
            string implementation;
            CviProjectFile.ProjectFileType type;

            // With only dmm.lib beside the panel it is the implementation, typed Library; once it
            // is deleted, dmm.obj is found instead, typed Object.
            Assert.True(FunctionPanel.GetImplementation(panel, out implementation, out type));
            Assert.Equal(library, implementation);
            Assert.Equal(CviProjectFile.ProjectFileType.Library, type);

            File.Delete(library);
            string obj = Touch("dmm.obj");
            Assert.True(FunctionPanel.GetImplementation(panel, out implementation, out type));
            Assert.Equal(obj, implementation);
            Assert.Equal(CviProjectFile.ProjectFileType.Object, type);

            // Without a header the panel's files are not complete, even with an implementation.
            var files = new CviProjectFileList();
            // There is no header, so the result is false, yet one entry is still added to the
            // list.
            Assert.False(FunctionPanel.GetFunctionPanelFiles(panel, files));
            Assert.Single(files);
        }

        [Fact]
        public void OnlyPanelsWithTheMagicNumberAndVersion4Or5AreSupported()
        {
            Assert.True(FunctionPanel.IsSupported(WritePanel("v4.fp", version: 4)));
            Assert.True(FunctionPanel.IsSupported(WritePanel("v5.fp", version: 5)));

            string v6 = WritePanel("v6.fp", version: 6);
            // Version 6 still passes IsValid, which depends on the magic number; IsSupported also
            // requires version 4 or 5. A file that does not exist is reported invalid rather than
            // throwing.
            Assert.True(FunctionPanel.IsValid(v6));
            Assert.False(FunctionPanel.IsSupported(v6));

            string other = WritePanel("other.fp", magic: 1234);
            Assert.False(FunctionPanel.IsValid(other));
            Assert.False(FunctionPanel.IsSupported(other));
            Assert.False(FunctionPanel.IsValid(Path.Combine(_dir, "missing.fp")));
        }

        [Fact]
        public void TheDescriptionIsReadAtTheVersionsOffsetUpToItsFirstNull()
        {
            string description;
            Assert.True(FunctionPanel.GetDescription(WritePanel("a.fp", version: 4, description: "Four"), out description));
            Assert.Equal("Four", description);
            Assert.True(FunctionPanel.GetDescription(WritePanel("b.fp", version: 5, description: "Five"), out description));
            Assert.Equal("Five", description);
            // An unsupported version returns false and sets the out value to an empty string.
            Assert.False(FunctionPanel.GetDescription(WritePanel("c.fp", version: 6, description: "Six"), out description));
            Assert.Equal(string.Empty, description);
        }

        [Fact]
        public void AutoLoadedPanelsAreFoundRecursivelyOnce()
        {
            string leaf = WritePanel("leaf.fp");
            string middle = WritePanel("middle.fp", autoLoaded: new[] { "leaf.fp" });
            string top = WritePanel("top.fp", autoLoaded: new[] { "middle.fp", "leaf.fp" });
            var panels = new StringCollection();

            // Names are resolved beside the listing panel and expanded recursively. top lists
            // middle and leaf, and middle lists leaf again, yet each appears once, in first-found
            // order.
            Assert.True(FunctionPanel.GetAutoLoadedPanels(top, panels));
            Assert.Equal(new[] { middle, leaf }, new[] { panels[0], panels[1] });
            Assert.Equal(2, panels.Count);

            string single = WritePanel("single.fp", autoLoaded: new[] { "middle.fp" });
            var direct = new StringCollection();
            // With false, only the panel's own list is returned: middle is not expanded to leaf.
            Assert.True(FunctionPanel.GetAutoLoadedPanels(single, direct, false));
            Assert.Equal(middle, Assert.Single(direct));
        }

        [Fact]
        public void PanelsThatAutoLoadEachOtherAreListedOnce()
        {
            string first = WritePanel("first.fp", autoLoaded: new[] { "second.fp" });
            string second = WritePanel("second.fp", autoLoaded: new[] { "first.fp" });
            var panels = new StringCollection();

            Assert.True(FunctionPanel.GetAutoLoadedPanels(first, panels));
            // The cycle first → second → first ends, and the starting panel itself is listed after
            // second.
            Assert.Equal(new[] { second, first }, new[] { panels[0], panels[1] });
            Assert.Equal(2, panels.Count);
        }

        [Fact]
        public void AMissingAutoLoadedPanelFailsAndClearsTheList()
        {
            // Not beside the panel, and no CVI installation to look in.
            string top = WritePanel("top.fp", autoLoaded: new[] { "absent.fp" });
            var panels = new StringCollection { "kept before" };

            // On failure the whole list is cleared, including the entry it held beforehand.
            Assert.False(FunctionPanel.GetAutoLoadedPanels(top, panels));
            Assert.Empty(panels);
        }
    }

    public class CviUiResourceTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "uir" + Guid.NewGuid().ToString("N"));

        public CviUiResourceTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void AProjectWithoutCallbacksGetsAnEmptyCallbackTable()
        {
            // With no UIR files, the table file still includes userint.h and declares zero
            // imported callbacks, with no table array.
            CviUiResource.WriteCallbackTable(new StringCollection(), _dir);

            string table = File.ReadAllText(Path.Combine(_dir, CviUiResource.UirCallbackFile));
            Assert.Contains("#include <userint.h>", table);
            Assert.Contains("#define NUM_IMPORTED_CALLBACKS 0", table);
            Assert.DoesNotContain("UirCallbackTable[", table);
        }

        [Fact]
        public void TheTableIsNotWrittenIntoAMissingFolderNorFromUnreadableUirFiles()
        {
            // A folder that does not exist is not created; the call throws MStudioException.
            Assert.Throws<MStudioException>(() => CviUiResource.WriteCallbackTable(new StringCollection(), Path.Combine(_dir, "missing")));

            // Reading a UIR file takes the CVI run-time engine, which is not installed here.
            string uir = Path.Combine(_dir, "panel.uir");
            File.WriteAllText(uir, "");
            Assert.Throws<MStudioException>(() => CviUiResource.WriteCallbackTable(new StringCollection { uir }, _dir));
            Assert.Throws<MStudioException>(() => CviUiResource.GetCallbacks(Path.Combine(_dir, "missing.uir")));
        }

        [Fact]
        public void EachKindOfCallbackIsDeclaredWithItsOwnSignature()
        {
            // Panel callbacks take five parameters and control callbacks add a control parameter,
            // both returning int. Menu-bar callbacks return void and take four parameters.
            Assert.Equal("int CVICALLBACK Quit (int panel, int event, void *callbackData, int eventData1, int eventData2);",
                new CviUiCallback("Quit", CviUiCallback.CallbackTypes.Panel).Declaration);
            Assert.Equal("int CVICALLBACK Run (int panel, int control, int event, void *callbackData, int eventData1, int eventData2);",
                new CviUiCallback("Run", CviUiCallback.CallbackTypes.Control).Declaration);
            Assert.Equal("void CVICALLBACK Open (int menuBar, int menuItem, void *callbackData, int panel);",
                new CviUiCallback("Open", CviUiCallback.CallbackTypes.MenuBar).Declaration);
        }
    }

    public class CviProjectTests
    {
        [Fact]
        public void AMissingOrHeaderlessProjectFileIsRefused()
        {
            var project = new CviProject();
            // The file name is a fresh GUID, so it does not exist.
            Assert.Throws<MStudioException>(() => project.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prj")));

            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "no sections here\r\n");
                Assert.Throws<MStudioException>(() => project.Load(file));
                // A failed load leaves Version at 0 and ProjectFiles empty.
                Assert.Equal(0, project.Version);
                Assert.Empty(project.ProjectFiles);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
