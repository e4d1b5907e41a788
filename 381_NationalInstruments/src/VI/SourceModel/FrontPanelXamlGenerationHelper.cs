/*
 * Adds front-panel XAML generation on top of another XAML generation helper, passing most calls
 * straight through to it. GenerateAdditionalData lets the wrapped helper write its attributes
 * first. It then adds a model identifier and x:Name, keyboard and bring-into-view settings, proxy
 * type descriptors for position, bounds and size, and, at runtime, a read-only flag. VisitProperty
 * handles the control design info property itself through ControlColorTable. VisitComponent puts a
 * localization redirect service on the context while the wrapped helper visits a component backed
 * by a type definition, and takes it off after that visit returns.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Front Panel implementation of the XamlGenerationHelper.
    /// </summary>
    public class FrontPanelXamlGenerationHelper : XamlGenerationHelper
    {
        /// <summary>
        /// XAML namespace under which the RuntimeAttachedBehaviors bring-into-view attribute is
        /// written.
        /// </summary>
        private const string ControlsMocCommonNamespace = "clr-namespace:NationalInstruments.Controls;assembly=NationalInstruments.Controls.LabVIEW";
        /// <summary>
        /// Helper that receives the forwarded calls; whatever the constructor gets, including null,
        /// is kept as it is.
        /// </summary>
        private readonly XamlGenerationHelper _wrappedHelper;

        /// <summary>
        /// Creates a new instance of the FrontPanelXamlGenerationHelper
        /// </summary>
        /// <param name="wrappedHelper">The default FrontPanelXamlGenerationHelper
        /// that this one is wrapping</param>
        public FrontPanelXamlGenerationHelper(XamlGenerationHelper wrappedHelper)
        {
            // Only ShouldGenerateModel checks this for null and falls back to the base class; the
            // other members call it directly.
            _wrappedHelper = wrappedHelper;
        }

        /// <inheritdoc />
        public override bool ShouldGenerateModel(UIModel component)
        {
            // Because we can get reentrancy, check for the null
            return _wrappedHelper != null ? _wrappedHelper.ShouldGenerateModel(component) : base.ShouldGenerateModel(component);
        }

        /// <inheritdoc />
        public override void GenerateAdditionalData(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            // The wrapped helper writes first, so a Name attribute it adds is seen by the later
            // HasNamedAttribute check and is not written twice.
            _wrappedHelper.GenerateAdditionalData(model, xaml, context);
            // The branches below test the generated control type from the wrapped helper, not the
            // type of the model.
            var modelType = ControlType;
            if (typeof(FrameworkElement).IsAssignableFrom(modelType))
            {
                // generate a model identifier for this control model
                var frontPanelXmlns = ReflectionHelpers.GetXmlnsFromType(typeof(FrontPanelViewProperties));
                // The attached-property name is qualified with the XAML namespace that reflection
                // finds for FrontPanelViewProperties.
                var modelIdentifierAttr = new NameWithNamespace("FrontPanelViewProperties.ModelIdentifier", frontPanelXmlns);
                var name = context.ComputeElementName(model);
                var idString = model.Identifier.IdToString();
                // For data-item models, the compiled name of the default property data item
                // replaces the context-computed name when such an item exists.
                if (DataItemHelpers.ShouldGetDataItem(model))
                {
                    // Use the node name because these names are persisted between releases
                    var defaultProp = DataItemHelpers.GetDefaultPropertyDataItem(model.ToBindable());
                    if (defaultProp != null)
                        name = defaultProp.CompiledName;
                }
                // If the name is empty, use the ID as the name.
                if (String.IsNullOrEmpty(name))
                    name = "e" + idString;
                // The identifier attribute is written for every FrameworkElement control type,
                // whatever name was picked.
                xaml.AttributePropertyValues.Add(modelIdentifierAttr, idString);

                // Canvas control types get no x:Name, and a Name attribute that is already present
                // is left as it is.
                if (!typeof(FrontPanelCanvas).IsAssignableFrom(modelType)
                    && !xaml.HasNamedAttribute("Name"))
                {
                    // The name is written as x:Name in the standard XAML language namespace.
                    xaml.AttributePropertyValues.Add(new NameWithNamespace("Name", "http://schemas.microsoft.com/winfx/2006/xaml"), name);
                }
            }

            // Outgoing elements are taken out of keyboard tab navigation through two attached
            // properties.
            if (DirectionalityHelper.GetDirection(model) == NationalInstruments.SourceModel.Directionality.Outgoing)
            {
                // Outgoing elements should never be tabbed to. We class them as not tab stop.
                xaml.AttributePropertyValues.Add(new NameWithNamespace("KeyboardNavigation.TabNavigation",
                    "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), KeyboardNavigationMode.None);
                xaml.AttributePropertyValues.Add(new NameWithNamespace("KeyboardNavigation.IsTabStop",
                    "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), false);
            }

            // Everything from here on applies only to visual models, whatever the control type.
            if (model is VisualModel visual)
            {
                // Visual models that are not tab stops, as well as outgoing ones, are told to
                // ignore bring-into-view requests.
                if (!visual.IsTabStop || DirectionalityHelper.GetDirection(visual) == NationalInstruments.SourceModel.Directionality.Outgoing)
                {
                    // elements that are not tab stops are not brought into view
                    var ignoreBringIntoViewProperty = string.Format(CultureInfo.InvariantCulture, "{0}.{1}",
                        "RuntimeAttachedBehaviors",
                        RuntimeAttachedBehaviors.IgnoreBringIntoViewProperty.Name);

                    // The attribute name is built as "RuntimeAttachedBehaviors." plus the
                    // dependency property's name, with the value true.
                    xaml.AttributePropertyValues.Add(new NameWithNamespace(ignoreBringIntoViewProperty, ControlsMocCommonNamespace), true);
                }

                // Generate proxy type descriptors for position size and bounds
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<VisualProxyTypeResolver>(xaml, context,
                    "GObjectProxy_Position", "Position", "PositionProxyTypeDescriptor");
                // Each call passes a proxy name, the proxied property name and a descriptor name,
                // so three descriptors are generated in all.
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<VisualProxyTypeResolver>(xaml, context,
                    "GObjectProxy_Bounds", "Bounds", "BoundsProxyTypeDescriptor");
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<VisualProxyTypeResolver>(xaml, context,
                    "GObjectProxy_Size", "Size", "SizeProxyTypeDescriptor");

                // The read-only flag is written only for visual models.
                GenerateIsReadOnlyProperty(model, xaml, context);
            }
        }

        /// <summary>
        /// Writes the read only state of the model onto the specified xaml.
        /// </summary>
        /// <param name="model">Model of the control.</param>
        /// <param name="xaml">xaml to write the state to.</param>
        /// <param name="context">xamlGenerationContext.</param>
        private void GenerateIsReadOnlyProperty(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            // Design-time generation never writes the read-only flag; only generation with the
            // Runtime hint does.
            if (context.Hints.HasFlag(XamlGeneratingHints.Runtime))
            {
                // A control counts as read-only when its control definition dependency lies in a
                // type definition.
                var isReadOnly = model.GetControlDefinitionDependencyLocation() == ControlDefinitionDependencyLocation.TypeDefinition ? true : false;
                if (isReadOnly)
                {
                    var isReadOnlyPropertyName = "FrontPanelViewProperties.IsReadOnly";
                    var frontPanelXmlns = ReflectionHelpers.GetXmlnsFromType(typeof(FrontPanelViewProperties));
                    var isReadOnlyAttr = new NameWithNamespace(isReadOnlyPropertyName, frontPanelXmlns);
                    // The attribute is added only when the value is true, so if it is missing the
                    // control is not read-only.
                    xaml.AttributePropertyValues.Add(isReadOnlyAttr, isReadOnly);
                }
            }
        }

        /// <inheritdoc />
        public override void VisitProperty(UIModel model, PropertySymbol propertyName, PropertyExpression propertyValue, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            // The symbol is compared by reference, so only that exact symbol instance is
            // intercepted.
            if (ReferenceEquals(propertyName, PanelControlModel.ControlDesignInfoSymbol))
            {
                // The design info value is cast to ControlDesignPair, and the color table writes
                // its XAML in place of the wrapped helper's handling.
                ControlColorTable.GenerateXaml(xaml, (ControlDesignPair)propertyValue.CurrentValue, model, context);
            }
            else
            {
                // Every other property goes to the wrapped helper unchanged.
                _wrappedHelper.VisitProperty(model, propertyName, propertyValue, xaml, context);
            }
        }

        /// <inheritdoc />
        public override void VisitProperties(UIModel model, TypelessXamlElement modelXaml, XamlGenerationContext context)
        {
            _wrappedHelper.VisitProperties(model, modelXaml, context);
        }

        /// <inheritdoc />
        public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
        {
            return _wrappedHelper.AttributeName(model, propertyName);
        }

        /// <inheritdoc />
        public override bool HasSkins => _wrappedHelper.HasSkins;

        /// <inheritdoc />
        public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            // This uses the overload that takes the context; components the wrapped helper rejects
            // are skipped entirely, and no service is attached for them.
            if (_wrappedHelper.ShouldGenerateModel(component, context))
            {
                // Only the first type definition target is looked at.
                TypeDefinitionDependency typeDefinitionDependency = component.GetTypeDefinitionTargets().FirstOrDefault();
                IRedirectLocalizedXamlGenerationHelper? redirectGenerationHelper = null;
                // A redirect is set up only when that dependency has a selected target envoy.
                if (typeDefinitionDependency?.SelectedTargetEnvoy != null)
                {
                    redirectGenerationHelper = new LocalizedTypedefGenerationHelper(typeDefinitionDependency);
                    // While it is attached, localization lookups made during the visit can go
                    // through the type definition.
                    context.AttachService(redirectGenerationHelper);
                }

                _wrappedHelper.VisitComponent(model, component, xaml, context);
                
                if (redirectGenerationHelper != null)
                {
                    // Detaching stops the redirect from reaching components visited later with the
                    // same context.
                    context.RemoveService(redirectGenerationHelper);
                }
                
            }
        }

        /// <inheritdoc />
        public override void OnAddingToDataTemplate(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            _wrappedHelper.OnAddingToDataTemplate(model, xaml, context);
        }

        /// <inheritdoc />
        public override Type ControlType => _wrappedHelper.ControlType;

        /// <summary>
        /// Finds the localized value of a property by locating the matching element inside the
        /// referenced type definition.
        /// </summary>
        private class LocalizedTypedefGenerationHelper : IRedirectLocalizedXamlGenerationHelper
        {
            internal LocalizedTypedefGenerationHelper(TypeDefinitionDependency typeDefinitionDependency)
            {
                TypeDefinitionDependency = typeDefinitionDependency;
            }

            private TypeDefinitionDependency TypeDefinitionDependency { get; }

            public object GetLocalizedValue(Element element, PropertySymbol symbol, object fallbackValue)
            {
                // The fallback is returned unchanged when there is no type definition or no
                // matching element is found.
                var localizedValue = fallbackValue;
                // The model read lock covers both the search and the lookup; when the definition
                // is null, the using statement has nothing to dispose.
                using (TypeDefinitionDependency.SelectedTargetEnvoy?.ReferenceDefinition?.AcquireModelReadLock())
                {
                    if (TypeDefinitionDependency.SelectedTargetEnvoy?.ReferenceDefinition is { } typeDef)
                    {
                        // The fallback value is the value that the search tries to match.
                        var correspondingElement = FindCorrespondingTypeDefinitionElement(typeDef, element, symbol, fallbackValue);
                        if (correspondingElement != null)
                        {
                            localizedValue = ElementLocalizationHelpers.GetLocalizedValue(correspondingElement, symbol, fallbackValue);
                        }
                    }
                }
                return localizedValue;
            }

            /// <summary>
            /// Direct children are all tested before any recursion, so a match at a shallower level
            /// beats a deeper one, and among siblings the first in component order wins.
            /// </summary>
            private static Element? FindCorrespondingTypeDefinitionElement(Element elementToSearch, Element originalElement, PropertySymbol identifier, object defaultValue)
            {
                // first try to find a component in the elementToSearch that matches the original element.
                Element? correspondingElement = null;
                foreach (var element in elementToSearch.Components)
                {
                    // Only components whose runtime type is exactly that of the original element
                    // are candidates.
                    if (element.GetType() == originalElement.GetType())
                    {
                        // deal with the case of multiple of the same labels. Before diving deeper, match the values of the first property of identifier
                        var matchingIdentifier = element.MatchingPropertyValues(identifier.GetAttributes(originalElement), true).Where(kvp => kvp.Key.FullyQualifiedName == identifier.FullyQualifiedName).Select(kvp => kvp.Value).FirstOrDefault(v => DoesPropertyValueMatch(element, identifier, v, defaultValue));
                        // A candidate matches when one of its values for the identifier property,
                        // with the same fully qualified name, has a localization dictionary string
                        // equal to the target value.
                        if (matchingIdentifier != null)
                        {
                            correspondingElement = element;
                            break;
                        }
                    }
                }

                // if we didnt find a match, recursively search deeper
                if (correspondingElement == null)
                {
                    foreach (var element in elementToSearch.Components)
                    {
                        // The recursion is depth-first, and the first subtree that returns a match
                        // ends the loop.
                        correspondingElement = FindCorrespondingTypeDefinitionElement(element, originalElement, identifier, defaultValue);
                        if (correspondingElement != null)
                        {
                            break;
                        }
                    }
                }
                // Null means nothing in this subtree matched.
                return correspondingElement;
            }

            private static bool DoesPropertyValueMatch(Element element, PropertySymbol symbol, object value, object matchingValue)
            {
                var doesMatch = false;
                // A null value or a null target never matches.
                if (matchingValue != null && value != null)
                {
                    // Only the first localizable content service is used; with none, the string
                    // stays null and the result is false.
                    var locDictionarycandidateValue = element.QueryService<ILocalizableContentService>().FirstOrDefault()?.GetValueAsLocalizationDictionaryString(
                        element,
                        symbol,
                        value,
                        out _);

                    // Comparison is string.Equals against an object, so a target that is not a
                    // string never matches.
                    if (locDictionarycandidateValue != null)
                        doesMatch = locDictionarycandidateValue.Equals(matchingValue);
                }
                return doesMatch;
            }
        }
    }
}
