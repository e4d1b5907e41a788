// Written new: declared nowhere in the tree; NumericTouchPad<TData> (IntervalMode, InputMode) and NumericTouchPadWindow
// (its factory attached property) name them.
namespace NationalInstruments.Controls
{
    /// <summary>
    /// The step a numeric touch pad's wheel moves the value by: its own Interval, its FineInterval or its CoarseInterval.
    /// </summary>
    public enum NumericTouchPadIntervalMode
    {
        /// <summary>The touch pad's Interval.</summary>
        Default,

        /// <summary>The touch pad's FineInterval.</summary>
        Fine,

        /// <summary>The touch pad's CoarseInterval.</summary>
        Coarse,
    }

    /// <summary>
    /// How a numeric touch pad takes its value: typed on its keys, or turned on its wheel.
    /// </summary>
    public enum NumericTouchPadMode
    {
        /// <summary>The value is typed on the keys.</summary>
        TouchPad,

        /// <summary>The value is turned on the wheel.</summary>
        TouchWheel,
    }

    /// <summary>
    /// Creates the touch pad window that a numeric shows when a stylus is lifted from it.
    /// </summary>
    /// <returns>The window, with its TouchPad set.</returns>
    public delegate NumericTouchPadWindow NumericTouchPadWindowFactory();
}
