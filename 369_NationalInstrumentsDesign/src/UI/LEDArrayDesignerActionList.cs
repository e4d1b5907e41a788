/*
 * Builds the designer action list for an LED array, adding property items that edit the array's
 * item template rather than the array itself. AddTemplateActionItems registers five template
 * items, and the TemplateLedStyle property reads and writes the template's LedStyle through the
 * base list's GetPropertyValue and SetPropertyValue helpers.
 */
using System.ComponentModel.Design;
using System.Design;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    // This class exposes the actions and properties available on LED arrays.
    internal class LedArrayDesignerActionList<TService> : BooleanArrayDesignerActionList<Led, LedArray, TService> where TService : IDesignerActionServiceProvider
    {
        protected const string MemberNameTemplateStyle = "LedStyle";
        /// <summary>
        /// This alias equals the name of the TemplateLedStyle property below and is passed as the
        /// alias member name for the style item, so the two names must change together.
        /// </summary>
        protected const string MemberNameTemplateStyleAlias = "TemplateLedStyle";

        protected const string DisplayNameTemplateStyle = "Led Style";

        public LedArrayDesignerActionList(LedArray target, TService designerService)
            : base(target, designerService)
        {
        }

        protected override void AddTemplateActionItems()
        {
            // The items are added in this order: interaction mode, style, on color, off color,
            // size. Size uses the literal "Size" as both display name and member name, and every
            // item goes in the template category.
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateInteractionModeAlias, DisplayNameTemplateInteractionMode, MemberNameTemplateInteractionMode, CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateStyleAlias, DisplayNameTemplateStyle, MemberNameTemplateStyle, CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateOnColorAlias, DisplayNameTemplateOnColor, MemberNameTemplateOnColor, CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateOffColorAlias, DisplayNameTemplateOffColor, MemberNameTemplateOffColor, CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateSizeAlias, "Size", "Size", CategoryTemplate);
        }

        /// <summary>
        /// Reads and writes LedStyle on Target.ItemTemplate, not on the array.
        /// </summary>
        public NationalInstruments.UI.LedStyle TemplateLedStyle
        {
            get
            {
                return GetPropertyValue<NationalInstruments.UI.LedStyle>(Target.ItemTemplate, MemberNameTemplateStyle);
            }
            set
            {
                SetPropertyValue(Target.ItemTemplate, MemberNameTemplateStyle, value);
            }
        }
    }
}
