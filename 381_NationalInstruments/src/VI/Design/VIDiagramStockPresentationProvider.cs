/*
 * Holds two composition exports. The first provides presentation resources for the virtual
 * instrument document: a dictionary with a single entry that maps the MocIdentifier name to "G",
 * and no application-level resources. The second is a shared palette loader for the "Diagram"
 * palette, tagged for the base product level and bound to the NativeTarget and SCL keywords. It
 * reads its palette from an embedded XML resource.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides virtual instrument block diagram presentation resources.
    /// </summary>
    [ExportProvidePresentationResources("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public sealed class VIDiagramStockPresentationProvider : IProvidePresentationResources
    {
        /// <summary>
        /// A fixed GUID that ResourcesId returns, so every call reports the same id.
        /// </summary>
        private static readonly Guid _resourceId = new Guid("{60C0EA3C-B36E-43F3-A921-6620137DC491}");

        #region IProvidePresentationResources

        /// <inheritdoc />
        public Guid ResourcesId
        {
            get
            {
                return _resourceId;
            }
        }

        /// <inheritdoc />
        public ResourceDictionary GetResources()
        {
            // A fresh dictionary is built on each call, holding only the MocIdentifier entry.
            return new ResourceDictionary
            {
                    { MocResourceNames.MocIdentifier, "G" },
                };
        }

        /// <inheritdoc />
        public ResourceDictionary GetApplicationResources()
        {
            // Null means this provider adds no application-wide resources.
            return null;
        }

        #endregion IProvidePresentationResources
    }

    /// <summary>
    /// Exports virtual instrument palettes.
    /// </summary>
    [NationalInstruments.SourceModel.ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword("NativeTarget")]
    [BindsToKeyword("SCL")]
    public class DesignerPaletteLoaderBaseDiagram : NationalInstruments.SourceModel.ResourcePaletteLoader
    {
        /// <inheritdoc />
        protected override string ResourcePath
        {
            // The embedded resource name that the ResourcePaletteLoader base reads the palette XML
            // from; it must match that resource's manifest name exactly.
            get { return @"NationalInstruments.LabVIEW.VI.Design.Resources.VIBaseDiagramPalette.xml"; }
        }
    }
}
