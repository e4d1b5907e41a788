/*
 * Keeps five numeric ribbon fields (bubble count, size, grow time, rise time and fluid height) in
 * step with a selection of design elements, and writes user edits back to those elements' models.
 * Each scan walks the selection in order. The first element seeds each field, and a field's text
 * box is blanked once a later element holds a different value. The shared flag
 * _lastValuesInitialized marks whether a scan has seeded its first value, and while it is false
 * the dependency property callbacks do not write seeded values back. Each edit is written in one
 * model transaction, and the PropertyChanged events it causes come back through the weak event
 * listener and rescan only the changed field.
 */
namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Composition;
    using NationalInstruments.Controls;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.ShellControls;
    using NationalInstruments.ShellControls.Ribbon;


public partial class BubblesRibbonGroup : RibbonGroup, IWeakEventListener
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BubblesRibbonGroup"/> class.
    /// </summary>
    public BubblesRibbonGroup(IEnumerable<FrameworkElement> elements)
    {
        // The list is copied here, but no model listeners are attached until the group loads or
        // InitializeFromElements runs.
        _selectedElements = elements.ToList();

        InitializeComponent();
    }

    #region Intialization and Reload

    /// <summary>
    /// Initializes from elements given.
    /// </summary>
    public void InitializeFromElements(IEnumerable<FrameworkElement> elements)
    {
        // The order matters: detach from the old selection, replace the list, rescan, then attach.
        // Detaching first keeps old models from calling back into a group that no longer shows
        // them.
        UnregisterForPropertyChanges();
        _selectedElements = elements.ToList();
        InitializeAllRibbonControls();
        RegisterForPropertyChanges();
    }

    /// <summary>
    /// Reinitializes ribbon controls if the ribbon group is loaded again.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Runs on every load, so each load rescans the current selection and re-attaches the
        // listeners.
        InitializeAllRibbonControls();
        RegisterForPropertyChanges();
    }

    /// <summary>
    /// Registers for property changes from this element to recalculate mixed state.
    /// </summary>
    private void RegisterForPropertyChanges()
    {
        foreach (FrameworkElement element in _selectedElements)
        {
            var elementModel = (XamlElement)element.GetModelForVisual();
            // Removing before adding keeps a repeated load from registering this group twice on
            // the same model, which would deliver every change twice. The empty property name
            // subscribes to changes of all properties.
            PropertyChangedEventManager.RemoveListener(elementModel, this, string.Empty);
            PropertyChangedEventManager.AddListener(elementModel, this, string.Empty);
        }
    }

    /// <summary>
    /// Stops listening to property changes from the current selection.
    /// </summary>
    private void UnregisterForPropertyChanges()
    {
        foreach (FrameworkElement element in _selectedElements)
        {
            var elementModel = (XamlElement)element.GetModelForVisual();
            PropertyChangedEventManager.RemoveListener(elementModel, this, string.Empty);
        }
    }

    /// <summary>
    /// Recalculates all ribbon controls to the elements in _selectedElements.
    /// </summary>
    private void InitializeAllRibbonControls()
    {
        // Not using a property set here, in case we are entering this method due to weak event manager
        _lastValuesInitialized = false;

        // These are reset to visible on every scan and collapsed below only when some selected
        // element is a Bubbles.
        _fluidHeightTextBox.Visibility = Visibility.Visible;
        _fluidHeightLabel.Visibility = Visibility.Visible;

        foreach (FrameworkElement element in _selectedElements)
        {
            var selectedElement = (XamlElement)element.GetModelForVisual();

            InitializeBubbleCount(selectedElement);

            InitializeBubbleSize(selectedElement);

            InitializeBubbleGrowTime(selectedElement);

            InitializeBubbleRiseTime(selectedElement);

            // An element whose reflected type is Bubbles is not read for fluid height; it hides
            // the fluid height controls instead. One such element in a selection hides the field
            // for the whole selection.
            if (selectedElement.ReflectedType != typeof(Bubbles))
            {
                InitializeFluidHeight(selectedElement);
            }
            else
            {
                _fluidHeightTextBox.Visibility = Visibility.Collapsed;
                _fluidHeightLabel.Visibility = Visibility.Collapsed;
            }

            // Setting this after the first element makes every later element compare against the
            // seeded values instead of reseeding them. For example, sizes 2.0 and 2.0 seed 2.0 and
            // leave the box filled. With an empty selection the flag stays false, so every Update
            // method returns early.
            _lastValuesInitialized = true;
        }
    }

    #endregion

    #region BubbleCount Ribbon Control

    /// <summary>
    /// Initializes bubbleCount from element given.
    /// </summary>
    private void InitializeBubbleCount(XamlElement dp)
    {
        // This unboxing cast requires the model to hold a boxed int, otherwise it throws
        // InvalidCastException.
        var bubbleCount = (int)dp.GetValueProperty(_bubbleCountId);

        if (!_lastValuesInitialized)
        {
            // A box blanked by an earlier mixed scan is refilled directly. Assigning BubbleCount
            // raises no change when the property already holds the same value.
            if (_bubbleCountMixed)
            {
                _bubbleCountTextBox.Value = bubbleCount;
            }

            _bubbleCountMixed = false;
            _lastBubbleCount = bubbleCount;
            // This setter can fire BubbleCountChanged, but UpdateBubbleCount returns at once
            // because the flag is still false, so seeding never writes to the models.
            BubbleCount = bubbleCount;
        }
        else if (!_bubbleCountMixed)
        {
            // Once a field is mixed it stays mixed until the next scan clears the flag. For
            // example, counts 5, 5, 7 blank the box at the third element.
            if (bubbleCount != _lastBubbleCount)
            {
                _bubbleCountMixed = true;
                _bubbleCountTextBox.Value = null;
            }
        }
    }

    /// <summary>
    /// Setting this property through SetValue raises BubbleCountChanged only when the new value
    /// differs from the current one.
    /// </summary>
    public int BubbleCount
    {
        get { return (int)GetValue(BubbleCountProperty); }
        set { SetValue(BubbleCountProperty, value); }
    }

    /// <summary>
    /// Called when the bubbleCount is changed by the user through the ribbon control.
    /// </summary>
    private static void BubbleCountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        var bubblesRibbon = (BubblesRibbonGroup)obj;
        // Routes the static dependency property callback to the group instance whose value
        // changed.
        bubblesRibbon.UpdateBubbleCount((int)e.NewValue);
    }

    /// <summary>
    /// Updates all of the selected elements bubbleCount.
    /// </summary>
    public void UpdateBubbleCount(int newValue)
    {
        // Returns without writing while a scan is seeding values. This is how values read from the
        // models avoid being written straight back to them.
        if (!_lastValuesInitialized)
        {
            return;
        }

        // The first selected element supplies the transaction manager for the whole selection, and
        // every element is written inside this one transaction. Each write then raises a model
        // PropertyChanged that rescans this field.
        using (IActiveTransaction transaction = _selectedElements[0].GetModelForVisual().
            TransactionManager.BeginTransaction("Set numeric format", TransactionPurpose.Model))
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();
                selectedElement.SetValueProperty(_bubbleCountId, newValue);
            }

            // Commit is reached only when every write succeeds. If a write throws, the using block
            // disposes the transaction without committing it.
            transaction.Commit();
        }
    }

    #endregion

    #region BubbleSize Ribbon Control

    /// <summary>
    /// Initializes bubbleSize from element given.
    /// </summary>
    private void InitializeBubbleSize(XamlElement dp)
    {
        // This cast requires a boxed double.
        var bubbleSize = (double)dp.GetValueProperty(_bubbleSizeId);

        if (!_lastValuesInitialized)
        {
            if (_bubbleSizeMixed)
            {
                _bubbleSizeTextBox.Value = bubbleSize;
            }

            _bubbleSizeMixed = false;
            _lastBubbleSize = bubbleSize;
            BubbleSize = bubbleSize;
        }
        else if (!_bubbleSizeMixed)
        {
            // The comparison is exact, so 1.0 and 1.0000001 count as different and blank the box.
            if (bubbleSize != _lastBubbleSize)
            {
                _bubbleSizeMixed = true;
                _bubbleSizeTextBox.Value = null;
            }
        }
    }

    public double BubbleSize
    {
        // The double cast matches the typeof(double) registration of BubbleSizeProperty.
        get { return (double)GetValue(BubbleSizeProperty); }
        set { SetValue(BubbleSizeProperty, value); }
    }

    /// <summary>
    /// Called when the bubbleSize is changed by the user through the ribbon control.
    /// </summary>
    private static void BubbleSizeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        var bubblesRibbon = (BubblesRibbonGroup)obj;
        bubblesRibbon.UpdateBubbleSize((double)e.NewValue);
    }

    /// <summary>
    /// Updates all of the selected elements bubbleSize.
    /// </summary>
    public void UpdateBubbleSize(double newValue)
    {
        if (!_lastValuesInitialized)
        {
            return;
        }

        // Follows the same single-transaction pattern as UpdateBubbleCount, using the bubble size
        // property.
        using (IActiveTransaction transaction = _selectedElements[0].GetModelForVisual().
            TransactionManager.BeginTransaction("Set numeric format", TransactionPurpose.Model))
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();
                selectedElement.SetValueProperty(_bubbleSizeId, newValue);
            }

            transaction.Commit();
        }
    }

    #endregion

    #region BubbleGrowTime Ribbon Control

    /// <summary>
    /// Initializes bubbleGrowTime from element given.
    /// </summary>
    private void InitializeBubbleGrowTime(XamlElement dp)
    {
        // Uses the same seed-then-compare logic as InitializeBubbleCount, applied to the grow time
        // property, which must hold a boxed int.
        var bubbleGrowTime = (int)dp.GetValueProperty(_bubbleGrowTimeId);

        if (!_lastValuesInitialized)
        {
            if (_bubbleGrowTimeMixed)
            {
                _bubbleGrowTimeTextBox.Value = bubbleGrowTime;
            }

            _bubbleGrowTimeMixed = false;
            _lastBubbleGrowTime = bubbleGrowTime;
            BubbleGrowTime = bubbleGrowTime;
        }
        else if (!_bubbleGrowTimeMixed)
        {
            if (bubbleGrowTime != _lastBubbleGrowTime)
            {
                _bubbleGrowTimeMixed = true;
                _bubbleGrowTimeTextBox.Value = null;
            }
        }
    }

    public int BubbleGrowTime
    {
        get { return (int)GetValue(BubbleGrowTimeProperty); }
        set { SetValue(BubbleGrowTimeProperty, value); }
    }

    /// <summary>
    /// Called when the bubbleGrowTime is changed by the user through the ribbon control.
    /// </summary>
    private static void BubbleGrowTimeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        var bubblesRibbon = (BubblesRibbonGroup)obj;
        // The int cast matches the typeof(int) registration of BubbleGrowTimeProperty.
        bubblesRibbon.UpdateBubbleGrowTime((int)e.NewValue);
    }

    /// <summary>
    /// Updates all of the selected elements bubbleGrowTime.
    /// </summary>
    public void UpdateBubbleGrowTime(int newValue)
    {
        if (!_lastValuesInitialized)
        {
            return;
        }

        using (IActiveTransaction transaction = _selectedElements[0].GetModelForVisual().
            TransactionManager.BeginTransaction("Set numeric format", TransactionPurpose.Model))
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();
                selectedElement.SetValueProperty(_bubbleGrowTimeId, newValue);
            }

            transaction.Commit();
        }
    }

    #endregion

    #region BubbleRiseTime Ribbon Control

    /// <summary>
    /// Initializes bubbleRiseTime from element given.
    /// </summary>
    private void InitializeBubbleRiseTime(XamlElement dp)
    {
        // Uses the same seed-then-compare logic as InitializeBubbleCount, applied to the rise time
        // property.
        var bubbleRiseTime = (int)dp.GetValueProperty(_bubbleRiseTimeId);

        if (!_lastValuesInitialized)
        {
            if (_bubbleRiseTimeMixed)
            {
                _bubbleRiseTimeTextBox.Value = bubbleRiseTime;
            }

            _bubbleRiseTimeMixed = false;
            _lastBubbleRiseTime = bubbleRiseTime;
            BubbleRiseTime = bubbleRiseTime;
        }
        else if (!_bubbleRiseTimeMixed)
        {
            if (bubbleRiseTime != _lastBubbleRiseTime)
            {
                _bubbleRiseTimeMixed = true;
                _bubbleRiseTimeTextBox.Value = null;
            }
        }
    }

    public int BubbleRiseTime
    {
        get { return (int)GetValue(BubbleRiseTimeProperty); }
        set { SetValue(BubbleRiseTimeProperty, value); }
    }

    /// <summary>
    /// Called when the bubbleRiseTime is changed by the user through the ribbon control.
    /// </summary>
    private static void BubbleRiseTimeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        var bubblesRibbon = (BubblesRibbonGroup)obj;
        // The int cast matches the typeof(int) registration of BubbleRiseTimeProperty.
        bubblesRibbon.UpdateBubbleRiseTime((int)e.NewValue);
    }

    /// <summary>
    /// Updates all of the selected elements bubbleRiseTime.
    /// </summary>
    public void UpdateBubbleRiseTime(int newValue)
    {
        if (!_lastValuesInitialized)
        {
            return;
        }

        using (IActiveTransaction transaction = _selectedElements[0].GetModelForVisual().
            TransactionManager.BeginTransaction("Set numeric format", TransactionPurpose.Model))
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();
                selectedElement.SetValueProperty(_bubbleRiseTimeId, newValue);
            }

            transaction.Commit();
        }
    }

    #endregion

    #region FluidHeight Ribbon Controls

    /// <summary>
    /// Initializes fluidHeight from element given.
    /// </summary>
    private void InitializeFluidHeight(XamlElement dp)
    {
        // Scans only call this for elements that are not Bubbles, and the value must be a boxed
        // double.
        var fluidHeight = (double)dp.GetValueProperty(_fluidHeightId);

        if (!_lastValuesInitialized)
        {
            if (_fluidHeightMixed)
            {
                _fluidHeightTextBox.Value = fluidHeight;
            }

            _fluidHeightMixed = false;
            _lastFluidHeight = fluidHeight;
            FluidHeight = fluidHeight;
        }
        else if (!_fluidHeightMixed)
        {
            if (fluidHeight != _lastFluidHeight)
            {
                _fluidHeightMixed = true;
                _fluidHeightTextBox.Value = null;
            }
        }
    }

    public double FluidHeight
    {
        get { return (double)GetValue(FluidHeightProperty); }
        set { SetValue(FluidHeightProperty, value); }
    }

    /// <summary>
    /// Called when the fluidHeight is changed by the user through the ribbon control.
    /// </summary>
    private static void FluidHeightChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        var bubblesRibbon = (BubblesRibbonGroup)obj;
        // The double cast matches the typeof(double) registration of FluidHeightProperty.
        bubblesRibbon.UpdateFluidHeight((double)e.NewValue);
    }

    /// <summary>
    /// Updates all of the selected elements fluidHeight.
    /// </summary>
    public void UpdateFluidHeight(double newValue)
    {
        if (!_lastValuesInitialized)
        {
            return;
        }

        using (IActiveTransaction transaction = _selectedElements[0].GetModelForVisual().
            TransactionManager.BeginTransaction("Set numeric format", TransactionPurpose.Model))
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();
                selectedElement.SetValueProperty(_fluidHeightId, newValue);
            }

            transaction.Commit();
        }
    }

    #endregion

    /// <summary>
    /// Called when an XamlElement changes.
    /// </summary>
    public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
    {
        // Only PropertyChangedEventManager events are handled. Returning false for any other
        // manager reports the event as not handled, as IWeakEventListener expects.
        if (managerType == typeof(PropertyChangedEventManager))
        {
            OnModelPropertyChanged(sender, (PropertyChangedEventArgs)e);

            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Called when a properity changes in our model, recalcs mixing state.
    /// </summary>
    private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Not using a property set here, in case we are entering this method due to weak event manager
        _lastValuesInitialized = false;

        // Only the field whose model property name matches is rescanned, and any other name
        // rescans nothing. With the flag false, the first element reseeds that field and the
        // callbacks leave the models alone. For example, entering 8 writes 8 to three elements,
        // and each write triggers this method once, rescanning the whole selection each time.
        if (e.PropertyName == "BubbleCount")
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();

                InitializeBubbleCount(selectedElement);
                _lastValuesInitialized = true;
            }
        }
        else if (e.PropertyName == "BubbleSize")
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();

                InitializeBubbleSize(selectedElement);
                _lastValuesInitialized = true;
            }
        }
        else if (e.PropertyName == "BubbleGrowTime")
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();

                InitializeBubbleGrowTime(selectedElement);
                _lastValuesInitialized = true;
            }
        }
        else if (e.PropertyName == "BubbleRiseTime")
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();

                InitializeBubbleRiseTime(selectedElement);
                _lastValuesInitialized = true;
            }
        }
        else if (e.PropertyName == "FluidHeight")
        {
            foreach (FrameworkElement element in _selectedElements)
            {
                var selectedElement = (XamlElement)element.GetModelForVisual();

                // Bubbles elements are skipped here as in the full scan, so the flag only turns
                // true once a non-Bubbles element has reseeded the field.
                if (selectedElement.ReflectedType != typeof(Bubbles))
                {
                    InitializeFluidHeight(selectedElement);
                    _lastValuesInitialized = true;
                }
            }
        }

        // Re-enable the OnBubbleCount...Changed events
        _lastValuesInitialized = true;
    }

    /// <summary>
    /// Pointing DataContext at the group itself lets bindings with no explicit source resolve
    /// against BubbleCount and the other dependency properties.
    /// </summary>
    public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.DataContext = this;
        }

    #region Fields

    /// <summary>
    /// Holds the selection being edited. Only the constructor and InitializeFromElements replace
    /// it, and every scan and update reads it.
    /// </summary>
    private IList<FrameworkElement> _selectedElements;
    /// <summary>
    /// While false, the next element reseeds each field and the Update methods do nothing. While
    /// true, elements are compared and user edits are written to the models.
    /// </summary>
    private bool _lastValuesInitialized;
    /// <summary>
    /// Each of these flags is true while the selection disagrees on that field and its box is
    /// blank. It is cleared when the next scan reseeds from its first element.
    /// </summary>
    private bool _bubbleCountMixed;
    private bool _bubbleSizeMixed;
    private bool _bubbleGrowTimeMixed;
    private bool _bubbleRiseTimeMixed;
    private bool _fluidHeightMixed;
    /// <summary>
    /// The int fields are also stored as double and compared after widening, so a count of 5 is
    /// held as 5.0.
    /// </summary>
    private double _lastBubbleCount = 10d;
    private double _lastBubbleSize = 10d;
    private double _lastBubbleGrowTime = 10d;
    private double _lastBubbleRiseTime = 10d;
    private double _lastFluidHeight = 0.5;

    /// <summary>
    /// These identifiers are shared by all instances, and their names must match both the model
    /// property names and the strings tested in OnModelPropertyChanged.
    /// </summary>
    private static PropertyIdentifier _bubbleCountId = new PropertyIdentifier("BubbleCount");
    private static PropertyIdentifier _bubbleSizeId = new PropertyIdentifier("BubbleSize");
    private static PropertyIdentifier _bubbleGrowTimeId = new PropertyIdentifier("BubbleGrowTime");
    private static PropertyIdentifier _bubbleRiseTimeId = new PropertyIdentifier("BubbleRiseTime");
    private static PropertyIdentifier _fluidHeightId = new PropertyIdentifier("FluidHeight");

    /// <summary>
    /// The metadata supplies only a callback, so the default value is 0. Seeding 10 over the
    /// default fires the callback, and seeding 10 again does not.
    /// </summary>
    public static readonly DependencyProperty BubbleCountProperty =
        DependencyProperty.Register("BubbleCount", typeof(int), typeof(BubblesRibbonGroup), new PropertyMetadata(BubbleCountChanged));

    public static readonly DependencyProperty BubbleSizeProperty =
        DependencyProperty.Register("BubbleSize", typeof(double), typeof(BubblesRibbonGroup), new PropertyMetadata(BubbleSizeChanged));

    public static readonly DependencyProperty BubbleGrowTimeProperty =
        DependencyProperty.Register("BubbleGrowTime", typeof(int), typeof(BubblesRibbonGroup), new PropertyMetadata(BubbleGrowTimeChanged));

    public static readonly DependencyProperty BubbleRiseTimeProperty =
        DependencyProperty.Register("BubbleRiseTime", typeof(int), typeof(BubblesRibbonGroup), new PropertyMetadata(BubbleRiseTimeChanged));

    /// <summary>
    /// Fluid height and bubble size are double, and the other three are int, matching the casts in
    /// the Initialize and Changed methods.
    /// </summary>
    public static readonly DependencyProperty FluidHeightProperty =
        DependencyProperty.Register("FluidHeight", typeof(double), typeof(BubblesRibbonGroup), new PropertyMetadata(FluidHeightChanged));

    #endregion

}
}
