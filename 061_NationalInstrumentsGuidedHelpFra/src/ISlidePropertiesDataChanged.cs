using System;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Event raised by slide properties changed.
    /// </summary>
    public interface ISlidePropertiesDataChanged
    {
        /// <summary>
        /// Raised when slide properties change.
        /// </summary>
        event EventHandler<SlidePropertiesDataChangedEventArgs> SlidePropertiesDataChanged;
    }
}
