using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface for all control models that live in a panel.
    /// </summary>
    [StableApi]
    public interface IPanelControlModel
    {
        /// <summary>
        /// Label of the panel control model.
        /// </summary>
        IPanelLabel Label { get; set; }

        /// <summary>
        /// Name of the panel control model.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Based name of the panel control model. Used in error messages
        /// for better legibility.
        /// </summary>
        string BaseName { get; set; }

        /// <summary>
        /// Describes the flow of data into and out of a panel control model.
        /// </summary>
        NationalInstruments.SourceModel.Direction ParameterDirection { get; set; }
    }
}
