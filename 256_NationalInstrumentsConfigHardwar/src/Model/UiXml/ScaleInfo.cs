namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Base class for scales applied to values before they are formatted.
    /// </summary>
    internal abstract class ScaleInfo
    {
        /// <summary>
        /// Scales the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The scaled value.</returns>
        public abstract object ScaleValue(object value);
    }
}
