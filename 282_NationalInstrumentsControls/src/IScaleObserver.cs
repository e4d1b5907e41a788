// Written new: declared nowhere in the tree; ScaleObserverBase implements it; the graphs, cursors and plots use scale observers through it.
using System;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// An observer of a scale in a graph: it stands for the scale and is equal to it.
    /// </summary>
    public interface IScaleObserver : IScale, IProxy<IScale>, IEquatable<IScale>
    {
        object Label { get; set; }
        DataTemplate LabelTemplate { get; set; }
        Visibility LabelVisibility { get; set; }
        new Visibility Visibility { get; set; }
        IDataMapper GetDataMapper();
        event EventHandler<ObservedChangeEventArgs> Change;
    }
}
