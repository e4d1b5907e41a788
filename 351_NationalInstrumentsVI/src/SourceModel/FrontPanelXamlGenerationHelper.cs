/*
 * Wraps another XamlGenerationHelper for front-panel controls and forwards most calls to it.
 * GenerateAdditionalData adds front-panel attributes around the wrapped helper's output:
 * keyboard-navigation suppression for outputs, an x:Name, a runtime identifier, a proxy
 * identifier, bring-into-view suppression, proxy type descriptors and a runtime read-only flag.
 * VisitProperty takes over the control design info property. VisitComponent attaches a
 * localization service to the context around the wrapped visit of type-defined components. The
 * nested class resolves localized values from the referenced type definition while holding its
 * model read lock.
 */
using Core = NationalInstruments.Core;
using DataTypes = NationalInstruments.DataTypes;
using SM = NationalInstruments.SourceModel;
using SMDP = NationalInstruments.DynamicProperties;
using SMPC = NationalInstruments.PanelCommon.SourceModel;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

#pragma warning disable 1591, 0618

namespace NationalInstruments.VI.SourceModel
{
    public class FrontPanelXamlGenerationHelper : XamlGenerationHelper
    {
        /// <summary>
        /// XAML namespace for the RuntimeAttachedBehaviors attached property in the MocControls
        /// assembly; it is used only for the bring-into-view attribute.
        /// </summary>
        private const string ControlsMocCommonNamespace = "clr-namespace:NationalInstruments.Controls;assembly=NationalInstruments.Controls.MocControls";
        /// <summary>
        /// Only ShouldGenerateModel checks this for null; every other member dereferences it
        /// directly, so those members need a non-null wrapped helper.
        /// </summary>
        private readonly XamlGenerationHelper _wrappedHelper;
        
        public FrontPanelXamlGenerationHelper(XamlGenerationHelper wrappedHelper)
        {
            _wrappedHelper = wrappedHelper;
        }

        /// <inheritdoc/>
        public override bool ShouldGenerateModel(UIModel model)
        {
            // The base decision is used only when no helper was wrapped.
            if (_wrappedHelper != null)
                return _wrappedHelper.ShouldGenerateModel(model);

            return base.ShouldGenerateModel(model);
        }
        
        /// <summary>
        /// Writes the name as x:Name, the Name attribute in the XAML language namespace.
        /// </summary>
        public static void AddElementNameAttribute(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            // Starts from the context's name. A default property data item's compiled name then
            // overrides it, even a front panel's FrontPanelXName from
            // FrontPanelXamlGenerationContext.
            string name = context.ComputeElementName(model);
            string identifier = ((Content)model).Identifier.IdToString();

            if (DataItemHelpers.ShouldGetDataItem(model))
            {
                DataItem pdi = model.ToBindable().GetDefaultPropertyDataItem();
                if (pdi != null)
                {
                    name = pdi.CompiledName;
                }
            }

            // Must prepend an alpha character
            if (string.IsNullOrEmpty(name))
            {
                name = "e" + identifier;
            }

            // An existing Name attribute is left in place, so repeated calls add at most one.
            if (!uiElement.HasNamedAttribute("Name"))
            {
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("Name", "http://schemas.microsoft.com/winfx/2006/xaml"), name);
            }
        }
        
