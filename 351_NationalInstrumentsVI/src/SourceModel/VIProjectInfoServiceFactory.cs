using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory class that creates instance of <see cref="VIProjectItemInfoService"/>
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    // We want to cover all types produced by Source File Document Manager for the configured MIME type.
    [ProvidedInterface(typeof(IProjectItemProvideContextMenuItems))]
    // These attributes are only respected for the default service.  All types produced by the Source File Document JIT Load Manager 
    // are handled by the default service in the project explorer service.
    [BindsToModelDefinitionType(NationalInstruments.VI.SourceModel.VirtualInstrument.VIModelDefinitionType)]
    public class VIProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Returns an instance of VIProjectItemInfoService
        /// </summary>
        /// <returns>EnvoyService</returns>
        protected override NationalInstruments.SourceModel.Envoys.EnvoyService CreateService()
        {
            // A new service per request; the factory holds no state.
            return new VIProjectItemInfoService();
        }
    }

    /// <summary>
    /// This class supplies project information for the project explorer based 
    /// on the data source files associated with a project item.  It inherits from
    /// ProjectItemInfoSourceFileReferenceDefaultService which provides this information
    /// for Source-File-based documents.
    /// </summary>
    public class VIProjectItemInfoService : ProjectItemInfoSourceFileReferenceDefaultService
	{
        /// <summary>
        /// Returns the correct icon for getting vi.
        /// </summary>
        /// <value>A PlatformImage for the VI icon.</value>
        public override PlatformImage Icon
        {
            get
            {
                // The base icon is preferred; the bundled VI icon is only a fallback when the base
                // returns the null image.
                var icon = base.Icon;
                if (icon == PlatformImage.NullImage)
                {
                    // The path is relative to this type's assembly resources, so the file must
                    // stay at that location.
                    icon = ResourceHelpers.LoadImage(typeof(VIProjectItemInfoService), @"Design/Presentation/Resources/VI_16x16.xml");
                }
                return icon;
            }
        }
    }    
}
