/*
 * Converts an axis collection into an observable list of AxisObject wrappers, one for each
 * vertical axis, each carrying a name and the axis it wraps. AxisObject raises PropertyChanged
 * when either value changes. The conversion is one-way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NationalInstruments.Controls.Primitives;
using System.ComponentModel;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
/// <summary>
/// AxisObject Collection
/// </summary>
public class AxisObjectCollection : ObservableCollection<AxisObject>
{
    /// <summary>
    /// Create a new instance of AxisObjectCollection.
    /// </summary>
    public AxisObjectCollection() : base()
	{
	}
}


/// <summary>
/// AxisObject
/// </summary>
public class AxisObject: INotifyPropertyChanged
{
    private string _name;
    private DoubleAxis _axis;
    /// <summary>
    /// Name is the axis Label only when Label is a string; otherwise it is null.
    /// </summary>
    public AxisObject(DoubleAxis axis) : base()
    {
        Name = axis.Label as string;
        this.Axis = axis;
    }

    /// <summary>
    /// Name
    /// </summary>
    public string Name
    {
        get
        {
            return _name;
        }
        set
        {
            // Notification is raised only when the value actually changes. Name compares string
            // values, while Axis uses the == operator.
            if (_name!=value)
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
    }

    /// <summary>
    /// Axis
    /// </summary>
    public DoubleAxis Axis
    {
        get
        {
            return _axis;
        }
        set
        {
            if (_axis!=value)
            {
                _axis = value;
                RaisePropertyChanged("Axis");
            }
        }
    }

    /// <summary>
    /// PropertyChanged
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    private void RaisePropertyChanged(string propertyName)
    {
        // With no subscribers nothing is raised.
        if (PropertyChanged!=null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// Y Axis List Converter
/// </summary>
public class YAxisListConverter : IValueConverter
{

    /// <summary>
    /// Convert
    /// </summary>
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
        // Null or any other input type yields a new empty collection, not null.
        var axisCollection = value as AxisCollection;
        if(axisCollection != null)
        {
            var axisObjects = new AxisObjectCollection();
            foreach (ICartesianAxis axis in axisCollection)
            {
                // Horizontal axes are skipped. Each vertical axis is cast to DoubleAxis, so a
                // vertical axis of another type throws InvalidCastException.
                if (axis.Orientation == Orientation.Vertical)
                {
                    axisObjects.Add(new AxisObject((DoubleAxis)axis));
                }
            }

            return axisObjects;
        }

        return new AxisObjectCollection();
	}

    /// <summary>
    /// ConvertBack
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Editing the list cannot be pushed back to the axis collection.
        throw new NotSupportedException();
    }
}
}
