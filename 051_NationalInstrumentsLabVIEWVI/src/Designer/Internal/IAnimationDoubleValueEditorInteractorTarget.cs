using System;
using NationalInstruments.LabVIEW.VI.Design;

namespace NationalInstruments.LabVIEW.VI.Designer.Internal
{
    /// <summary>
    /// This interface is used to exposes functionality and properties of the AnimationDoubleValueEditor.
    /// </summary>
    internal interface IAnimationDoubleValueEditorInteractorTarget
    {
        /// <summary>
        /// Gets the selected thumb info for the timeline.
        /// </summary>
        ThumbSelectedInfo Info { get; }

        /// <summary>
        /// Called when the data entered in the UI needs to be used to update the DoubleAnimation.
        /// </summary>
        event EventHandler<AnimationKeyFrameValueEditorEventArgs> ValueCapture;

        /// <summary>
        /// Called when the value editor should be deleted.
        /// </summary>
        event EventHandler<AnimationKeyFrameValueEditorEventArgs> DeleteKeyFrame;

        /// <summary>
        /// Called when data was entered into the value editor.
        /// </summary>
        event EventHandler<AnimationKeyFrameValueEditorEventArgs> ValueComplete;

        /// <summary>
        /// Called when the escape key is pressed on the value editor.
        /// </summary>
        event EventHandler<AnimationKeyFrameValueEditorEventArgs> ValueEscape;

        /// <summary>
        /// Retreives the data entered by the User for the UI.
        /// </summary>
        /// <returns></returns>
        string GetValueText();

        /// <summary>
        /// Sets the focus on the value editor.
        /// </summary>
        void SetFocus();

        /// <summary>
        /// Updates the value entered by the user in the UI.
        /// </summary>
        /// <param name="value"></param>
        void UpdateValue(string value);
    }
}
