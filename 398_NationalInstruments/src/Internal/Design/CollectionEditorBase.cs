using NationalInstruments.Restricted;
namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// This is a design-time support class for Measurement Studio assemblies.
	/// <para>
	/// You may use the members of this class in your source code, however be aware that 
	/// shipping any assemblies that use members of this class is not supported outside 
	/// of a release of Measurement Studio.  That is, an application compiled with these 
	/// members will require the exact version of the Measurement Studio assemblies that 
	/// it was built with, and these members may change at any time without notice.
	/// </para>
	/// </summary>
	internal class CollectionEditorBase : System.ComponentModel.Design.CollectionEditor
	{
		private ComponentChangeCache _componentCache;
		private object _previousValue;
		private System.Windows.Forms.DialogResult _result;
		private object[] _originalItems;
		private const System.Windows.Forms.DialogResult DefaultDialogResult = System.Windows.Forms.DialogResult.OK;

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectionEditorBase" /> class.
		/// </summary>
		/// <param name="type">The type of the collection this editor edits.</param>
		public CollectionEditorBase(System.Type type)
			: base(type)
		{
			_componentCache = new ComponentChangeCache();
			_previousValue = null;
			// Assigned when the form closes.
			_result = DefaultDialogResult;
		} // Constructor

		#region API

		/// <summary>
		/// Gets the Help index keyword to use when invoking help.
		/// </summary>
		/// <value>The fully qualified name of the type of collection item.</value>
		protected override string HelpTopic
		{
			get
			{
				// Requires CollectionItemType to be set, which the base editor does only while
				// editing.
				return CollectionItemType.FullName;
			}
		} // HelpTopic

		/// <summary>
		/// When implemented in a derived class, gets the current instance of the object value being
		/// edited.
		/// </summary>
		/// <value>The current instance of the object value being edited.</value>
		protected object Instance
		{
			get
			{
				if ((Context != null) && (Context.Instance != null))
				{
					return Context.Instance;
				}
				return null;
			}
		} // Instance

		/// <summary>
		/// Gets the items of the collection being edited.
		/// </summary>
		/// <value>The items of the collection being edited.</value>
		protected object[] CollectionItems
		{
			get
			{
				if ((Context != null) && (Context.Instance != null))
				{
					// Requires Context.PropertyDescriptor to be non-null whenever there is an
					// instance.
					object collection = Context.PropertyDescriptor.GetValue(Context.Instance);
					return GetItems(collection);
				}
				return new object[0];
			}
		} // CollectionItems
		
		#endregion

		/// <summary>
		/// Creates the form to display the collection to the user.
		/// </summary>
		/// <returns>The form to display the collection to the user.</returns>
		protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
		{
			System.ComponentModel.Design.CollectionEditor.CollectionForm form = base.CreateCollectionForm();
			foreach (System.Windows.Forms.Control control in form.Controls)
			{
				System.Windows.Forms.PropertyGrid grid = control as System.Windows.Forms.PropertyGrid;
				if (grid != null)
				{
					grid.HelpVisible = true;
				}
			}
			// The form can be reused for several edits, so Load and Closed run once per showing
			// and each showing subscribes and unsubscribes again.
			form.Load += new System.EventHandler(this.OnCollectionFormLoad);
			form.Closed += new System.EventHandler(this.OnCollectionFormClosed);
			return form;
		} // CreateCollectionForm

		#region Event Handlers

		/// <summary>
		/// Registers the OnComponentChanging and OnComponentChanged members to the EventHandler
		/// of the component change service.
		/// </summary>
		/// <param name="sender">The object reporting the event.</param>
		/// <param name="e">Arguments associated with the event. Not used.</param>
		private void OnCollectionFormLoad(object sender, System.EventArgs e)
		{
			System.ComponentModel.Design.IComponentChangeService componentChangeService = GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
			if (componentChangeService != null)
			{
				componentChangeService.ComponentChanging += new System.ComponentModel.Design.ComponentChangingEventHandler(OnComponentChanging);
				componentChangeService.ComponentChanged += new System.ComponentModel.Design.ComponentChangedEventHandler(OnComponentChanged);
				_previousValue = null;
				// A snapshot of the items taken when the form opens, used later to find items
				// added during the session. It stays null if there is no change service.
				_originalItems = CollectionItems;
			}
		}// OnCollectionFormLoad

		/// <summary>
		/// Unregisters the OnComponentChanging and OnComponentChanged members from the EventHandler
		/// of the component change service and stores the dialog result.
		/// </summary>
		/// <param name="sender">The object reporting the event.</param>
		/// <param name="e">Arguments associated with the event. Not used.</param>
		private void OnCollectionFormClosed(object sender, System.EventArgs e)
		{
			System.ComponentModel.Design.IComponentChangeService componentChangeService = GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
			if (componentChangeService != null)
			{
				// Removal by a new delegate works because delegates compare equal by target and
				// method.
				componentChangeService.ComponentChanging -= new System.ComponentModel.Design.ComponentChangingEventHandler(OnComponentChanging);
				componentChangeService.ComponentChanged -= new System.ComponentModel.Design.ComponentChangedEventHandler(OnComponentChanged);
			}

			System.Windows.Forms.Form form = sender as System.Windows.Forms.Form;
			if (form != null)
			{
				_result = form.DialogResult;
			}
		} // OnCollectionFormClosed

		/// <summary>
		/// This method saves the previous value into a member variable so that it can
		/// later be tracked by our cache.
		/// </summary>
		/// <param name="sender">The object reporting the event.</param>
		/// <param name="e">Arguments associated with the event.</param>
		private void OnComponentChanging(object sender, System.ComponentModel.Design.ComponentChangingEventArgs e)
		{
			if (e.Component != null && e.Member != null && (e.Member as System.ComponentModel.PropertyDescriptor) != null)
			{
				// Captured before the change so OnComponentChanged can pair it with the new value.
				_previousValue = ((System.ComponentModel.PropertyDescriptor)e.Member).GetValue(e.Component);
			}
		} // OnComponentChanging

		/// <summary>
		/// Every time a component changes during the editor's lifetime, we store 
		/// the component and it's original value for rollback purposes.
		/// </summary>
		/// <param name="sender">The object reporting the event.</param>
		/// <param name="e">Arguments associated with the event.</param>
		private void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs e)
		{
			System.ComponentModel.PropertyDescriptor propertyDescriptor = e.Member as System.ComponentModel.PropertyDescriptor;
			if (propertyDescriptor != null)
			{
				bool isChangedInstanceAnUnsitedObject = UnsitedObjectProvider.IsUnsitedObjectProvider(e.Component);
				// Tracks only changes to collection items or unsited objects, and only settable
				// properties that are not themselves collections, so rollback needs nothing more
				// than SetValue.
				if (e.Component != null &&
					(CollectionItemType.IsAssignableFrom(e.Component.GetType()) || isChangedInstanceAnUnsitedObject) &&
					!typeof(System.Collections.ICollection).IsAssignableFrom(propertyDescriptor.PropertyType) &&
					!propertyDescriptor.IsReadOnly)
				{
					_componentCache.TrackChange(e.Component, e.Member, _previousValue, e.NewValue);
					// Cleared so that a later change with no Changing event of its own does not
					// record this old value again.
					_previousValue = null;
				}
			}
		} // OnComponentChanged

		#endregion

		#region Rollback Logic

		/// <summary>
		/// Calls base class CancelChanges then rolls back any component changes we've been tracking.
		/// </summary>
		protected override void CancelChanges()
		{
			// The base cancel runs first; then items added during the session are destroyed before
			// the tracked properties are restored.
			base.CancelChanges();

			// Make sure the object we are editing is a control since otherwise we have no way to
			// get the collection back to the previous state.
			bool isRollbackAllowed = true;
			System.ComponentModel.Design.IDesignerHost designerHost = GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;
			if (designerHost != null)
			{
				// Assumes the host's RootComponent is non-null.
				isRollbackAllowed = typeof(System.Windows.Forms.Control).IsAssignableFrom(designerHost.RootComponent.GetType());
			}

			// If the user hit cancel, we must destroy any new instances that they were editing
			if (!isRollbackAllowed)
			{
				DestroyInstances();
				RollbackChanges(Instance);
			}
		} // CancelChanges

		/// <summary>
		/// Rolls back each change on any component we've modified since the beggining of the editor.
		/// </summary>
		/// <param name="instance">The instance being edited.</param>
		private void RollbackChanges(object instance)
		{
			ISupportUpdate supportUpdate = null;

			System.IServiceProvider serviceProvider = instance as System.IServiceProvider;
			if (serviceProvider != null)
			{
				supportUpdate = serviceProvider.GetService(typeof(ISupportUpdate)) as ISupportUpdate;
			}

			// BeginUpdate and EndUpdate are kept paired, even if a property setter throws, so the
			// instance is never left in update mode.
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
		} // RollbackChanges

		/// <summary>
		/// Edits the specified object's value using the editor style indicated by GetEditStyle.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The new value of the object.</returns>
		public override object EditValue(
			System.ComponentModel.ITypeDescriptorContext context,
			System.IServiceProvider provider,
			object value)
		{
			object result = base.EditValue(context, provider, value);
			// Clears the cache after every edit, whether it was accepted or cancelled, so changes
			// never leak into the next session.
			_componentCache.ClearChanges();

			return result;
		} // EditValue

		#endregion

		#region Instance tracking and destroy logic

		/// <summary>
		/// Destroys all instances that were added by the editor.
		/// </summary>
		private void DestroyInstances()
		{
			// Despite the name, this returns the items present now that were not present at load,
			// which are the items added during the session.
			object[] deletedItems = GetRemovedItems(CollectionItems, _originalItems);
			foreach (object item in deletedItems)
			{
				DestroyInstance(item);
			}
		} // DestroyInstances

		/// <summary>
		/// Destroys the object instance.
		/// </summary>
		/// <param name="instance">The instance to destroy.</param>
		protected override void DestroyInstance(object instance)
		{
			System.Diagnostics.Debug.Assert(instance != null, "Instance is null");
			// Skips an instance that was already destroyed, so cancel and the base editor can both
			// call this without destroying anything twice.
			if (_componentCache.IsInstanceDestroyed(instance))
			{
				return;
			}
			_componentCache.TrackDestroyedInstance(instance);
#pragma warning disable NI1900 // Exception types should use ExceptionBuilder
			base.DestroyInstance(instance);
#pragma warning restore NI1900 // Exception types should use ExceptionBuilder
		} // DestroyInstance

		/// <summary>
		/// Determines which items in the edited collection were deleted.
		/// </summary>
		/// <param name="newItems">The item collection at the end of editing.</param>
		/// <param name="orignalItems">The item collection at the beginning of editing.</param>
		/// <returns>The items of <paramref name="newItems" /> that are not in <paramref name="orignalItems" />.</returns>
		protected static object[] GetRemovedItems(object[] newItems, object[] orignalItems)
		{
			System.Collections.ArrayList removed = new System.Collections.ArrayList();
                       
			foreach (object newItem in newItems)
			{
				bool containsNewItem = true;

				foreach (object originalItem in orignalItems)
				{
					// Compared by reference, not by Equals. The check is O(n·m) over the two
					// lists.
					if (newItem == originalItem)
					{
						containsNewItem = false;
						break;
					}
				}

				if (containsNewItem)
				{
					removed.Add(newItem);
				}
			}
			
			return removed.ToArray();
		} // GetRemovedItems

		#endregion
    } // CollectionEditorBase
} // NationalInstruments.Internal.Design
