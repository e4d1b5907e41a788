// Written new: declared nowhere in the tree; GraphScrollBarAdapter implements it.
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A scroll bar of a graph, as its interactor drives it.
    /// </summary>
    internal interface IGraphScrollBar
    {
        UIElement Bar { get; }
        Orientation Orientation { get; }
        double Value { get; set; }
        double ViewportSize { get; set; }
        double LargeChange { get; set; }
        double SmallChange { get; set; }
        bool IsBarVisible { get; set; }
        bool IsThumbVisible { get; set; }
        object Tag { get; set; }
        FlowDirection FlowDirection { get; set; }
    }
}
