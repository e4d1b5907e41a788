// Written new: declared nowhere in the tree; the axes implement it explicitly with these members.
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The scale that grid lines are drawn for.
    /// </summary>
    internal interface IGridLinesOwner
    {
        IDataMapper DataMapper { get; }
        ISupportChildren Host { get; }
        bool DrawMaximumGridLine { get; }
        bool DrawMinimumGridLine { get; }
        object GetValue(DependencyProperty gridLinesProperty);
        void PerformAdditionalRendererInitialization<TData>(GridLinesRenderer<TData> renderer);
    }
}
