using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// This service indicates is-modified behavior for controls edited within a type definition editor.
    /// </summary>
    public class HtmlTypeDefinitionPanelService : TypeDefinitionPanelService
    {
        /// <summary>
        /// Supports Localization of Type Definitions.
        /// </summary>
        public override bool SupportsTypeDefinitionLocalization
        {
            get { return false; }
        }

        /// <summary>
        /// Indiciates if user type definitions are supported.
        /// </summary>
        public override bool SupportsUserTypeDefinitions
        {
            get { return false; }
        }

        /// <summary>
        /// <see cref="TypeDefinitionPanelService.IsConnectedToTypeDefinition(UIModel)"/>
        /// </summary>
        public override bool IsConnectedToTypeDefinition(UIModel controlModel)
        {
            // Only an HtmlClusterModel whose ClusterType reports IsError counts as connected.
            // Every other control, and null, gives false.
            var htmlClusterModel = controlModel as HtmlClusterModel;
            return controlModel is HtmlClusterModel &&
                htmlClusterModel.ClusterType.IsError();
        }
    }
}
