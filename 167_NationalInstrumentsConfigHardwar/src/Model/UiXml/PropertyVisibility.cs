using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Property Visibility Enumeration
    /// </summary>
    public enum PropertyVisibility
    {
        /// <summary>
        /// Visible Property
        /// </summary>
        Visible,
        /// <summary>
        /// Always Visible Property
        /// </summary>
        AlwaysVisible,
        /// <summary>
        /// Hidden Property
        /// </summary>
        Hidden
    }
}
