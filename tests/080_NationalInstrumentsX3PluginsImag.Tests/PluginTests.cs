/*
 * Copies the image editor's plug-in assembly into a fresh temporary folder, composes a host over
 * only that folder with a test editor exported as IX3Editor, and checks that the plug-in is found
 * as a control that received that editor. The constructor fills the folder before the fact runs,
 * and Dispose deletes it afterwards. Sharing the "PluginHost" collection makes xunit run these
 * tests one at a time with the other tests that set the static PluginHost.Environment.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.X3.PluginInterfaces;
using Xunit;

namespace NationalInstruments.X3.Plugins.ImageEditor.Tests
{
    /// <summary>
    /// The plug-in installed beside the editor: the editor's composition host lists it as a control and hands it the
    /// editor, whose texts name it.
    /// </summary>
    [Collection("PluginHost")]
    public sealed class PluginTests : IDisposable
    {
        /// <summary>
        /// The "N" format writes the GUID as 32 hex digits with no dashes, so each test instance
        /// gets its own folder.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "plugins" + Guid.NewGuid().ToString("N"));

        public PluginTests()
        {
            Directory.CreateDirectory(_directory);
            var plugin = typeof(ImageEditorControlType).Assembly.Location;
            // Only the plug-in's own assembly is copied, so the composition location sees no other
            // parts.
            File.Copy(plugin, Path.Combine(_directory, Path.GetFileName(plugin)));
        }

        public void Dispose()
        {
            try
            {
                // Recursive delete; an IOException, such as one for a file still in use, is
                // swallowed so cleanup never fails the test.
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void TheEditorFindsTheImageEditorAsAControlAndGivesItItself()
        {
            using (var host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) }))
            {
                var editor = new TestHost();
                var batch = new CompositionBatch();
                // The editor is exported before any plug-in export is pulled, so the plug-in's
                // import of IX3Editor is given this instance, as the last assert checks.
                batch.AddExportedValue<IX3Editor>(editor);
                host.Compose(batch);

                // Single throws unless exactly one export has the UniqueID "ImageEditor".
                var pluginType = host.GetExports<IInstancedPluginType, IInstancedPluginTypeInfo>().Single(p => p.Metadata.UniqueID == "ImageEditor");
                Assert.Equal(PluginType.Control, pluginType.Metadata.PluginType);
                // The expected name is the text "ImageEditorHeader" as the test host's
                // localization yields it.
                Assert.Equal("ImageEditorHeader", pluginType.Value.UserVisibleName);
                Assert.Same(editor, PluginHost.Environment);
            }
        }
    }
}
