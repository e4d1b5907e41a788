using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Component designer that destroys the associated components along with the owner and provides
    /// the auto-format properties.
    /// </summary>
    internal class ControlEntityDesigner : ComponentBaseDesigner, IAutoFormatPropertiesService
    {
        protected IList<PropertyDescriptorTargetAggregate> _autoFormatProperties;

        public ControlEntityDesigner() : base()
        {
        }
        
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // Register for component change notifications so we can dispose of the associated components.
            var componentChangeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (componentChangeService != null)
            {
                // Without the service nothing is subscribed, and associated components are not
                // removed with the owner.
                componentChangeService.ComponentRemoving += OnComponentRemoving;
                componentChangeService.ComponentChanging += OnComponentChanging;
                componentChangeService.ComponentChanged += OnComponentChanged;
            }
        }

        /// <summary>
        /// Disposes of the designer.
        /// </summary>
        /// <param name="disposing">True if we are actually in the process of disposing right now.</param>
        protected override void Dispose(bool disposing)
        {
            // Stop listening to the component change notifications when being disposed
            var componentChangeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (componentChangeService != null)
            {
                // Unsubscribing matters because the change service outlives this designer; a
                // leftover handler would keep the designer alive and keep firing.
                componentChangeService.ComponentRemoving -= OnComponentRemoving;
                componentChangeService.ComponentChanging -= OnComponentChanging;
                componentChangeService.ComponentChanged -= OnComponentChanged;
            }

            base.Dispose(disposing);
        }

        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            // The service reports removal of every component on the host, so only the removal of
            // this designer's own component is acted on.
            if (e.Component == Component)
            {
                var host = GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host != null)
                {
                    // The associated components are destroyed while the owner is still being
                    // removed, so both go within the same designer operation.
                    foreach (IComponent component in AssociatedComponents)
                        host.DestroyComponent(component);
                }
            }
        }

        /// <summary>
        /// Called when the given component's properties are about to be changed.
        /// </summary>
        private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
        {
            OnComponentChanging(e);
        }

        /// <summary>
        /// Called when the given component's properties are about to be changed.
        /// </summary>
        protected virtual void OnComponentChanging(ComponentChangingEventArgs e)
        {
        }

        /// <summary>
        /// Called when the given component's properties have changed.
        /// </summary>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            OnComponentChanged(e);
        }

        /// <summary>
        /// Called when the given component's properties have changed.
        /// </summary>
        protected virtual void OnComponentChanged(ComponentChangedEventArgs e)
        {
        }

        /// <summary>
        /// Gets a list of all properties that are candidates for formatting for the given set of components.
        /// </summary>
        /// <returns>The list of PropertyDescriptorTargetAggregate.</returns>
        public virtual IList<PropertyDescriptorTargetAggregate> GetAutoFormatProperties()
        {
            // The list is built lazily, only once; later changes to the component's properties are
            // not picked up.
            if (_autoFormatProperties == null)
            {
                _autoFormatProperties = new List<PropertyDescriptorTargetAggregate>();
                GenerateAutoFormatProperties();
            }
            return _autoFormatProperties;
        }

        /// <summary>
        /// Generate the list of auto-format properties.
        /// </summary>
        protected virtual void GenerateAutoFormatProperties()
        {
            GenerateAutoFormatAppearanceProperties(typeof(ControlEntity));
        }

        /// <summary>
        /// Generates the "appearance" auto-format properties.
        /// </summary>
        /// <param name="typeObject">The type of the object being inspected.</param>
        protected void GenerateAutoFormatAppearanceProperties(Type typeObject)
        {
            var propertyCollection = TypeDescriptor.GetProperties(Component);
            foreach (PropertyDescriptor pd in propertyCollection)
            {
                //Make sure we don't add properties from the base class Object
                if (pd.Category.CompareTo("Appearance") == 0 && DesignUtility.IsPropertyDeclaredInType(pd, typeObject))
                {
                    _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(pd, Component));
                }
            }
        }
    }
}
