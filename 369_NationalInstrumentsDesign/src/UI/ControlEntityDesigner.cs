/*
 * Designer base that listens to the component-change service. When its own component is being
 * removed, it destroys the associated components through the designer host. It also forwards every
 * changing and changed notification to overridable hooks. Handlers are attached in Initialize and
 * detached in Dispose.
 */
namespace NationalInstruments.Design.UI
{
    using NationalInstruments.Design;
    using System.ComponentModel.Design;

    internal class ControlEntityDesigner : ComponentBaseDesigner
    {
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            // If the service is unavailable, no events are subscribed, so the removal cleanup and
            // the hooks never run.
            IComponentChangeService service = base.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (service != null)
            {
                service.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
                service.ComponentChanging += new ComponentChangingEventHandler(this.OnComponentChanging);
                service.ComponentChanged += new ComponentChangedEventHandler(this.OnComponentChanged);
            }
        }

        protected override void Dispose(bool disposing)
        {
            IComponentChangeService service = base.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (service != null)
            {
                // Removing a newly created delegate works because delegate equality compares the
                // target and the method.
                service.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);
                service.ComponentChanging -= new ComponentChangingEventHandler(this.OnComponentChanging);
                service.ComponentChanged -= new ComponentChangedEventHandler(this.OnComponentChanged);
            }
            base.Dispose(disposing);
        }

        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            // The service raises this event for every component on the design surface; only
            // removal of this designer's own component triggers the cleanup.
            if (e.Component == this.Component)
            {
                IDesignerHost service = base.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (service != null)
                {
                    // Each associated component is destroyed through the host rather than disposed
                    // directly.
                    foreach (System.ComponentModel.IComponent component in this.AssociatedComponents)
                    {
                        service.DestroyComponent(component);
                    }
                }
            }
        }

        private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
        {
            this.OnComponentChanging(e);
        }

        /// <summary>
        /// Called for changes to any component, not just this designer's, so overrides must check
        /// e.Component themselves.
        /// </summary>
        protected virtual void OnComponentChanging(ComponentChangingEventArgs e)
        {
        }

        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            this.OnComponentChanged(e);
        }

        protected virtual void OnComponentChanged(ComponentChangedEventArgs e)
        {
        }
    }
}
