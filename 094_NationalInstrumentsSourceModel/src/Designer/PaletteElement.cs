using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
/// <summary>
/// Represents an element of the palette. This is just the logical representation,
/// the UI aspect is handled inside the PaletteControl.xaml and classcat.xaml files.
/// </summary>
public abstract class PaletteElement : INotifyPropertyChanged
{
    /// <summary>
    /// Most setters raise PropertyChanged through Notify. Weight, Dirty and Parent do not.
    /// </summary>
    private bool _enabled;
    private string _imagePath;
    private string _display;
    private string _toolTip;
    private string _summary;
    private object _data;
    private bool _dirty;
    private string _uniqueID;
    private double _weight;
    private UIElement _statusControl;
    
    /// <summary>
    /// Raised when our properties are set.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="PaletteElement"/> class.
    /// </summary>
    /// <param name="display">The display.</param>
    /// <param name="image">The image.</param>
    /// <param name="tooltip">The tooltip.</param>
    /// <param name="uniqueId">The unique id.</param>
    /// <param name="weight">The weight.</param>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
    protected PaletteElement(string display, string image, string tooltip, string uniqueId, double weight)
    {
        // UniqueId is assigned after Display, so the passed uniqueId always wins, even when it is
        // null or empty.
        Display = display;
        ImagePath = image;
        ToolTip = tooltip;
        UniqueId = uniqueId;
        // Parent is still null here, so setting Weight causes no sort.
        Weight = weight;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="PaletteElement"/> class.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
    protected PaletteElement()
    {
        // Elements built without arguments default to a weight of 0.5.
        Weight = 0.5;
    }

    /// <summary>
    /// This node's display name
    /// </summary>
    public virtual string Display
    {
        get { return _display; }
        set
        {
            _display = value;
            Notify("Display");
            // Display fills UniqueId only while UniqueId is null or empty. Later renames never
            // change an id that is already set.
            if (String.IsNullOrEmpty(UniqueId))
            {
                UniqueId = Display;
            }
        }
    }

    /// <summary>
    /// The image tied to this node
    /// </summary>
    public virtual string ImagePath
    {
        get { return _imagePath; }
        set
        {
            _imagePath = value;
            Notify("ImagePath");
        }
    }

    /// <summary>
    /// The tooltip tied to this node
    /// </summary>
    public virtual string ToolTip
    {
        get
        {
            // A null or empty tooltip falls back to the display name.
            if (string.IsNullOrEmpty(_toolTip))
            {
                return _display;
            }
            return _toolTip;
        }
        set
        {
            _toolTip = value;
            Notify("ToolTip");
        }
    }

    /// <summary>
    /// Allows finer control over the
    /// node's position in the list
    /// if it's contained in a node group.
    /// </summary>
    public virtual double Weight
    {
        get { return _weight; }
        set
        {
            _weight = value;
            // Changing the weight re-sorts the whole parent collection in ascending weight.
            // Elements at the root level are not re-sorted.
            if (Parent != null)
            {
                Parent.Elements.SortByWeightAscending();
            }
        }
    }

    /// <summary>
    /// A unique id for tracking commands and minor state.
    /// </summary>
    public virtual string UniqueId
    {
        get { return _uniqueID; }
        internal set
        {
            _uniqueID = value;
            Notify("UniqueId");
        }
    }

    /// <summary>
    /// Whether this node is enabled
    /// </summary>
    public virtual bool Enabled
    {
        get { return _enabled; }
        set
        {
            _enabled = value;
            Notify("Enabled");
        }
    }

    /// <summary>
    /// This just tells us if the GroupTabCatalog that create this information and 
    /// the control that represents it need to be loaded and or updated.
    /// </summary>
    public virtual bool Dirty
    {
        get { return _dirty; }
        // Changing Dirty raises no notification.
        internal set { _dirty = value; }
    }

    /// <summary>
    /// A string that should summarize what this PaletteElement is used for. For
    /// instance, it can be presented in a palette color as an explanation of the node.
    /// </summary>
    public virtual string Summary
    {
        get
        {
            return _summary;
        }
        set
        {
            _summary = value;
            Notify("Summary");
        }
    }

    /// <summary>
    /// A UIElement that is a custom status display. Will be rendered inside the node (where available).
    /// </summary>
    public virtual UIElement StatusControl
    {
        get
        {
            return _statusControl;
        }
        set
        {
            _statusControl = value;
            Notify("StatusControl");
        }
    }

    /// <summary>
    /// Gets the PaletteElementCategory that physically stores this element. If Parent is null, this PaletteElement
    /// is visible at the root level.
    /// </summary>
    public virtual PaletteElementCategory Parent
    {
        get;
        internal set;
    }
    
    /// <summary>
    /// This object is solely for the implementer. Use it for any reference size needed.
    /// </summary>
    public virtual object Data
    {
        get { return _data; }
        set
        {
            _data = value;
            Notify("Data");
        }
    }

    internal virtual void SetWeight(string weight)
    {
        // The invariant culture makes "0.25" parse the same on any locale. A null string gives 0,
        // and text that is not a number throws FormatException.
        Weight = Convert.ToDouble(weight, CultureInfo.InvariantCulture);
    }

    #region Private Methods

    /// <summary>
    /// Raises the PropertyChanged event.
    /// </summary>
    /// <param name="propertyName">Name of the property that changed.</param>
    protected void Notify(string propertyName)
    {
        // With no subscribers, nothing is raised.
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion

}
}