        public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            // Output models get TabNavigation None and IsTabStop false, so keyboard tabbing skips
            // them.
            if (DirectionalityHelper.GetDirection(model) == Directionality.Output)
            {
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("KeyboardNavigation.TabNavigation", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), KeyboardNavigationMode.None);
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("KeyboardNavigation.IsTabStop", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), false);
            }

            // Runs after the keyboard attributes and before the name, so AddElementNameAttribute
            // sees any Name the wrapped helper has already added.
            _wrappedHelper.GenerateAdditionalData(model, uiElement, context);

            // ControlType is forwarded from the wrapped helper, so the name and runtime id depend
            // on the wrapped helper's control type deriving from FrameworkElement.
            Type type = ControlType;
            if (typeof(FrameworkElement).IsAssignableFrom(type))
            {
                // Give the name to all framework elements but FrontPanelCanvases
                if (!typeof(FrontPanelCanvas).IsAssignableFrom(type))
                {
                    AddElementNameAttribute(model, uiElement, context);
                }

                // Runtime ids are written only when the context carries an id generator. The
                // model's Content identifier is mapped to the uint stored as
                // FrontPanelViewProperties.RuntimeIdentifier.
                if (context.IdGeneratorForRuntime != null)
                {
                    // The XML namespace is derived from the FrontPanelViewProperties type by
                    // reflection, not hard-coded like the others.
                    string xmlns = Core.ReflectionHelpers.GetXmlnsFromType(typeof(FrontPanelViewProperties));
                    NameWithNamespace frontPanelViewIdName = new NameWithNamespace("FrontPanelViewProperties.RuntimeIdentifier", xmlns);                    
                    uint idFromFpId = context.IdGeneratorForRuntime.CreateOrGetIdForContent(((Content)model).Identifier);

                    uiElement.AttributePropertyValues.Add(frontPanelViewIdName, idFromFpId);
                }
            }

            string controlProxyKind = model.ControlProxyKind;
            // Only a non-empty proxy kind produces a PanelProxyHelper.ProxyIdentifier attribute.
            if (!string.IsNullOrEmpty(controlProxyKind))
            {
                NameWithNamespace proxyNameWithNamespace = new NameWithNamespace("PanelProxyHelper.ProxyIdentifier", "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime");
                uiElement.AttributePropertyValues.Add(proxyNameWithNamespace, controlProxyKind); // The XAML generator will attempt type conversion from string to enum            
            }

            VisualModel visual = model as VisualModel;
            // Models that are not VisualModel stop here; they get no bring-into-view, proxy
            // descriptor, read-only or foreground handling.
            if (null != visual)
            {
                // Don't bring it into view if it's not supposed to be a tabstop or it is directionality read only.
                if (!visual.IsTabStop || DirectionalityHelper.GetDirection(visual) == Directionality.Output)
                {
                    // Yields "RuntimeAttachedBehaviors.<dependency property name>" from nameof and
                    // the registered property's Name, so the attribute follows renames of either.
                    string propertyName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", nameof(RuntimeAttachedBehaviors), RuntimeAttachedBehaviors.IgnoreBringIntoViewProperty.Name);
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace(propertyName, ControlsMocCommonNamespace), true);
                }

                // These three calls emit proxy type descriptors for the Position, Bounds and Size
                // attached properties of PanelRuntimeAttachedProperties. Each one pairs a
                // GObjectProxy_ key with its descriptor name, resolved through
                // VisualProxyTypeResolver.
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<global::NationalInstruments.DataTypes.VisualProxyTypeResolver>(uiElement, context, 
                    "GObjectProxy_Position", typeof(PanelRuntimeAttachedProperties), "Position", "PositionProxyTypeDescriptor");

                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<global::NationalInstruments.DataTypes.VisualProxyTypeResolver>(uiElement, context, 
                    "GObjectProxy_Bounds", typeof(PanelRuntimeAttachedProperties), "Bounds", "BoundsProxyTypeDescriptor");

                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<global::NationalInstruments.DataTypes.VisualProxyTypeResolver>(uiElement, context, 
                    "GObjectProxy_Size", typeof(PanelRuntimeAttachedProperties), "Size", "SizeProxyTypeDescriptor");

                GenerateIsReadOnlyProperty(model, uiElement, context);

                // Foreground is visited through VisitUnsetProperty only for panel control and
                // layout control models; other visuals get no Foreground handling here.
                if (visual is PanelControlModel || visual is PanelLayoutControlModel)
                {
                    VisitUnsetProperty(visual, VisualModel.ForegroundSymbol, visual.Foreground, uiElement, context);
                }
            }
        }

        /// <summary>
        /// Adds FrontPanelViewProperties.IsReadOnly=true only when the hints include
        /// GenerateForRuntime and the control definition dependency location is Self. In every
        /// other case no attribute is written, and a false value is never emitted.
        /// </summary>
        private void GenerateIsReadOnlyProperty(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            if (context.Hints.HasFlag(XamlGeneratingHints.GenerateForRuntime))
            {
                bool isReadOnly = (SMPC.TypeDefinitionSupport.GetControlDefinitionDependencyLocation(model) == ControlDefinitionDependencyLocation.Self);
                if (isReadOnly)
                {
                    const string propertyName = "FrontPanelViewProperties.IsReadOnly";
                    string xmlns = Core.ReflectionHelpers.GetXmlnsFromType(typeof(FrontPanelViewProperties));
                    var name = new NameWithNamespace(propertyName, xmlns);
                    xaml.AttributePropertyValues.Add(name, isReadOnly);
                }
            }
        }
        
        #region Properties

        /// <inheritdoc/>
        public override void VisitProperty(UIModel model, SMDP.PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            // Control design info is written by ControlColorTable from the ControlDesignPair value
            // and never reaches the wrapped helper. The cast throws if CurrentValue holds another
            // type.
            if (propertySymbol == SMPC.PanelControlModel.ControlDesignInfoSymbol)
            {
                ControlColorTable.GenerateXaml(uiElement, (ControlDesignPair)propertyValue.CurrentValue, model, context);
            }
            else
            {
                _wrappedHelper.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
            }
        }

        /// <inheritdoc/>
        public override void VisitProperties(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            _wrappedHelper.VisitProperties(model, uiElement, context);
        }

        public override NameWithNamespace AttributeName(UIModel model, SMDP.PropertySymbol propertyName)
        {
            return _wrappedHelper.AttributeName(model, propertyName);
        }

        public override bool HasSkins => _wrappedHelper.HasSkins;

        #endregion

        /// <summary>
        /// Skips components the wrapped helper rejects. For the rest, a localization service is
        /// attached to the context only while the wrapped helper visits the component, so
        /// generation inside that visit can look up localized values in the type definition.
        /// </summary>
        public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            if (_wrappedHelper.ShouldGenerateModel(component, context))
            {
                Core.IRedirectLocalizedXamlGenerationHelper localizingService = null;
                // Only the first type definition target is used. With none, FirstOrDefault yields
                // null, the null-conditional check fails, and no service is attached.
                SMPC.TypeDefinitionDependency referenceDependency = SMPC.TypeDefinitionSupport
                    .GetTypeDefinitionTargets(component)
                    .FirstOrDefault();
                
                if (referenceDependency?.SelectedTargetEnvoy != null)
                {
                    localizingService = new LocalizedTypedefGenerationHelper(referenceDependency);
                    context.AttachService(localizingService);
                }
                _wrappedHelper.VisitComponent(model, component, uiElement, context);

                // The service is removed after the wrapped visit, so later components visited with
                // the same context do not see it.
                if (localizingService != null)
                {
                    context.RemoveService(localizingService);
                }
            }
        }

        public override void OnAddingToDataTemplate(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            _wrappedHelper.OnAddingToDataTemplate(model, xaml, context);
        }

        public override Type ControlType => _wrappedHelper.ControlType;

        private class LocalizedTypedefGenerationHelper : Core.IRedirectLocalizedXamlGenerationHelper
        {
            internal LocalizedTypedefGenerationHelper(SMPC.TypeDefinitionDependency typeDefinitionDependency)
            {
                TypeDefinitionDependency = typeDefinitionDependency;
            }

            private SMPC.TypeDefinitionDependency TypeDefinitionDependency { get; }

            /// <summary>
            /// Returns fallbackValue unless the selected envoy's reference definition exists and
            /// has a child matching the element's localizable property. When ReferenceDefinition is
            /// null, the using statement receives null and no lock is taken.
            /// </summary>
            public object GetLocalizedValue(SM.Element element, SMDP.PropertySymbol symbol, object fallbackValue)
            {
                object localizedValue = fallbackValue;
                using (TypeDefinitionDependency.SelectedTargetEnvoy?.ReferenceDefinition?.AcquireModelReadLock())
                {
                    // Re-checked inside the lock because the using expression may have been null.
                    if (TypeDefinitionDependency.SelectedTargetEnvoy?.ReferenceDefinition != null)
                    {
                        SM.Element referenceDefinition = (SM.Element)TypeDefinitionDependency.SelectedTargetEnvoy.ReferenceDefinition;
                        SM.Element terminal = referenceDefinition.FindChildElementWithMatchingLocalizableProperty(element, symbol, fallbackValue);
                        if (terminal != null)
                        {
                            // The localized value comes from the matching child in the type
                            // definition, with fallbackValue passed along as that lookup's
                            // default.
                            localizedValue = ElementLocalizationHelpers.GetLocalizedValue(terminal, symbol, fallbackValue);
                        }
                    }
                }
                return localizedValue;
            }
        }
    }
}

#pragma warning restore 1591, 0618
