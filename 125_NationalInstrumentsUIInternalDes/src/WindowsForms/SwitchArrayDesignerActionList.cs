/*
 * Action list for SwitchArray smart tags that edits the array's ItemTemplate switch.
 * AddTemplateActionItems adds items for interaction mode, on color, off color, size and switch
 * style, in that order and all in the template category. The style item is bound by its alias to
 * TemplateSwitchStyle, which reads and writes the template's SwitchStyle property.
 */
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	internal class SwitchArrayDesignerActionList<TService> :
		BooleanArrayDesignerActionList<
		Switch,
		SwitchArray,
		TService>
		where TService : IDesignerActionServiceProvider
	{
		// Member names
		protected const string MemberNameTemplateStyle = "SwitchStyle";

		// Member name aliases
		protected const string MemberNameTemplateStyleAlias = "TemplateSwitchStyle";

		// Display names
		protected const string DisplayNameTemplateStyle = "Switch Style";

		public SwitchArrayDesignerActionList(
			SwitchArray target,
			TService designerService)
			: base(target, designerService)
		{
		}

		protected override void AddTemplateActionItems()
		{
			AddPropertyItem(
				Target.ItemTemplate,
				MemberNameTemplateInteractionModeAlias,
				DisplayNameTemplateInteractionMode,
				MemberNameTemplateInteractionMode,
				CategoryTemplate);

			AddPropertyItem(
				Target.ItemTemplate,
				MemberNameTemplateOnColorAlias,
				DisplayNameTemplateOnColor,
				MemberNameTemplateOnColor,
				CategoryTemplate);

			AddPropertyItem(
				Target.ItemTemplate,
				MemberNameTemplateOffColorAlias,
				DisplayNameTemplateOffColor,
				MemberNameTemplateOffColor,
				CategoryTemplate);

			// Size uses the literal name both as the display name and as the member name.
			AddPropertyItem(
				Target.ItemTemplate,
				MemberNameTemplateSizeAlias,
				"Size",
				"Size",
				CategoryTemplate);

			AddPropertyItem(
				Target.ItemTemplate,
				MemberNameTemplateStyleAlias,
				DisplayNameTemplateStyle,
				MemberNameTemplateStyle,
				CategoryTemplate);
		}

		/// <summary>
		/// Target of the style item's alias; it forwards to the template's SwitchStyle through
		/// GetPropertyValue and SetPropertyValue rather than setting the property directly.
		/// </summary>
		public SwitchStyle TemplateSwitchStyle
		{
			get
			{
				return GetPropertyValue<SwitchStyle>(
					Target.ItemTemplate,
					MemberNameTemplateStyle);
			}
			set
			{
				SetPropertyValue(
					Target.ItemTemplate,
					MemberNameTemplateStyle,
					value);
			}
		}

	}
}
