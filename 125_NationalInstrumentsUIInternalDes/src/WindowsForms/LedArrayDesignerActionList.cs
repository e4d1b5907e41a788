/*
 * Supplies the smart-tag property items for an LED array, where each item edits a property of the
 * array's ItemTemplate rather than of the array itself. AddTemplateActionItems registers five
 * template items under the template category. The TemplateLedStyle property forwards reads and
 * writes to the template's LedStyle through the inherited GetPropertyValue and SetPropertyValue
 * helpers.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	//*****************************************************************************
	// @cmember This class defines the action list for the Led controls.  
	//*****************************************************************************
    internal class LedArrayDesignerActionList<TService> : BooleanArrayDesignerActionList<Led, LedArray, TService>
		where TService : NationalInstruments.Internal.Design.IDesignerActionServiceProvider

	{
		#region Member Variables

		// Template Property Tags
		protected const String MemberNameTemplateStyle = "LedStyle";
		protected const String DisplayNameTemplateStyle = "Led Style";
		/// <summary>
		/// This alias is the same string as the name of the TemplateLedStyle property below, the
		/// member on this list that reads and writes the template's LedStyle.
		/// </summary>
		protected const String MemberNameTemplateStyleAlias = "TemplateLedStyle";
		#endregion

		//*****************************************************************************
		//  @cmember Constructor Function
		//  
		//*****************************************************************************        
		public LedArrayDesignerActionList(LedArray target, TService designerService)
            : base(target, designerService)
		{
		}

		#region Template Actions

		/// <summary>
		/// Items are registered in this order: interaction mode, style, on color, off color, size.
		/// </summary>
		protected override void AddTemplateActionItems()
        {
			AddPropertyItem(Target.ItemTemplate,               MemberNameTemplateInteractionModeAlias,
										DisplayNameTemplateInteractionMode,
										MemberNameTemplateInteractionMode,
										CategoryTemplate);
			AddPropertyItem(Target.ItemTemplate,               MemberNameTemplateStyleAlias,
										DisplayNameTemplateStyle,
										MemberNameTemplateStyle,
										CategoryTemplate);
			AddPropertyItem(Target.ItemTemplate,               MemberNameTemplateOnColorAlias,
										DisplayNameTemplateOnColor,
										MemberNameTemplateOnColor,
										CategoryTemplate);
			AddPropertyItem(Target.ItemTemplate,               MemberNameTemplateOffColorAlias,
										DisplayNameTemplateOffColor, 
										MemberNameTemplateOffColor,
										CategoryTemplate);
			// The size item passes the literal "Size" as both its display name and its template
			// member name instead of named constants.
			AddPropertyItem(Target.ItemTemplate,               MemberNameTemplateSizeAlias,
														"Size", "Size", CategoryTemplate);		
		}

		public NationalInstruments.UI.LedStyle TemplateLedStyle
		{
			get 
			{
				// Both accessors act on Target.ItemTemplate, so a change goes to the template
				// object, not to the array control itself.
				return GetPropertyValue<LedStyle>(Target.ItemTemplate,
					MemberNameTemplateStyle);
			}
			set
			{
				SetPropertyValue(Target.ItemTemplate,
					MemberNameTemplateStyle, value);
			}
		}

		#endregion
	}
}
