using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace NationalInstruments.Internal.Design
{
    // Base collection editor whose work includes 
    //  - releasing resources held by a collection on collection editor cancel, and
    //  - not setting the value of the property to which the editor is bound if it is read-only.

    /// <summary>
    /// Base collection editor whose work includes releasing resources held by a collection on collection editor cancel
    /// and not setting the value of the property to which the editor is bound if it is read-only.
    /// </summary>
    internal class CollectionEditorBase : CollectionEditor
    {
        /// <summary>
        /// Dialog result to set before the default dialog result has been set.
        /// </summary>
        private const DialogResult DefaultDialogResult = DialogResult.OK;

        /// <summary>
        /// Cache data for the changes to the components being edited.
        /// </summary>
        private ComponentChangeCache _componentCache;

        /// <summary>
        /// Value of the previous property.
        /// </summary>
        private object _previousValue;

        /// <summary>
        /// Dialog result value for the collection editor's form.
        /// </summary>
        private DialogResult _result;

        /// <summary>
        /// The collection items at the time of initialization.
        /// </summary>
        private object[] _originalItems;

        /// <summary>
        /// Initializes a new instance of the CollectionEditorBase class.
        /// </summary>
        /// <param name="type">The type of the collection.</param>
        public CollectionEditorBase(Type type)
            : base(type)
        {
            // Defaults to OK until a closed form supplies its own dialog result.
            _componentCache = new ComponentChangeCache();
            _previousValue = null;
            _result = DefaultDialogResult;
        }

        /// <summary>
        /// Protects the help topic the default implementation will show to avoid exposing the symbols that make up the help topic ID.
        /// </summary>
        protected override string HelpTopic
        {
            get
            {
                // The help topic is the item type's full name.
                return CollectionItemType.FullName;
            }
        }

        /// <summary>
        /// Gets the instance that is the value of the property which this editor represents.
        /// </summary>
        protected object Instance
        {
            get
            {
                if ((Context != null) && (Context.Instance != null))
                {
                    // Null when the editor runs without a context or instance.
                    return Context.Instance;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the items represented by this collection editor.
        /// </summary>
        protected object[] CollectionItems
        {
            get
            {
                if ((Context != null) && (Context.Instance != null))
                {
                    // Assumes that when an instance exists the context also has a property
                    // descriptor.
                    object collectionValue = Context.PropertyDescriptor.GetValue(Context.Instance);
                    return GetItems(collectionValue);
                }
                else
                {
                    // Returns an empty array, never null, so callers can loop without checks.
                    return new object[0];
                }
            }
        }

        /// <summary>
        /// Creates a new form to show the current collection.
        /// </summary>
        /// <returns>A new form to show the current collection.</returns>
        protected override CollectionForm CreateCollectionForm()
        {
            // Activates integrated help for CollectionEditor.
            CollectionForm form = base.CreateCollectionForm();

            // Only direct children are searched, so a property grid nested deeper keeps its help
            // pane hidden.
            foreach (Control childControl in form.Controls)
            {
                // PropertyGrid in the CollectionForm
                PropertyGrid grid = childControl as PropertyGrid;
                if (grid != null)
                {
                    grid.HelpVisible = true;
                }
            }

            // The handlers are attached on each new form and removed again from the change service
            // on close.
            form.Load += new EventHandler(OnCollectionFormLoad);
            form.Closed += new EventHandler(OnCollectionFormClosed);
            return form;
        }

        /// <summary>
        /// Called when the form is loaded.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Ignored.</param>
        private void OnCollectionFormLoad(object sender, EventArgs e)
        {
            // Subscribe to component change events after the form has loaded to avoid caching change 
            // events when the form loads
            IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            // Without a change service nothing is tracked and _originalItems stays unset, which a
            // later cancel depends on.
            if (changeService != null)
            {
                changeService.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
                changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);

                // Cache the items of the collection at this time as they may change as the user makes changes
                // in the component editor
                _previousValue = null;
                // Snapshot taken after loading so that changes made while the form opens are not
                // treated as user edits.
                _originalItems = CollectionItems;
            }
        }

        /// <summary>
        /// Called when the form is closed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Ignored.</param>
        private void OnCollectionFormClosed(object sender, EventArgs e)
        {
            IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (changeService != null)
            {
                // Unhooking stops tracking edits from other editors once this form is gone.
                changeService.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
                changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
            }
            Form editorForm = sender as Form;
            if (editorForm != null)
            {
                // Captured so that a later cancel can be told apart from OK.
                _result = editorForm.DialogResult;
            }
        }

        /// <summary>
        /// Track the overwritten value before a change is made.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
        {
            // Only one previous value is held, so a changing event must be followed by its changed
            // event before the next change.
            if (e.Component != null && e.Member != null && e.Member is PropertyDescriptor)
            {
                _previousValue = ((PropertyDescriptor)e.Member).GetValue(e.Component);
            }
        }

        /// <summary>
        /// Track component and property changes while the form is open so they can be cached.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            PropertyDescriptor prop = e.Member as PropertyDescriptor;
            if (prop != null)
            {
                // Since this property value being changed may be the actual collection itself that we just created, e.Component may be null.
                // In this case all model-based sources (e.g. UnsitedObjectProvider) have rolled changes back and there is nothing for us to do.
                bool isUnsited = UnsitedObjectProvider.IsUnsitedObjectProvider(e.Component);
                // Only changes to items of the collection's type, or to the unsited item provider,
                // are recorded.
                if ((e.Component != null) && (CollectionItemType.IsAssignableFrom(e.Component.GetType()) || isUnsited))
                {
                    // Do not track change to child collection
                    // Also do not track change to read-only properties.
                    if (!typeof(ICollection).IsAssignableFrom(prop.PropertyType) && !prop.IsReadOnly)
                    {

                        _componentCache.TrackChange(e.Component, e.Member, _previousValue, e.NewValue);
                        // Cleared so a later change without a preceding changing event is not
                        // given a stale old value.
                        _previousValue = null;
                    }
                }
            }
        }

        /// <summary>
        /// Clear out the caches. Invokes the default implementation.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The designer's host it not guaranteed to provide a specific type of exception - nor can we anticipate all exception types that might be returned.")]
        protected override void CancelChanges()
        {
            // The base discards the editing session first; the cached property changes are then
            // undone here.
            base.CancelChanges();
            
            bool isControl = true;
            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (host != null)
            {
                // The manual rollback is skipped when the root component is a control; without a
                // host it is also skipped.
                isControl = typeof(Control).IsAssignableFrom(host.RootComponent.GetType());
            }

            if (!isControl)
            {
                // Orphaned items are destroyed before the property values are restored.
                DestroyInstances();
                RollbackChanges(Instance);
            }
        }

        /// <summary>
        /// Rollback the component change cache, suspending layouts.
        /// </summary>
        /// <param name="instance">Instance passed to the Edit Value method.</param>
        private void RollbackChanges(object instance)
        {
            ISupportUpdate supportUpdate = null;
            IServiceProvider serviceProvider = instance as IServiceProvider;
            if (serviceProvider != null)
            {
                // Only an instance that is itself a service provider can offer batching of
                // updates.
                supportUpdate = serviceProvider.GetService(typeof(ISupportUpdate)) as ISupportUpdate;
            }

            try
            {
                if (supportUpdate != null)
                {
                    // The batch is opened so that restoring many values causes a single layout
                    // pass.
                    supportUpdate.BeginUpdate();
                }

                _componentCache.RollbackChanges();
            }
            finally
            {
                if (supportUpdate != null)
                {
                    // Always ended in finally so a failed rollback does not leave the target
                    // suspended.
                    supportUpdate.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Overrides the base method to clear the component changes cache when we're done with the collection editor.
        /// </summary>
        /// <param name="context">Provider context.</param>
        /// <param name="provider">Service provider.</param>
        /// <param name="value">Value to edit.</param>
        /// <returns>The new, edited value.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object newValue = base.EditValue(context, provider, value);
            // Cleared after every session, whether committed or cancelled, so changes never carry
            // into the next opening.
            _componentCache.ClearChanges();
            return newValue;
        }

        /// <summary>
        /// Destroy any orphaned instances.
        /// </summary>
        private void DestroyInstances()
        {
            // Needs _originalItems from the load handler; if it was never set this pass fails.
            object[] removedItems = GetRemovedItems(CollectionItems, _originalItems);
            foreach (object item in removedItems)
            {
                DestroyInstance(item);
            }
        }

        /// <summary>
        /// Overrides the base method resulting in a guard to prevent Instances added and/or removed in the same session from being destroyed twice.
        /// </summary>
        /// <param name="instance">The instance to destroy.</param>
        protected override void DestroyInstance(object instance)
        {
            // Guards against destroying an item twice when it was both added and removed in one
            // session.
            if (_componentCache.IsInstanceDestroyed(instance))
            {
                // instance has already been destroyed - nothing to do
                return;
            }
            // Marked before the base call so a re-entrant destroy of the same item returns early.
            _componentCache.TrackDestroyedInstance(instance);
            base.DestroyInstance(instance);
        }

        /// <summary>
        /// Retrieve the items of the new set that are not in the list from when
        /// the collection editor was opened.
        /// </summary>
        /// <param name="newItems">The collection's items in the new set.</param>
        /// <param name="orignalItems"> The original collection items. </param>
        /// <returns>Items of the new set that are not among the original items, if any.</returns>
        protected static object[] GetRemovedItems(object[] newItems, object[] orignalItems)
        {
            // Despite its name, this returns the items present now that were absent at opening,
            // that is the items added during the session.
            bool isRemoved;
            ArrayList removedItems = new ArrayList();
            foreach (object item in newItems)
            {
                isRemoved = true;
                foreach (object oldItem in orignalItems)
                {
                    // Compares by reference, so an equal but separate object counts as new; the
                    // cost is new count times original count.
                    if (item == oldItem)
                    {
                        isRemoved = false;
                        break;
                    }
                }
                if (isRemoved)
                {
                    removedItems.Add(item);
                }
            }
            return removedItems.ToArray();
        }
    }
}
