// Written new: declared nowhere in the tree; the graphs implement it explicitly with these members.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The graph that a graph interaction helper runs the user's interactions on.
    /// </summary>
    internal interface IGraphInteractionHelperTarget
    {
        System.Windows.Input.Cursor InteractionCursor { get; set; }
        Dispatcher Dispatcher { get; }
        PlotArea PlotArea { get; }
        bool CanAdjustAlternateAxes { get; }
        event RoutedEventHandler Loaded;
        void AdjustAlternateAxesUsingVisibleData(IList<IScaleObserver> adjustedAxes, Orientation orientation);
        void CancelAnyPendingAdjusterRefresh();
        void SetInteractionHistoryCurrentCount(int count);
    }
}
