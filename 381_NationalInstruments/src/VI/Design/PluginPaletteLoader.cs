using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Loads a LabVIEW VI Diagram palette from a plugin directory.
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword("NativeTarget"), BindsToKeyword("SCL")]
    public class PluginPaletteLoader : IPaletteLoader
    {
        /// <summary>
        /// Null until a scan has run. Once set, the same list is reused on every later call, so
        /// plugin files added afterwards are not picked up by this shared instance.
        /// </summary>
        private List<string> _resourcePaths;

        /// <summary>
        /// Scans for palettes.
        /// </summary>
        /// <param name="basePath"></param>
        private void ScanForPalettes(string basePath)
        {
            // A missing plugin folder adds nothing and is not an error.
            if (NationalInstruments.Core.IO.LongPathDirectory.Exists(basePath))
            {
                // Every .xml file anywhere under the folder is a candidate. Only files containing
                // a PaletteControls element are kept.
                var possiblePaths = NationalInstruments.Core.IO.LongPathDirectory.EnumerateFiles(basePath, "*.xml",
                    System.IO.SearchOption.AllDirectories);

                foreach (var path in possiblePaths)
                {
                    using (var ms = NationalInstruments.Core.IO.LongPathFile.Open(path, FileMode.Open))
                    {
                        if (ms.CreateReader().ReadToFollowing("PaletteControls"))
                        {
                            _resourcePaths.Add(path);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets whether or not the palette is static, meaning all of its data can be gathered apart from any
        /// environment using it. It should be possible to put this data into an IXP file. If the palette
        /// is not static, it means it should be marked with an envoy type.
        /// </summary>
        public bool IsStatic => false;

        /// <summary>
        /// This is where all reading off disk needs to start.
        /// </summary>
        /// <returns>Palette elements from all palettes in the provided plugin directory.</returns>
        public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
        {
            // The scan waits until an envoy is given whose host has at least one component
            // directory. Until then each call returns no elements and the scan is tried again.
            // Once a scan runs, even one that finds nothing, it never runs again.
            if (_resourcePaths == null)
            {
                if (envoyForPalette != null && envoyForPalette.Host.ComponentDirectories.Any())
                {
                    _resourcePaths = new List<string>();

                    // Try with the current UI culture
                    if (LocalizationHelpers.IsNeutralLanguage(CultureInfo.CurrentUICulture))
                    {
                        // Only the first component directory is searched. A neutral UI culture
                        // reads the Plugins folder itself; any other culture reads a subfolder
                        // named after the culture.
                        ScanForPalettes(envoyForPalette.Host.ComponentDirectories.First() + //$NON-NLS-1$
                            LocalizationHelpers.NotLocalized("/Plugins/")); //$NON-NLS-1$
                    }
                    else
                    {
                        // Now try with the path that has the probing. ie. res/[culture]/Plugins/Whatever
                        ScanForPalettes(
                            envoyForPalette.Host.ComponentDirectories.First() + //$NON-NLS-1$
                            LocalizationHelpers.NotLocalized("/Plugins/") + // $NON-NLS-1$
                            "/" + // $NON-NLS-1$ - Separator between culture and rest of path.
                            CultureInfo.CurrentUICulture + "/"); // $NON-NLS-1$
                    }
                }
            }

            // Every call re-reads and re-parses each found file, so new element objects are
            // returned each time.
            var palettes = new List<PaletteElement>();
            if (_resourcePaths != null)
            {
                foreach (var path in _resourcePaths)
                {
                    using (var ms = NationalInstruments.Core.IO.LongPathFile.Open(path, FileMode.Open))
                    {
                        // Only the first top-level element and its descendants get their image
                        // paths adjusted. Any other top-level elements are added as parsed.
                        var paletteElements = PaletteParser.Parse(ms).PaletteElements;

                        // Modify the properties of the palette elements (the ones with no children)
                        foreach (var element in RecursiveGetAllPaletteElements(paletteElements.First()))
                        {
                            // URI normalization
                            if (element.ImagePath != null &&
                                element.ImagePath.Contains(LocalizationHelpers.NotLocalized("png")))
                            {
                                // An image path mentioning png is taken as relative to the palette
                                // file's folder. Backslashes are removed, the path is joined to
                                // that folder, and the result becomes a file URI.
                                element.ImagePath = "file:///" +
                                    NationalInstruments.Core.IO.LongPath.Combine(
                                        NationalInstruments.Core.IO.LongPath.GetDirectoryName(path),
                                        element.ImagePath.Replace("\\", string.Empty));// $NON-NLS-1$
                            }
                            else if (element.ImagePath == null)
                            {
                                // Elements with no image get the built-in new VI icon.
                                element.ImagePath =
                                    "/NationalInstruments.LabVIEW.VI;component" + // $NON-NLS-1$
                                    "/Design/Presentation/Resources/NewVI_40x40.xml"; // $NON-NLS-1$
                            }
                        }
                        palettes.AddRange(paletteElements);
                    }
                }
            }

            // All work is synchronous, so the returned task is already completed.
            return Task.FromResult(palettes.Cast<PaletteElement>());
        }

        /// <summary>
        /// Performs Depth-first search of the object, compensating for PaletteElementCategory's
        /// method of slightly backasswardsly returning its children.
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        private List<PaletteElement> RecursiveGetAllPaletteElements(PaletteElement root)
        {
            // The root always comes first, followed by its descendants in depth-first order.
            // Categories expand through CalculateDisplayElements. An element that is neither a
            // leaf nor a category contributes only itself.
            List<PaletteElement> list = new List<PaletteElement>();
            list.Add(root);

            if (root is PaletteElementLeaf)
            {
                // Guaranteed a leaf node now
                return list;
            }
            else if (root is PaletteElementCategory)
            {
                (root as PaletteElementCategory).CalculateDisplayElements().OfType<PaletteElement>().ForEach(e => list.AddRange(RecursiveGetAllPaletteElements(e)));
            }
            return list;
        }
    }
}
