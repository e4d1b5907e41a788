using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Part of an arg string used for rendering.
    /// </summary>
    public abstract class ArgSegmentDefinition
    {
        /// <summary>
        /// Gets the value of the segment.
        /// </summary>
        /// <param name="appID">The app ID.</param>
        /// <param name="bag">The bag.</param>
        /// <returns>The value of the segment.</returns>
        public abstract string GetValue(string appID, PropertyBag bag);
    }
}
