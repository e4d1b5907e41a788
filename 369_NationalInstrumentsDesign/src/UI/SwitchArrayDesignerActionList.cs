/*
 * Smart-tag action list for a switch array that exposes properties of the array's item template,
 * the Switch the items are based on. It adds the switch style to the template items shared with
 * other boolean arrays, and it surfaces the style through TemplateSwitchStyle, which reads and
 * writes the template's SwitchStyle property.
 */
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
    internal class SwitchArrayDesignerActionList<TService> : BooleanArrayDesignerActionList<Switch,SwitchArray,TService>
        where TService : IDesignerActionServiceProvider
    {
        #region Fields
        
        protected const string MemberNameTemplateStyle = "SwitchStyle";
        /// <summary>
        /// This alias matches the TemplateSwitchStyle property of this list, while
        /// MemberNameTemplateStyle names the property on the template itself.
        /// </summary>
        protected const string MemberNameTemplateStyleAlias = "TemplateSwitchStyle";

        protected const string DisplayNameTemplateStyle = "Switch Style";

        #endregion

        #region Constructors

        public SwitchArrayDesignerActionList(SwitchArray target, TService designerService) : base(target, designerService) {}

        #endregion

        /// <summary>
        /// Adds five template items in this order: interaction mode, on color, off color, size and
        /// switch style. All of them are under the template category.
        /// </summary>
        protected override void AddTemplateActionItems()
        {
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateInteractionModeAlias, DisplayNameTemplateInteractionMode, MemberNameTemplateInteractionMode, CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateOnColorAlias, DisplayNameTemplateOnColor, MemberNameTemplateOnColor, CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateOffColorAlias, DisplayNameTemplateOffColor, MemberNameTemplateOffColor, CategoryTemplate);
            // Size has no named constant, so the literal "Size" serves as both the display name
            // and the template member name.
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateSizeAlias, "Size", "Size", CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateStyleAlias, DisplayNameTemplateStyle, MemberNameTemplateStyle, CategoryTemplate);

        }

        /// <summary>
        /// Both accessors act on Target.ItemTemplate, going through the generic property helpers
        /// with the SwitchStyle member name.
        /// </summary>
        public SwitchStyle TemplateSwitchStyle
        {
            get
            {
                return GetPropertyValue<SwitchStyle>(Target.ItemTemplate, MemberNameTemplateStyle);
            }
            set
            {
                SetPropertyValue(Target.ItemTemplate, MemberNameTemplateStyle, value);
            }
        }
    }
}
