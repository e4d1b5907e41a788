using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Manages FrameworkElementProxy of ControlModel proxied editing controls.
    /// </summary>
    [Export(typeof(IProxiedObjectManager))]
    [ExportMetadata("ModelType", typeof(FrameworkElementModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    public class FrameworkElementProxiedObjectManager : ProxiedObjectManager
    {
        /// <summary>
        /// Associates Model with Editing Framework Elements
        /// </summary>
        /// <param name="entry">proxy element entry created by the proxy framework</param>
        public override void AddProxiedObject(ProxiedElementEntry entry)
        {
            // Cast with as, so a proxied element that is not a FrameworkElement leaves this null
            // and only the DataContext reset below is skipped; the editing element, by contrast,
            // is cast without a null check further down.
            var proxiedElement = entry.ProxiedElement as FrameworkElement;

            if (!entry.GeneratedFromTemplate)
            {
                // Only attach on editing tools if it has not been created by a template
                var loadEditingElement = entry.EditingElement as FrameworkElement;
                // Template-generated entries get no Loaded handler, so ElementLoaded never
                // re-announces their visual; RemoveProxiedEntry still unsubscribes, which is
                // harmless when nothing was attached.
                loadEditingElement.Loaded += ElementLoaded;
            }
            
            //Set the model associated for retrieveing nodes.
            DesignerNodeProperties.SetLocalModelElement((DependencyObject)entry.EditingElement, Owner);
            
            // Clearing DataContext on both the proxied and editing element is skipped under a
            // DataTemplateProxy parent, since template selection there reads the DataContext.
            if (proxiedElement != null && !(Owner.Parent is DataTemplateProxy))
            {
                // DataTemplateProxy requires the DataContext for template selection
                proxiedElement.DataContext = null;
                ((FrameworkElement)entry.EditingElement).DataContext = null;
            }

            // The base call runs last, after the model link and DataContext are set on the entry's
            // elements.
            base.AddProxiedObject(entry);
        }

        /// <summary>
        /// Called when the owning control model has been added to the designer view.
        /// </summary>
        public override void OnAddedToVisualTree()
        {
            // raise the ModelVisualAddedEvent for all visuals in this manager
            foreach (var entry in ProxiedEntries)
            {
                // Each editing visual is announced on its own, so a manager holding several
                // entries raises one added event per entry.
                var visual = entry.EditingElement as FrameworkElement;
                var me = new ModelVisualAddedEventArgs(visual, null);
                visual.RaiseEvent(me);
            }
        }

        /// <summary>
        /// Mirror of OnAddedToVisualTree: raises one removing event per entry, passing false as the
        /// second argument in the same way RemoveProxiedEntry does.
        /// </summary>
        public override void OnRemovedFromVisualTree()
        {
            // raise the ModelVisualRemovingEvent for all visuals in this manager
            foreach (var entry in ProxiedEntries)
            {
                var visual = entry.EditingElement as FrameworkElement;
                var me = new ModelVisualRemovingEventArgs(visual, false);
                visual.RaiseEvent(me);
            }
        }

        /// <summary>
        /// Disassociate the Model with Editing Framework Element
        /// </summary>
        /// <param name="entry">proxy element entry created by the proxy framework</param>
        protected override void RemoveProxiedEntry(ProxiedElementEntry entry)
        {
            FrameworkElement fe = entry.EditingElement as FrameworkElement;

            // Unsubscribe before raising the removing event so a late Loaded cannot re-announce a
            // visual that is being removed.
            fe.Loaded -= ElementLoaded;

            // raise the ModelVisualRemovingEvent
            var args = new ModelVisualRemovingEventArgs(fe, false);
            fe.RaiseEvent(args);
            // The base removal runs after the event, so handlers still see the entry as registered
            // while they react.
            base.RemoveProxiedEntry(entry);
        }

        private void ElementLoaded(object sender, RoutedEventArgs e)
        {
            var element = sender as FrameworkElement;
            // The designer may be null when the element is not hosted in one; then no notification
            // is sent.
            DesignerEditControl designer = DesignerEditControl.GetDesigner(element);

            //If the visual currently cached for this model is not the same as the element
            //That just finished loading we need to send out a new model visual notification.
            //This can occur if the model is copy and pasted, then copied and paste again.
            //The first paste sends a notification for the model that is removed, however
            //the second copy and paste actions generates the same hashcode for the actual model
            //That has been pasted over twice.  This doesn't normally cause a problem since
            //The elements are effectively the same, however it manifest itself when trying to
            //use the Models to generate compiler errors since the active visual that has been
            //cached is no longer within the visual tree.  This prevents the underlineadorners
            //from being actually drawn in the correct location.
            if (designer != null && designer.TryGetVisualForModel(Owner) != element)
            {
                element.RaiseEvent(new ModelVisualAddedEventArgs(element, null));
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private Dictionary<int, DesignerEditControl> _idToDesigner = new Dictionary<int, DesignerEditControl>();
    }
}
