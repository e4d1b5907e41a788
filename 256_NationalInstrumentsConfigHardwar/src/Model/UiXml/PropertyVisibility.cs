using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Represents whether a property is visible in ways that can be controlled by
    /// the user (PropertyVisibilty.Visible), can never be controlled by the user
    /// (PropertyVisibilty.AlwaysVisible), or cannot be seen anywhere
    /// (PropertyVisibilty.Hidden).
    /// </summary>
    public enum PropertyVisibility
    {
        /// <summary>Show the property only in visible mode.</summary>
        Visible,

        /// <summary>Always show the property, hiding the always invisable property is not allowed</summary>
        AlwaysVisible,
        
        /// <summary>Hide the property in all modes.</summary>
        Hidden,
    }
}
