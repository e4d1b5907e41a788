using System;
using System.Windows.Media.Imaging;

namespace NationalInstruments.GuidedHelpFramework.ViewModel
{
    //The coupling between SlideThumbnail and ParsedDocument should be minimized.
    // IUpdateThumbnailRequest defines a contractfor an object that can raise an event to a subscriber saying please upate thumbnail.
    // This interface does not take in anything Guided Help Specific. The goal is to minimize dependencies.
    public interface IUpdateThumbnailRequest
    {
        /// <summary>
        /// Fired when the thumbnail needs to be updated.
        /// </summary>
        event EventHandler<UpdateThumbnailRequestEventArgs> UpdateThumbnailRequest;
    }

    /// <summary>
    /// Through this the view returns the rendered bitmap; failedToMakeThumbnail reports when
    /// rendering did not succeed, and parentIndex and index identify the thumbnail.
    /// </summary>
    public delegate void UpdateThumbnailCallback(WriteableBitmap wb, bool failedToMakeThumbnail, int parentIndex, int index);
}
