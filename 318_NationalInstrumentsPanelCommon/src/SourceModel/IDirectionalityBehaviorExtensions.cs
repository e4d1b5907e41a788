using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Exposes extension methods for directionality behavior. 
    /// </summary>
    public static class IDirectionalityBehaviorExtensions
    {
        /// <summary>
        /// Determines if the control supports both control and indicator behavior in its directionality[Restricted].
        /// </summary>
        /// <param name="controlModel">control or indicator model.</param>
        /// <returns>True if control supports both control and indicator behavior in its directionality; otherwise false.</returns>
        public static bool SupportsControlAndIndicator(this UIModel controlModel)
        {
            // A null model or a missing behavior both give false.
            var directionality = controlModel?.QueryService<IDirectionalityBehavior>().FirstOrDefault();
            return (directionality == null) ? false : directionality.SupportsControlAndIndicator;
        }
    }
}
