using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface for controls that support events.
    /// </summary>
    public interface IControlEventsSupport
    {
        /// <summary>
        /// Event reference type.
        /// This depends on configurable event serialization setting.
        /// </summary>
        /// <param name="control">Visual model associated with the control.</param>
        /// <returns>Type of the event reference.</returns>
        ValriTor GetControlReferenceType(VisualModel control);
    }
}
