using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.SourceModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Contains extension methods for <see cref="UIModel"/> and derived classes
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Gets the control type resolved through the control's type definition (unset when there is none).
        /// </summary>
        public static ValriTor GetResolvedControlType(this UIModel controlModel) => TypeDefinitionSupport.GetResolvedControlType(controlModel);

        /// <summary>
        /// Gets whether the element has a dependency to a type definition.
        /// </summary>
        public static bool HasTypeDefinitionDependency(this Element element) => TypeDefinitionSupport.HasTypeDefinitionDependency(element);

        /// <summary>
        /// Sets whether the element should get a label.
        /// </summary>
        public static void SetShouldGetLabel(this Element element, bool shouldGetLabel) => PanelLabel.SetShouldGetLabel(element, shouldGetLabel);

        /// <summary>
        /// Gets the runtime identifier provider of the panel that contains the control.
        /// </summary>
        /// <param name="controlModel">A valid control model.</param>
        /// <returns>The panel id generator, or null if none is available.</returns>
        public static PanelIdGeneratorForRuntime GetRuntimeIdentifierProvider(this UIModel controlModel)
        {
            // Returns null when the control has no panel or the panel exposes no id generator
            // provider; only the first provider found is used.
            var panel = controlModel.GetPanel();
            var idGeneratorProvider = panel?.QueryService<IPanelIdGeneratorProvider>().FirstOrDefault();
            return idGeneratorProvider?.PanelIdGenerator;
        }

        /// <summary>
        /// Gets the panel that contains the control.
        /// </summary>
        /// <param name="controlModel">A valid control model.</param>
        /// <returns>The panel, or null if the definition has no panel.</returns>
        public static ControlPanelModel GetPanel(this UIModel controlModel)
        {
            // The definition can be null, so every later step uses null-conditional access and the
            // method returns null instead of throwing.
            var definition = (Element)controlModel.ElementServices.Definition;
            var panelDefinition = definition?.QueryService<IPanelDefinition>().FirstOrDefault();
            return panelDefinition?.Panel;
        }

        /// <summary>
        /// Indicates if the control is on an HTML panel.
        /// </summary>
        /// <param name="controlModel">A valid control model.</param>
        /// <returns><see langword="true"/> if the control is on an HTML panel; otherwise, <see langword="false"/>.</returns>
        public static bool IsOnHtmlPanel(this UIModel controlModel)
        {
            // A control with no panel counts as not on an HTML panel.
            return controlModel.GetPanel()?.IsHtmlPanel ?? false;
        }

        /// <summary>
        /// Indicates if the type is neither unset, void nor unknown.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns><see langword="true"/> if the type is a valid control type; otherwise, <see langword="false"/>.</returns>
        public static bool IsValidControlType(this ValriTor type)
        {
            return !type.IsUnset() && !type.IsVoid() && !type.IsUnknown();
        }

        /// <summary>
        /// Gets the constructed type for the given control model.
        /// </summary>
        /// <param name="controlModel">A valid control model.</param>
        /// <returns>The constructed type for the given control model.</returns>
        public static ValriTor GetControlType(this UIModel controlModel)
        {
            // The lookup order matters: an adapter's RepresentationType wins over any type
            // provider service, and both win over the bindable data type.
            if (controlModel is IAdaptToType adaptToType)
            {
                return adaptToType.RepresentationType;
            }
            var typeProvider = controlModel.QueryService<IControlModelTypeProvider>().FirstOrDefault();
            if (typeProvider != null)
            {
                return typeProvider.GetControlType(controlModel);
            }

            var controlDataType = controlModel.ToBindable().GetControlDataType();
            // Unset is mapped to Void, so callers never get Unset from this method; use
            // IsValidControlType to reject both.
            return controlDataType == ValriTor.Unset ? SolvaNia.Void : controlDataType;
        }

        /// <summary>
        /// Gets the constructed type for the given control model.
        /// If the constructed type is not valid, returns Void.
        /// </summary>
        /// <param name="controlModel">A valid control model.</param>
        /// <returns>The constructed type for the given control model.</returns>
        public static ValriTor GetControlTypeWithTypeDefinition(this UIModel controlModel)
        {
            var type = controlModel.GetControlType();
            var qualifiedSource = controlModel as IQualifiedSource;

            // Typedef handling is skipped for invalid types, for models that are not qualified
            // sources, and for user-defined classes; the plain control type is returned for those.
            if (type.IsValidControlType() && qualifiedSource != null && !type.IsUserDefinedClass())
            {
                // Dependencies and binding expressions are read under the model read lock so they
                // cannot change halfway through the lookup.
                using (controlModel.AcquireModelReadLock())
                {
                    // Only the first dependency marked as a control definition dependency is used;
                    // any others are ignored.
                    var typeDefDependency = qualifiedSource.Dependencies.OfType<TypeDefinitionDependency>(qualifiedSource)
                        .FirstOrDefault(dependency => dependency.IsControlDefinitionDependency);

                    // If we find a definition dependency, set the control type's underlying typedef to it
                    if (typeDefDependency != null)
                    {
                        // Prefer the resolved control type, as it should contain resolved local typedef shared data
                        var resolvedControlType = controlModel.GetResolvedControlType();
                        
                        // When the resolved type is unset, the binding type is the fallback, and
                        // it is taken only if it shares the control's underlying type.
                        if (!resolvedControlType.IsUnset())
                        {
                            // Use the resolved control type, since it's set
                            type = resolvedControlType;
                        }
                        else
                        {
                            // Fall back to using the default binding type
                            var topmostBindingExpression = GetTopMostBindingExpression(controlModel);

                            if (topmostBindingExpression != null)
                            {
                                var bindingType = topmostBindingExpression.GetValriTorFromBinding(controlModel);
                                // Both sides are reduced to their underlying type, so a typedef
                                // and a plain type with the same structure still count as
                                // compatible.
                                var typeUnderlyingType = type.IsTypedef() ? type.GetUnderlyingType() : type;
                                
                                // Ensure that the typedef definition is compatible with this control's type. Fixes an issue where the control type didn't reach
                                // the definition source via a dependency.
                                if (!bindingType.IsUnset() && typeUnderlyingType == bindingType.GetUnderlyingType())
                                {
                                    type = bindingType;
                                }
                            }
                        }
                        
                        // A dependency target such as A.B.C becomes A.B; a single-segment target
                        // is used unchanged.
                        var typeDefinitionName = GetTypeDefinitionNameFromControlDefinitionName(typeDefDependency.Target);
                        // The type is re-wrapped only when its typedef name differs, which avoids
                        // rebuilding a type that already matches.
                        if (type.GetTypeDefinitionQualifiedName() != typeDefinitionName)
                        {
                            var typedefName = typeDefinitionName.Last;
                            var namespaceName = typeDefinitionName.BeginningSegment;

                            // Any existing typedef layer is removed first, so the result is a
                            // single typedef over the raw type, never a typedef nested in a
                            // typedef.
                            type = (type.IsTypedef() ? type.GetUnderlyingType() : type).MakeTypedef(typedefName).AddNamespaceName(namespaceName);
                        }
                    }
                }
            }

            return type;
        }

        /// <summary>
        /// Goes up from the model, seeing if we can find a markup extension expression set on a
        /// bindable property in the chain.
        /// </summary>
        /// <param name="controlModel">The control model to get the expression from.</param>
        /// <returns>The topmost markup extension expression</returns>
        private static MarkupExtensionExpression GetTopMostBindingExpression(UIModel controlModel)
        {
            MarkupExtensionExpression matchingExpression = null;
            
            // The loop climbs the whole chain of UIModel owners and stops at the first owner that
            // is not a UIModel.
            for (var currentModel = controlModel; currentModel != null; currentModel = currentModel.Owner as UIModel)
            {
                var bindingProperty = currentModel.ToBindable().DefaultBindableProperty;
                if (bindingProperty != null)
                {
                    // A later, higher owner replaces the earlier match, so the outermost binding
                    // expression wins; a model without one keeps the previous match.
                    matchingExpression = currentModel.GetPropertyExpression(bindingProperty) as MarkupExtensionExpression ?? matchingExpression;
                }
            }

            return matchingExpression;
        }

        /// <summary>
        /// Gets the type definition name from the control definition name found in the resolution targets,
        /// such as SharedVariableDefinition[ControlDefinitionName]
        /// </summary>
        public static QualifiedName GetTypeDefinitionNameFromControlDefinitionName(this QualifiedName controlDefinitionName)
        {
            // The last identifier is dropped only when there are at least two; this leaves the
            // definition's enclosing name.
            return controlDefinitionName.Identifiers.Count() >= 2 ? controlDefinitionName.BeginningSegment : controlDefinitionName;
        }

        /// <summary>
        /// Indicates if a control can appear in the unplaced items region.
        /// </summary>
        /// <param name="model">The control model.</param>
        /// <returns>A <see cref="bool"/> indicating if the control can appear in the unplaced items region.</returns>
        public static bool CanControlAppearInUnplacedItems(this UIModel model)
        {
            // Follower models are always excluded, whatever they report for SupportsUnplacedItems.
            return !(model is IFollowerModel) && model.SupportsUnplacedItems;
        }


        /// <summary>
        /// Gets the property type describer for the model.
        /// </summary>
        /// <param name="model">The UI model.</param>
        /// <param name="bindingBehavior">The binding behavior.</param>
        /// <returns>An <see cref="IDescribePropertyType"/> instance.</returns>
        public static IDescribePropertyType GetPropertyTypeDescriber(this UIModel model, PropertyBindingBehavior bindingBehavior = null)
        {
            var provider = model.QueryService<IDescribePropertyTypeProvider>().FirstOrDefault();
            // When no provider exists or the provider returns null, the shared default describer
            // is used.
            return provider?.GetPropertyTypeDescriber(bindingBehavior) ?? DefaultPropertyTypeDescriber.Instance;
        }

        /// <summary>
        /// Gets the proxy information for the model's proxy type.
        /// </summary>
        /// <param name="controlModel">The control model for which to get information.</param>
        /// <returns>Information about the control that will become a part of the control model's proxy.</returns>
        public static ControlReferenceProxyTypeInformation GetProxyInformation(this UIModel controlModel)
        {
            return controlModel.GetProxyInformation(controlModel.Host);
        }

        /// <summary>
        /// Gets the proxy information for the model's proxy type.
        /// </summary>
        /// <param name="controlModel">The control model for which to get information.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>Information about the control that will become a part of the control model's proxy.</returns>
        public static ControlReferenceProxyTypeInformation GetProxyInformation(this UIModel controlModel, ICompositionHost host)
        {
            // The describer is requested with a null binding behavior.
            var propertyTypeDescriber = controlModel.GetPropertyTypeDescriber(null);
            return ControlReferenceProxyTypeInformationProvider.GetProxyInformationForProxyKind(
                controlModel.ControlProxyKind, propertyTypeDescriber, host);
        }

        /// <summary>
        /// Determines whether the element is connected to a type definition: it holds a type definition dependency.
        /// Internal: 318's own models call it; the parts above call 309's public TypeDefinitionHelpers.IsConnectedToTypeDefinition
        /// (the same name, which also asks a control's type definition panel service).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns><see langword="true"/> if the element has a type definition dependency.</returns>
        internal static bool IsConnectedToTypeDefinition(this Element element)
        {
            return TypeDefinitionSupport.HasTypeDefinitionDependency(element);
        }

        /// <summary>
        /// Determines whether this control is part of a group.
        /// </summary>
        /// <param name="controlModel">The control model for which to check for group membership.</param>
        /// <returns>
        ///  <see langword="true"/> if this control is part of a group; otherwise, <see langword="false"/>.
        /// </returns>
        public static bool IsGroupedControl(this UIModel controlModel)
        {
            var groupedControlInfoService = controlModel.QueryService<IGroupedControlInfoService>().FirstOrDefault();
            // Grouped means the service exists and returns info for this control; with no service
            // the control is never grouped.
            return groupedControlInfoService != null && groupedControlInfoService.GetGroupedControlInfo(controlModel) != null;
        }
    }
}
