/*
 * Exposes the item template of a numeric edit array on the smart-tag panel. AddTemplateActionItems
 * registers four items, for format mode, font, interaction mode and range, and each names an alias
 * that matches one of the Template properties below. Each of those properties reads or writes the
 * same-named property on Target.ItemTemplate through the inherited GetPropertyValue and
 * SetPropertyValue helpers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>
    /// TService must be a designer action service provider; NumericEditArrayDesigner passes itself
    /// in this role.
    /// </summary>
    internal class NumericEditArrayDesignerActionList<TService> : ControlArrayDesignerActionList<NumericEdit, NumericEditArray, TService>
		where TService : NationalInstruments.Internal.Design.IDesignerActionServiceProvider

	{

		#region Template membervariables
		// Template Property Tags
		protected const String MemberNameTemplateFormatMode = "FormatMode";
		protected const String DisplayNameTemplateFormatMode = "Format Mode";
		/// <summary>
		/// Each alias string equals the name of the matching property on this class, such as
		/// TemplateFormatMode.
		/// </summary>
		protected const String MemberNameTemplateFormatModeAlias = "TemplateFormatMode";
		protected const String MemberNameTemplateFont = "Font";
		protected const String DisplayNameTemplateFont = "Font";
		protected const String MemberNameTemplateFontAlias = "TemplateFont";
		protected const String MemberNameTemplateInteractionMode = "InteractionMode";
		protected const String DisplayNameTemplateInteractionMode = "Interaction Mode";
		protected const String MemberNameTemplateInteractionModeAlias = "TemplateInteractionMode";
		protected const String MemberNameTemplateRange = "Range";
		protected const String DisplayNameTemplateRange = "Range";
		protected const String MemberNameTemplateRangeAlias = "TemplateRange";

        
        
        #endregion

        public NumericEditArrayDesignerActionList(NumericEditArray target, TService designerService)
            : base(target,designerService)
        {
        }
        
        #region ActionItems

		protected override void AddTemplateActionItems()
        {
			// Items are registered in this order: format mode, font, interaction mode, range.
			AddPropertyItem(Target.ItemTemplate,               MemberNameTemplateFormatModeAlias, 
														DisplayNameTemplateFormatMode,
														MemberNameTemplateFormatMode,
														CategoryTemplate);
			// The font and range items pass string literals equal to their constants, so changing
			// a constant alone does not change these items.
			AddPropertyItem(Target.ItemTemplate,               MemberNameTemplateFontAlias,
														"Font",
														"Font",
														CategoryTemplate);
			AddPropertyItem(Target.ItemTemplate,               MemberNameTemplateInteractionModeAlias, DisplayNameTemplateInteractionMode,MemberNameTemplateInteractionMode,CategoryTemplate);
			AddPropertyItem(Target.ItemTemplate,               MemberNameTemplateRangeAlias, 
														"Range",
														"Range", 
														CategoryTemplate);
		}	

        #endregion

		#region Template Properties
		public NumericFormatMode TemplateFormatMode
		{
			get 
			{
				return GetPropertyValue<NumericFormatMode>(Target.ItemTemplate,
					MemberNameTemplateFormatMode);
			}
			set
			{
				SetPropertyValue(Target.ItemTemplate,
					MemberNameTemplateFormatMode, value);
			}
		}
		public System.Drawing.Font TemplateFont
		{
			get
			{
				// The member name is the literal "Font", which equals MemberNameTemplateFont.
				return GetPropertyValue<System.Drawing.Font>(Target.ItemTemplate,
					"Font");
			}
			set
			{
				SetPropertyValue(Target.ItemTemplate,
					"Font", value);
			}
		}
		public NumericEditInteractionModes TemplateInteractionMode
		{
			get 
			{
				return GetPropertyValue<NumericEditInteractionModes>(Target.ItemTemplate,
					MemberNameTemplateInteractionMode);
			}
			set
			{
				SetPropertyValue(Target.ItemTemplate,
					MemberNameTemplateInteractionMode, value);
			}
		}
		/// <summary>
		/// The editor attribute sits on this list's property, so the smart-tag panel edits the
		/// template range with RangeWithInfinityEditor.
		/// </summary>
		[
		Editor(typeof(RangeWithInfinityEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Range TemplateRange
		{
			get
			{
				return GetPropertyValue<Range>(Target.ItemTemplate,
					"Range");
			}
			set
			{
				SetPropertyValue(Target.ItemTemplate,
					"Range", value);
			}
		}

		#endregion
	}
}
