using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
/// <summary>
/// Models an cancellable offset change event on the DesignerEditControl.EditPanel, 
/// where the EditPanel supports the child canvas being translated around 
/// (OffsetCanvas). Event can be cancelled by setting Requested .
/// </summary>
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
public class OffsetChangedEventsArgs : EventArgs
{
    /// <summary>
    /// Event that fires before an offset change occurs. Can be cancelled. Only 
    /// works if the EditPanel is an OffsetCanvas. If you set Requested to false,
    /// the canvas will not update its offset, and the event transaction is cancelled.
    /// 
    /// Only the Designer should create an instance of this class.
    /// </summary>
    internal OffsetChangedEventsArgs(Point oldOffset, Point newOffset, bool requested)
    {
        // The constructor is internal, so only this assembly creates these arguments.
        OldOffset = oldOffset;
        NewOffset = newOffset;
        // All three values stay settable, so a handler can change Requested or either offset after
        // construction. The class contract reads Requested as whether the change may go ahead.
        Requested = requested;
    }

    /// <summary>
    /// Gets or sets whether the event is permitted, or is cancelled. If false, the
    /// canvas does not translate around, and the event handling is cancelled.
    /// </summary>
    public bool Requested
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the Point this canvas started at.
    /// </summary>
    public Point OldOffset
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the point we are going to move to.
    /// </summary>
    public Point NewOffset
    {
        get;
        set;
    }
}
}
