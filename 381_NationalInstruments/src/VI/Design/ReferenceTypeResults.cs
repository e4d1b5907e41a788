namespace NationalInstruments.VI.Design
{
  using Core;
  using DataTypes;
  using NationalInstruments.DataManagement.Composition;
  using NationalInstruments.DataManagement.Design;
  using NationalInstruments.DataManagement.SourceModel;
  using System.Windows.Media;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using LabVIEW.VI.Resources;

  /// <summary>
  /// Creates data visualizations for arbitrary reference types.
  /// </summary>
  [ExportProbeFactory(ReferenceTypeDataViewFactory.Identifier)]
  public class ReferenceTypeDataViewFactory : IDataViewFactory
  {
    /// <summary>
    /// The identifier for this view factory.
    /// </summary>
    public const string Identifier = "IsReferenceType";
    /// <summary>
    /// Explicit implementation that returns the same constant used by the export attribute, so the
    /// two cannot drift apart.
    /// </summary>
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
      // Slightly above the enum object view's 0.9, so this view ranks higher when both apply.
      return 0.905;
    }

    /// <summary>
    /// Returns the name of this probe view.
    /// </summary>
    public string GetName(ValriTor type, IDataElementInfo info)
    {
      return DataViewerStrings.ReferenceObjectTitle;
    }

    /// <summary>
    /// Returns whether not this supports the specified type. 
    /// </summary>
    /// <returns>An indication of how well this supports the type.</returns>
    public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
    {
      // Every reference type gets preferred support, including the ones the enum object view also
      // claims.
      if (type.IsReferenceType())
        return DataViewSupportLevel.PreferredSupport;
      return DataViewSupportLevel.DoesNotSupport;
    }

    /// <summary>
    /// Creates a new IDataView. 
    /// </summary>
    public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
    {
      // Type and info are not used; the view shows its DataContext as text.
      return new ReferenceTypeDataView();
    }
  }

  /// <summary>
  /// A data visualization for viewing arbitrary reference type data.
  /// </summary>
  public class ReferenceTypeDataView : IDataView
  {
    private readonly FrameworkElement _view;

    /// <summary>
    /// Create a new ReferenceTypeDataView.
    /// </summary>
    public ReferenceTypeDataView()
    {
      _view = new TextBox()
      {
        VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
        HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
        BorderThickness = new Thickness(0.0),
        TextWrapping = TextWrapping.Wrap,
        IsReadOnly = true,

			  // These are necessary to protect against low-level sizing exceptions when a large amount of data is displayed in the viewer.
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
      // A binding with no path uses the DataContext itself as the text, one-way only since the box
      // is read-only.
      _view.SetBinding(TextBox.TextProperty, new Binding() { Mode = BindingMode.OneWay });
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
  }
}
