using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.Internal.Design
{
    /// <summary>
    /// Editor for a collection. This editor handles destroying instances that are inside
    /// a collection that is being edited and does not persist -- making the object safe for rollback.
    /// Also handles rollback in the case that a non form/controlbase is being edited.
    /// </summary>
    internal class CollectionEditorBase : CollectionEditor
    {
        #region Constructors

        /// <summary>
        /// _result starts as OK and _previousValue as null until the form loads and closes.
        /// </summary>
        public CollectionEditorBase(Type type)
            : base(type)
        {
            _componentCache = new ComponentChangeCache();
            _previousValue = null;
            _result = DialogResult.OK;
        }

        #endregion

        #region Private/Protected Methods

        protected override string HelpTopic
        {
            get { return CollectionItemType.FullName; }
        }

        /// <summary>
        /// Null when there is no context or the context has no instance.
        /// </summary>
        protected object Instance
        {
            get
            {
                if (Context != null && Context.Instance != null)
                {
                    return Context.Instance;
                }
                return null;
            }
        }

        /// <summary>
        /// Read live from the property descriptor each time. Empty when there is no context or
        /// instance.
        /// </summary>
        protected object[] CollectionItems
        {
            get
            {
                if (Context != null && Context.Instance != null)
                {
                    object property = Context.PropertyDescriptor.GetValue(Context.Instance);
                    return GetItems(property);
                }
                return new object[0];
            }
        }

        /// <summary>
        /// Turns on the help panel of every top-level property grid and hooks load and close to
        /// start and stop change tracking.
        /// </summary>
        protected override CollectionEditor.CollectionForm CreateCollectionForm()
        {
            CollectionForm collectionForm = base.CreateCollectionForm();

            foreach (Control control in collectionForm.Controls)
            {
                PropertyGrid propertyGrid = control as PropertyGrid;
                if (propertyGrid != null)
                {
                    propertyGrid.HelpVisible = true;
                }
            }

            collectionForm.Load += new EventHandler(this.OnCollectionFormLoad);
            collectionForm.Closed += new EventHandler(this.OnCollectionFormClosed);

            return collectionForm;
        }

        /// <summary>
        /// Subscribes only while the form is open. The current items are snapshotted so items added
        /// during the session can be found on cancel.
        /// </summary>
        private void OnCollectionFormLoad(object sender, EventArgs e)
        {
            IComponentChangeService componentChange = GetService(typeof(IComponentChangeService)) as IComponentChangeService;

            if (componentChange != null)
            {
                componentChange.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
                componentChange.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);

                _previousValue = null;
                _originalItems = this.CollectionItems;
            }
        }

        /// <summary>
        /// Unsubscribes so edits made after the dialog closes are not cached, and keeps the dialog
        /// result.
        /// </summary>
        private void OnCollectionFormClosed(object sender, EventArgs e)
        {
            IComponentChangeService componentChange = GetService(typeof(IComponentChangeService)) as IComponentChangeService;

            if (componentChange != null)
            {
                componentChange.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
                componentChange.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
            }

            Form collectionForm = sender as Form;
            if (collectionForm != null)
            {
                _result = collectionForm.DialogResult;
            }
        }

        /// <summary>
        /// Holds the value before a change so OnComponentChanged can record it as the value to roll
        /// back to. Only one pending value is kept.
        /// </summary>
        private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
        {
            if (e.Component != null && e.Member != null && e.Member is PropertyDescriptor)
            {
                // We want to track listbox changes that the user makes
                _previousValue = ((PropertyDescriptor)e.Member).GetValue(e.Component);
            }
        }

        /// <summary>
        /// Caches only writable, non-collection properties of collection items or unsited objects.
        /// Collection-valued properties are skipped because restoring them by reference would not
        /// undo edits inside them.
        /// </summary>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            PropertyDescriptor propertyDescriptor = e.Member as PropertyDescriptor;
            if (propertyDescriptor != null)
            {
                // on this editor we want to track any changes to objects that are in the item list,
                // otherwise we could potentially cache all changes from the item list
                bool isUnsitedObject = NationalInstruments.Restricted.UnsitedObjectProvider.IsUnsitedObjectProvider(e.Component);

                if (e.Component != null && (CollectionItemType.IsAssignableFrom(e.Component.GetType()) || isUnsitedObject) &&
                    !(typeof(ICollection).IsAssignableFrom(propertyDescriptor.PropertyType)) && !(propertyDescriptor.IsReadOnly))
                {
                    _componentCache.TrackChange(e.Component, e.Member, _previousValue, e.NewValue);
                    // Cleared so a later change with no matching changing event does not reuse
                    // this old value.
                    _previousValue = null;
                }
            }
        }

        /// <summary>
        /// The base cancel always runs. Manual rollback is added only when the root component is
        /// not a Control, or when there is no designer host.
        /// </summary>
        protected override void CancelChanges()
        {
            // always track underlying changes since we are an editor
            base.CancelChanges();

            bool designTimeMode = true;
            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (host != null)
            {
                // A null RootComponent throws here.
                designTimeMode = typeof(Control).IsAssignableFrom(host.RootComponent.GetType());
            }
            if (!designTimeMode)
            {
                // In the case of non control/form components we have to track changes ourselves. In this case we
                // need to destroy newly created instances, and also invoke BeginUpdate and EndUpdate on the
                // parent instance.
                DestroyInstances();
                // New instances are destroyed before values are restored, so the rollback skips
                // them.
                RollbackChanges(Instance);
            }
        }

        /// <summary>
        /// Wraps the rollback in BeginUpdate/EndUpdate when the instance provides ISupportUpdate,
        /// and the finally block ensures EndUpdate runs even if a setter throws.
        /// </summary>
        private void RollbackChanges(object instance)
        {
            ISupportUpdate supportUpdate = null;

            System.IServiceProvider serviceProvider = instance as System.IServiceProvider;
            if (serviceProvider != null)
            {
                supportUpdate = serviceProvider.GetService(typeof(ISupportUpdate)) as ISupportUpdate;
            }

            try
            {
                if (supportUpdate != null)
                {
                    supportUpdate.BeginUpdate();
                }

                _componentCache.RollbackChanges();
            }
            finally
            {
                if (supportUpdate != null)
                {
                    supportUpdate.EndUpdate();
                }
            }
        }

        /// <summary>
        /// The cache is cleared after every edit session, whether it was committed or cancelled, so
        /// changes from one session never carry into the next.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object results = base.EditValue(context, provider, value);
            _componentCache.ClearChanges();
            return results;
        }

        /// <summary>
        /// Destroys items that are in the current list but were not there when the form opened,
        /// which are the ones added during this session.
        /// </summary>
        private void DestroyInstances()
        {
            object[] removedItems = GetRemovedItems(this.CollectionItems, _originalItems);
            foreach (object item in removedItems)
            {
                DestroyInstance(item);
            }
        }

        /// <summary>
        /// Guards against destroying the same instance twice, for example once by the base editor
        /// and again by DestroyInstances.
        /// </summary>
        protected override void DestroyInstance(object instance)
        {
            // Check to see if the component in question has already been destroyed	
            if (_componentCache.IsInstanceDestroyed(instance))
            {
                return;
            }
            else
            {
                // otherwise cache instance to track that it has already been destroyed).
                _componentCache.TrackDestroyedInstance(instance);
            }

            base.DestroyInstance(instance);
        }

        /// <summary>
        /// Returns the items of the first array that are not in the second, compared by reference.
        /// Despite the parameter names, passing (current, original) gives the added items. Example:
        /// current {a,b,c}, original {a,b} gives {c}. Cost is O(n*m).
        /// </summary>
        protected static object[] GetRemovedItems(object[] newItems, object[] orignalItems)
        {
            ArrayList removedList = new ArrayList();
            bool isRemoved;
            foreach (object originalItem in newItems)
            {
                isRemoved = true;
                foreach (object newItem in orignalItems)
                {
                    if (originalItem == newItem)
                    {
                        isRemoved = false;
                        break;
                    }
                }
                if (isRemoved)
                {
                    removedList.Add(originalItem);
                }
            }

            return removedList.ToArray();
        }
        #endregion


        /// <summary>
        /// Default Dialog Result of the collection editor CollectionForm
        /// </summary>
        private const DialogResult DefaultDialogResult = DialogResult.OK;


        /// <summary>
        /// Cache of the components changed on this editor
        /// </summary>
        private ComponentChangeCache _componentCache;
        private object _previousValue;
        private DialogResult _result;
        private object[] _originalItems;

    }
}
