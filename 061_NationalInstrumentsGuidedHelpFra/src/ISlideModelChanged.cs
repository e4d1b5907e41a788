using System;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Handler for the slide model changed event.
    /// </summary>
    public interface ISlideModelChanged
    {
        /// <summary>
        /// Raised when the model changes.
        /// </summary>
        event EventHandler<SlideModelChangedEventArgs> SlideModelChanged;
    }
}
