/*
 * Supplies the resource dictionaries for the system diagram canvas edit control as a MEF export.
 * The constructor hands the base class two XAML dictionary paths and a fixed resource id.
 * OnResourcesLoaded then receives the loaded dictionary and adds two entries of its own after the
 * base handling.
 */
using System;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides MEF exported presentation resources for <see cref="SystemDiagramCanvas"/>.
    /// </summary>
    [Export(typeof(IProvidePresentationResources))]
    [ExportMetadata("RootDiagramType", "NationalInstruments.SystemDiagram.Design.SystemDiagramCanvas")]
    [ExportProvidePresentationResources("NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl")]
    internal sealed class SystemDiagramCanvasPresentationProvider : PresentationResourceProvider
    {
        private static readonly Guid _resourceId = new Guid("{A9F463C3-4089-4808-B909-3AC210805D80}");
       
        public SystemDiagramCanvasPresentationProvider()
            : base("SystemDiagram/Design/SystemHardwareResources.xaml", _resourceId, 
                   "SystemDiagram/Design/SystemDiagramApplicationResourceDictionary.xaml")
        {
        }

        protected override void OnResourcesLoaded(ResourceDictionary dictionary)
        {
            // The base handling runs first, and the two extra entries are added after it.
            base.OnResourcesLoaded(dictionary);

            // ResourceDictionary.Add throws when the key is already present, so neither of these
            // keys may also be defined in the loaded XAML.
            dictionary.Add(CableWire.CableType,
                SystemDiagramTypeServiceProvider.CableTypeAssetProvider);

            dictionary.Add(MocResourceNames.MocIdentifier, string.Empty);
        }
    }
}
