// Written for this tree: no part holds the type. The animation value editors' events (ValueCapture, DeleteKeyFrame,
// ValueComplete, ValueEscape) carry it; nothing reads a member of it.
using System;

namespace NationalInstruments.LabVIEW.VI.Designer
{
    /// <summary>
    /// Arguments of the events of an animation key frame value editor.
    /// </summary>
    public class AnimationKeyFrameValueEditorEventArgs : EventArgs
    {
    }
}
