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
	internal sealed class DesignUtility
	{
		/// <summary>
		/// Private so the class is never instantiated; every member is static.
		/// </summary>
		private DesignUtility()
		{
		} // Constructor


		#region Public Static Members
		
		#region GetDesignModePreviewBounds
		
		/// <summary>
		/// Returns the size of the preview visible when editing a surface in design mode.
		/// </summary>
		/// <param name="source">The object from which to get the preview window bounds.</param>
		/// <param name="bounds">The specified bounds.</param>
		/// <returns>The size of the preview visible when editing a surface in design mode.</returns>
		public static System.Drawing.Rectangle GetDesignModePreviewBounds(object source, System.Drawing.Rectangle bounds)
		{
			// Starts as the given bounds, so they come back unchanged when no provider or info
			// service is found.
			System.Drawing.Rectangle result = bounds;

			// Get the provider from the passed in object
			System.IServiceProvider serviceProvider = source as System.IServiceProvider;
			if (serviceProvider != null)
			{
				// Get the info provider from the service provider
				IDesignModeInfoProvider designModeInfoProvider = serviceProvider.GetService(typeof(IDesignModeInfoProvider)) as IDesignModeInfoProvider;
				if (designModeInfoProvider != null)
				{
					// Finally, get the bounds from the provider
					result = designModeInfoProvider.GetDesignModePreviewBounds(bounds);
				}
			}

			return result;
		} // GetDesignModePreviewBounds

		#endregion

		#region GetContextInstance

		/// <summary>
		/// Returns the context of the editor.
		/// </summary>
		/// <param name="value">The value to retrieve the context from.</param>
		/// <returns>Returns the object instance that is selected.</returns>
		public static object GetContextObject(object value)
		{
			// A non-array value, an empty array and null all come back unchanged.
			object result = value;

			System.Array arrayValue = result as System.Array;
			if (arrayValue != null && arrayValue.Length > 0)
			{
				// Only the first element counts; a multi-selection reports its first selected
				// object.
				result = arrayValue.GetValue(0);
			}

			return result;
		}// GetContextObject
		
		#endregion

		#region CreateSiteProxy

		/// <summary>
		/// Creates an
		/// <see cref="System.ComponentModel.ISite" />
		/// proxy.
		/// </summary>
		/// <param name="component">The component associated with the site.</param>
		/// <param name="site">The site to proxy for.</param>
		/// <returns>The proxy generated.</returns>
		public static System.ComponentModel.ISite CreateSiteProxy(System.ComponentModel.IComponent component, System.ComponentModel.ISite site)
		{
			// The proxy forwards services and container to the wrapped site but keeps its own name
			// and always reports design mode.
			return new DesignUtility.DynamicComponentSiteProxy(component, site);
		} // CreateSiteProxy

		/// <summary>
		/// Defines a dynamic site proxy.
		/// </summary>
		private class DynamicComponentSiteProxy : System.ComponentModel.ISite
		{
			private System.ComponentModel.IComponent _component;
			private System.ComponentModel.ISite _site;
			private string _name;

			/// <summary>
			/// Stores the values for the site.
			/// </summary>
			/// <param name="component">The component associated with the site.</param>
			/// <param name="site">The site to proxy for.</param>
			public DynamicComponentSiteProxy(System.ComponentModel.IComponent component, System.ComponentModel.ISite site)
			{
				_component = component;
				_site = site;
				// Each proxy gets a fresh name of "__" plus a 32-digit hex GUID, so two proxies
				// over the same site never share a name.
				_name = string.Format(System.Globalization.CultureInfo.InvariantCulture, "__{0}", System.Guid.NewGuid().ToString("N"));
			} // Constructor

			/// <summary>
			/// Returns the component associated with the site.
			/// </summary>
			/// <value>The component associated with the site.</value>
			public System.ComponentModel.IComponent Component
			{
				get
				{
					return _component;
				}
			} // Component

			/// <summary>
			/// Returns the container associated with the site.
			/// </summary>
			/// <value>The container associated with the site.</value>
			public System.ComponentModel.IContainer Container
			{
				get
				{
					// A null site is allowed; the proxy then has no container and no services.
					if (_site == null)
					{
						return null;
					}

					return _site.Container;
				}
			} // Container

			/// <summary>
			/// Indicates whether the component is in design mode.
			/// </summary>
			/// <value>
			/// <see langword="true" />
			/// as this proxy is for design mode.
			/// </value>
			public bool DesignMode
			{
				get
				{
					// Always true, whatever the wrapped site reports.
					return true;
				}
			} // DesignMode

			/// <summary>
			/// Gets or sets the name of the component associated with the site.
			/// </summary>
			/// <value>The name of the component associated with the site.</value>
			public string Name
			{
				get
				{
					return _name;
				}

				// Setting the name is ignored, so the generated name stays fixed for the life of
				// the proxy.
				set
				{
					// Do nothing.
				}
			} // Name

			/// <summary>
			/// Gets the requested service type.
			/// </summary>
			/// <param name="serviceType">The requested service type.</param>
			/// <returns>
			/// An object that implements <paramref name="serviceType">the requested service type</paramref> or
			/// <see langword="null" />
			/// if the object doesn't implement the requested service type.
			/// </returns>
			public object GetService(System.Type serviceType)
			{
				if (_site == null)
				{
					return null;
				}

				return _site.GetService(serviceType);
			} // GetService
		} // DynamicComponentSiteProxy

		#endregion

		#region GetCollectionItemType

		/// <summary>
		/// Returns the type of objects that are in the collection.
		/// </summary>
		/// <param name="collection">The collection to search.</param>
		/// <returns>Returns the type of the collection's indexer or 
		/// <see langword="System.Object" />
		/// if there is no indexer.
		/// </returns>
		public static System.Type GetCollectionItemType(System.Collections.IList collection)
		{			
			// Default to System.Object if we can't find the type
			System.Type result = typeof(object);
			
			// Looks up the indexer through reflection by its default name "Item". A type with more
			// than one indexer makes GetProperty throw AmbiguousMatchException instead of
			// returning null.
			System.Reflection.PropertyInfo propertyInfo = collection.GetType().GetProperty("Item");
			if (propertyInfo != null)
			{
				result = propertyInfo.PropertyType;
			}
			
			return result;
		} // GetCollectionItemType

		#endregion

		#region LaunchEditor

		/// <summary>
		/// If possible, launches the editor for the collection items.
		/// </summary>
		/// <param name="component">The component to launch the editor for.</param>
		/// <param name="propertyName">The name of the collection to launch the editor for.</param>
		public static void LaunchEditor(System.ComponentModel.IComponent component, string propertyName)
		{
			// Returns without doing anything when the name matches no property, when the property
			// has no editor, or when the editor is not modal.
			System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(component)[propertyName];
			if (propertyDescriptor != null)
			{
				System.Drawing.Design.UITypeEditor editor = propertyDescriptor.GetEditor(typeof(System.Drawing.Design.UITypeEditor)) as System.Drawing.Design.UITypeEditor;
				if (editor != null)
				{
					// The same proxy is passed as both context and service provider, so the editor
					// gets its dialog service from this proxy.
					DesignUtility.TypeDescriptorContextProxy context = new DesignUtility.TypeDescriptorContextProxy(component, propertyDescriptor);
					System.Drawing.Design.UITypeEditorEditStyle editStyle = editor.GetEditStyle(context);
					if (editStyle == System.Drawing.Design.UITypeEditorEditStyle.Modal)
					{
						object value = propertyDescriptor.GetValue(component);
						object newValue = editor.EditValue(context, context, value);
						// Collections are edited in place by their editor, and read-only
						// properties cannot be set, so in both cases the returned value is not
						// written back.
						if (!propertyDescriptor.IsReadOnly && !typeof(System.Collections.ICollection).IsAssignableFrom(propertyDescriptor.PropertyType))
						{
							propertyDescriptor.SetValue(component, newValue);
						}
					}
				}
			}
		} // LaunchEditor

		/// <summary>
		/// Implements the TypeDescriptorContext proxy.
		/// </summary>
		private class TypeDescriptorContextProxy : System.ComponentModel.ITypeDescriptorContext, System.Windows.Forms.Design.IWindowsFormsEditorService
		{
			System.ComponentModel.IComponent _component;
			System.ComponentModel.PropertyDescriptor _propertyDescriptor;
			System.ComponentModel.Design.IComponentChangeService _componentChangeService;

			/// <summary>
			/// Stores the values for the context proxy instance.
			/// </summary>
			/// <param name="component">The component to proxy for.</param>
			/// <param name="propertyDescriptor">The type descriptor information to proxy for.</param>
			public TypeDescriptorContextProxy(System.ComponentModel.IComponent component, System.ComponentModel.PropertyDescriptor propertyDescriptor)
			{
				_component = component;
				_propertyDescriptor = propertyDescriptor;
			} // TypeDescriptorContextProxy

			/// <summary>
			/// Gets a service container used to hold services for the 
			/// <see cref="System.ComponentModel.ITypeDescriptorContext" />.
			/// </summary>
			/// <param name="serviceType">The type of service to retrieve.</param>
			/// <returns>
			/// Returns an instance of the service if it is available, or 
			/// <see langword="null" />
			/// if the service is not available.
			/// </returns>
			public object GetService(System.Type serviceType)
			{
				object result = null;
				// The editor service is always answered by the proxy itself; every other request
				// goes to the component's site, or gets null when it has none.
				if (serviceType == typeof(System.Windows.Forms.Design.IWindowsFormsEditorService))
				{
					result = this;
				}
				else if (_component.Site != null)
				{
					result = _component.Site.GetService(serviceType);
				}
				return result;
			} // GetService

			/// <summary>
			/// Gets the container representing this 
			/// <see cref="System.ComponentModel.ITypeDescriptorContext" />.
			/// </summary>
			/// <value>
			/// Returns an <see cref="System.ComponentModel.IContainer" /> object that represents this 
			/// <see cref="System.ComponentModel.ITypeDescriptorContext" />.
			/// </value>
			public System.ComponentModel.IContainer Container
			{
				get
				{
					System.ComponentModel.IContainer result = null;
					if (_component.Site != null)
					{
						result = _component.Site.Container;
					}
					return result;
				}
			} // Container

			/// <summary>
			/// Gets the object that is connected with this 
			/// <see cref="System.ComponentModel.ITypeDescriptorContext" />.
			/// </summary>
			/// <value>
			/// Returns the object that is connected with this type descriptor request. This method 
			/// returns <see langword="null" /> if there is no object connected with this 
			/// <see cref="System.ComponentModel.ITypeDescriptorContext" />.
			/// </value>
			public object Instance
			{
				get
				{
					return _component;
				}
			} // Instance

			/// <summary>
			/// Gets the
			/// <see cref="System.ComponentModel.PropertyDescriptor" />
			/// that describes the specific property.
			/// </summary>
			/// <value>A <see cref="System.ComponentModel.PropertyDescriptor" />
			/// that describes the specific property.</value>
			public System.ComponentModel.PropertyDescriptor PropertyDescriptor
			{
				get
				{
					return _propertyDescriptor;
				}
			} // PropertyDescriptor

			/// <summary>
			/// Notifies
			/// <see cref="System.ComponentModel.Design.IComponentChangeService" />
			/// that the object is about to be modified.
			/// </summary>
			/// <returns>
			/// <see langword="true" />
			/// if it is OK to change the component; otherwise, 
			/// <see langword="false" />.
			/// </returns>
			public bool OnComponentChanging()
			{
				bool result = true;
				try
				{
					ComponentChangeService.OnComponentChanging(Instance, PropertyDescriptor);
				}
				catch (System.ComponentModel.Design.CheckoutException exception)
				{
					// Only the shared Canceled instance, which means the user refused the
					// checkout, becomes a false result; any other checkout failure is rethrown.
					if (System.ComponentModel.Design.CheckoutException.Canceled == exception)
					{
						result = false;
					}
					else
					{
						throw;
					}
				}
				
				return result;
			} // OnComponentChanging

			/// <summary>
			/// Notifies
			/// <see cref="System.ComponentModel.Design.IComponentChangeService" />
			/// that the object has been modified.
			/// </summary>
			public void OnComponentChanged()
			{
				// Old and new values are passed as null; listeners learn only that this member
				// changed.
				ComponentChangeService.OnComponentChanged(Instance, PropertyDescriptor, null, null);
			} // OnComponentChanged
		
			/// <summary>
			/// Gets the 
			/// <see cref="System.ComponentModel.Design.IComponentChangeService" />
			/// </summary>
			private System.ComponentModel.Design.IComponentChangeService ComponentChangeService
			{
				get
				{
					// Looked up once on first use and then cached. A null result is not cached, so
					// the lookup runs again next time, and callers then fail with a
					// NullReferenceException.
					if (_componentChangeService == null)
					{
						_componentChangeService = this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
					}
					return _componentChangeService;
				}
			} // ComponentChangeService

			#region IWindowsFormsEditorService Members
			
			/// <summary>
			/// Closes any previously opened drop-down control area.
			/// </summary>
			public void CloseDropDown()
			{
				// since we are always a modal dialog, we don't need to do anything here.
			} // CloseDropDown
			
			/// <summary>
			/// Creates a modeless drop-down area on the Properties window, and hosts a specified Windows 
			/// Forms 
			/// <see cref="System.Windows.Forms.Control" /> within it.
			/// </summary>
			/// <param name="control">The <see cref="System.Windows.Forms.Control" /> to place within the drop-down.</param>
			public void DropDownControl(System.Windows.Forms.Control control)
			{
			} // DropDownControl
			
			/// <summary>
			/// Displays the specified form as a dialog box with a default owner.
			/// </summary>
			/// <param name="dialog">The <see cref="System.Windows.Forms.Form" /> to show.</param>
			/// <returns>A 
			/// <see cref="System.Windows.Forms.DialogResult" /> 
			/// that represents the result of the dialog box.
			/// </returns>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.Analyzers", "NI1900:ExceptionTypesShouldUseExceptionBuilder", Justification = "We are using ExceptionBuilder")]
			public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form dialog)
			{
				if (dialog == null)
				{
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("dialog");
				}

				System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.OK;
				System.Windows.Forms.Design.IUIService uiService = GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;
				// Focus is saved before the dialog opens and restored after it closes, so the
				// window that had focus gets it back.
				System.IntPtr focus = DesignWin32.GetFocus();
				if (uiService != null)
				{
					// The designer's UI service is preferred so the dialog gets the IDE as its
					// parent; without it the dialog opens with a default owner.
					result = uiService.ShowDialog(dialog);
				}
				else
				{
					result = dialog.ShowDialog();
				}
				if (focus != System.IntPtr.Zero)
				{
					DesignWin32.SetFocus(new System.Runtime.InteropServices.HandleRef(this, focus));
				}
				return result;
			} // ShowDialog

			#endregion
		} // TypeDescriptorContextProxy

		#endregion
		
		#region IsPropertyDeclaredInType

		/// <summary>
		/// Returns a value indicating whether the property was declared in the type.  This method
		/// is different than MemberDescriptor.IsInherited since it will also return false for
		/// an interface implementation.
		/// </summary>
		/// <param name="property">The property to check.</param>
		/// <param name="type">The type to check.</param>
		/// <returns><see langword="true" /> if the property was declared in the type, otherwise <see langword="false" />.</returns>
		public static bool IsPropertyDeclaredInType(System.ComponentModel.PropertyDescriptor property, System.Type type)
		{
			// Only public properties are compared, and only by name, ordinal and case-sensitive;
			// inherited public properties also count as a match.
			System.Reflection.PropertyInfo[] propertyInfos = type.GetProperties();
			foreach (System.Reflection.PropertyInfo info in propertyInfos)
			{
				if (string.Compare(info.Name, property.Name, System.StringComparison.Ordinal) == 0)
				{
					return true;
				}
			}

			return false;
		} // IsPropertyDeclaredInType
	
		#endregion
		
		#region IsPropertyDerivedFromType
		
		/// <summary>
		/// Returns a value indicating whether the properties' type derives from the specified
		/// <paramref name="baseType" />.
		/// </summary>
		/// <param name="propertyType">The type of the property.</param>
		/// <param name="baseType">The base type for which to check.</param>
		/// <returns>
		/// <see langword="true" /> if the <paramref name="propertyType" /> is derived from the 
		/// <paramref name="baseType" />, otherwise <see langword="false" />.
		/// </returns>
		public static bool IsPropertyDerivedFromType(System.Type propertyType, System.Type baseType)
		{
			// The recursion stops at object or at the null base type of an interface, so object is
			// never reported as a base. For example, (Button, Control) is true after walking
			// Button, ButtonBase, Control.
			if (propertyType == null || propertyType.Equals(typeof(object)))
			{
				return false;
			}

			// If the types match, we're good to go.
			if (propertyType.Equals(baseType))
			{
				return true;
			}
			
			return IsPropertyDerivedFromType(propertyType.BaseType, baseType);
		} // IsPropertyDerivedFromType
		
		#endregion

		#endregion

		#region Public Static Properties

		#region AutomaticallyUpdateAspProjects

		/// <summary>
		/// Read from the current user's hive, under the Visual Studio 10.0 path.
		/// </summary>
		private const string AutomaticallyUpdateAspProjectsPath = @"Software\Microsoft\VisualStudio\10.0\Measurement Studio\.NET Tools";
		private const string AutomaticallyUpdateAspProjectsValue = "Automatically Update ASP.NET Projects";

		/// <summary>
		/// Gets a value indicating whether ASP.NET projects should be automatically updated.
		/// </summary>
		public static bool AutomaticallyUpdateAspProjects
		{
			get
			{
				// The default value is true for compatibility
				bool result = true;
				// The key is opened read-only. A missing key, a value that is not a string, or
				// text that is not "True" or "False" (case-insensitive) all give the default of
				// true.
				using (Microsoft.Win32.RegistryKey rootKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AutomaticallyUpdateAspProjectsPath, false))
				{
					if (rootKey != null)
					{
						// Try to get the value and use it if it is a valid bool
						string keyValue = rootKey.GetValue(AutomaticallyUpdateAspProjectsValue) as string;
						bool isAutomaticallyUpdateAspProjects;
						if (keyValue != null && bool.TryParse(keyValue, out isAutomaticallyUpdateAspProjects))
						{
							result = isAutomaticallyUpdateAspProjects;
						}
					}
				}

				return result;
			}
		} // AutomaticallyUpdateAspProjects

		#endregion

		#endregion

 		#region Instance Lookup Members
		
		#region GetInstanceOfType

		/// <summary>
		/// Returns an object of the specified type, taken from the instance itself, its services
		/// or its designer action context.
		/// </summary>
		/// <param name="instance">The instance to get the object from.</param>
		/// <param name="type">The type of the requested object.</param>
		/// <returns>The object of the requested type, or <see langword="null" /> if none is found.</returns>
		public static object GetInstanceOfType(object instance, System.Type type)
		{
			object result = null;

			if (instance != null)
			{
				// Lookup order is: the instance itself, then a service of the requested type, then
				// the designer action context.
				if (type.IsInstanceOfType(instance))
				{
					result = instance;
				}
				else
				{
					System.IServiceProvider provider = instance as System.IServiceProvider;
					if (provider != null)
					{
						result = provider.GetService(type);
						if (result == null)
						{
							IDesignerActionContextService contextService = provider.GetService(typeof(IDesignerActionContextService)) as IDesignerActionContextService;
							if (contextService != null)
							{
								object[] context = contextService.Context;
								if (context != null && context.Length != 0)
								{
									// The loop does not stop at the first match, so the last
									// matching context entry wins.
									for (int index = 0; index < context.Length; ++index)
									{
										if (type.IsInstanceOfType(context[index]))
										{
											result = context[index];
										}
									}
								}
							}
						}
					}
				}
			}

			return result;
		} // GetInstanceOfType

		#endregion

		#endregion
	} // DesignUtility
} // NationalInstruments.Internal.Design
