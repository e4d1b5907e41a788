// Written new: declared nowhere in the tree; the graphs implement it explicitly with these members.
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The graph that scroll bars are added to.
    /// </summary>
    internal interface IGraphScrollBarInteractorTarget : IQueryableGraph
    {
        GraphScrollBarVisibility HorizontalScrollBarVisibility { get; }
        GraphScrollBarVisibility VerticalScrollBarVisibility { get; }
        RelativePosition HorizontalScrollBarPosition { get; }
        RelativePosition VerticalScrollBarPosition { get; }
        void Pan(Orientation orientation, double factor);
        DependencyProperty ScrollBarStyleProperty { get; }
        RelativePosition VerticalTargetPosition { get; }
        void AddBar(IGraphScrollBar bar, Orientation orientation, RelativePosition position);
        void RemoveBar(IGraphScrollBar bar, Orientation orientation, RelativePosition position);
    }
}
