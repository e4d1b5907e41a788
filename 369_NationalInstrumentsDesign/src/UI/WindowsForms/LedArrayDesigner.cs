using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
namespace NationalInstruments.Design.UI.WindowsForms
{
	/// <summary>
	/// Provides a designer for the LedArray control.
	/// </summary>
	internal class LedArrayDesigner : BooleanArrayDesigner<LedArray, Led>
	{	
		#region Protected Methods
					
		/// <summary>
		/// Initializes the designer action list.
		/// </summary>
		protected override void InitializeDesignerActionList()
		{
			// The action list is built once here and cached in _actionList, so
			// GetDesignerActionList returns that same array on every call.
			LedArray ledArray = Control as LedArray;
			LedArrayDesignerActionList<LedArrayDesigner> itemTemplateActionList = new LedArrayDesignerActionList<LedArrayDesigner>(ledArray, this);			
			_actionList = new DesignerActionList [] {itemTemplateActionList};
		}
		
		/// <summary>
		/// Returns DesignerActionList
		/// </summary>
		protected override DesignerActionList[] GetDesignerActionList()
		{
			// Returns null until InitializeDesignerActionList has run.
			return _actionList;
		}
		
		/// <summary>
		/// Retrieves service
		/// </summary>
		/// <param name="serviceType">Type of service</param>
		/// <returns>Object</returns>
		protected override object GetService(Type serviceType)
		{
			LedArray ledArray = Control as LedArray;
			// Requests for any type the item template satisfies are answered with the template
			// itself, so services resolve against the template LED rather than the array; all
			// other types fall through to the base designer.
			if( serviceType.IsInstanceOfType(ledArray.ItemTemplate) )
                return ledArray.ItemTemplate;

			return base.GetService(serviceType);
		}
		
		#endregion Protected Methods
		
		#region Private Members
		
		private DesignerActionList[] _actionList;
	
		#endregion Private Members

		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the LedArrayDesigner class.
		/// </summary>
		public LedArrayDesigner():base()
		{
		}
		
		#endregion Constructors
	};
}
