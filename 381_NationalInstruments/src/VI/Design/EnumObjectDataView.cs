namespace NationalInstruments.VI.Design
{
  using Core;
  using DataTypes;
  using NationalInstruments.DataManagement.Composition;
  using NationalInstruments.DataManagement.Design;
  using NationalInstruments.DataManagement.SourceModel;
  using System.Windows.Media;
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using System.Globalization;
  using LabVIEW.VI.Resources;

  /// <summary>
  /// Creates data visualizations for arbitrary EnumObject.
  /// </summary>
  [ExportProbeFactory(EnumObjectDataViewFactory.Identifier)]
  public class EnumObjectDataViewFactory : IDataViewFactory
  {
    /// <summary>
    /// The identifier for this view factory.
    /// </summary>
    public const string Identifier = "EnumObject";
    string IDataViewFactory.Identifier
    {
      get { return Identifier; }
    }

    /// <summary>
    /// Gets the small image that is to be used as a visualization for this type.
    /// </summary>
    public ImageSource SmallImage
    {
      get { return null; }
    }

    /// <summary>
    /// Gets the large image that is to be used as a visualization for this type.
    /// </summary>
    public ImageSource LargeImage
    {
      get { return null; }
    }

    /// <summary>
    /// Returns the weight (from [0,1]) indicating the relative priority of displaying this 
    /// object for objects that support multiple views.
    /// </summary>
    public double GetWeight(ValriTor type, IDataElementInfo info)
    {
      return 0.9;
    }

    /// <summary>
    /// Returns the name of this probe view.
    /// </summary>
    public string GetName(ValriTor type, IDataElementInfo info)
    {
      return DataViewerStrings.EnumObjectTitle;
    }

    /// <summary>
    /// Returns whether not this supports the specified type. 
    /// </summary>
    /// <returns>An indication of how well this supports the type.</returns>
    public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
    {
      // The reference check comes first, so ValriTorToRuntimeType is reached only for reference
      // types.
      if (type.IsReferenceType() &&
        PlatformSupport.PlatformIsSubclassOf(type.ValriTorToRuntimeType(), typeof(EnumObject)))
      {
        return DataViewSupportLevel.PreferredSupport;
      }
      return DataViewSupportLevel.DoesNotSupport;
    }

    /// <summary>
    /// Creates a new IDataView. 
    /// </summary>
    public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
    {
      // The data type is passed on to the converter, which stores it.
      return new EnumObjectDataView(info, type);
    }
  }

  /// <summary>
  /// A data visualization for viewing arbitrary EnumObject data.
  /// </summary>
  public class EnumObjectDataView : IDataView
  {
    private readonly FrameworkElement _view;

    /// <summary>
    /// Create a new EnumObjectDataView.
    /// </summary>
    public EnumObjectDataView(IDataElementInfo info, ValriTor dataType)
    {
      _view = new TextBox()
      {
        VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
        HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
        BorderThickness = new Thickness(0.0),
        TextWrapping = TextWrapping.Wrap,
        IsReadOnly = true,

        // These are necessary to protect against low-level sizing exceptions when a
        // large amount of data is displayed in the viewer.
        MaxWidth = 200.0,
        MaxHeight = 200.0,

        MinWidth = 100.0,
        MinHeight = 20.0,

        Resources = new ResourceDictionary(),

        // Make the dataview viewer stick to the top of the viewer, as opposed to floating at the center 
        VerticalAlignment = VerticalAlignment.Top,

        //Workaround: Borders enclosing dataviewers should be painted first, start by painting as a Transparent Background 
        Background = Brushes.Transparent,
      };
      // Binds the DataContext itself through the converter, showing the enum object's Name.
      _view.SetBinding(TextBox.TextProperty, new Binding()
      {
        Mode = BindingMode.OneWay,
        Converter = new EnumObjectConverter(dataType),
      });
    }

    /// <summary>
    /// The visual associated with this data view.
    /// </summary>
    public PlatformVisual View
    {
      get { return _view; }
    }

    /// <summary>
    /// Gets or sets the width of the data view.
    /// </summary>
    public double Width
    {
      get
      {
        return _view.Width;
      }
      set
      {
        _view.Width = value;
      }
    }

    /// <summary>
    /// Gets or sets the height of the data view.
    /// </summary>
    public double Height
    {
      get
      {
        return _view.Height;
      }
      set
      {
        _view.Height = value;
      }
    }

    /// <summary>
    /// Gets or sets the minimum width the data view needs.
    /// </summary>
    public double MinWidth
    {
      get
      {
        return _view.MinWidth;
      }
      set
      {
        _view.MinWidth = value;
      }
    }

    /// <summary>
    /// Gets or sets the minimum height the data view needs.
    /// </summary>
    public double MinHeight
    {
      get
      {
        return _view.MinHeight;
      }
      set
      {
        _view.MinHeight = value;
      }
    }

    /// <summary>
    /// One-way converter that turns an EnumObject into its name for display.
    /// </summary>
    private class EnumObjectConverter : IValueConverter
    {
      private readonly ValriTor _dataType;
      /// <summary>
      /// Initializes a new instance of the <see cref="EnumObjectConverter"/> class.
      /// </summary>
      /// <param name="dataType">The type of the data being shown.</param>
      public EnumObjectConverter(ValriTor dataType)
      {
        _dataType = dataType;
      }

      /// <summary>
      /// Returns the name of the enum object.
      /// </summary>
      /// <param name="value">The enum object.</param>
      /// <param name="targetType">The target type.</param>
      /// <param name="parameter">Not used.</param>
      /// <param name="culture">Not used.</param>
      /// <returns>The name, or null if the value is null.</returns>
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
        // Any non-null value that is not an EnumObject throws InvalidCastException here.
        return value != null ? ((EnumObject)value).Name : null;
      }

      /// <summary>
      /// Not supported.
      /// </summary>
      /// <param name="value">Not used.</param>
      /// <param name="targetType">Not used.</param>
      /// <param name="parameter">Not used.</param>
      /// <param name="culture">Not used.</param>
      /// <returns>Never returns.</returns>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
        // Only one-way bindings use this converter, so converting back is never needed.
        throw new NotSupportedException();
      }
    }
  }
}
