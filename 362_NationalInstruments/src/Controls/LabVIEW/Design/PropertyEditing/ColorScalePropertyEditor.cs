using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for ColorScalePropertyEditor.xaml
    /// </summary>
    public partial class ColorScalePropertyEditor : UserControl
    {
        #region Fields
        private GraphModelElement _graphModel;

        /// <summary>
        /// The interactor that performs the edits on the color scale.
        /// </summary>
        internal ColorScalePropertyEditorInteractor Interactor;

        private BrushContainer _highColorContainer = new BrushContainer();
        private BrushContainer _lowColorContainer = new BrushContainer();
        #endregion

        #region Properties

        /// <summary>
        /// The graph model whose color scale is being edited.
        /// </summary>
        internal GraphModelElement GraphModel
        {
            get
            {
                return _graphModel;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Constructs a ColorScalePropertyEditor.
        /// </summary>
        public ColorScalePropertyEditor()
        {
            InitializeComponent();

            // The interactor is made before any scale is set, because the scale change callback
            // and the marker buttons go through it.
            Interactor = new ColorScalePropertyEditorInteractor(this);

            // Each container serves as both header and content of its expander, so both show the
            // same brush.
            _highColor.Content = _highColorContainer;
            _highColor.Header = _highColorContainer;
            _lowColor.Content = _lowColorContainer;
            _lowColor.Header = _lowColorContainer;

            _highColorContainer.BrushChanged += new EventHandler(ColorContainer_BrushChanged);
            _lowColorContainer.BrushChanged += new EventHandler(ColorContainer_BrushChanged);
            // Called with no scale yet, this only sets the expanders' data contexts.
            SetHighLowBrushBindings();
        }
        #endregion

        #region ColorScale DependencyProperty

        /// <summary>
        /// DependencyProperty object for the ColorScale property.
        /// </summary>
        public static readonly DependencyProperty ColorScaleProperty = DependencyProperty.Register("ColorScale", typeof(ColorDataScale), typeof(ColorScalePropertyEditor),
            new PropertyMetadata(delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ColorScalePropertyEditor editor = (ColorScalePropertyEditor)sender;
                editor.OnColorScaleChanged(e);
            }));

        /// <summary>
        /// The color scale that is being edited.
        /// </summary>
        public ColorDataScale ColorScale
        {
            get
            {
                return (ColorDataScale)GetValue(ColorScaleProperty);
            }
            set
            {
                SetValue(ColorScaleProperty, value);
            }
        }

        /// <summary>
        /// Adds a marker to the selected graph's intensity plot.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnAddColorScaleMarkerClick(object sender, RoutedEventArgs e)
        {
            Interactor.AddMarker();
        }

        /// <summary>
        /// Removes a marker from the selected graph's intensity plot.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            Interactor.DeleteMarker((ColorScaleMarker)((FrameworkElement)sender).DataContext);
        }

        /// <summary>
        /// Callback for when the ColorScale property changes. Hooks up Property changed on the
        /// color scale and adds bindings. If more than one intensity graph is selected, the
        /// color scale group is replaced by a mixed message text block.
        /// </summary>
        /// <param name="e">The arguments from the event.</param>
        private void OnColorScaleChanged(DependencyPropertyChangedEventArgs e)
        {
            // The handler is taken off the old scale so a replaced scale no longer drives this
            // editor.
            if (e.OldValue != null)
            {
                ((ColorDataScale)e.OldValue).PropertyChanged -= ColorScale_PropertyChanged;
            }

            DocumentEditSite site = DocumentEditSite.GetEditSite(this);
            IUserInterface currentUI = (site.Host.CompositionContainer).GetExportedValue<IUserInterface>();
            IList<FrameworkElement> visualsOfGraphsSelected = currentUI.ActiveSelection.Where(item => item.Model as NationalInstruments.Controls.LabVIEW.Design.Modeling.IntensityGraphModelElement != null).Select(item => item.View).ToList();
            // With several intensity graphs selected the editor shows the mixed message and keeps
            // the graph model it had before.
            if (visualsOfGraphsSelected.Count > 1)
            {
                _colorScaleGroup.Visibility = Visibility.Collapsed;
                _mixedMessage.Visibility = Visibility.Visible;
            }
            else
            {
                _colorScaleGroup.Visibility = Visibility.Visible;
                _mixedMessage.Visibility = Visibility.Collapsed;

                // With no intensity graph selected the list is empty and the graph model it had
                // before is kept.
                if (visualsOfGraphsSelected.Count > 0)
                {
                    _graphModel = DesignerNodeHelpers.GetModelForVisual(visualsOfGraphsSelected[0]) as NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement;
                }
            }
            // A null new scale would throw here, so the property must be set to a scale, not
            // cleared.
            ColorScale.PropertyChanged += new PropertyChangedEventHandler(ColorScale_PropertyChanged);
            SetupBindings();
        }

        /// <summary>
        /// Sets the initial bindings for the UI.
        /// </summary>
        private void SetupBindings()
        {
            // The old binding is cleared before a new one is set so the markers list rebinds to
            // the new scale's collection.
            _colorScaleMarkers.ClearValue(ItemsControl.ItemsSourceProperty);
            Binding itemsSourceBinding = new Binding();
            itemsSourceBinding.Source = this;
            itemsSourceBinding.Path = new PropertyPath("ColorScale.Markers");
            _colorScaleMarkers.SetBinding(ItemsControl.ItemsSourceProperty, itemsSourceBinding);
            // Set the brushes from the new ColorScale
            SetHighLowBrushBindings();
        }

        /// <summary>
        /// Called when the properties on the ColorScale are updated. Replaces the ColorScale
        /// with a copy that holds its current markers.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event's arguments.</param>
        private void ColorScale_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Markers" || e.PropertyName == "HighColor" || e.PropertyName == "LowColor")
            {
                // Each marker or color change replaces the scale with a copy, which fires the
                // ColorScale change and rebinds the UI to the new object.
                ColorScale = Interactor.CopyColorScale(ColorScale.Markers);
            }
        }

        /// <summary>
        /// Callback when one of the brushes have changed, sets the ColorScale.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Args from the event.</param>
        private void ColorContainer_BrushChanged(object sender, EventArgs e)
        {
            ColorDataScale newColorScale = Interactor.CopyColorScale(ColorScale.Markers);
            // Only solid and gradient brushes are read; for a gradient the first stop gives the
            // color, and any other brush keeps the copied color.
            if (_highColorContainer.Brush is SolidColorBrush)
            {
                newColorScale.HighColor = ((SolidColorBrush)_highColorContainer.Brush).Color;
            }
            else if (_highColorContainer.Brush is GradientBrush)
            {
                newColorScale.HighColor = ((GradientBrush)_highColorContainer.Brush).GradientStops.First().Color;
            }
            if (_lowColorContainer.Brush is SolidColorBrush)
            {
                newColorScale.LowColor = ((SolidColorBrush)_lowColorContainer.Brush).Color;
            }
            else if (_lowColorContainer.Brush is GradientBrush)
            {
                newColorScale.LowColor = ((GradientBrush)_lowColorContainer.Brush).GradientStops.First().Color;
            }
            // Setting the scale here runs the change callback, which sets the brushes again while
            // their change handlers are detached.
            ColorScale = newColorScale;
        }

        /// <summary>
        /// Sets the HighColor and LowColor brushes to the colors from the ColorScale.
        /// </summary>
        private void SetHighLowBrushBindings()
        {
            // The handlers are detached while the brushes are set from the scale so that setting
            // them does not loop back into ColorContainer_BrushChanged.
            _highColorContainer.BrushChanged -= new EventHandler(ColorContainer_BrushChanged);
            _lowColorContainer.BrushChanged -= new EventHandler(ColorContainer_BrushChanged);
            if (ColorScale != null)
            {
                _highColorContainer.Brush = new SolidColorBrush(ColorScale.HighColor);
                _lowColorContainer.Brush = new SolidColorBrush(ColorScale.LowColor);
            }
            _highColorContainer.BrushChanged += new EventHandler(ColorContainer_BrushChanged);
            _lowColorContainer.BrushChanged += new EventHandler(ColorContainer_BrushChanged);
            _highColor.DataContext = _highColorContainer;
            _lowColor.DataContext = _lowColorContainer;
        }
        #endregion
    }
}
