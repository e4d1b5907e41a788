/*
 * Exposes four properties of a NumericEditArray's item template (format mode, font, interaction
 * mode and range) as designer action items. AddTemplateActionItems registers one item per
 * property, and each item is bound to a public property of this class. That property reads or
 * writes the same-named member on Target.ItemTemplate through the base class's GetPropertyValue
 * and SetPropertyValue helpers. The array's other action items come from the base
 * ControlArrayDesignerActionList.
 */
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Designer action list that supplies a list of attributes for a
    /// NumericEditArray.  This class uses the NumericEditDesignerActionList for the
    /// template.
    /// </summary>
    internal class NumericEditArrayDesignerActionList<TService> 
        : ControlArrayDesignerActionList<NumericEdit,NumericEditArray, TService> 
        where TService : IDesignerActionServiceProvider
    {
        #region member names

        // template format mode
        protected const string MemberNameTemplateFormatMode = "FormatMode";
        /// <summary>
        /// Each alias is spelled exactly like a public property of this class, such as
        /// TemplateFormatMode, while the paired member name is the property on the item template.
        /// </summary>
        protected const string MemberNameTemplateFormatModeAlias = "TemplateFormatMode";
        /// <summary>
        /// Display names are the labels shown for the items; the font and range labels match their
        /// member names.
        /// </summary>
        protected const string DisplayNameTemplateFormatMode = "Format Mode";

        // template font
        protected const string MemberNameTemplateFont = "Font";
        protected const string MemberNameTemplateFontAlias = "TemplateFont";
        protected const string DisplayNameTemplateFont = "Font";

        // template interaction mode
        protected const string MemberNameTemplateInteractionMode = "InteractionMode";
        protected const string MemberNameTemplateInteractionModeAlias = "TemplateInteractionMode";
        protected const string DisplayNameTemplateInteractionMode = "Interaction Mode";

        // template range
        protected const string MemberNameTemplateRange = "Range";
        protected const string MemberNameTemplateRangeAlias = "TemplateRange";
        protected const string DisplayNameTemplateRange = "Range";

        #endregion

        /// <summary>
        /// The target array and designer service are passed straight to the base list, which
        /// supplies Target and the property helpers.
        /// </summary>
        public NumericEditArrayDesignerActionList(NumericEditArray target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <summary>
        /// Every item passes Target.ItemTemplate as the component to edit, so changes apply to the
        /// template rather than to the array control.
        /// </summary>
        protected override void AddTemplateActionItems()
        {
            // Arguments in order: template, alias on this class, display label, template member
            // name, and the shared template category.
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateFormatModeAlias, DisplayNameTemplateFormatMode,MemberNameTemplateFormatMode, CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateFontAlias, DisplayNameTemplateFont, MemberNameTemplateFont, CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateInteractionModeAlias, DisplayNameTemplateInteractionMode, MemberNameTemplateInteractionMode, CategoryTemplate);
            AddPropertyItem(Target.ItemTemplate, MemberNameTemplateRangeAlias, DisplayNameTemplateRange, MemberNameTemplateRange, CategoryTemplate);
        }

        /// <summary>
        /// Gets or sets the FormatMode property of the template object.
        /// </summary>
        public NumericFormatMode TemplateFormatMode
        {
            get
            {
                // Reads the template's FormatMode by name; the setter writes the same member, so
                // both stay in step.
                return GetPropertyValue<NumericFormatMode>(Target.ItemTemplate, MemberNameTemplateFormatMode);
            }

            set
            {
                SetPropertyValue(Target.ItemTemplate, MemberNameTemplateFormatMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the Font property of the template object.
        /// </summary>
        public Font TemplateFont
        {
            get
            {
                // The template's Font is read by name, just as for the other three properties.
                return GetPropertyValue<Font>(Target.ItemTemplate, MemberNameTemplateFont);
            }

            set
            {
                SetPropertyValue(Target.ItemTemplate, MemberNameTemplateFont, value);
            }
        }

        /// <summary>
        /// Gets or sets the interaction mode of the template object.
        /// </summary>
        public NumericEditInteractionModes TemplateInteractionMode
        {
            get
            {
                // The template's InteractionMode is read as NumericEditInteractionModes.
                return GetPropertyValue<NumericEditInteractionModes>(Target.ItemTemplate, MemberNameTemplateInteractionMode);
            }

            set
            {
                SetPropertyValue(Target.ItemTemplate, MemberNameTemplateInteractionMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the Range property of the template object.
        /// </summary>
        [Editor(typeof(RangeWithInfinityEditor), typeof(UITypeEditor))]
        public Range TemplateRange
        {
            get
            {
                // The Editor attribute on this property selects RangeWithInfinityEditor for the
                // range item.
                return GetPropertyValue<Range>(Target.ItemTemplate, MemberNameTemplateRange);
            }

            set
            {
                // The new range is written back to the template's Range member, the same one the
                // getter reads.
                SetPropertyValue(Target.ItemTemplate, MemberNameTemplateRange, value);
            }
        }
    }
}
