using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Shows the definitions (rows or columns) of a 
    /// grid so that the user can access additional
    /// editing functionality.
    /// </summary>
    public partial class DefinitionSelector : UserControl
    {
        /// <summary>
        /// Use to adjust the size of the window to be appropriate
        /// for the level of zoom that is active.
        /// </summary>
        public static readonly DependencyProperty ScaleFactorProperty = DependencyProperty.Register(
            "ScaleFactor", typeof(double), typeof(DefinitionSelector), new PropertyMetadata(1.0));

        private Grid _adornedGrid;

        private RowDefinitionsPropertyViewModel _rows;
        private ColumnDefinitionsPropertyViewModel _columns;

        /// <summary>
        /// Initializes a new DefinitionSelector for a grid.
        /// </summary>
        public DefinitionSelector(Grid g, DefinitionType type)
        {
            _adornedGrid = g;

            NationalInstruments.Controls.LabVIEW.Design.Modeling.GridModelElement model
								= (NationalInstruments.Controls.LabVIEW.Design.Modeling.GridModelElement)
										DesignerNodeHelpers.GetModelForVisual(g);

            // Any value other than RowDefinitions is treated as columns, and exactly one of _rows
            // or _columns is set.
            if (type == DefinitionType.RowDefinitions)
            {
                _rows = new RowDefinitionsPropertyViewModel(model);
                DataContext = _rows;
            }
            else
            {
                _columns = new ColumnDefinitionsPropertyViewModel(model);
                DataContext = _columns;
            }

            InitializeComponent();

            // Forwards this control's ScaleFactor to the list box, which in turn feeds each
            // ScaledSizeProvider.
            Binding b = new Binding("ScaleFactor") { Source = this };
            _selector.SetBinding(
                DefinitionSelectorListbox.ScaleFactorProperty,
                b);

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Hooks up to the LayoutUpdated event of the grid after 
        /// it is loaded so we can update the slider values with
        /// the new sizes.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Remove first to make sure that no matter how many times
            // Loaded gets called, we are only hooking up once.
            _adornedGrid.LayoutUpdated -= OnGridLayoutUpdated;
            _adornedGrid.LayoutUpdated += OnGridLayoutUpdated;
        }

        /// <summary>
        /// Unhooks from the LayoutUpdated event of the grid after it
        /// means we no longer care about size changes.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _adornedGrid.LayoutUpdated -= OnGridLayoutUpdated;
        }

        /// <summary>
        /// During a layout pass of the grid we want to update the 
        /// values in the controls.  We do this by telling the values
        /// they've become out-of-date.  This causes them to re-evaluate and
        /// return the updated value.
        /// </summary>
        private void OnGridLayoutUpdated(object sender, EventArgs e)
        {
            if (_rows != null)
            {
                // Assumes the collection is the row-specific type; any other type would give null
                // and throw on the next call.
                RowDefintionViewModelCollection c = _rows.Collection as RowDefintionViewModelCollection;
                c.InvalidateActualHeights();
            }

            if (_columns != null)
            {
                ColumnDefintionViewModelCollection c = _columns.Collection as ColumnDefintionViewModelCollection;
                c.InvalidateActualWidths();
            }
        }

        /// <summary>
        /// Accessor for ScaleFactorProperty.
        /// </summary>
        public double ScaleFactor
        {
            get { return (double)GetValue(ScaleFactorProperty); }
            set { SetValue(ScaleFactorProperty, value); }
        }
    }

    /// <summary>
    /// A custom derived ListBox to show the row or column definitions of a grid.
    /// </summary>
    public class DefinitionSelectorListbox : ListBox
    {
        /// <summary>
        /// Used to provide scaling for the display of the slider values.
        /// This allows us to handle the zoom levels of LabVIEW.
        /// </summary>
        public static readonly DependencyProperty ScaleFactorProperty = DependencyProperty.Register(
            "ScaleFactor", typeof(double), typeof(DefinitionSelectorListbox), new PropertyMetadata(1.0));

        /// <summary>
        /// Keeps a list of all the scaled size providers that were created in order to
        /// hold on to something that we can remove when the items are cleared from the listbox.
        /// Otherwise, the individual sliders will be unable to stop holding onto viewmodels
        /// that are no longer valid.
        /// </summary>
        private Dictionary<DependencyObject, ScaledSizeProvider> _sizeBinders =
            new Dictionary<DependencyObject, ScaledSizeProvider>();

        /// <summary>
        /// For each item in the ListBox, we create a ScaledSizeProvider which
        /// takes care of scaling the size of the grid element (e.g., row) based
        /// on the current ScaleFactor property.  This allows the element in
        /// the Listbox to accurately represent the size of the actual grid elemnt.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            // The base call runs first so the container is prepared before its Height or Width is
            // overridden by binding.
            base.PrepareContainerForItemOverride(element, item);

            FrameworkElement itemElement = element as FrameworkElement;

            if (itemElement != null)
            {
                RowDefinitionViewModel vm = item as RowDefinitionViewModel;

                if (vm != null)
                {
                    ScaledSizeProvider s = new ScaledSizeProvider(this, vm);
                    // The provider is held here because the binding alone does not keep it alive;
                    // the entry is replaced when a container is reused.
                    _sizeBinders[element] = s;

                    Binding b = new Binding("ScaledSize") { Source = s };

                    // Row items scale the container's Height, and column items scale its Width.
                    // Items of any other type are left unbound.
                    BindingOperations.SetBinding(element, FrameworkElement.HeightProperty, b);
                }
                else
                {
                    ColumnDefinitionViewModel cvm = item as ColumnDefinitionViewModel;

                    if (cvm != null)
                    {
                        ScaledSizeProvider s = new ScaledSizeProvider(this, cvm);
                        _sizeBinders[element] = s;

                        Binding b = new Binding("ScaledSize") { Source = s };

                        BindingOperations.SetBinding(element, FrameworkElement.WidthProperty, b);
                    }
                }
            }
        }

        /// <summary>
        /// Overrides the container clean up routine so we can get rid of ScaledSizeProvider
        /// instances that we created.
        /// </summary>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            // The provider is dropped before the base cleanup so a recycled container does not
            // keep an old view model alive.
            _sizeBinders.Remove(element);
            base.ClearContainerForItemOverride(element, item);
        }

        /// <summary>
        /// Accessor for ScaleFactorProperty.
        /// </summary>
        public double ScaleFactor
        {
            get { return (double)GetValue(ScaleFactorProperty); }
            set { SetValue(ScaleFactorProperty, value); }
        }
    }

    /// <summary>
    /// Takes the size (Height or Width) of a row or column and translates it
    /// for display on the screen in a zoom-level sensitive manner.
    /// </summary>
    public class ScaledSizeProvider : DependencyObject
    {
        /// <summary>
        /// Defines the dependency property used to pass the scaled size to
        /// dependent UI objects.
        /// </summary>
        private static readonly DependencyProperty _scaledSizeProperty = DependencyProperty.Register(
            "ScaledSize", typeof(double), typeof(ScaledSizeProvider), null);

        /// <summary>
        /// Defines the dependency property used to represent the unscaled size of the
        /// object being represented.  The unscaled size is the size of the object before
        /// any scaling (i.e., at 1.0 zoom).
        /// </summary>
        public static readonly DependencyProperty UnscaledSizeProperty = DependencyProperty.Register(
            "UnscaledSize", typeof(double), typeof(ScaledSizeProvider),
            new PropertyMetadata(0.0, OnScaledSizeParameterChanged));

        /// <summary>
        /// Defines the dependency property used to represent the current scale factor, which
        /// will be used for sizing calculations.
        /// </summary>
        public static readonly DependencyProperty ScaleFactorProperty = DependencyProperty.Register(
            "ScaleFactor", typeof(double), typeof(ScaledSizeProvider),
            new PropertyMetadata(1.0, OnScaledSizeParameterChanged));

        /// <summary>
        /// Standard ctor for a scaled size provider that wraps a RowDefinitionViewModel.
        /// </summary>
        /// <param name="scaleProvider">This object provides the scale factor for the scaled size calculation.</param>
        /// <param name="row">This object provides the unscaled size of itself for the scaled size calculation.</param>
        public ScaledSizeProvider(DefinitionSelectorListbox scaleProvider, RowDefinitionViewModel row)
        {
            CreateUnscaledSizeBinding(row, "ActualHeight");
            CreateScaleFactorBinding(scaleProvider);
        }

        /// <summary>
        /// Standard ctor for a scaled size provider that wraps a ColumnDefinitionViewModel.
        /// </summary>
        /// <param name="scaleProvider">This object provides the scale factor for the scaled size calculation.</param>
        /// <param name="column">This object provides the unscaled size of itself for the scaled size calculation.</param>
        public ScaledSizeProvider(DefinitionSelectorListbox scaleProvider, ColumnDefinitionViewModel column)
        {
            CreateUnscaledSizeBinding(column, "ActualWidth");
            CreateScaleFactorBinding(scaleProvider);
        }

        /// <summary>
        /// Binds a Property on the source object to the UnscaledSizeProperty depependency property.
        /// This provides a route for change notification for the element size through the binding.
        /// </summary>
        /// <param name="source">This is the source object.</param>
        /// <param name="propertyName">This is the name of the property.</param>
        private void CreateUnscaledSizeBinding(object source, string propertyName)
        {
            Binding b = new Binding(propertyName) { Source = source };
            BindingOperations.SetBinding(this, UnscaledSizeProperty, b);
        }

        /// <summary>
        /// Binds the ScaleFactor property on the provided DefinitionSelectorListbox
        /// to the ScaleFactorProperty depependency property.  This provides a route
        /// for change notification for the scale factor through the binding.
        /// </summary>
        /// <param name="scaleProvider">
        /// This is the source for the ScaleFactor property.  The ScaleFactor property agrees
        /// with the level of zoom for the LabVIEW display.
        /// </param>
        private void CreateScaleFactorBinding(DefinitionSelectorListbox scaleProvider)
        {
            Binding b = new Binding("ScaleFactor") { Source = scaleProvider };
            BindingOperations.SetBinding(this, ScaleFactorProperty, b);
        }

        /// <summary>
        /// ScaledSize property accessor.  
        /// 
        /// Note that ScaledSize is read-only.
        /// </summary>
        public double ScaledSize
        {
            get { return (double)GetValue(_scaledSizeProperty); }
            private set { SetValue(_scaledSizeProperty, value); }
        }

        /// <summary>
        /// UnscaledSize property accessor.
        /// </summary>
        public double UnscaledSize
        {
            get { return (double)GetValue(UnscaledSizeProperty); }
            set { SetValue(UnscaledSizeProperty, value); }
        }

        /// <summary>
        /// This gets called by either UnscaledSizeProperty or ScaleFactorProperty when
        /// they have received an update to their values.  This allows the scaled
        /// value to be completely recalculated whenever the enabling values change.
        /// </summary>
        /// <param name="sender">
        /// This is the ScaledSizeProvider that owns the properties that have been changed.
        /// </param>
        private static void OnScaledSizeParameterChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ScaledSizeProvider p = sender as ScaledSizeProvider;

            if (p != null)
            {
                // Runs whenever either input changes, so ScaledSize is always UnscaledSize times
                // ScaleFactor; for example, 40 at zoom 1.5 gives 60.
                p.ScaledSize = p.UnscaledSize * p.ScaleFactor;
            }
        }

        /// <summary>
        /// ScaleFactor property accessor.
        /// </summary>
        public double ScaleFactor
        {
            get { return (double)GetValue(ScaleFactorProperty); }
            set { SetValue(ScaleFactorProperty, value); }
        }
    }

    /// <summary>
    /// Converts from the RowDefinitionsPropertyViewModel to a Style
    /// representing the "standard" style that should be applied
    /// to rows.
    /// </summary>
    public class DefinitionSelectorConverter : IValueConverter
    {
        /// <summary>
        /// Returns a separate style for rows and columns
        /// based on the type of the input, which should be
        /// %RowDefinitionsPropertyViewModel% and 
        /// %ColumnDefinitionsPropertyViewModel% for row or
        /// column definitions, respectively.
        /// </summary>
        /// <param name="value">
        /// This is an instance of 
        /// %RowDefinitionsPropertyViewModel% or
        /// %ColumnDefinitionsPropertyViewModel%.
        /// </param>
        /// <param name="targetType">
        /// Ignored.
        /// </param>
        /// <param name="parameter">
        /// Ignored because it always returns RowStyle
        /// or ColumnStyle.
        /// </param>
        /// <param name="culture">
        /// Ignored.
        /// </param>
        /// <returns>
        /// Either RowStyle or ColumnStyle depending on the type of the
        /// input parameter.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is neither view-model type, including null, throws rather than
            // returning a default style.
            if (value is RowDefinitionsPropertyViewModel)
            {
                return this.RowStyle;
            }
            else if (value is ColumnDefinitionsPropertyViewModel)
            {
                return this.ColumnStyle;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// No conversion back from a style should ever be performed
        /// since no one can actually select the style in the editor.
        /// </summary>
        /// <param name="value">Ignored.</param>
        /// <param name="targetType">Ignored.</param>
        /// <param name="parameter">Ignored.</param>
        /// <param name="culture">Ignored.</param>
        /// <returns>Nothing.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The style that will be returned for rows.
        /// </summary>
        public Style RowStyle { get; set; }

        /// <summary>
        /// The style that will be returned for columns.
        /// </summary>
        public Style ColumnStyle { get; set; }
    }
}
