using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// Enum to describe whether animations should be started or stopped when played back.
    /// </summary>
    public enum AnimationOperation { Start, Stop }

    /// <summary>
    /// Enum to describe the different events that a panel can be setup to respond to.
    /// </summary>
    public enum EventInfoEventType { NoEvent, MouseLeftButtonDown, MouseLeftButtonUp, MouseEnter, MouseLeave, MouseMove, Click, Loaded, PropertyChanged, VIStopped, LVEvent /* LVEvent: number not in the tree (next free value) */ }

    /// <summary>
    /// Enum to describe the type of event to activate when an EventInfoEventType event occurs.
    /// </summary>
    public enum EventInfoActionType { RunAnimation, SetPropertyValue, Script }

}
