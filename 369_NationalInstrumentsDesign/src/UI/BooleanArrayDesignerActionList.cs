using System;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Base class for <see cref="NationalInstruments.UI.WindowsForms.BooleanArray"/>.
    /// </summary>
    /// <typeparam name="TItem"> Base class for <see cref="NationalInstruments.UI.WindowsForms.Boolean"/></typeparam>
    /// <typeparam name="TControl"> Any control inherited from <see cref="NationalInstruments.UI.WindowsForms.BooleanArray"/>.</typeparam>
    /// <typeparam name="TService">IDesignerActionServiceProvider</typeparam>
    internal class BooleanArrayDesignerActionList<TItem, TControl, TService>
        : ControlArrayDesignerActionList<TItem, TControl, TService> where TService : IDesignerActionServiceProvider
        where TItem : NationalInstruments.UI.WindowsForms.Boolean, ICloneable, INotifyPropertyChanged, new()
        where TControl : BooleanArray<TItem>
    {
        #region Constant Member Variables
        /// <summary>
        /// The name of the MemberNameTemplateInteractionMode property.
        /// </summary>
        protected const string MemberNameTemplateInteractionMode = "InteractionMode";

        /// <summary>
        /// The Property is MemberNameTemplateInteractionModeAlias.
        /// </summary>
        protected const string MemberNameTemplateInteractionModeAlias = "TemplateInteractionMode";

        /// <summary>
        /// The display name for the custom verb to configure the template interaction mode.
        /// </summary>
        protected const string DisplayNameTemplateInteractionMode = "Interaction Mode";

        /// <summary>
        /// The name of the MemberNameTemplateOnColor property.
        /// </summary>
        protected const string MemberNameTemplateOnColor = "OnColor";

        /// <summary>
        /// The Property is MemberNameTemplateOnColorAlias.
        /// </summary>
        protected const string MemberNameTemplateOnColorAlias = "TemplateOnColor";

        /// <summary>
        /// The display name for the custom verb to configure the template on color.
        /// </summary>
        protected const string DisplayNameTemplateOnColor = "On Color";

        /// <summary>
        /// The name of the MemberNameTemplateOffColor property.
        /// </summary>
        protected const string MemberNameTemplateOffColor = "OffColor";

        /// <summary>
        /// The Property is MemberNameTemplateOffColorAlias.
        /// </summary>
        protected const string MemberNameTemplateOffColorAlias = "TemplateOffColor";

        /// <summary>
        /// The display name for the custom verb to configure the template off color.
        /// </summary>
        protected const string DisplayNameTemplateOffColor = "Off Color";

        ///<summary>
        /// The name of the MemberNameTemplateSize property.
        /// </summary>
        protected const string MemberNameTemplateSize = "Size";

        ///<summary>
        /// The Property is MemberNameTemplateSizeAlias.
        /// </summary>
        protected const string MemberNameTemplateSizeAlias = "TemplateSize";

        ///<summary>
        /// The display name for the custom verb "Size".
        /// </summary>
        protected const string DisplayNameTemplateSize = "Size";
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanArrayDesignerActionList" /> class.
        /// </summary>
        /// <param name="target"> The component to associate with this action list. </param>
        /// <param name="designerService"> Designer service used by this action list. </param>
        public BooleanArrayDesignerActionList(TControl target, TService designerService)
            : base(target, designerService) { }
    }
}
