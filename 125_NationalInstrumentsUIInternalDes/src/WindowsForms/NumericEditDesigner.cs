/*
 * Designs a single numeric edit control and acts as the service provider for its smart-tag list.
 * The control can be moved and sized only from its left and right edges, and an Edit Format Mode
 * verb opens the FormatMode editor. The action list is built in Initialize and again in
 * InitializeNewComponent before the base call, and ActionLists wraps whatever
 * GetDesignerActionList returns in a new collection. GetService resolves a request from the
 * designer itself, then the base designer, then the component, then the component's site.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    internal class NumericEditDesigner : ControlDesigner, NationalInstruments.Internal.Design.IDesignerActionServiceProvider, IServiceProvider
    {
		/// <summary>
		/// Without top and bottom sizing, the design surface offers no handles for changing the
		/// height.
		/// </summary>
		private const SelectionRules NumericEditSelectionRules = 
			SelectionRules.Moveable | SelectionRules.Visible |
			SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
		private const string PropertyNameFormatMode = "FormatMode";
		
        public NumericEditDesigner()
		{
			Verbs.Add(new DesignerVerb("Edit Format Mode ...", OnEditFormatMode));
		}
		
		#region DesignerAction

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            InitializeDesignerActionList();
        }

        #region Overrides

		public override SelectionRules SelectionRules
		{
			get
			{
				return NumericEditSelectionRules;
			}
		}
        
        private void OnEditFormatMode(object sender, EventArgs e)
        {
            NationalInstruments.Internal.Design.DesignUtility.LaunchEditor(Control, PropertyNameFormatMode);
        }

        #endregion		

		#region DesignerActionLists
		private System.ComponentModel.Design.DesignerActionList[] _actionList;
		
		protected virtual void InitializeDesignerActionList()
		{
            NumericEdit control = Control as NumericEdit;
			NumericEditDesignerActionList<NumericEdit,NumericEditDesigner> listDefault = 
				                    new NumericEditDesignerActionList<NumericEdit,NumericEditDesigner>(control,this);
			_actionList = new DesignerActionList[] {listDefault};
		}

        public sealed override void InitializeNewComponent(IDictionary defaultValues)
        {
            // The list is rebuilt before base initialization runs; the method is sealed, so
            // derived designers cannot change this order.
            InitializeDesignerActionList();
            base.InitializeNewComponent(defaultValues);
        }
		#endregion
		
		#region ActionLists
		/// <summary>
		/// returns the action list for this designer.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// A new collection is built on every read from the array GetDesignerActionList
				// returns.
				DesignerActionListCollection actionLists = new DesignerActionListCollection();
				actionLists.AddRange(GetDesignerActionList());
				return actionLists;
			}
		}

		/// <summary>
		/// Obtains the designer action list collection supported by this designer.
		/// </summary>
		/// <returns></returns>
		protected virtual DesignerActionList[] GetDesignerActionList()
		{
			return _actionList;
		}
		#endregion
        #endregion

		protected override object GetService(Type serviceType)
		{
			object result = null;

			// First, try to get it from this system designer host.
			if (serviceType != null)
			{
				// Requests for any type this designer implements, such as
				// IDesignerActionServiceProvider, are answered by the designer itself.
				if (serviceType.IsInstanceOfType(this))
				{
					result = this;
				}
				else
				{
					result = base.GetService(serviceType);
				}
				
				// If that fails, try to get it from the component's site.
				if (result == null && Component is IServiceProvider)
				{
					// Tried only when the designer and the base lookup both returned null.
					result = ((IServiceProvider) Component).GetService(serviceType);
				}

				// If that fails, try to get it from the component site's service container.
				if (result == null && Component != null && Component.Site != null)
				{
					result = Component.Site.GetService(serviceType);
				}    
			}

			return result;
		}

		#region IDesignerActionServiceProvider Members

		object IServiceProvider.GetService(Type serviceType)
		{
			// The explicit interface member gives outside callers the same ordered lookup as the
			// protected override.
			return GetService(serviceType);
		}
		#endregion
	}
}
