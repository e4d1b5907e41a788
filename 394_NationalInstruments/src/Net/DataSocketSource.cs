using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using NationalInstruments.Restricted;
using System.Reflection;
using NationalInstruments.Net.Internal;
using NationalInstruments.Net.Internal.Design;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Net
{
	/// <summary>
	/// The <b>DataSocketSource</b> class stores a collection of
	/// <see cref="DataSocketBinding"/> objects that represents bindings to
	/// DataSocket data sources or targets.  The <b>DataSocketSource</b> can
	/// be set as the <see cref="System.Windows.Forms.Binding.DataSource"/> to
	/// any developer <see cref="System.Windows.Forms.Control"/>.
	/// </summary>
	[Designer(typeof(DataSocketSourceDesigner))]
	[LicenseProvider(typeof(DataSocketLicenseProvider))]
	[Description("Exposes DataSocket data sources or targets as a bindable data items that you can bind to properties of Windows Forms controls.")]
	[DefaultEvent("BindingDataUpdated")]
	[DefaultProperty("Bindings")]
	public class DataSocketSource : ComponentBase, IListSource, ISupportInitialize
	{		
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DataSocketSource" />
		/// class.
		/// </summary>
		public DataSocketSource()
		{
			// Validate throws when no valid license exists, before any field is set up. The
			// returned license is disposed at once because only the check is needed.
			using (LicenseManager.Validate(typeof(DataSocketSource), this))
			{}
			InitializeInstanceFields();
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="DataSocketSource" /> class
		/// and stores it in the provided container.
		/// </summary>
		/// <param name="container">
		/// An <see cref="IContainer"/> that represents
		/// the container for the component.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DataSocketSource(IContainer container)
			:this()
		{
			// A null container is allowed, and the component is then simply not added to any
			// container.
			if (container != null)
			{
				container.Add(this);
			}
		}
		
		#endregion
		
		#region General Methods
		/// <summary>
		///  Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Throws after disposal. GetType().Name reports a subclass name for derived types, for
			// example "DataSocketSource: # Bindings=3".
			ThrowExceptionIfDisposed();
			CultureInfo ci = CultureInfo.CurrentCulture;
			string format = "{0}: # Bindings={1}";
			return string.Format(ci, format, GetType().Name,
				Bindings.Count);
		}
		
		#endregion
		
		#region Protected Methods
		
		/// <summary>
		/// Releases the unmanaged resources used by DataSocketSource and
		/// optionally releases the managed resources. 
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Since this class exposes the bindings collection, and because
			// we hook public events for bindings, we need to override the
			// provided IDisposable support (when disposing is true).  We will
			// dispose each binding since we are responsible for it.
			lock (this)
			{
				if (disposing)
				{
					// Bindings belong to this component, so they are disposed with it. The lock is
					// the same one that guards event subscription.
					foreach (DataSocketBinding binding in _bindings)
					{
						binding.Dispose();
					}
				}
			}

			// now call the base class to do el-dispose!
			base.Dispose(disposing);
		}
		
		#endregion
		
		#region ISupportInitialize Members
		/// <summary>
		/// Signals the object that initialization is starting.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			ThrowExceptionIfDisposed();
			return;
		}
		
		/// <summary>
		/// Signals the object that initialization is complete.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			ThrowExceptionIfDisposed();
			// Designer-generated code calls EndInit after all bindings are deserialized, so
			// connecting here sees the complete collection. The DesignMode check keeps the
			// designer surface from opening connections.
			if (!DesignMode && _autoConnect)
			{
				Connect();
			}
			return;
		}
		#endregion
		
		#region IListSource Members
		
		/// <summary>
		/// Gets a value indicating whether the collection is a collection of
		/// <see cref="IList" /> objects. <b>False</b> will always be returned.
		/// </summary>
		/// <value><b>False</b></value>
		bool IListSource.ContainsListCollection
		{
			get
			{
				ThrowExceptionIfDisposed();
				// False makes data binding treat the returned list as rows rather than as a list
				// of lists.
				return false;
			}
		}
		
		/// <summary>
		/// Returns the collection of bindings as a <see cref="IList"/> object.
		/// </summary>
		IList IListSource.GetList()
		{
			ThrowExceptionIfDisposed();
			// The same wrapper instance is returned every time, so all controls bound to this
			// component share its change notifications.
			return _bindingList;
		}
		
		#endregion
		
		#region Events
		
		/// <summary>
		/// Occurs when the data of any DataSocket binding in the bindings collection is updated.
		/// </summary>
		[Description("Occurs when the data of any DataSocket binding in the bindings collection is updated.")]
		[Category("Behavior")]
		public event BindingDataUpdatedEventHandler BindingDataUpdated
		{
			add
			{
				ThrowExceptionIfDisposed();
				lock (this)
				{
					// Handlers are stored in the component's Events list under the static key
					// instead of in a delegate field.
					Events.AddHandler(BindingDataUpdatedEventKey, value);
				}
			}
			remove
			{
				ThrowExceptionIfDisposed();
				lock (this)
				{
				    Events.RemoveHandler(BindingDataUpdatedEventKey, value);
				}
			}
		}
		
		
		/// <summary>
		/// Occurs when the connection status of any DataSocket binding in the bindings collection is updated.
		/// </summary>
		[Description("Occurs when the connection status of any DataSocket binding in the bindings collection is updated.")]
		[Category("Behavior")]
		public event BindingStatusUpdatedEventHandler BindingStatusUpdated
		{
			add
			{
				ThrowExceptionIfDisposed();
				lock (this)
				{
					Events.AddHandler(BindingStatusUpdatedEventKey, value);
				}
			}
			remove
			{
				ThrowExceptionIfDisposed();
				lock (this)
				{
					Events.RemoveHandler(BindingStatusUpdatedEventKey, value);
				}
			}
		}
		
		#endregion
		
		#region Public Properties
		
		/// <summary>
		/// Gets and sets a value indicating whether to automatically
		/// connect any bindings in the bindings collection to their
		/// associated data sources or data targets when the form loads.
		/// Setting <b>AutoConnect</b> to <b>false</b> instructs this
		/// object to wait until the binding is connected using a method
		/// such as <see cref="DataSocketSource.Connect()"/> or
		/// <see cref="DataSocketBinding.Connect()"/>.
		/// </summary>
		[DefaultValue(true)]
		[Description("Automatically connect all bindings in the bindings collection to associated data sources or targets when the form loads.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Category("Design")]
		public bool AutoConnect
		{
			get
			{
				ThrowExceptionIfDisposed();
				return _autoConnect;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The field is read only in EndInit, so changing it after initialization neither
				// connects nor disconnects anything.
				_autoConnect = value;
			}
		}
		
		
		/// <summary>
		/// Gets the DataSocket binding collection.
		/// </summary>
		/// <remarks>
		/// This property is thread safe but calling its members may not be
		/// thread safe.
		/// </remarks>
		[Description("The DataSocket binding collection object.")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public DataSocketBindingCollection Bindings
		{
			get
			{
				ThrowExceptionIfDisposed();
				return _bindings;
			}
		}
		
		#endregion
		
		#region Public Methods  
		
		/// <summary>
		/// Connects all bindings with their data sources or data targets.
		/// </summary>
		/// <remarks>
		/// This method will connect each binding by calling the
		/// <see cref="DataSocketBinding.Connect()"/> method on each binding.
		/// </remarks>
		public void Connect()
		{
			ThrowExceptionIfDisposed();
			// The bindings are visited in collection order. An exception from one binding stops
			// the loop, and later bindings are not connected. An empty collection does nothing.
			foreach(DataSocketBinding binding in this.Bindings)
			{
				binding.Connect();
			}
		}
		
		/// <summary>
		/// Disconnects all bindings from their data sources or data targets.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This method will disconnect each binding in the <b>Bindings</b>
		/// collection by calling the <see cref="DataSocketBinding.Disconnect()"/>
		/// method on each binding.
		/// </para>
		///<para>
		/// This call does not dispose the component.
		///</para>
		/// </remarks>
		public void Disconnect()
		{
			ThrowExceptionIfDisposed();
			// As with Connect, an exception from one binding leaves the later bindings connected.
			foreach(DataSocketBinding binding in this.Bindings)
			{
				binding.Disconnect();
			}
		}
		
		
		/// <summary>
		/// Update the data for all bindings in the bindings collection.
		/// </summary>
		/// <remarks>
		/// This method will update data on each binding by calling the
		/// <see cref="DataSocketBinding.Update()"/> method on each
		/// binding.
		/// </remarks>
		public void Update()
		{
			ThrowExceptionIfDisposed();
			// As with Connect, an exception from one binding skips the update of the later
			// bindings.
			foreach(DataSocketBinding binding in this.Bindings)
			{
				binding.Update();
			}
		}
		
		#endregion
		
		#region Protected Event Raisers
		/// <summary>
		/// Raises the BindingDataUpdated event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="BindingDataUpdatedEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnBindingDataUpdated(BindingDataUpdatedEventArgs e)
		{
			RaiseEvent(BindingDataUpdatedEventKey, e);
		}

		/// <summary>
		/// Raises the BindingStatusUpdated event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="BindingStatusUpdatedEventArgs"/> that contains
		/// the event data.
		/// </param>
		protected virtual void OnBindingStatusUpdated(BindingStatusUpdatedEventArgs e)
		{
			RaiseEvent(BindingStatusUpdatedEventKey, e);
		}
		#endregion
		
		#region Event Handlers
		
		/// <summary>
		/// Events are forwarded through the virtual raiser so that subclass overrides see updates
		/// from every binding.
		/// </summary>
		private void HandleBindingDataUpdated(object sender, BindingDataUpdatedEventArgs e)
		{
			OnBindingDataUpdated(e);
		}
		
		private void HandleBindingStatusUpdated(object sender, BindingStatusUpdatedEventArgs e)
		{
			OnBindingStatusUpdated(e);
		}
		
		#endregion
		
		#region Static Fields
		
		/// <summary>
		/// The keys are compared by identity in the Events list. Each event therefore needs its own
		/// instance, shared across all components of this class.
		/// </summary>
		private static readonly object BindingDataUpdatedEventKey = new object();
		private static readonly object BindingStatusUpdatedEventKey = new object();
		
		#endregion
		
		#region <private>
		
		private void InitializeInstanceFields()
		{
			// Must stay equal to the DefaultValue(true) attribute. The designer omits serializing
			// values that match the attribute, so a mismatch would change the loaded value.
			_autoConnect = true;
			_bindings = new DataSocketBindingCollection();
			_bindings.BindingDataUpdated += HandleBindingDataUpdated;
			_bindings.BindingStatusUpdated += HandleBindingStatusUpdated;
			// The list wrapper subscribes to the same collection's BindingDataUpdated. One data
			// update therefore raises both this component's BindingDataUpdated and the wrapper's
			// ListChanged.
			_bindingList = new BindingList(_bindings);
		}
		
		bool _autoConnect;
		DataSocketBindingCollection _bindings;
		BindingList _bindingList;
		
		#region <internal type definitions>
		
		/// <summary>
		/// A class that provides a list of <see cref="BindingListView"/>
		/// such that the properties of a data source or target is exposed as
		/// a property.
		/// </summary>
		internal class BindingList : ITypedList, IBindingList
		{
			#region Constructor
			
			public BindingList(DataSocketBindingCollection bindings)
			{
				_bindings = bindings;
				_list = new BindingListView(_bindings);
				_bindings.BindingDataUpdated += HandleBindingDataUpdated;
			}
			
			private void HandleBindingDataUpdated(object sender,
				BindingDataUpdatedEventArgs e)
			{
				if (_listChangedHandler != null)
				{
					// The list has exactly one row, the view at index 0. Any binding's data update
					// is reported as a change to that row, so bound controls re-read all binding
					// values.
					_listChangedHandler(this, new ListChangedEventArgs(ListChangedType.ItemChanged, 0));
				}
			}
			
			#endregion
			
			#region Protected Members
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public BindingListView this[int index]
			{
				get
				{
					// The index is ignored, and every index returns the single view.
					return _list;
				}
				set
				{
					throw ExceptionBuilderBase.NotSupported();
				}
			}
			
			/// <summary>
			/// Not supported.
			/// </summary>
			void IList.Clear()
			{
				throw ExceptionBuilderBase.NotSupported();
			}
			
			/// <summary>
			/// Not supported.
			/// </summary>
			int IList.Add(object item)
			{
				throw ExceptionBuilderBase.NotSupported();
			}
			
			/// <summary>
			/// Gets the number of elements contained in the Collection. 
			/// </summary>
			int ICollection.Count
			{
				get
				{
					// Always 1, even when the collection holds no bindings. The single row then
					// has no properties.
					return 1;
				}
			}
			
			/// <summary>
			/// Determines whether a view is in the Collection.
			/// </summary>
			bool IList.Contains(object item)
			{
				// Only the exact view instance held by this list counts as contained.
				return object.ReferenceEquals(_list, item);
			}
			
			/// <summary>
			/// Copies the Collection to an Array, starting at a particular Array index.
			/// </summary>
			void ICollection.CopyTo(Array array, int index)
			{
				array.SetValue(_list, index);
			}
			
			/// <summary>
			/// Determines the index of a specific item in the Collection.
			/// </summary>
			int IList.IndexOf(object item)
			{
				if (object.ReferenceEquals(item, _list))
				{
					return 0;
				}
				return -1;
			}
			
			/// <summary>
			/// Not supported.
			/// </summary>
			void IList.Insert(int index, object view)
			{
				throw ExceptionBuilderBase.NotSupported();
			}
			
			/// <summary>
			/// Gets a value indicating whether access to the Collection is synchronized (thread-safe).
			/// </summary>
			bool ICollection.IsSynchronized
			{
				get
				{
					return false;
				}
			}

			object IList.this[int index]
			{
				
				// The index is ignored here as well, matching the typed indexer.
				get
				{
					return _list;
				}
				
				set
				{
					throw ExceptionBuilderBase.NotSupported();
				}
			}
			
			
			/// <summary>
			/// Gets a value indicating whether the Collection has a fixed size. 
			/// </summary>
			bool IList.IsFixedSize
			{
				get
				{
					// Fixed size and read-only because the single row is the view and cannot be
					// replaced, added or removed.
					return true;
				}
			}
			
			/// <summary>
			/// Gets a value indicating whether the Collection is read-only. 
			/// </summary>
			bool IList.IsReadOnly
			{
				get
				{
					return true;
				}
			}
			
			/// <summary>
			/// Gets an object that can be used to synchronize access to the Collection.
			/// </summary>
			object ICollection.SyncRoot
			{
				get
				{
					return this;
				}
			}
			
			IEnumerator IEnumerable.GetEnumerator()
			{
				// since this is just a single item, we'll just copy it,
				// this will also make it thread safe
				BindingListView[] temp = new BindingListView[1];
				((ICollection) this).CopyTo(temp, 0);
				return temp.GetEnumerator();
			}
			
			/// <summary>
			/// Not supported.
			/// </summary>
			void IList.Remove(object item)
			{
				throw ExceptionBuilderBase.NotSupported();
			}
			
			/// <summary>
			/// Not supported.
			/// </summary>
			void IList.RemoveAt(int index)
			{
				throw ExceptionBuilderBase.NotSupported();
			}
			
			/// <summary>
			/// Returns the properties that are available for binding.
			/// </summary>
			PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
			{
				// listAccessors is ignored because the list has no nested lists. The bindable
				// properties are always those of the single view.
				return ((ICustomTypeDescriptor)_list).GetProperties();
			}
			
			/// <summary>
			/// Returns the name of the component being bound.
			/// </summary>
			string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
			{
				// The list name is the DataSocketBinding type name, not any binding's own name.
				return typeof(DataSocketBinding).Name;
			}
			
			/// <summary>
			/// Always return false, binding list cannot be edited.
			/// </summary>
			bool IBindingList.AllowEdit
			{
				get
				{
					return false;
				}
			}
			
			/// <summary>
			/// Always return false, binding list cannot have new objects added.
			/// </summary>
			bool IBindingList.AllowNew
			{
				get
				{
					return false;
				}
			}
			
			/// <summary>
			/// Always return false, binding list cannot be removed.
			/// </summary>
			bool IBindingList.AllowRemove
			{
				get
				{
					return false;
				}
			}
			
			/// <summary>
			/// Not Supported.
			/// </summary>
			bool IBindingList.IsSorted
			{
				get
				{
					throw ExceptionBuilderBase.NotSupported();
				}
			}
			
			/// <summary>
			/// Not Supported.
			/// </summary>
			ListSortDirection IBindingList.SortDirection
			{
				get
				{
					throw ExceptionBuilderBase.NotSupported();
				}
			}
			
			/// <summary>
			/// Not Supported.
			/// </summary>
			PropertyDescriptor IBindingList.SortProperty
			{
				get
				{
					throw ExceptionBuilderBase.NotSupported();
				}
			}
			
			/// <summary>
			/// Always return true, the <see cref="IBindingList.ListChanged" /> event is
			/// fired when the data of a binding is updated.
			/// </summary>
			bool IBindingList.SupportsChangeNotification
			{
				get
				{
					// True because ListChanged is raised for every binding data update.
					return true;
				}
			}
			
			/// <summary>
			/// Not Supported.
			/// </summary>
			bool IBindingList.SupportsSearching
			{
				get
				{
					return false;
				}
			}
			
			/// <summary>
			/// Not Supported.
			/// </summary>
			bool IBindingList.SupportsSorting
			{
				get
				{
					return false;
				}
			}

			void IBindingList.AddIndex(PropertyDescriptor property)
			{
			}

			/// <summary>
			/// Not Supported.
			/// </summary>
			object IBindingList.AddNew()
			{
				throw ExceptionBuilderBase.NotSupported();
			}
			
			void IBindingList.ApplySort(PropertyDescriptor property,
				ListSortDirection direction)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			/// <summary>
			/// Not Supported.
			/// </summary>
			int IBindingList.Find(PropertyDescriptor property, object key)
			{
				throw ExceptionBuilderBase.NotSupported();
			}
			
			void IBindingList.RemoveIndex(PropertyDescriptor property)
			{
			}

			/// <summary>
			/// Not Supported.
			/// </summary>
			void IBindingList.RemoveSort()
			{
				throw ExceptionBuilderBase.NotSupported();
			}
			
			/// <summary>
			/// Occurs when the data in the list has changed.
			/// </summary>
			event ListChangedEventHandler IBindingList.ListChanged
			{
				add
				{
					// Subscription is serialized on this wrapper instance.
					lock (this)
					{
						_listChangedHandler += value;
					}
				}

				remove
				{
					lock (this)
					{
						_listChangedHandler -= value;
					}
				}
			}
			#endregion

			#region Private Members
			private DataSocketBindingCollection _bindings;
			private ListChangedEventHandler _listChangedHandler;
			private BindingListView _list;
			#endregion

			/// <summary>
			/// Exposes the bindings of a collection as properties.
			/// </summary>
			[TypeConverter(typeof(DataSocketSourceViewConverter))]
			internal class BindingListView : ICustomTypeDescriptor
			{
				#region Constructor
				/// <summary>
				/// Initializes a new instance of the <see cref="BindingListView"/> class.
				/// </summary>
				public BindingListView(DataSocketBindingCollection firstBinding)
				{
					_bindings = firstBinding;
					// Keeps the cached property set in step with additions, removals and changes
					// in the binding collection.
					_bindings.ListChanged += HandleBindingListChanged;
				}
				
				#endregion
				
				#region ICustomTypeDescriptor Members
				/// <summary>
				/// Returns a type converter for this type instance.
				/// </summary>
				TypeConverter ICustomTypeDescriptor.GetConverter()
				{
					// Passing true makes TypeDescriptor skip this ICustomTypeDescriptor
					// implementation. Without it, the lookup would call back into this method
					// without end. The converter comes from the TypeConverter attribute on the
					// class.
					return TypeDescriptor.GetConverter(this, true);
				}

				/// <summary>
				/// Returns an empty event collection because no events are exposed.
				/// </summary>
				EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
				{
					return EventDescriptorCollection.Empty;
				}

				/// <summary>
				/// Returns an empty event collection because no events are exposed.
				/// </summary>
				EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
				{
					return EventDescriptorCollection.Empty;
				}

				/// <summary>
				/// Returns null indicating a lack or support for components.
				/// </summary>
				string ICustomTypeDescriptor.GetComponentName()
				{
					return null;
				}
				
				/// <summary>
				/// Returns this binding list.
				/// </summary>
				object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
				{
					// The descriptors ignore the component argument, so the view itself is
					// reported as the owner.
					return this;
				}

				/// <summary>
				/// Returns empty attributes because we don't allow attributes for this binding class.
				/// </summary>
				AttributeCollection ICustomTypeDescriptor.GetAttributes()
				{
					return AttributeCollection.Empty;
				}
				
				/// <summary>
				/// Returns a property descriptor collection where each property is bound to an individual data source or data target.
				/// </summary>
				PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
				{
					return ((ICustomTypeDescriptor)this).GetProperties();
				}

				/// <summary>
				/// Returns a property descriptor collection where each property is bound to an individual data source or data target.
				/// </summary>
				PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
				{
					// The property set is built lazily on first request and cached. It is rebuilt
					// only when the collection raises ListChanged.
					if (_descriptorCollection == null)
					{
						UpdateCollection();
					}
					return _descriptorCollection;
				}
				
				/// <summary>
				/// Not Supported.
				/// </summary>
				object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
				{
					return null;
				}
				
				/// <summary>
				/// Not Supported.
				/// </summary>
				PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
				{
					return null;
				}
				
				/// <summary>
				/// Not Supported.
				/// </summary>
				EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
				{
					return null;
				}

				/// <summary>
				/// Not Supported.
				/// </summary>
				string ICustomTypeDescriptor.GetClassName()
				{
					return null;
				}
				#endregion
				
				#region Private Methods
				private void UpdateCollection()
				{
					// Rebuilt from scratch with one descriptor per binding, in collection order.
					// An empty collection yields an empty set.
					_descriptorCollection = new PropertyDescriptorCollection(null);
					foreach (DataSocketBinding initialBinding in _bindings)
					{
						_descriptorCollection.Add(new PropertyDescriptorView(initialBinding));
					}
				}
				
				/// <summary>
				/// Handle events when the list of bindings changes.
				/// </summary>
				private void HandleBindingListChanged(object sender, ListChangedEventArgs e)
				{
					UpdateCollection();
				}
				#endregion

				#region <private>
				DataSocketBindingCollection _bindings;
				PropertyDescriptorCollection _descriptorCollection;
				#endregion
			}

			/// <summary>
			/// A type descriptor to represent each binding as a property
			/// </summary>
			private class PropertyDescriptorView : PropertyDescriptor
			{
				/// <summary>
				/// A single marker instance is shared by all descriptors for every disconnected
				/// binding.
				/// </summary>
				private static readonly IConvertible BindingIsDisconnected = new DisconnectedBindingValueMarker();

				/// <summary>
				/// The base descriptor takes the binding's name at construction, while the Name
				/// override reads the current name on each call.
				/// </summary>
				public PropertyDescriptorView(DataSocketBinding binding)
					: base(binding.Name, null)
				{
					_binding = binding;
				}

				public override bool IsReadOnly
				{
					get
					{
						return false;
					}
				}

				public override Type ComponentType
				{
					get
					{
						// report the list view type as the containing type
						return typeof(BindingListView);
					}
				}

				public override string Name
				{
					get
					{
						return _binding.Name;
					}
				}

				public override Type PropertyType
				{
					get
					{
						// return the type of the data
						return typeof(object);
					}
				}

				public override bool CanResetValue(object component)
				{
					return false;
				}

				public override Object GetValue(object component)
				{
					// A disconnected binding yields the shared marker, not null and not a read of
					// Data, so bound controls still receive a convertible value.
					if (!_binding.IsConnected)
					{
						return BindingIsDisconnected;
					}else
					{
						return _binding.Data.Value;
					}
				}

				public override void ResetValue(object component)
				{}

				public override void SetValue(object component, object value)
				{
					// Only the write-capable access modes pass the value to the binding's data.
					// For every other mode the value is dropped without an exception, so a control
					// edit on a read-only binding is ignored.
					switch (_binding.AccessMode)
					{
						case AccessMode.Write:
						case AccessMode.ReadWriteAutoUpdate:
						case AccessMode.WriteAutoUpdate:
							_binding.Data.Value = value;
							break;
						default:
							return;
					}
				}

				public override bool ShouldSerializeValue(object component)
				{
					// Returning false keeps the designer from writing live binding values into the
					// form's generated code.
					return false;
				}

				private DataSocketBinding _binding;
				
				/// <summary>
				/// Stands in as the value of a disconnected binding. Each ToXxx call returns
				/// whatever DataSocketData.ValueProxy.GetTypeDefaultInstance gives for that target
				/// type, so a conversion to a primitive target yields a value instead of failing.
				/// Each cast unboxes, so GetTypeDefaultInstance must return a boxed value of exactly the
				/// requested type, or the cast throws InvalidCastException.
				/// </summary>
				private class DisconnectedBindingValueMarker : IConvertible
				{
					public ulong ToUInt64(IFormatProvider provider)
					{
						return (ulong)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(ulong));
					}

					public sbyte ToSByte(IFormatProvider provider)
					{
						return (sbyte)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(sbyte));
					}

					public double ToDouble(IFormatProvider provider)
					{
						return (double)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(double));
					}

					public DateTime ToDateTime(IFormatProvider provider)
					{
						return (DateTime)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(DateTime));
					}

					public float ToSingle(IFormatProvider provider)
					{
						return (float)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(float));
					}

					public bool ToBoolean(IFormatProvider provider)
					{
						return (bool)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(bool));
					}

					public int ToInt32(IFormatProvider provider)
					{
						return (int)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(int));
					}

					public ushort ToUInt16(IFormatProvider provider)
					{
						return (ushort)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(ushort));
					}

					public short ToInt16(IFormatProvider provider)
					{
						return (short)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(short));
					}

					public string ToString(IFormatProvider provider)
					{
						return (string)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(string));
					}

					public byte ToByte(IFormatProvider provider)
					{
						return (byte)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(byte));
					}

					public char ToChar(IFormatProvider provider)
					{
						return (char)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(char));
					}

					public long ToInt64(IFormatProvider provider)
					{
						return (long)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(long));
					}

					public TypeCode GetTypeCode()
					{
						// Reports DBNull as the type code, which matches what ToType returns for
						// other targets.
						return TypeCode.DBNull;
					}

					public decimal ToDecimal(IFormatProvider provider)
					{
						return (decimal)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(decimal));
					}

					/// <summary>
					/// Conversions to any type without its own ToXxx method end here and yield
					/// DBNull.Value.
					/// </summary>
					public object ToType(Type conversionType, IFormatProvider provider)
					{
						return DBNull.Value;
					}

					public uint ToUInt32(IFormatProvider provider)
					{
						return (uint)DataSocketData.ValueProxy.GetTypeDefaultInstance(typeof(uint));
					}
				}
			}
		}
		#endregion
		#endregion
	}
}
