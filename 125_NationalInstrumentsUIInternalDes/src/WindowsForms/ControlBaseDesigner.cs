using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using ToolStripItem = System.Windows.Forms.ToolStripItem;
using Padding = System.Windows.Forms.Padding;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	/// <summary>
	/// Base class for designers for native .NET UI objects.
	/// </summary>
	/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.ControlBaseDesigner()"]/*'/>
	internal class ControlBaseDesigner : ControlDesigner, IAutoFormatProvider, IServiceProvider, IDesignerActionServiceProvider, IToolStripProvider, IAutoFormatPropertiesService
	{
		#region Constructors

		/// <summary>
		/// Instantiates the component designer.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.ControlBaseDesigner()"]/*'/>
		public ControlBaseDesigner()
		{
			// These virtual properties are called from the constructor, so overrides must not
			// depend on state that the subclass constructor sets.
			if (SupportsAutoFormat)
			{
				Verbs.Add(new DesignerVerb("Auto Format ...", new EventHandler(OnAutoFormatClicked)));
			}
			
			if(SupportsToolStrip)
			{
				Verbs.Add(new DesignerVerb("Create ToolStrip",new EventHandler(OnCreateToolStripClick)));
			}
		}

		#endregion

		#region IComponentDesigner Interface

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.Initialize(IComponent)"]/*'/>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// The ComponentRemoving subscription is paired with the removal in Dispose. Both look
			// up the same change service.
			IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changeService != null)
			{
				changeService.ComponentRemoving += new System.ComponentModel.Design.
					ComponentEventHandler(OnComponentRemoving);
			}
			InitializeDesignerActionList();
		}

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.InitializeNewComponent(IDictionary)"]/*'/>
		public sealed override void InitializeNewComponent(IDictionary defaultValues)
		{
			// The order is action list, then the base initialization, then
			// InitializeNewComponentCore. Subclasses add default sub-objects in the core method,
			// after the control is fully initialized. The method is sealed to keep this order
			// fixed.
			InitializeDesignerActionList();
			base.InitializeNewComponent(defaultValues);
			InitializeNewComponentCore(defaultValues);
		}

		/// <summary>
		/// Initializes all of the actionlists used by an extending class. This is called from the following methods:
		/// <list type="bullet">
		/// <item>Initialize</item>
		/// <item>System.Windows.Forms.Design.ControlDesigner.InitializeNewComponent.</item>
		/// </list>
		/// </summary>
		protected virtual void InitializeDesignerActionList()
		{
		}

		#endregion

		#region ActionList

		/// <summary>
		/// Gets the action list collection.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				DesignerActionListCollection actionLists = new DesignerActionListCollection();
				actionLists.AddRange(GetDesignerActionList());
				return actionLists;
			}
		}

		/// <summary>
		///	Set of action list available
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.GetDesignerActionList"]/*' />
		protected virtual DesignerActionList[] GetDesignerActionList()
		{
			return new DesignerActionList[] {};
		}

		#endregion
		
		#region ToolStripItems
		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.SupportsToolStrip"]/*' />
		public virtual bool SupportsToolStrip
		{
			get
			{
				return false;
			}
		}
		
		private void OnCreateToolStripClick(object sender,EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			UIDesignUtility.CreateToolStrip(this,host);
		}
		#endregion ToolStripItems

		#region Method that help in constructing ToolStripItemEditors and Labels
		
		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.FormatPropertyName(string)"]/*'/>
		protected string FormatPropertyName(string propertyName)
		{
			return string.Format("{0}:", propertyName);
		}

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.FormatPropertyName(string,string)"]/*'/>
		protected string FormatPropertyName(string subObjectPropertyName, string propertyName)
		{
			return string.Format("{0} {1}:", subObjectPropertyName, propertyName);
		}
		#endregion Method that help in constructing ToolStripItemEditors and Labels

		#region AddToolStripItems

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.AddToolStripItems(IDesignerHost, ToolStrip)"]/*'/>
		public virtual void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip)
		{
		}

		#endregion

		#region InitializeNewComponentCore

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.InitializeNewComponentCore(IDictionary)"]/*'/>
		protected virtual void InitializeNewComponentCore(IDictionary defaultValues)
		{
		}

		#endregion

		#region AutoFormat
		
		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.SupportsAutoFormat"]/*'/>
		public virtual bool SupportsAutoFormat
		{
			get
			{
				return false;
			}
		}

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.CreateAutoFormatEditor"]/*'/>
		public virtual AutoFormatEditor CreateAutoFormatEditor()
		{
			return null;
		}
		#endregion
		
		#region GetExcludedResetProperties
		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.GetExcludedResetProperties"]/*' />
		public virtual PropertyDescriptorCollection GetExcludedResetProperties()
		{
			// These layout properties are not reset when a format is applied. The Add calls assume
			// every name exists; a missing name would add null.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(Control);
			PropertyDescriptorCollection ret = new PropertyDescriptorCollection(new PropertyDescriptor[0]);

			ret.Add(GetPropertyDescriptor(props,PropertyNameWidth));
			ret.Add(GetPropertyDescriptor(props,PropertyNameHeight));
			ret.Add(GetPropertyDescriptor(props,PropertyNameAnchor));
			ret.Add(GetPropertyDescriptor(props,PropertyNameDock));
			ret.Add(GetPropertyDescriptor(props,PropertyNameLocation));
			ret.Add(GetPropertyDescriptor(props,PropertyNameSize));
			return ret;
		}
		#endregion GetExcludedResetProperties

		#region AutoFormatProperties
		/// <summary>
		/// Returns a list of IComparable tuples pointing to the component's properties
		/// that can be used to compare against, modified, or copied when applying auto formats.
		/// </summary>
		/// <returns>A list of PropertyDescriptorTargetAggregates.</returns>
		/// <seealso cref="PropertyDescriptorTargetAggregate"/>
		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.GetAutoFormatProperties"]/*'/>
		public IList<PropertyDescriptorTargetAggregate> GetAutoFormatProperties()
		{
			// The list is built lazily, once, and cached. It is never rebuilt, so later property
			// changes on the control are not picked up.
			if (_autoFormatProperties == null)
			{
				_autoFormatProperties = new List<PropertyDescriptorTargetAggregate>();
				GenerateAutoFormatProperties();
			}
			
			return _autoFormatProperties;
		}
		
		/// <summary>
		/// Generate the argument list of properties that will be used by auto format processes, such
		///  as getting and setting from a <see cref="NationalInstruments.UI.AutoFormat"/> object.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.GenerateAutoFormatProperties"]/*'/>
		protected virtual void GenerateAutoFormatProperties()
		{
			GenerateAutoFormatAppearanceProperties(typeof(ControlBase));
		}

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.GenerateAutoFormatAppearanceProperties(Type)"]/*'/>
		protected void GenerateAutoFormatAppearanceProperties(Type typeObject)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Control);
			
			foreach (PropertyDescriptor descriptor in properties)
			{
				// Only display properties when they are defined in the type we are looking for...
				if (descriptor.Category.CompareTo("Appearance") == 0 && 
					DesignUtility.IsPropertyDeclaredInType(descriptor, typeObject))
				{
					AddPropertyDescriptor(descriptor, Control);
				}
			}
		}

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.AddPropertyDescriptor(PropertyDescriptor, object)"]/*'/>
		protected void AddPropertyDescriptor(PropertyDescriptor descriptor, object target)
		{
			// The checks are ordered by how expensive they are.
			if (descriptor.SerializationVisibility == DesignerSerializationVisibility.Hidden ||
				descriptor.DesignTimeOnly ||
				!descriptor.IsBrowsable)
			{
				return;
			}

			// For a collection, only the first item is inspected. Its properties, or its
			// designer's properties, stand in for the whole collection. Empty and null collections
			// are skipped entirely.
			if (typeof(ICollection).IsAssignableFrom(descriptor.PropertyType))
			{
				ICollection col = ComponentAutoFormat.GetPropertyDescriptorValue(target, descriptor) as ICollection;
				if (col != null && col.Count > 0)
				{
					IList list = col as IList;
					// This assumes a non-empty ICollection is also an IList. If it is not, list is
					// null and this line throws.
					PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(list[0]);

					// If it's a collection of UI objects, we don't want to create a property for each one--we'll
					// ask the component designer if there are any properties that it wants to export, export only those, and
					// stop scanning down this collection.
					if (UIDesignUtility.IsSubObjectCollection(col))
					{	
						IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
						if (host != null)
						{
							IDesigner designer = host.GetDesigner(list[0] as IComponent);
							if (designer != null)
							{
								IAutoFormatPropertiesService autoFormatService = designer as IAutoFormatPropertiesService;
								if (autoFormatService != null)
								{
									IList<PropertyDescriptorTargetAggregate> subObjectAutoFormatProperties;
									subObjectAutoFormatProperties = autoFormatService.GetAutoFormatProperties();
									foreach (PropertyDescriptorTargetAggregate subObject in subObjectAutoFormatProperties)
									{
										AddPropertyDescriptor(subObject.Descriptor, subObject.Target);
									}
								}
							}
						}
					}
					else
					{
						foreach (PropertyDescriptor prop in properties)
						{
							AddPropertyDescriptor(prop, list[0]);
						}
					}
				}
			}
			else
			{
				object propertyDescriptorValue = 
					ComponentAutoFormat.GetPropertyDescriptorValue(target, descriptor);
				
				PropertyDescriptorCollection properties = 
					descriptor.GetChildProperties(propertyDescriptorValue);
				
				// Only writable properties are recorded as targets. Read-only objects are still
				// walked so their writable children can be reached.
				if (!descriptor.IsReadOnly)
				{
					PropertyDescriptorTargetAggregate aggregate =
						new PropertyDescriptorTargetAggregate(descriptor, target);
					
					_autoFormatProperties.Add(aggregate);
				}

				// If this is an enum type, we don't need to completely break down this stuff.
				if (DesignUtility.IsPropertyDerivedFromType(descriptor.PropertyType, typeof(EnumObject)) ||
					properties.Count == 0 || propertyDescriptorValue == null)
				{
					return;
				}

				foreach (PropertyDescriptor property in properties)
				{
					// Skip read-only properties of the same type as the parent property.
					if (!property.IsReadOnly || !property.PropertyType.Equals(descriptor.PropertyType))
						AddPropertyDescriptor(property, propertyDescriptorValue);
				}
			}
		}

		protected static PropertyDescriptor GetPropertyDescriptor(PropertyDescriptorCollection properties,string propertyName)
		{
			PropertyDescriptor p = properties[propertyName];
			return p;
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Releases allocated resources.
		/// </summary>
		/// <param name="disposing"><see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.</param>
		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.Dispose(bool)"]/*'/>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (changeService != null)
				{
					changeService.ComponentRemoving -= new System.ComponentModel.Design.
						ComponentEventHandler(OnComponentRemoving);
				}
			}
			base.Dispose (disposing);
		}
		#endregion

		#region ControlBaseDesigner Properties

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.Site"]/*'/>
		protected ISite Site
		{
			get
			{
				ISite site = null;
				if (Control != null && Control.Site != null)
				{
					site = Control.Site;
				}
				
				return site;
			}
		}

		#endregion

		#region Methods

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.LaunchModalPropertyEditor(string)"]/*'/>
		protected void LaunchModalPropertyEditor(string propertyName)
		{
			DesignUtility.LaunchEditor(this.Component, propertyName);
		}

		private void OnAutoFormatClicked(object sender, EventArgs e)
		{
			UIDesignUtility.AutoFormatControl(this,
				GetService(typeof(IUIService)) as IUIService);
		}

		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			// Only removal of this designer's own component triggers cleanup. The sub-objects are
			// destroyed through the host so they leave the design surface and the generated code.
			if (e.Component == Component)
			{
				IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (host != null)
				{
					foreach (IComponent component in AssociatedComponents)
					{
						host.DestroyComponent(component);
					}
				}
			}
		}

		/// <include file='WindowsForms\Design\Containers\Include\ControlBaseDesigner.xml' path='docs/doc[@for="ControlBaseDesigner.GetService(Type)"]/*' />
		protected override object GetService(Type serviceType)
		{
			object service = null;
			if (serviceType != null)
			{
				if (serviceType.IsInstanceOfType(this))
				{
					service = this;
				}
				else
				{
					service = base.GetService(serviceType);
				}
				if (service == null && Component is IServiceProvider)
				{
					service = ((IServiceProvider)Component).GetService(serviceType);
				}
				if (service == null && Component != null && Component.Site != null)
				{
					service = Component.Site.GetService(serviceType);
				}
			}
			return service;
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return this.GetService(serviceType);
		}

		#endregion

		#region Fields

		protected IList<PropertyDescriptorTargetAggregate> _autoFormatProperties;

		#endregion

		#region Property Name Constants

		private const string PropertyNameAnchor = "Anchor";
		private const string PropertyNameDock = "Dock";
		private const string PropertyNameHeight = "Height";
		private const string PropertyNameLocation = "Location";
		private const string PropertyNameSize = "Size";
		private const string PropertyNameWidth = "Width";

		#endregion
	}
}
