using System.ComponentModel.Composition;
using System.Json;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.LabVIEW.HtmlVI.Resources;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UI;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using HtmlConnectionHelper = NationalInstruments.PanelCommon.Design.HtmlConnectionHelper;
using IHtmlComponentViewModel = NationalInstruments.PanelCommon.Design.IHtmlComponentViewModel;
using IHtmlViewModel = NationalInstruments.PanelCommon.Design.IHtmlViewModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Defines the design-time behavior for the HTML panel control.
    /// </summary>
    public class HtmlPanelControlViewModel : FrontPanelControlViewModel, IHtmlViewModel
    {
        #region fields

        /// <summary>
        /// Created in the constructor and exposed only through the explicit IHtmlComponentViewModel
        /// member.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;

        /// <summary>
        /// Gets the ViewModel JSON connection helper.
        /// </summary>
        IHtmlConnectionHelper IHtmlComponentViewModel.ConnectionHelper => _connectionHelper;

        /// <summary>
        /// Gets the flag indicating whether the bounds can be set
        /// </summary>
        bool IHtmlViewModel.CanSetToControl => false;

        /// <summary>
        /// The bounds of the control being shown.
        /// </summary>
        SMRect IHtmlViewModel.Bounds
        {
            // Plain stored value. Nothing in this class reads it, and CanSetToControl reports
            // false.
            get;
            set;
        }

        /// <summary>
        /// Gets the IElementServices instance for the underlying HTML content.
        /// </summary>
        IElementServices IHtmlComponentViewModel.ElementServices => Element.ElementServices;

        /// <summary>
        /// Gets the ID for the underlying HTML content
        /// </summary>
        ContentId IHtmlComponentViewModel.Identifier => ((Content)Element).Identifier;
        #endregion fields

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlPanelControlViewModel"/> class.
        /// </summary>
        public HtmlPanelControlViewModel(Element element, IUIViewModel primaryViewModel)
            : base(element, primaryViewModel)
        {
            _connectionHelper = new HtmlConnectionHelper(this);

            // Only the first IHtmlBehavior service is considered, and only if it is an
            // HtmlBehavior. When there is none, nothing is observed here, and ComponentAdded picks
            // up behaviors added later.
            HtmlBehavior htmlBehavior = element.QueryService<IHtmlBehavior>().FirstOrDefault() as HtmlBehavior;
            if (htmlBehavior != null)
            {
                NotificationManager.AddObserver(htmlBehavior, this);
            }
        }
        #endregion construction

        #region Overrides

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Behaviors added after construction are observed from here on. ComponentRemoved
            // undoes this, so detached behaviors stop notifying this view model.
            if (newComponent is HtmlBehavior)
            {
                NotificationManager.AddObserver(newComponent, this);
            }
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Mirrors ComponentAdded, so a removed behavior is no longer observed.
            if (oldComponent is HtmlBehavior)
            {
                NotificationManager.RemoveObserver(oldComponent, this);
            }
            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Base handling runs first; the class-attribute push below comes after it.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only a ClassAttributes change sends new JSON through the connection helper. Other
            // property names stop after the base call.
            if (propertyName == "ClassAttributes")
            {
                // A direct cast, so it throws if the model is not a VisualModel.
                VisualModel controlModel = (VisualModel)this.Model;
                JsonObject classAttributesValue;
                var generationHints = new HtmlGenerationContext(HtmlGenerationHints.NamespacesInGlobalAttributes);
                // When generation fails, no update is sent and the HTML side keeps its previous
                // class attributes.
                if (HtmlGenerator.TryGenerateClassAttributesJson(controlModel, generationHints, out classAttributesValue))
                {
                    _connectionHelper.UpdateProperty(classAttributesValue);
                }
            }
        }

        /// <inheritdoc />
        protected override void AddConfigurationPaneContentForInstance(ICommandPresentationContext context)
        {
            base.AddConfigurationPaneContentForInstance(context);

            // Image URL commands are added only when the primary view model is an
            // HtmlUrlImageViewModel.
            if (PrimaryViewModel is HtmlUrlImageViewModel)
            {
                HtmlUrlImageCommands.AddImageUrlCommands(context);
            }

            bool isTextControl = PrimaryViewModel is HtmlTextViewModel;
            using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
            {
                HtmlStylingCommands.AddHtmlStylingContent(context);

                // In the instance pane, the class attribute command appears only for text
                // controls. The type definition pane always adds it.
                if (isTextControl)
                {
                    context.AddAfter(CommandHelpers.SeparatorItem, HtmlStylingCommands.HtmlClassAttributeCommand);
                }
            }

            // Runs last, so it also strips unsupported commands added by the base call and by the
            // steps above.
            HtmlCommandContentHelpers.RemoveCommandsUnsupportedForHtmlPanel(PrimaryViewModel, context);
        }

        #region Configuration Pane

        /// <inheritdoc />
        protected override void AddConfigurationPaneContentForTypeDefinitionInstance(ICommandPresentationContext context)
        {
            base.AddConfigurationPaneContentForTypeDefinitionInstance(context);
            using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
            {
                HtmlStylingCommands.AddHtmlStylingContent(context);
                // Unlike the instance pane, this adds the class attribute command whatever the
                // primary view model is.
                context.AddAfter(CommandHelpers.SeparatorItem, HtmlStylingCommands.HtmlClassAttributeCommand);
            }
        }

        /// <inheritdoc />
        protected override bool ShouldAddInstanceCommandContent(ICommandPresentationContext context)
        {
            bool basic = base.ShouldAddInstanceCommandContent(context);
            // A URL image control on an HtmlUrlImageModel element gets instance content even when
            // the base declines. Otherwise the base decision stands.
            if (!basic && PrimaryViewModel is HtmlUrlImageViewModel && Element is HtmlUrlImageModel)
            {
                return true;
            }

            return basic;
        }
        #endregion
        #endregion // Overrides

        #region IComponentViewModel Interface

        /// <summary>
        /// Adds an item to the HTML DOM. The panel control adds nothing.
        /// </summary>
        public void AddElementToHtml()
        {
        }

        /// <summary>
        /// Reapplies the read-only status of the control. The panel control has nothing to reapply.
        /// </summary>
        public void UpdateReadOnly()
        {
        }
        #endregion

        #region IHtmlViewModel Interface
        /// <summary>
        /// Handles HTML events passed in upward from the Javascript thin client. The panel control ignores them.
        /// </summary>
        /// <param name="eventName">Name of the DOM event.</param>
        /// <param name="eventData">The event data.</param>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <summary>
        /// Sets a view model property. The panel control ignores it.
        /// </summary>
        /// <param name="identifier">The symbol describing the property to set</param>
        /// <param name="value">The new value</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
        }

        /// <summary>
        /// Clears a view model property. The panel control ignores it.
        /// </summary>
        /// <param name="identifier">The symbol describing the property to clear</param>
        public void ClearProperty(PropertySymbol identifier)
        {
        }
        #endregion // IHtmlViewModel Interface
    }
}
