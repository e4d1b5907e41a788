/*
 * Web Forms designer for ControlBase controls. It repaints the control and marks the design-time
 * tag dirty whenever the control or one of its child objects changes. Previews are drawn by
 * streaming the control's own image, and an Auto Format verb is offered when enabled. The designer
 * subscribes to the change service in Initialize and unsubscribes in Dispose. Subclasses opt into
 * auto format through SupportsAutoFormat and CreateAutoFormatEditor, and add smart-tag lists
 * through GetDesignerActionList.
 */
namespace NationalInstruments.Design.UI.WebForms
{
	#region Using Directives

	// Base Api
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms.Design;
	using System.ComponentModel;
	using System.ComponentModel.Design;

	using NationalInstruments.Restricted;
	using NationalInstruments.UI;
	using NationalInstruments.UI.WebForms;
	using NationalInstruments.Design.UI;

	#endregion


	internal class ControlBaseDesigner : DynamicWebImageDesigner, IAutoFormatProvider
	{
        // The property names for properties we use
        private const string PropertyNameWidth = "Width";
        private const string PropertyNameHeight = "Height";

        public ControlBaseDesigner() : base()
        {
            // SupportsAutoFormat is virtual and read in the constructor, so a subclass override
            // runs before the subclass constructor body and must not rely on fields set there.
            if(this.SupportsAutoFormat)
                this.Verbs.Add(new DesignerVerb("Auto Format ...", new EventHandler(OnAutoFormatClicked)));
        }

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			IComponentChangeService ccs = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if(ccs != null)
				ccs.ComponentChanged += new ComponentChangedEventHandler(OnComponentChangedService);
		}

		private void OnComponentChangedService(object sender, ComponentChangedEventArgs e)
		{
			if(e != null && e.Component != null && this.Component != null)
			{
				// Compares by reference; IsChildObject decides whether an entity or provider
				// belongs to this control.
				if(e.Component == this.Component || this.IsChildObject(e.Component))
				{
					this.Invalidate();
					this.SetDirty();
				}
			}
		}

		#region IAutoFormatProvider Members

		public virtual bool SupportsAutoFormat
		{
			get
			{
				return false;
			}
		}

		public virtual AutoFormatEditor CreateAutoFormatEditor()
		{
			return null;
		}

		#endregion

		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Subclass lists come before the base lists, and AutoShow is cleared on each so
				// the smart-tag panel does not open on its own.
				DesignerActionListCollection actions = base.ActionLists;
				DesignerActionListCollection myActions = new DesignerActionListCollection();

				myActions.AddRange(this.GetDesignerActionList());
				myActions.AddRange(actions);

				foreach(DesignerActionList da in myActions)
					da.AutoShow = false;

				return myActions;
			}
		}

		public void SetDirty()
		{
			// Does nothing when no design-time tag is assigned.
			if(Tag != null)
				Tag.SetDirty(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IComponentChangeService ccs = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if(ccs != null)
					ccs.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChangedService);
			}
			base.Dispose(disposing);
		}

		protected virtual DesignerActionList[] GetDesignerActionList()
		{
			return new DesignerActionList[0];
		}
	    
        public virtual PropertyDescriptorCollection GetExcludedResetProperties()
	    {
            // Width and Height are looked up by name in the control's own properties; a reset that
            // honors this list keeps the control's size.
            PropertyDescriptorCollection allProperties = TypeDescriptor.GetProperties(this.Control);
            PropertyDescriptorCollection excludedProperties = new PropertyDescriptorCollection(new PropertyDescriptor[]{});

            excludedProperties.Add(ControlBaseDesigner.GetPropertyDescriptor(allProperties, ControlBaseDesigner.PropertyNameWidth));
            excludedProperties.Add(ControlBaseDesigner.GetPropertyDescriptor(allProperties, ControlBaseDesigner.PropertyNameHeight));

            return excludedProperties;
        }

		protected void LaunchModalPropertyEditor(string propertyName)
		{
			DesignUtility.LaunchEditor(this.Component, propertyName);
		}

        private static PropertyDescriptor GetPropertyDescriptor(PropertyDescriptorCollection properties, string propertyName)
        {
            PropertyDescriptor property = properties[propertyName];
            return property;
        }

        protected override void DrawPreview(ComponentDrawArgs args)
        {
            ControlBase cb = this.Component as ControlBase;

            if(cb != null)
            {
                // The control writes its image in its ImageType at the preview size; the stream is
                // rewound before Image.FromStream reads it, and both are disposed after drawing.
                using(MemoryStream stream = new MemoryStream())
                {
                    cb.ToStream(stream, cb.ImageType, args.Bounds.Size);
                    stream.Position = 0;
                    using (Image img = Image.FromStream(stream))
                       args.Graphics.DrawImage(img, args.Bounds);
                }
            }
        }

		private bool IsChildObject(object obj)
		{
			bool isChild = false;

			// A ControlEntity counts only when its Owner is this exact control; any object
			// recognized as an unsited-object provider counts regardless of owner.
			if(obj is ControlEntity)
			{
				ControlEntity ce = (ControlEntity)obj;
				if(ce.Owner != null && ce.Owner is ControlBase && //From the same assembly
					((ControlBase)ce.Owner) == this.Control) //From this ControlBase
					
					isChild = true;
			}
			else
				isChild = UnsitedObjectProvider.IsUnsitedObjectProvider(obj);

			return isChild;
		}

		private void OnAutoFormatClicked(object sender, EventArgs e)
		{
			// Passes null when no IUIService is available.
			DesignUtility.AutoFormatControl(this, this.GetService(typeof(IUIService)) as IUIService);
		}
	}
}
