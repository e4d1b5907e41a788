/*
 * Carries one thumbnail update request: the callback that receives the bitmap and a failure flag,
 * the parent and slide indices that identify the target, and a delay flag.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.GuidedHelpFramework.ViewModel
{
    public class UpdateThumbnailRequestEventArgs : EventArgs
    {
        public UpdateThumbnailRequestEventArgs(UpdateThumbnailCallback callback, int parentIndex, int index, bool delay)
        {
            UpdateThumbnailCallback = callback;
            ParentIndex = parentIndex;
            Index = index;
            Delay = delay;
        }

        public UpdateThumbnailCallback UpdateThumbnailCallback { get; set; }
        public int ParentIndex { get; set; }
        public int Index { get; set; }
        public bool Delay { get; set; }
    }
}
