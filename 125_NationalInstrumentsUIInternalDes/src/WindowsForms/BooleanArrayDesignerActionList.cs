/*
 * Lets the designer action panel of a Boolean array edit the array's item template instead of the
 * array control. Each public property forwards its get and set to a property of
 * Target.ItemTemplate through the base class's GetPropertyValue and SetPropertyValue, naming that
 * template property with a string constant. Because the link is only a string, each constant has
 * to match the property name on the template exactly.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>
    /// Acts as the designer action list for the BooleanArray.
    /// </summary>
    internal class BooleanArrayDesignerActionList<TItem, TControl, TService> : ControlArrayDesignerActionList<TItem, TControl, TService>
        where TItem : NationalInstruments.UI.WindowsForms.Boolean, ICloneable, INotifyPropertyChanged, new()
        where TControl : BooleanArray<TItem>
        where TService : IDesignerActionServiceProvider
    {
        #region Member names
        /// <summary>
        /// Each MemberName constant is the template property name passed to the accessors below,
        /// and each Alias constant is the name of this class's own property, for example
        /// TemplateInteractionMode.
        /// </summary>
        protected const string MemberNameTemplateInteractionMode = "InteractionMode";
        protected const string MemberNameTemplateInteractionModeAlias = "TemplateInteractionMode";
        protected const string DisplayNameTemplateInteractionMode = "Interaction Mode";
        protected const string MemberNameTemplateOnColor = "OnColor";
        protected const string MemberNameTemplateOnColorAlias = "TemplateOnColor";
        protected const string DisplayNameTemplateOnColor = "On Color";
        protected const string MemberNameTemplateOffColor = "OffColor";
        protected const string MemberNameTemplateOffColorAlias = "TemplateOffColor";
        protected const string DisplayNameTemplateOffColor = "Off Color";
        protected const string MemberNameTemplateSize = "Size";
        protected const string MemberNameTemplateSizeAlias = "TemplateSize";
        protected const string DisplayNameTemplateSize = "Size";
        #endregion

        #region Constructor
        /// <summary>
        /// Both arguments go straight to the base class and nothing else is set up here.
        /// </summary>
        public BooleanArrayDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
		{}
        #endregion

        #region Public properties
        public BooleanInteractionMode TemplateInteractionMode
        {
            get { return GetPropertyValue<BooleanInteractionMode>(Target.ItemTemplate, MemberNameTemplateInteractionMode); }
            set { SetPropertyValue(Target.ItemTemplate, MemberNameTemplateInteractionMode, value); }
        }

        public Color TemplateOnColor
        {
            get { return GetPropertyValue<Color>(Target.ItemTemplate, MemberNameTemplateOnColor); }
            set { SetPropertyValue(Target.ItemTemplate, MemberNameTemplateOnColor, value); }
        }

        public Color TemplateOffColor
        {
            get { return GetPropertyValue<Color>(Target.ItemTemplate, MemberNameTemplateOffColor); }
            set { SetPropertyValue(Target.ItemTemplate, MemberNameTemplateOffColor, value); }
        }
        
        /// <summary>
        /// Only the template's Size is read and written here; the size of the array control itself
        /// is not touched.
        /// </summary>
        public Size TemplateSize
        {
            get { return GetPropertyValue<Size>(Target.ItemTemplate, MemberNameTemplateSize); }
            set { SetPropertyValue(Target.ItemTemplate, MemberNameTemplateSize, value); }
        }
        #endregion
    }
}
