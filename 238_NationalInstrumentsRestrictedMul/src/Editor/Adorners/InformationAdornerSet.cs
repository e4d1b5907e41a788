using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Defines a set of adorners that will be displayed for a visual.
    /// </summary>
    public abstract class InformationAdornerSet
    {
        /// <summary>
        /// Null when there is no application or the named resource is not a BindingHelper. In that
        /// case adorners are still tracked but never shown.
        /// </summary>
        private readonly BindingHelper _commandBindingHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="InformationAdornerSet" /> class.
        /// </summary>
        /// <param name="adornerManager">The adorner manager.</param>
        /// <param name="designer">The designer this adorner will display in.</param>
        /// <param name="commandName">The resource name of the command that controls the visibility of this adorner.</param>
        protected InformationAdornerSet(AdornerManager adornerManager, DesignerEditControl designer, string commandName)
        {
            Designer = designer;
            AdornerManager = adornerManager;
            VisualAdornerMap = new Dictionary<FrameworkElement, List<Adorner>>();
            // Application.Current is null outside a running WPF application, so the visibility
            // lookup is skipped there.
            if (Application.Current != null)
            {
                _commandBindingHelper = Application.Current.TryFindResource(commandName) as BindingHelper;
                if (_commandBindingHelper != null)
                {
                    // A weak event subscription, so the application-level resource does not keep
                    // this set alive. The empty property name means any property change on the
                    // helper triggers a refresh.
                    PropertyChangedEventManager.AddHandler(_commandBindingHelper, OnVisibilityChanged, string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the mapping of a visual to the adorners being displayed for that visual.
        /// </summary>
        protected Dictionary<FrameworkElement, List<Adorner>> VisualAdornerMap { get; private set; }

        /// <summary>
        /// Gets the flag indicating whether or not to show information in the adorner view.
        /// </summary>
        protected bool Show
        {
            // Value is unboxed directly, so it must hold a bool whenever a helper was found.
            get { return _commandBindingHelper != null && (bool)_commandBindingHelper.Value; }
        }

        /// <summary>
        /// Gets the adorner manager that will create the actual adorner for this information set.
        /// </summary>
        protected AdornerManager AdornerManager { get; private set; }

        /// <summary>
        /// Gets the designer this adorner set is displaying in.
        /// </summary>
        protected DesignerEditControl Designer { get; private set; }

        /// <summary>
        /// Gets the information adorner's scaling factor that is equivalent to the zoom of designer that owns this adorner.
        /// </summary>
        protected double ZoomLevel
        {
            get
            {
                if (Designer == null)
                {
                    // Without a designer, adorners are created at a 1:1 scale.
                    return 1;
                }
                return Designer.EditControl.ControlZoomValue;
            }
        }

        /// <summary>
        /// Adds an adorner for a given visual.
        /// </summary>
        /// <param name="visual">The visual to add the adorner to.</param>
        /// <param name="adorner">The adorner to add.</param>
        protected void AddAdorner(FrameworkElement visual, Adorner adorner)
        {
            List<Adorner> adornerCollection;
            VisualAdornerMap.TryGetValue(visual, out adornerCollection);
            if (adornerCollection == null)
            {
                adornerCollection = new List<Adorner>();
                VisualAdornerMap.Add(visual, adornerCollection);
            }
            adornerCollection.Add(adorner);

            // The adorner is always recorded, but it is attached to the designer only while shown.
            // OnVisibilityChanged later attaches or detaches every recorded adorner.
            if (Show)
            {
                AdornerManager.AddActiveAdorner(Designer, adorner);
            }
        }

        /// <summary>
        /// Adds adorners that this information adorner creates for a specified visual.
        /// </summary>
        /// <remarks>
        /// For example, if this adorner set is created to hold an information adorner for an explore port, this method
        /// would add an explore port adorner to a port visual.
        /// </remarks>
        /// <param name="visual">The visual.</param>
        public abstract void AddAdornersToVisual(FrameworkElement visual);

        /// <summary>
        /// Removes adorners that this information adorner creates for a specified visual.
        /// </summary>
        /// <param name="visual">The visual to remove adorners from.</param>
        public virtual void RemoveAdornersFromVisual(FrameworkElement visual)
        {
            if (VisualAdornerMap.ContainsKey(visual))
            {
                foreach (Adorner adorner in VisualAdornerMap[visual])
                {
                    AdornerManager.RemoveAdorner(Designer, visual, adorner);    
                }
                // The entry is dropped after detaching, so a later AddAdornersToVisual for the
                // same visual starts from an empty list.
                VisualAdornerMap.Remove(visual);
            }
        }

        /// <summary>
        /// Zooms information adorners controlled by this adorner set..
        /// </summary>
        /// <param name="zoomLevel">New zoom value.</param>
        public void Zoom(double zoomLevel)
        {
            // Loop through all adorner collections and zoom any that are zoomable adorners.
            foreach (ZoomableAdorner zoomableAdorner in VisualAdornerMap.Keys.SelectMany(
                visual => VisualAdornerMap[visual].OfType<ZoomableAdorner>()))
            {
                // Only ZoomableAdorner instances follow the zoom; other adorners keep their size.
                zoomableAdorner.ZoomLevel = zoomLevel;
            }
        }

        private void OnVisibilityChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Every recorded adorner is re-evaluated on a change to any property of the helper,
            // not only Value.
            foreach (FrameworkElement visual in VisualAdornerMap.Keys)
            {
                foreach (Adorner adorner in VisualAdornerMap[visual])
                {
                    UpdateVisibility(visual, adorner);
                }
            }
        }

        private void UpdateVisibility(FrameworkElement visual, Adorner adorner)
        {
            if (Show)
            {
                AdornerManager.AddActiveAdorner(Designer, adorner);
            }
            else
            {
                AdornerManager.RemoveAdorner(Designer, visual, adorner);
            }
        }

        /// <summary>
        /// Invoked when the owning VisualEditingContext is disposed.
        /// </summary>
        public void OnOwnerDispose()
        {
            if (_commandBindingHelper != null)
            {
                // Detaches the visibility handler so this set stops reacting once its owner is
                // gone. Adorners already attached are left as they are.
                PropertyChangedEventManager.RemoveHandler(_commandBindingHelper, OnVisibilityChanged, string.Empty);
            }
        }
    }
}
