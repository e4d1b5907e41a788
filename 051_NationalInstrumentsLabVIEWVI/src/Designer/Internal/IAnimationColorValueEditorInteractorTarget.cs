using System;
using System.Windows.Media;
using NationalInstruments.LabVIEW.VI.Design;

namespace NationalInstruments.LabVIEW.VI.Designer.Internal
{
    /// <summary>
    /// This interface is used to exposes functionality and properties of the AnimationColorValueEditor.
    /// </summary>
    internal interface IAnimationColorValueEditorInteractorTarget
    {
        /// <summary>
        /// Gets the selected thumb info for the timeline.
        /// </summary>
        ThumbSelectedInfo Info { get; }

        /// <summary>
        /// Called when the data entered in the UI needs to be used to update the ColorAnimation.
        /// </summary>
        event EventHandler<AnimationKeyFrameValueEditorEventArgs> ValueCapture;

        /// <summary>
        /// Called when the value editor should be deleted.
        /// </summary>
        event EventHandler<AnimationKeyFrameValueEditorEventArgs> DeleteKeyFrame;

        /// <summary>
        /// Updates the value entered by the user in the UI.
        /// </summary>
        /// <param name="value">value to update</param>
        void UpdateValue(Color value);
    }
}
