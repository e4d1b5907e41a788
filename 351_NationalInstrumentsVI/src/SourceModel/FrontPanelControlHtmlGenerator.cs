using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Wraps an <see cref="HtmlGenerator"/> and adds binding information, the read-only state and the ids of
    /// grouped follower controls to the HTML or JSON generated for a control.
    /// </summary>
    public abstract class FrontPanelControlHtmlGenerator : HtmlGenerator
    {
        #region Fields

        private readonly HtmlGenerator _wrappedHtmlGenerator;

        #endregion 

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelControlHtmlGenerator"/> class.
        /// </summary>
        /// <param name="wrappedHtmlGenerator">The <see cref="HtmlGenerator"/> to use to generate HTML for the specified
        /// <see cref="UIModel"/>.</param>
        protected FrontPanelControlHtmlGenerator(HtmlGenerator wrappedHtmlGenerator)
        {
            _wrappedHtmlGenerator = wrappedHtmlGenerator;
        }

        #endregion 

        #region Overrides from HtmlGenerator

        /// <summary>
        /// This property will always return the value of the same property from the HTML generator
        /// passed to the constructor.
        /// </summary>
        public override string JsonModelKind
        {
            // Kind and element names always come from the wrapped generator, so this wrapper
            // produces the same element type as the control's own generator.
            get { return _wrappedHtmlGenerator.JsonModelKind; }
        }

        /// <summary>
        /// This property will always return the value of the same property from the HTML generator
        /// passed to the constructor.
        /// </summary>
        public override string HtmlElementName
        {
            get { return _wrappedHtmlGenerator.HtmlElementName; }
        }

        /// <summary>
        /// This property will always return the value of the same property from the HTML generator
        /// passed to the constructor.
        /// </summary>
        public override string HtmlReadOnlyName
        {
            get { return _wrappedHtmlGenerator.HtmlReadOnlyName; }
        }

        /// <summary>
        /// Generates additional data for the specified UIModel.
        /// </summary>
        /// <param name="model">The <see cref="UIModel"/> for which to generate additional data.</param>
        /// <param name="uiElement">The <see cref="TypelessHtmlElement"/> for the <paramref name="model"/>.</param>
        /// <param name="context">The <see cref="IHtmlGenerationContext"/> used to generate HTML for the model.</param>
        public override void GenerateAdditionalData(
            UIModel model,
            TypelessHtmlElement uiElement,
            HtmlGenerationContext context)
        {
            _wrappedHtmlGenerator.GenerateAdditionalData(model, uiElement, context);
            // The wrapped generator writes its data first. The read-only flag and follower ids are
            // then added on the same element.
            GenerateReadOnly(HtmlReadOnlyName, model, uiElement, context);
            GenerateFollowerIds(model, uiElement, context);
        }

        /// <summary>
        /// Provides a set of property names and a get/set expression for each property that may differ among
        /// instances of this concrete generator type. This is used to facilitate the generation of HTML.
        /// </summary>
        /// <param name="model">The <see cref="UIModel"/> that's the source of the properties to be
        /// generated.</param>
        /// <returns>A list of properties to generated.</returns>
        public override IEnumerable<HtmlPropertyToGenerate> GetPropertiesToGenerate(UIModel model)
        {
            return _wrappedHtmlGenerator.GetPropertiesToGenerate(model);
        }

        /// <summary>
        /// Gets a list of attribute names already used by the HTML generator.
        /// </summary>
        /// <param name="model">The <see cref="UIModel"/> the generator generates HTML for.</param>
        /// <returns>The list of attribute names.</returns>
        public override IEnumerable<string> GetReservedHtmlAttributeNames(UIModel model)
        {
            // These are the names this wrapper writes itself. Reserving them stops other
            // generators from emitting the same attribute. Only the HTML spellings are listed, not
            // the JSON names "bindingInfo", "readOnly" and "followerIds".
            return _wrappedHtmlGenerator.GetReservedHtmlAttributeNames(model)
                .Concat(new[] { "binding-info",
                    HtmlReadOnlyName, "follower-ids"});
        }

        /// <summary>
        /// Determines whether this generator should generate the specified model.
        /// </summary>
        /// <param name="model">The UIModel to evaluate.</param>
        /// <param name="context">The <see cref="IHtmlGenerationContext"/> being used to generate HTML for the
        /// model.</param>
        /// <returns>
        /// True if this generator should generate the specified model; false otherwise.
        /// </returns>
        public override bool ShouldGenerateModel(UIModel model, HtmlGenerationContext context)
        {
            // If there is no wrapped generator, the decision falls back to the base class. Both
            // overloads behave this way.
            if (_wrappedHtmlGenerator != null)
                return _wrappedHtmlGenerator.ShouldGenerateModel(model, context);

            return base.ShouldGenerateModel(model, context);
        }

        /// <summary>
        /// Determines whether this generator should generate the specified model.
        /// </summary>
        /// <param name="model">The UIModel to evaluate.</param>
        /// <returns>
        /// True if this generator should generate the specified model; false otherwise.
        /// </returns>
        public override bool ShouldGenerateModel(UIModel model)
        {
            // In some scenarios, such as one involving an HtmlLinkedModelFilter, the context is the reason a
            // FrontPanelControlHtmlGenerator may not generate HTML. This method is used to select this
            // FrontPanelControlHtmlGenerator, and the context may not be knowable at that point. As such, this method
            // must delegate to the providing generator here rather than to the alternative override of this method
            // in all cases so that the same behavior results regardless of how this method is queried.
            if (_wrappedHtmlGenerator != null)
                return _wrappedHtmlGenerator.ShouldGenerateModel(model);

            return base.ShouldGenerateModel(model);
        }

        /// <summary>
        /// Attempts to modify the context used to generate HTML for the HTML property associated with the specified
        /// <see cref="PropertyExpression"/>.
        /// </summary>
        /// <param name="propertyName">The name of the HTML property to generate.</param>
        /// <param name="propertyExpression">The <see cref="PropertyExpression"/> of the current property to
        /// generate.</param>
        /// <param name="context">The <see cref="HtmlPropertyGenerationContext"/> that's used to generate HTML for
        /// the property.</param>
        /// <returns>True if the <see cref="PropertyExpression"/>'s HTML property should be generated, false
        /// otherwise.</returns>
        protected override bool TryGenerateHtmlProperty(
            string propertyName,
            PropertyExpression propertyExpression,
            HtmlPropertyGenerationContext context)
        {
            var markupExtensionExpression = propertyExpression as MarkupExtensionExpression;
            if (markupExtensionExpression != null && context.PropertySymbol != null)
            {
                var currentValue = markupExtensionExpression.CurrentValue;
                // In HTML output a bound property shows the control's default value instead of the
                // binding's current value whenever the control model offers a default value
                // provider; otherwise the binding's current value is used.
                var defaultValueProvider = context.ControlModel?.GetDefaultValueProvider();
                if (defaultValueProvider != null)
                    currentValue = defaultValueProvider.DefaultValue;

                // The wrapped generator receives a plain ValueExpression, so it formats a literal
                // value and never sees the binding.
                var previousValueExpression = new ValueExpression(currentValue);
                var succeeded = _wrappedHtmlGenerator.TryPopulateHtmlGenerationContext(
                    propertyName,
                    previousValueExpression,
                    context);
                // Bound properties must produce an attribute, because the browser pairs the
                // "binding-info" attribute with that attribute's value. The wrapped generator's
                // result is kept, but a missing value throws whether or not it reported success.
                if (context.AttributeValue == null)
                {
                    throw new InvalidOperationException(
                        "HTML property generation must specify an attribute value for bound properties.");
                }

                // Binding info goes into a separate child property context, so the bound
                // property's own attribute name and value stay as the wrapped generator set them.
                var bindingInfoContext = context.CreatePropertyContext();
                bindingInfoContext.AttributeName = "binding-info";
                bindingInfoContext.AttributeValue = CreateBindingInfo(
                    context.ControlModel,
                    context.PropertySymbol,
                    markupExtensionExpression,
                    context);

                return succeeded;
            }

            return _wrappedHtmlGenerator.TryPopulateHtmlGenerationContext(propertyName, propertyExpression, context);
        }

        /// <summary>
        /// Attempts to modify the context used to generate JSON for the JSON property associated with the specified
        /// <see cref="PropertyExpression"/>.
        /// </summary>
        /// <param name="propertyName">The name of the JSON property to generate.</param>
        /// <param name="propertyExpression">The <see cref="PropertyExpression"/> of the current property to
        /// generate.</param>
        /// <param name="context">The <see cref="JsonPropertyGenerationContext"/> that's used to generate JSON for
        /// the property.</param>
        /// <returns>True if the <see cref="PropertyExpression"/>'s JSON property should be generated, false
        /// otherwise.</returns>
        protected override bool TryGenerateJsonProperty(
            string propertyName,
            PropertyExpression propertyExpression,
            JsonPropertyGenerationContext context)
        {
            var markupExtensionExpression = propertyExpression as MarkupExtensionExpression;
            if (markupExtensionExpression != null && context.PropertySymbol != null)
            {
                // Use the expression's current value if it's valid, otherwise a fallback value.
                var currentValue = GetMarkupExtensionExpressionValue(markupExtensionExpression, context);
                var valueExpression = new ValueExpression(currentValue);
                var succeeded = _wrappedHtmlGenerator.TryPopulateJsonGenerationContext(
                    propertyName,
                    valueExpression,
                    context);
                if (context.AttributeValue == null)
                {
                    throw new InvalidOperationException(
                        "JSON property generation must specify an attribute value for bound properties.");
                }

                var bindingInfoContext = context.CreatePropertyContext();
                bindingInfoContext.AttributeName = "bindingInfo";
                bindingInfoContext.AttributeValue = CreateBindingInfo(
                    context.ControlModel,
                    context.PropertySymbol,
                    markupExtensionExpression,
                    context);

                return succeeded;
            }

            return _wrappedHtmlGenerator.TryPopulateJsonGenerationContext(propertyName, propertyExpression, context);
        }

        /// <summary>
        /// Visits the specified component with an <see cref="HtmlGenerationVisitor"/> if appropriate.
        /// This method exists to allow a generator implementation to control the model hierarchy that an
        /// HtmlGenerationVisitor will traverse.
        /// </summary>
        /// <param name="model">The model used to specify an HTML generation context.</param>
        /// <param name="component">The Component to visit.</param>
        /// <param name="uiElement">The <see cref="TypelessHtmlElement"/> that represents <paramref name="model"/>.
        /// </param>
        /// <param name="context">The <see cref="IHtmlGenerationContext"/> used to generate HTML for the component.
        /// </param>
        public override void VisitComponent(
            UIModel model,
            UIModel component,
            TypelessHtmlElement uiElement,
            HtmlGenerationContext context)
        {
            // This is critically important functionality if any of the components have any active bindings.
            // This should not go away unless it is replaced with functionality that behaves equivalently.
            if (_wrappedHtmlGenerator.ShouldGenerateModel(component, context))
                _wrappedHtmlGenerator.VisitComponent(model, component, uiElement, context);
        }

        #endregion

        #region Private Methods

        private JsonObject CreateBindingInfo(
            UIModel model,
            PropertySymbol propertySymbol,
            MarkupExtensionExpression markupExtensionExpression,
            IHtmlGenerationContext context)
        {
            // Generate bindingInfo the way we did pre-Aggregated Panels because our front-end logic still
            // reads the prop property.
            var bindingInfo = (JsonObject)markupExtensionExpression.GetJsonValue(model, propertySymbol, context);

            // This uses a separate JSON context even when the caller is generating HTML. Its only
            // purpose is to learn which attribute name the wrapped generator gives this property
            // in JSON, and that name becomes "prop". The caller's context is not touched.
            var preBindingInfoJsonGenContext = new JsonPropertyGenerationContext(context, model, propertySymbol);
            var valueExpressionValue = GetMarkupExtensionExpressionValue(
                markupExtensionExpression,
                preBindingInfoJsonGenContext);
            _wrappedHtmlGenerator.TryPopulateJsonGenerationContext(
                propertySymbol.Name,
                new ValueExpression(valueExpressionValue),
                preBindingInfoJsonGenContext);
            bindingInfo["prop"] =
                preBindingInfoJsonGenContext.AttributeName;

            // -1 means no data item map was available. It is written for every data item binding,
            // so the front end always receives a "dco" key for them.
            const int defaultDco = -1;
            int dco = defaultDco;
            var dataItemBinding = markupExtensionExpression as DataItemBindingExpression;
            if (dataItemBinding != null)
            {
                // All() returns true for an empty sequence, so a data item with no accessors is
                // reported as unplacedOrDisabled.
                bool dataAccessorUnplacedOrDisabled = dataItemBinding.DataItem.DataAccessors
                    .All(dataAccessor =>
                        dataAccessor.IsUnplacedItem() || !DisabledContentDetection.IsOnEnabledDiagram(dataAccessor));

                bindingInfo["unplacedOrDisabled"] = dataAccessorUnplacedOrDisabled;

                // Only the first registered map is used. Any further maps are ignored.
                var htmlDataItemMap = context.QueryService<HtmlDataItemMap>().FirstOrDefault();
                if (htmlDataItemMap != null)
                    dco = htmlDataItemMap.DcoIndexForDataItem(dataItemBinding.DataItem);

                bindingInfo["dco"] = dco;
            }

            return bindingInfo;
        }

        private void GenerateReadOnly(
            string htmlReadOnlyName,
            UIModel model,
            TypelessHtmlElement uiElement,
            IHtmlGenerationContext context)
        {
            // A null name means the wrapped generator exposes no read-only attribute. In that case
            // the flag is left out of JSON output too.
            if (htmlReadOnlyName != null)
            {
                // The ForHtml hint chooses between a kebab-case HTML attribute and a camelCase
                // JSON property. The same rule applies to "follower-ids".
                var isHtmlContext = context.Hints.AreFlagsSet(HtmlGenerationHints.HtmlGeneration);
                var readOnlyValue = new JsonPrimitive(IsReadOnlyControl(model));

                if (isHtmlContext)
                    uiElement.AddHtmlAttribute(htmlReadOnlyName, readOnlyValue);
                else
                    uiElement.AddJsonProperty("readOnly", readOnlyValue);
            }
        }

        private object GetMarkupExtensionExpressionValue(
            MarkupExtensionExpression markupExtensionExpression,
            JsonPropertyGenerationContext context)
        {
            // Only cluster bindings can be invalid. Every other expression uses its current value
            // unchanged.
            if (IsMarkupExtensionExpressionValid(
                    markupExtensionExpression,
                    context.ControlModel))
            {
                return markupExtensionExpression.CurrentValue;
            }

            // Otherwise, check for a property set in an active transaction.
            var rveTag = context.ControlModel.TransactionManager.ActiveCompositeTransaction?.GetReparentingValueStorage(context.ControlModel);
            if (rveTag != null)
            {
                // UnsetValue marks a slot that was never assigned, so each of the two slots is
                // checked separately before falling back to the property default.
                if (rveTag.CurrentValue != DataValueSerializer.UnsetValue)
                    return rveTag.CurrentValue;

                if (rveTag.DefaultValue != DataValueSerializer.UnsetValue)
                    return rveTag.DefaultValue;
            }

            // Fall back to the default.
            return context.ControlModel.DefaultValue(context.PropertySymbol);
        }

        private bool IsMarkupExtensionExpressionValid(
            MarkupExtensionExpression markupExtensionExpression,
            UIModel controlModel)
        {
            var clusterBindingExpression = markupExtensionExpression as ClusterBindingExpression;
            if (clusterBindingExpression != null)
            {
                // A cluster binding assumes the control's owner is a ClusterModel. Any other owner
                // makes this cast throw InvalidCastException.
                var owner = (ClusterModel)controlModel.Owner;
                var bindings = owner.BindingManager.GetBindings(controlModel.ToBindable());
                // The binding counts as valid only while the owning cluster still holds at least
                // one binding for this control.
                return bindings.Any();
            }

            return true;
        }

        /// <summary>
        /// A control is read-only only when its directionality is Output. Unknown, not applicable,
        /// or no data item all give false.
        /// </summary>
        private static bool IsReadOnlyControl(UIModel controlModel)
        {
            var directionality = Directionality.Unknown;
            var directionalControl = controlModel as IDirectionalControl;
            if (directionalControl != null)
            {
                directionality = directionalControl.Directionality;
            }
            else if (!(controlModel is LabelModel))
            {
                var dataItem = controlModel.ToBindable().GetDefaultPropertyDataItem();
                if (dataItem != null)
                    directionality = dataItem.GetDirectionalityFromDataItem();
            }

            return directionality == Directionality.Output;
        }

        private void GenerateFollowerIds(UIModel model, TypelessHtmlElement uiElement, IHtmlGenerationContext context)
        {
            var followers = GetFollowers(model);
            // Follower ids are emitted only when there is at least one follower. An empty list
            // produces no attribute or property at all.
            if (followers.Any())
            {
                var followerIds = GetFollowerIdsAsJsonArray(followers, context);
                var isHtmlContext = context.Hints.AreFlagsSet(HtmlGenerationHints.HtmlGeneration);

                if (isHtmlContext)
                    uiElement.AddHtmlAttribute("follower-ids", followerIds);
                else
                    uiElement.AddJsonProperty("followerIds", followerIds);
            }
        }

        private IEnumerable<UIModel> GetFollowers(UIModel model)
        {
            // This returns an empty sequence when there is no grouping service, no grouped-control
            // info, or no follower controls. Members of Controls that are not UIModel are dropped.
            return model.QueryService<IGroupedControlInfoService>().FirstOrDefault()
                ?.GetHasGroupedControlsInfo(model)?.Controls.OfType<UIModel>() ?? Enumerable.Empty<UIModel>();
        }

        private JsonValue GetFollowerIdsAsJsonArray(IEnumerable<UIModel> followers, IHtmlGenerationContext context)
        {
            var followerIds = new JsonArray();
            foreach (var follower in followers)
            {
                // Ids are added in the order of the grouped controls collection.
                var followerId = context.GetHtmlRuntimeIdentifier(follower);
                followerIds.Add(followerId);
            }

            return followerIds;
        }

        #endregion
    }
}
