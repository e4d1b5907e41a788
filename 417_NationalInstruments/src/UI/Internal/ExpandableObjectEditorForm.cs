/*
 * Shows a modal editor with a property grid for a single object and records what the user changes.
 * Setting Object wraps the value in ObjectCustomTypeDescriptor, so the grid takes the converter
 * and editor from the context's property descriptor and looks up services on the object first,
 * then on the context. Each edit raises PropertyValueChangedHandler. That handler may write the
 * value back through the context's child property descriptors, records the change in the
 * ComponentChangeCache exposed by Cache, and, for web forms instances, notifies the component
 * change service.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using NationalInstruments.Restricted;

#pragma warning disable 1591

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents the ExpandableObjectEditorForm.
	/// </summary>
	internal class ExpandableObjectEditorForm : System.Windows.Forms.Form
	{
		class ExpandableObjectEditorPropertyGrid : PropertyGrid
		{
			public ExpandableObjectEditorPropertyGrid(ITypeDescriptorContext context)
				: base()
			{
				this.context = context;
			}
			#region IServiceProvider Members

			/// <summary>
			/// Looks the service up on the context first, and falls back to the grid's own provider
			/// when there is no context or the context returns null.
			/// </summary>
			protected override object GetService(Type service)
			{
				object serviceProvided= null;
				if (this.context != null)
				{
					serviceProvided = this.context.GetService(service);
				}

				if (serviceProvided == null)
				{
					serviceProvided = base.GetService(service);
				}
				return serviceProvided;
			}

			#endregion
			private ITypeDescriptorContext context;
		}
		class ObjectCustomTypeDescriptor : ICustomTypeDescriptor, IServiceProvider
		{
			public ObjectCustomTypeDescriptor(object obj, ITypeDescriptorContext context)
			{
				this.obj = obj;
				this.context = context;
			}

			#region ICustomTypeDescriptor Members

			public AttributeCollection GetAttributes()
			{
				return TypeDescriptor.GetAttributes(this.obj);
			}

			public string GetClassName()
			{
				return TypeDescriptor.GetClassName(this.obj);
			}

			public string GetComponentName()
			{
				return TypeDescriptor.GetComponentName(this.obj);
			}

			/// <summary>
			/// When a context is present, its PropertyDescriptor must be non-null, since its
			/// Converter is read without a check; the object's own converter is used only when
			/// there is no context.
			/// </summary>
			public TypeConverter GetConverter()
			{
				TypeConverter typeConverter = null;

				if (this.context != null)
				{
					typeConverter = this.context.PropertyDescriptor.Converter;
				}
				else
				{
					typeConverter = TypeDescriptor.GetConverter(this.obj);
				}

				return typeConverter;
			}

			public EventDescriptor GetDefaultEvent()
			{
				return TypeDescriptor.GetDefaultEvent(this.obj);
			}

			public PropertyDescriptor GetDefaultProperty()
			{
				return TypeDescriptor.GetDefaultProperty(this.obj);
			}

			/// <summary>
			/// Follows the same rule as GetConverter: the editor comes from the context's property
			/// descriptor when a context exists, otherwise from the object.
			/// </summary>
			public object GetEditor(Type editorBaseType)
			{
				object editor = null;

				if (this.context != null)
				{
					editor = this.context.PropertyDescriptor.GetEditor(editorBaseType);
				}
				else
				{
					editor = TypeDescriptor.GetEditor(this.obj, editorBaseType);
				}

				return editor;
			}

			public EventDescriptorCollection GetEvents(System.Attribute[] attributes)
			{
				return TypeDescriptor.GetEvents(this.obj, attributes);
			}

			public EventDescriptorCollection GetEvents()
			{
				return TypeDescriptor.GetEvents(this.obj);
			}

			/// <summary>
			/// Properties come from the chosen converter, which is given the context, so what the
			/// grid lists depends on that converter.
			/// </summary>
			public PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
			{
				TypeConverter typeConverter = this.GetConverter();
				return typeConverter.GetProperties(this.context, this.obj, attributes);
			}

			public PropertyDescriptorCollection GetProperties()
			{
				TypeConverter typeConverter = this.GetConverter();
				return typeConverter.GetProperties(this.context, this.obj);
			}

			/// <summary>
			/// Every property resolves to the wrapped object, so grid edits are applied to it
			/// rather than to this wrapper.
			/// </summary>
			public object GetPropertyOwner(PropertyDescriptor pd)
			{
				return this.obj;
			}

			#endregion

		
			#region IServiceProvider Members

			/// <summary>
			/// Asks the wrapped object first when it provides services, then the context; returns
			/// null if neither has the service.
			/// </summary>
			public object GetService(Type serviceType)
			{
				object serviceProvided = null;

				if (this.obj is IServiceProvider)
				{
					serviceProvided = ((IServiceProvider)this.obj).GetService(serviceType);
				}

				if (serviceProvided == null && this.context != null)
				{
					serviceProvided = this.context.GetService(serviceType);
				}

				return serviceProvided;
			}

			#endregion

			private object obj;
			private ITypeDescriptorContext context;
		}

		public ExpandableObjectEditorForm() : this(null, null)
		{
		}

		/// <summary>
		/// context must be stored before InitializeComponent, because the property grid is created
		/// there with this field's value; the parameterless constructor passes null for both
		/// arguments.
		/// </summary>
		public ExpandableObjectEditorForm(ITypeDescriptorContext context, IComponentChangeService ccs)
		{
			this.context = context;
			this.ccs = ccs;
			InitializeComponent();

			cache = new ComponentChangeCache();
			_propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(PropertyValueChangedHandler);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExpandableObjectEditorForm));
			this._okButton = new System.Windows.Forms.Button();
			this._propertyGrid = new ExpandableObjectEditorPropertyGrid(context);
			this._cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _okButton
			// 
			this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.Location = new System.Drawing.Point(120, 247);
			this._okButton.Name = "_okButton";
			this._okButton.TabIndex = 0;
			this._okButton.Text = "OK";
			// 
			// _propertyGrid
			// 
			this._propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._propertyGrid.CommandsVisibleIfAvailable = true;
			this._propertyGrid.HelpVisible = false;
			this._propertyGrid.LargeButtons = false;
			this._propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this._propertyGrid.Location = new System.Drawing.Point(0, 0);
			this._propertyGrid.Name = "_propertyGrid";
			this._propertyGrid.Size = new System.Drawing.Size(292, 239);
			this._propertyGrid.TabIndex = 2;
			this._propertyGrid.Text = "PropertyGrid";
			this._propertyGrid.ToolbarVisible = false;
			this._propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this._propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new System.Drawing.Point(200, 247);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.TabIndex = 3;
			this._cancelButton.Text = "Cancel";
			// 
			// ExpandableObjectEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AcceptButton = this._okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(292, 278);
			this.ControlBox = false;
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._propertyGrid);
			this.Controls.Add(this._okButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 297);
			this.Name = "ExpandableObjectEditorForm";
			this.ShowInTaskbar = false;
			this.Text = "Object Editor";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Gets or sets the object user is editing.
		/// </summary>
		public object Object
		{
			get { return this.objectToEdit; }
			set
			{
				this.objectToEdit = value;
				// The grid receives a wrapper, while objectToEdit keeps the raw value for the
				// change handler.
				this._propertyGrid.SelectedObject = new ObjectCustomTypeDescriptor(value, this.context);
			}
		}

		public ComponentChangeCache Cache
		{
			get { return this.cache; }
		}

		/// <summary>
		/// ChangedItem.PropertyDescriptor.Name must be among the child properties returned for
		/// objectToEdit, because the name indexer returns null for an unknown name and SetValue
		/// would then be called on null.
		/// </summary>
		private void PropertyValueChangedHandler(object s, PropertyValueChangedEventArgs e)
		{
			object oldValue = e.OldValue;
			object newValue = e.ChangedItem.Value;

			// The write-back runs only when the context's converter reports CreateInstance support
			// for this context.
			if (this.context != null &&
				this.context.PropertyDescriptor.Converter != null &&
				this.context.PropertyDescriptor.Converter.GetCreateInstanceSupported(this.context))
			{
				PropertyDescriptorCollection pdc = this.context.PropertyDescriptor.GetChildProperties(this.objectToEdit);
				pdc[e.ChangedItem.PropertyDescriptor.Name].SetValue(Object, newValue);
			}

			// Track Changes
			this.cache.TrackChange(this.Object, e.ChangedItem.PropertyDescriptor, oldValue, newValue);

			// Notify design time of this property change
			if (this.ccs != null && this.context != null && ControlBroker.IsWebForms(this.context.Instance))
			{
				// OnComponentChanging is raised before OnComponentChanged, and the second call
				// passes null for the old and new values.
				this.ccs.OnComponentChanging(this.context.Instance, this.context.PropertyDescriptor);
				this.ccs.OnComponentChanged(this.context.Instance, this.context.PropertyDescriptor, null, null);
			}
		}

		#region Member variables

		private System.Windows.Forms.Button _okButton;
		private ExpandableObjectEditorPropertyGrid _propertyGrid;
		private System.Windows.Forms.Button _cancelButton;

		private ComponentChangeCache cache;
		private ITypeDescriptorContext context;
		private IComponentChangeService ccs;

		private object objectToEdit;

		private System.ComponentModel.IContainer components = null;
		#endregion

	}
}
