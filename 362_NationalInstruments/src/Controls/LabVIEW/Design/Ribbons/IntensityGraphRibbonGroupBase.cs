using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Base RibbonGroup for the intensity graph groups which work on the graph model and its color scale view model.
    /// </summary>
    public class IntensityGraphRibbonGroupBase : NationalInstruments.ShellControls.Ribbon.RibbonGroup
    {
        /// <summary>
        /// Dependency property that stores the intensity graph model.
        /// </summary>
        public static readonly DependencyProperty IntensityGraphModelProperty =
            DependencyProperty.Register("IntensityGraphModel", typeof(XamlElement), typeof(IntensityGraphRibbonGroupBase),
                    new PropertyMetadata(OnIntensityGraphChanged));

        /// <summary>
        /// Dependency property that stores the color scale view model.
        /// </summary>
        public static readonly DependencyProperty ColorScaleModelProperty =
            DependencyProperty.Register("ColorScaleModel", typeof(IntensityGraphColorScaleViewModel), typeof(IntensityGraphRibbonGroupBase),
                    new PropertyMetadata(OnColorScaleViewModelChanged));

        /// <summary>
        /// Marker index read from the outgoing view model and carried over to its replacement.
        /// </summary>
        private int _previousSelectedIndex;

        /// <summary>
        /// Initializes an instance of the IntensityGraphRibbonGroupBase class.
        /// </summary>
        public IntensityGraphRibbonGroupBase()
        {
        }

        /// <summary>
        /// Initializes an instance of the IntensityGraphRibbonGroupBase class.
        /// </summary>
        /// <param name="graphModel">Model on which the modifications has to be picked from</param>
        /// <param name="colorScaleVM">View model of the color scale of the graph.</param>
        public IntensityGraphRibbonGroupBase(XamlElement graphModel, IntensityGraphColorScaleViewModel colorScaleVM)
        {
            // Setting these dependency properties runs their callbacks, hooking the graph and
            // making the view model the DataContext.
            IntensityGraphModel = graphModel;
            // This runs the virtual OnColorScaleViewModelChanged before a derived constructor
            // body, so overrides must cope with their XAML controls not yet loaded.
            ColorScaleModel = colorScaleVM;
        }

        /// <summary>
        /// Only a replaced ColorDataScale matters, because the view model wraps that element and
        /// has to be rebuilt.
        /// </summary>
        private void GraphModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ColorDataScale")
                OnColorDataScaleChanged();
        }

        /// <summary>
        /// Creates a new color scale view model when the color scale of the graph changes.
        /// </summary>
        protected virtual void OnColorDataScaleChanged()
        {
            // The as cast yields null when the reference is not a ColorScaleModelElement, and that
            // null is still wrapped.
            ColorScaleModelElement colorScale = IntensityGraphModel.GetReferenceProperty(new PropertyIdentifier("ColorDataScale"), true) as ColorScaleModelElement;
            // Assigning the new view model goes through OnColorScaleViewModelChanged, which
            // carries the selected marker index over.
            ColorScaleModel = new IntensityGraphColorScaleViewModel(colorScale);
        }

        /// <summary>
        /// Gets or sets the intensity graph model. This is dependency property.
        /// </summary>
        public XamlElement IntensityGraphModel
        {
            get { return (XamlElement)GetValue(IntensityGraphModelProperty); }
            set { SetValue(IntensityGraphModelProperty, value); }
        }

        /// <summary>
        /// The old graph is unhooked before the new one is hooked, so a replaced graph can no
        /// longer trigger view model rebuilds here.
        /// </summary>
        private static void OnIntensityGraphChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IntensityGraphRibbonGroupBase ribbongroup = sender as IntensityGraphRibbonGroupBase;
            if (ribbongroup != null)
            {
                if (e.OldValue != null)
                {
                    XamlElement oldGraph = e.OldValue as XamlElement;
                    oldGraph.PropertyChanged -= ribbongroup.GraphModel_PropertyChanged;
                }
                if (ribbongroup.IntensityGraphModel != null)
                    ribbongroup.IntensityGraphModel.PropertyChanged += ribbongroup.GraphModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Gets or sets the color scale view model. This is dependency property.
        /// </summary>
        public IntensityGraphColorScaleViewModel ColorScaleModel
        {
            get { return (IntensityGraphColorScaleViewModel)GetValue(ColorScaleModelProperty); }
            set { SetValue(ColorScaleModelProperty, value); }
        }

        private static void OnColorScaleViewModelChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IntensityGraphRibbonGroupBase ribbongroup = sender as IntensityGraphRibbonGroupBase;
            if (ribbongroup != null)
            {
                // DataContext must be set before the virtual call, because the selection group's
                // override builds its bindings from DataContext.
                ribbongroup.DataContext = e.NewValue;//trigger the layout
                ribbongroup.OnColorScaleViewModelChanged((IntensityGraphColorScaleViewModel)e.OldValue, (IntensityGraphColorScaleViewModel)e.NewValue);
            }
        }

        /// <summary>
        /// Keeps the selected marker index when the color scale view model is replaced.
        /// </summary>
        public virtual void OnColorScaleViewModelChanged(IntensityGraphColorScaleViewModel oldModel, IntensityGraphColorScaleViewModel newModel)
        {
            // Nothing is carried over on first assignment. Example: old index 3 with 3 new markers
            // gives 0, old index 2 stays 2, and -1 stays -1.
            if (oldModel != null)
            {
                _previousSelectedIndex = oldModel.SelectedIndex;
                if (newModel != null)
                {
                    if (_previousSelectedIndex < newModel.Collection.Count)
                        newModel.SelectedIndex = _previousSelectedIndex;
                    else
                        newModel.SelectedIndex = 0;
                }
            }
        }
    }
}
