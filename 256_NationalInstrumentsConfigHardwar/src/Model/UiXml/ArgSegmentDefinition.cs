using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Base class for a single segment of a pre-ID or post-ID arg. This is a read-only class.
    /// </summary>
    public abstract class ArgSegmentDefinition
    {
        /// <summary>
        /// Evaluates the current segment, resulting in actual value the segment represents.
        /// </summary>
        /// <param name="appID">application ID</param>
        /// <param name="bag">bag used to evaluate the segment</param>
        /// <returns>string representing the result of the segment.</returns>
        public abstract string GetValue(string appID, PropertyBag bag);
    }
}
