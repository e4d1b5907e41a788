/*
 * Turns a native HTML front panel into XAML: size limits are filtered, the panel's HTML is
 * attached as encoded blobs, and a NativeBindings collection describes its controls. Model
 * selection and binding output share _modelsToGenerate. ShouldGenerateModel defers every non-panel
 * model it approves into that list instead of letting the base emit it inline.
 * GenerateAdditionalData for the panel then writes bound controls first, removing each one from
 * the list, and writes whatever remains as unbound elements. Only models queued before that point
 * appear in the collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using Convert = System.Convert;

namespace NationalInstruments.VI.SourceModel
{
    internal class NativeHtmlFrontPanelXamlHelper : XamlGenerationHelper
    {
        /// <summary>
        /// Models approved by the base ShouldGenerateModel but held back. Entries emitted with a
        /// binding are removed, and the rest are emitted without binding attributes by
        /// AddModelsToCollection.
        /// </summary>
        private readonly List<UIModel> _modelsToGenerate = new List<UIModel>();
        private FrontPanel _frontPanel;
        /// <summary>
        /// May be null; every check uses the null-conditional call, so a null token simply disables
        /// cancellation.
        /// </summary>
        private CompileCancellationToken _compileCancellationToken;

        /// <summary>
        /// The cast throws if the panel's target implementation is of any other type.
        /// </summary>
        protected FrontPanelNativeTargetImplementation TargetImplementation 
        {
            get { return (FrontPanelNativeTargetImplementation)_frontPanel.TargetImplementation; }
        }

		public NativeHtmlFrontPanelXamlHelper(FrontPanel frontPanel, CompileCancellationToken compileCancellationToken)
		{
		    _frontPanel = frontPanel;
	        _compileCancellationToken = compileCancellationToken;
		}

        /// <summary>
        /// Min sizes are written only when EnforceMinimumSize is set, and max sizes only when
        /// EnforceMaximumSize is set. If the model is not a NativeFrontPanel, these four properties
        /// are dropped entirely, because frontPanel is null.
        /// </summary>
        public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            var frontPanel = model as NativeFrontPanel;

            switch (propertySymbol.Name)
            {
                case nameof(NativeFrontPanel.MinWidth):
                case nameof(NativeFrontPanel.MinHeight):
                    if (frontPanel != null && frontPanel.EnforceMinimumSize)
                    {
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                    }
                    break;
                case nameof(NativeFrontPanel.MaxWidth):
                case nameof(NativeFrontPanel.MaxHeight):
                    if (frontPanel != null && frontPanel.EnforceMaximumSize)
                    {
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                    }
                    break;
                default:
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                    break;
            }
        }

        /// <summary>
        /// Base data is written first, then the HTML blobs and bindings, then the data shared with
        /// the other native panel helper.
        /// </summary>
        public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            base.GenerateAdditionalData(model, uiElement, context);

            AddHtmlContent(uiElement, context);

            NativeFrontPanelXamlHelper.GenerateCommonAdditionalData(model, uiElement, context);
        }

        /// <summary>
        /// The DOM models are built while the panel's model read lock is held, so they see a
        /// consistent model. The slower string generation and encoding run after the lock is
        /// released. Cancellation is checked between each stage, so a cancelled compile stops
        /// before the next expensive step.
        /// </summary>
        private void AddHtmlContent(TypelessXamlElement xaml, XamlGenerationContext context)
        {
            _compileCancellationToken?.ThrowIfCanceled();
            NationalInstruments.PanelCommon.SourceModel.DomModel frontPanelDom = null;
            NationalInstruments.PanelCommon.SourceModel.DomModel remotePanelDom = null;
            NationalInstruments.PanelCommon.SourceModel.DomModel framelessPanelDom;
            string frontPanelContent;
            string frontPanelContentBytes;
            string framelessPanelContent;
            HtmlDataItemMap dataItemMap;

            using (_frontPanel.AcquireModelReadLock())
            {
                _compileCancellationToken?.ThrowIfCanceled();
                // All three DOM models are built from this one HTML element, so they share the
                // runtime ids issued by context.IdGeneratorForRuntime.
                var htmlElement = _frontPanel.GenerateHtml(context.IdGeneratorForRuntime);

                _compileCancellationToken?.ThrowIfCanceled();
                frontPanelDom = TargetImplementation.CreateDomModel(htmlElement, NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.FrontPanel);
                // The remote panel DOM exists only when remote panels are enabled at this moment;
                // remotePanelDom stays null otherwise and its blob is skipped below.
                if (TargetImplementation.EnableRemotePanel)
                {
                    remotePanelDom = TargetImplementation.CreateDomModel(htmlElement, NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.RemotePanel);
                }

                _compileCancellationToken?.ThrowIfCanceled();
                framelessPanelDom = TargetImplementation.CreateDomModel(htmlElement, NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.FramelessPanel);
            }

            //Generate front panel html blob
            frontPanelContent = frontPanelDom.Generate();
            // The HTML is UTF-8 encoded and then base64 encoded so it survives as a XAML property
            // value; for example "<a>" becomes bytes 3C 61 3E and then "PGE+".
            frontPanelContentBytes = Convert.ToBase64String(Encoding.UTF8.GetBytes(frontPanelContent));
            xaml.ElementPropertyValues.Add(new NameWithNamespace("HtmlContent", xaml.ParsedType.Namespace), frontPanelContentBytes);

            _compileCancellationToken?.ThrowIfCanceled();
            //Generate remote panel html blob if remote panel is enabled
            if (remotePanelDom != null)
            {
                string remotePanelContent = remotePanelDom.Generate();
                string remotePanelContentBytes = Convert.ToBase64String(Encoding.UTF8.GetBytes(remotePanelContent));
                xaml.ElementPropertyValues.Add(new NameWithNamespace("HtmlRemotePanelContent", xaml.ParsedType.Namespace), remotePanelContentBytes);
            }
            
            _compileCancellationToken?.ThrowIfCanceled();

	            _compileCancellationToken?.ThrowIfCanceled();
            //Generate frameless panel html blob, it is not encoded.
            framelessPanelContent = framelessPanelDom.Generate();
            _compileCancellationToken?.ThrowIfCanceled();
            // The frameless HTML is stored on the panel as plain text rather than added to the
            // XAML.
            _frontPanel.SourcePanelHtml = framelessPanelContent;

            //The HtmlDocumentName is the containing VI's name
            string htmlDocumentName = _frontPanel.VIName.ToUserVisibleString();
            xaml.ElementPropertyValues.Add(new NameWithNamespace("HtmlDocumentName", xaml.ParsedType.Namespace), htmlDocumentName);

            //Add Controls
            dataItemMap = new HtmlDataItemMap(_frontPanel.Owner.Components.OfType<DataItem>());
            // Bindings can only be built after the HTML, because the runtime ids handed out while
            // generating it are reused for the control elements.
            AddBindings(dataItemMap, xaml, context);
        }

        /// <summary>
        /// Bound controls must be added before the deferred models. AddBindingsToCollection removes
        /// each bound model from _modelsToGenerate, so AddModelsToCollection will not emit it a
        /// second time.
        /// </summary>
        private void AddBindings(HtmlDataItemMap dataItemMap, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            var bindingsNameWithNamespace = new NameWithNamespace("NativeBindings", xaml.ParsedType.Namespace);
            var bindingCollection = new TypelessXamlElement(new NameWithNamespace("NativeBindingsCollection", xaml.ParsedType.Namespace));

            AddBindingsToCollection(dataItemMap, bindingCollection, xaml, context);
            AddModelsToCollection(bindingCollection, xaml, context);

            xaml.ElementPropertyValues.Add(bindingsNameWithNamespace, bindingCollection);
        }

        /// <summary>
        /// Only VisualModel entries become elements; other queued models are skipped without
        /// output.
        /// </summary>
        private void AddModelsToCollection(TypelessXamlElement bindingCollection, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            foreach (var modelToGenerate in _modelsToGenerate)
            {
                var visualModel = modelToGenerate as VisualModel;

                if (visualModel != null)
                {
                    TypelessXamlElement uiElement = new TypelessXamlElement(new NameWithNamespace("HtmlPanelControlElement", xaml.ParsedType.Namespace));
                    AddVisualModelProperties(visualModel, uiElement, context);
                    bindingCollection.ContentObjects.Add(uiElement);
                }
            }
        }

        private void AddBindingsToCollection(HtmlDataItemMap dataItemMap, TypelessXamlElement bindingCollection, TypelessXamlElement xaml, XamlGenerationContext context)
        {
            // Only the first binding of each data item is used; a data item with no binding
            // produces nothing.
            foreach (var dataItem in _frontPanel.Owner.Components.OfType<DataItem>())
            {
                var nameWithNamespace = new NameWithNamespace("Path", string.Empty);
                var binding = DataItemHelpers.GetBindings(dataItem).FirstOrDefault();

                if (binding != null)
                {
                    VisualModel visualModel = (VisualModel)binding.Bindable.Control;

                    //don't create bindings when all of the data access nodes are on a disabled diagram
                    var dataAccessors = binding.DataItem.DataAccessors;

                    // Unplaced controls, and controls whose data accessors all sit on disabled
                    // diagrams, get no binding. If such a model was deferred by
                    // ShouldGenerateModel, it stays in the list and is still emitted later without
                    // binding attributes.
                    if (!visualModel.IsUnplacedItem() && dataAccessors.Any(accessor => accessor.IsOnEnabledDiagram()))
                    {
                        var result = CreateBindingExpression(dataItem, binding.PropertySymbol);
                        // This reads the binding path back out of the markup extension, for
                        // example "[x].Value" for a data item compiled as "x".
                        var elementPath = result.Properties[nameWithNamespace].ToString();
                        string nativeProxyKind = visualModel.ControlProxyKind;
                        Log.Assert(806634097u, !String.IsNullOrEmpty(nativeProxyKind), "Must have native proxy kind");

                        TypelessXamlElement uiElement = new TypelessXamlElement(new NameWithNamespace("HtmlPanelControlElement", xaml.ParsedType.Namespace));
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace("NativeProxyKind", string.Empty), nativeProxyKind);
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace("BindingPath", string.Empty), elementPath);
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace("BindingProperty", string.Empty), binding.PropertyName);

                        AddVisualModelProperties(visualModel, uiElement, context);
                        //Remove the visual model from the pending list because we've just added it to the list
                        _modelsToGenerate.Remove(visualModel);
                        bindingCollection.ContentObjects.Add(uiElement);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the identifying attributes that every control element carries, whether or not it
        /// is bound.
        /// </summary>
        private void AddVisualModelProperties(VisualModel visualModel, TypelessXamlElement element, XamlGenerationContext context)
        {
            //Always put NativeProxyKind since we use this in the front panel view for verifying
            //which elements are controls
            NameWithNamespace nativeProxyKindName = new NameWithNamespace("NativeProxyKind", string.Empty);
            // NativeProxyKind is added only when it is absent and non-empty. Bound elements
            // already received it in AddBindingsToCollection, so this avoids adding the same key
            // twice.
            if (!element.AttributePropertyValues.ContainsKey(nativeProxyKindName) && !String.IsNullOrEmpty(visualModel.ControlProxyKind))
            {
                element.AttributePropertyValues.Add(nativeProxyKindName, visualModel.ControlProxyKind);
            }

            //Identifier
            FrontPanelXamlGenerationHelper.AddElementNameAttribute(visualModel, element, context);

            IHtmlGeneratorProvider provider = visualModel as IHtmlGeneratorProvider;
            provider?.HtmlGenerator?.GenerateAdditionalNativeProxyData(visualModel, element, context);

            //generate ID's for runtime to use
            if (context.IdGeneratorForRuntime != null)
            {
                var runtimeCoreNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(FrontPanelViewProperties));
                var identifierName = new NameWithNamespace("FrontPanelViewProperties.RuntimeIdentifier", runtimeCoreNamespace);

                var id = context.IdGeneratorForRuntime.CreateOrGetIdForContent(visualModel.Identifier);
                element.AttributePropertyValues.Add(identifierName, id);
            }

            // Diagram events that know how to write themselves to XAML add their own data; other
            // events are ignored.
            foreach (IDiagramEvent diagramEvent in visualModel.DiagramEvents)
            {
                var domEventGeneratorProvider = diagramEvent as IXamlEventGeneratorProvider;
                domEventGeneratorProvider?.AddToXaml(element, context);
            }
        }

        /// <summary>
        /// A customizing service on the property's metadata takes priority when it returns a
        /// non-empty expression. Otherwise the path is built from the compiled name. With
        /// CompiledName "x", the result is "UnmanagedDataspace.[x].Value" when the default hints
        /// contain both ForNativeTarget and DataItemIsScalar, and "[x].Value" in every other case.
        /// </summary>
        private MarkupExtension CreateBindingExpression(DataItem dataItem, NationalInstruments.DynamicProperties.PropertySymbol propertySymbol)
        {
            string contentExpression = dataItem.CompiledName;
            XamlGeneratingHints hints = XamlGeneratingHints.DefaultFrontPanelHints;

            // A missing service and a null result both collapse to an empty string, which selects
            // the fallback path below.
            string customExpression = propertySymbol.DefaultMetadata.QueryService<NationalInstruments.PanelCommon.SourceModel.ICustomizeBindingExpression>().FirstOrDefault()?.CreateBindingExpression(contentExpression, hints) ??  string.Empty;

            // Prefer a customized expression
            if (!string.IsNullOrEmpty(customExpression))
            {
                contentExpression = customExpression;
            }
            else
            {
                bool nativeTarget = (hints & XamlGeneratingHints.ForNativeTarget) != 0;
                bool value = (hints & XamlGeneratingHints.DataItemIsScalar) != 0;

                //First try to see if it's scalar variable, if so we don't need full path
                if (nativeTarget && value)
                {
                    contentExpression = $"UnmanagedDataspace.[{contentExpression}].Value";
                }
                else
                {
                    contentExpression = $"[{contentExpression}].Value";
                }
            }

            return CreateDataBindingExtension(contentExpression);
        }

    

    /// <summary>
    /// The panel itself is always generated. Every other model returns false so the base does not
    /// write it inline, and those the base would generate are queued for the bindings collection
    /// instead.
    /// </summary>
    public override bool ShouldGenerateModel(UIModel model, XamlGenerationContext context)
    {
        if (model == _frontPanel)
            return true;
        
        bool shouldGenerate = base.ShouldGenerateModel(model, context);
        if (shouldGenerate)
        {
            _modelsToGenerate.Add(model);
        }
        //defer to show the data bindings first
        return false;
    }

    /// <summary>
    /// When the panel runs in a window, Width and Height are written as DefaultWidth and
    /// DefaultHeight; every other case keeps the base attribute name.
    /// </summary>
    public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
    {
        var nativeFrontPanel = model as NativeFrontPanel;
        if (nativeFrontPanel != null && nativeFrontPanel.RunInWindow)
        {
            if (propertyName.Name == nameof(NativeFrontPanel.Width))
            {
                return new NameWithNamespace("DefaultWidth", string.Empty);
            }
            if (propertyName.Name == nameof(NativeFrontPanel.Height))
            {
                return new NameWithNamespace("DefaultHeight", string.Empty);
            }
        }

        return base.AttributeName(model, propertyName);
    }

    public override bool HasSkins => false;

    public override Type ControlType => typeof(HtmlPanelControl);
}
}
