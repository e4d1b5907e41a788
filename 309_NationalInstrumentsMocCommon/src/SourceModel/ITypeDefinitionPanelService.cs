using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Service for type definitions on panels.
    /// </summary>
    public interface ITypeDefinitionPanelService
    {
        /// <summary>
        /// True when type definitions on panels can be localized.
        /// </summary>
        bool SupportsTypeDefinitionLocalization { get; }

        bool SupportsUserTypeDefinitions { get; }

        /// <summary>
        /// True when the control is linked to a type definition.
        /// </summary>
        bool IsConnectedToTypeDefinition(UIModel controlModel);
    }
}
