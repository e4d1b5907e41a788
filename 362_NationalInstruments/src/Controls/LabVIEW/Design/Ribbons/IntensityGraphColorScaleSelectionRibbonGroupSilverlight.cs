using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Divelements.SandRibbon;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Design.Services;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.BusinessObjects.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// RibbonGroup with a picker control which displays the markers of the color scale.
    /// </summary>
    public partial class IntensityGraphColorScaleSelectionRibbonGroup : IntensityGraphRibbonGroupBase, IWeakEventListener
    {
        /// <summary>
        /// Constructor to intialize  IntensityGraphColorScaleSelectionRibbonGroup
        /// </summary>
        /// <param name="graphModel">Model on which the modifications has to be picked from</param>
        /// <param name="vm">Model for which the data has to be bound to the LayoutRoot.</param>
        public IntensityGraphColorScaleSelectionRibbonGroup(XamlElement graphModel, IntensityGraphColorScaleViewModel vm)
            : base(graphModel, vm)
        {
            this.InitializeComponent();
            // Bindings are built here because the call made during the base constructor returned
            // early, before _MarkersList existed.
            SetupBindings();
        }

        private void SetupBindings()
        {
            // Null when reached from the base constructor, since the virtual override runs before
            // InitializeComponent has loaded _MarkersList.
            if (_MarkersList == null)
                return;

            // Remove Manual Binding if SelectedValue is Bound already (OnDataContextChanged)
            _MarkersList.ClearValue(Selector.SelectedItemProperty);
            // SelectedItem is unbound first so swapping ItemsSource cannot write a cleared
            // selection back through the old two-way binding.
            _MarkersList.ClearValue(ItemsControl.ItemsSourceProperty);

            Binding markerListBinding = new Binding();
            // The source is the DataContext at this moment, not an inherited binding, so both
            // bindings must be rebuilt whenever the view model changes.
            markerListBinding.Source = this.DataContext;

            // Initializing the PathProoperty from ColorScaleViewModel, Model bound to the  _MarkersList(LayoutRoot)
            markerListBinding.Path = new PropertyPath("Collection");
            // ItemsSource is bound before SelectedItem so the selected marker is already in the
            // list when the selection binding applies.
            _MarkersList.SetBinding(ItemsControl.ItemsSourceProperty, markerListBinding);


            // Create a binding which has the default model binding for datacontext
            Binding selectedPropBinding = new Binding();
            selectedPropBinding.Source = this.DataContext;
            //Binding the path to the SelectedItem property
            selectedPropBinding.Path = new PropertyPath("SelectedItem");
            // Two-way, so picking a marker in the list writes it back to the view model's
            // SelectedItem.
            selectedPropBinding.Mode = BindingMode.TwoWay;
            _MarkersList.SetBinding(Selector.SelectedItemProperty, selectedPropBinding);
        }

        /// <summary>
        /// Method Binds the datamodels with controls exposed in ribbon
        /// </summary>
        public override void OnColorScaleViewModelChanged(IntensityGraphColorScaleViewModel oldModel, IntensityGraphColorScaleViewModel newModel)
        {
            // The base runs first so the selected index is carried to the new model before the
            // list is rebound to it.
            base.OnColorScaleViewModelChanged(oldModel, newModel);
            SetupBindings();
            if (oldModel != null)
            {
                // Weak listeners keep the view model from holding this group alive; the old
                // model's changes must no longer rebuild bindings here.
                PropertyChangedEventManager.RemoveListener(oldModel, this, "Collection");
                PropertyChangedEventManager.RemoveListener(oldModel, this, "SelectedIndex");
            }
            PropertyChangedEventManager.AddListener(ColorScaleModel, this, "Collection");
            PropertyChangedEventManager.AddListener(ColorScaleModel, this, "SelectedIndex");
        }

        /// <summary>
        /// Listens to events raised by the event managers to which this object was subscribed.
        /// </summary>
        /// <returns>True if the listener handled the event. Regardless, the method should return false if it receives an event that it does not recognize or handle.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool visited = false;

            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs changed = (PropertyChangedEventArgs)e;
                visited = true;
                // A Collection change rebuilds both bindings so the list shows the new marker set.
                if (changed.PropertyName == "Collection"
                    || changed.PropertyName == "SelectedItem")
                {
                    //Setup bindings
                    SetupBindings();
                }

            }
            return visited;
        }
    }
}
