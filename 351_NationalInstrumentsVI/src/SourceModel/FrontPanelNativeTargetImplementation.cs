using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Dfir;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.WebServer;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Concrete class for native panel target implementation.
    /// </summary>
    internal class FrontPanelNativeTargetImplementation : FrontPanelTargetImplementation
    {
        private const string HtmlPageTemplatePath = "NationalInstruments.VI.Resources.Templates.FP.htmt";
        private static readonly string _htmlPageTemplate = EnvoyHttpContentProvider.LoadHtmlTemplate(typeof(NativeFrontPanel), HtmlPageTemplatePath);

        private static readonly string _frontPanelXamlGenerationErrorCategory = "NationalInstruments.VI.SourceModel.FrontPanelXamlGenerationError";
        private string _remotePanelHtml;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelNativeTargetImplementation"/> class.
        /// </summary>
        public FrontPanelNativeTargetImplementation(FrontPanel frontPanel, bool enableRemotePanel)
            : base(frontPanel)
        {
            EnableRemotePanel = enableRemotePanel;
        }

        public bool EnableRemotePanel { get; }

        /// <summary>
        /// Gets the BindingKeyword to use with this UIModel.
        /// </summary>
        public override BindingKeyword PanelBindingKeyword
        {
            get
            {
                return new BindingKeyword(NativeFrontPanelConstants.PanelBindingKeywordString);
            }
        }

        /// <summary>
        /// Generate html for Edit panel.
        /// </summary>
        public override string GenerateHtmlEditPanel(string targetKind)
        {
            using (FrontPanel.AcquireModelReadLock())
            {
                // The edit panel is the page a web browser edits live.
                var domModel = CreateDomModel(FrontPanel.GenerateHtml(), NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.WebBrowserLiveEdit);

                return domModel.Generate();
            }
        }

        /// <summary>
        /// Asynchronously generate the html for the Run panel on a remote browser client.
        /// </summary>
        public override async Task<string> GenerateHtmlRunPanelAsync(string targetKind)
        {
            // Remote viewing is fixed when the instance is built, so this check cannot change for
            // the life of the object.
            if (!EnableRemotePanel)
            {
                throw new InvalidOperationException("Remote Panel Support Not Enabled");
            }

            // The cached HTML is reset to empty on every panel compile, so the next request
            // deploys again and reloads it. An empty result is never treated as cached, so a
            // failed load is retried on the next call.
            if (string.IsNullOrEmpty(_remotePanelHtml))
            {
                _remotePanelHtml = await LoadRemoteRunPanelFromCompiledVIAsync();
            }
            
            // Every failure path of the loader returns empty rather than throwing, so this one
            // check covers a missing execution service, error messages, a missing runtime panel or
            // canvas, and absent content.
            if (string.IsNullOrEmpty(_remotePanelHtml))
            {
                throw new InvalidOperationException("Remote Panel Not Available");
            }

            return _remotePanelHtml;
        }
        
        private async Task<string> LoadRemoteRunPanelFromCompiledVIAsync()
        {
            // The deploy and the runtime panel lookup that follow run on the UI thread.
            await FrontPanel.Host.ContinueOnUI();

            var envoy = FrontPanel.ElementServices.ReferencingEnvoy;
            var executionService = FunctionExecutionServiceHelper.GetFunctionExecutionService(envoy);
            // A VI that already reports errors is not deployed; the caller then sees "Remote Panel
            // Not Available".
            if (executionService == null || executionService.HasMessages(MessageSeverity.Error))
            {
                return string.Empty;
            }
            
            // deploy the application to obtain the runtime representation of the VI            
            var compileSource = CompileCancellationToken.CreateNewSource();
            await executionService.DeployAsync(compileSource.Token);

            var runtimePanel = ((ITopLevelPanelExecutable)executionService.MasterExecutable).FindOrCreatePanel(null) as FrontPanelRuntimeOwner;
            if (runtimePanel == null)
            {
                return string.Empty;
            }

            // The HTML panel is the runtime panel's top-level panel (found as FindFrontPanelCanvas finds the canvas).
            var frontPanelCanvas = NationalInstruments.Core.LogicalTreeWalker.FindVisualChildren<HtmlPanelControl>(NationalInstruments.Core.PlatformVisual.CastToVisual(runtimePanel.Content)).FirstOrDefault();
            if (frontPanelCanvas == null)
            {
                return string.Empty;
            }

            var htmlBase64 = frontPanelCanvas.HtmlRemotePanelContent;
            if (string.IsNullOrEmpty(htmlBase64))
            {
                return string.Empty;
            }

            // The canvas holds the page as Base64 of UTF-8 bytes. Malformed Base64 throws a
            // FormatException here and is not caught.
            return Encoding.UTF8.GetString(Convert.FromBase64String(htmlBase64));
        }
        
        /// <summary>
        /// Gets the XAML generation helper associated with this UIModel.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                if (FrontPanel.IsHtmlPanel)
                {
                    return new NativeHtmlFrontPanelXamlHelper(FrontPanel, null);
                }

                return new NativeFrontPanelXamlHelper((NativeFrontPanel)FrontPanel);
            }
        }

        /// <summary>
        /// Gets the palette identifier associated with this UI Model.
        /// </summary>
        public override string PaletteIdentifier
        {
            get
            {
                if (FrontPanel.IsHtmlPanel)
                {
                    return "HtmlPanel";
                }

                return base.PaletteIdentifier;
            }
        }

        protected override NationalInstruments.PanelCommon.SourceModel.DomModel CreateDomModelCore(NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation destination, Uri relativeUri)
        {
            return new NativeHtmlDomModel(destination, relativeUri);
        }

        protected override string GetHtmlPageTemplate()
        {
            return _htmlPageTemplate;
        }

        protected override QualifiedName GetVIName()
        {
            return FrontPanel.VIName;
        }

        public override HtmlGenerator HtmlGenerator
        {
            get
            {
                return new NativeFrontPanelHtmlGenerator();
            }
        }

        protected class NativeFrontPanelControlHtmlGenerator : FrontPanelControlHtmlGenerator
        {
            public NativeFrontPanelControlHtmlGenerator(HtmlGenerator wrappedHtmlGenerator) 
                :base(wrappedHtmlGenerator)
            { }
        }

        public override void SetupDiagramEvents(IList<IDiagramEvent> events)
        {
            events.Add(new MouseDownDiagramEvent(FrontPanel));
            events.Add(new MouseDownFilterDiagramEvent(FrontPanel));
            events.Add(new MouseEnterDiagramEvent(FrontPanel));
            events.Add(new MouseLeaveDiagramEvent(FrontPanel));
            events.Add(new MouseMoveDiagramEvent(FrontPanel));
            events.Add(new MouseUpDiagramEvent(FrontPanel));
            events.Add(new MouseWheelDiagramEvent(FrontPanel));
            events.Add(new KeyUpDiagramEvent(FrontPanel));
            events.Add(new KeyDownDiagramEvent(FrontPanel));
            events.Add(new KeyDownFilterDiagramEvent(FrontPanel));
        }

        public override HtmlGenerator CreateHtmlGenerator(UIModel uiModel, IHtmlGeneratorProvider htmlGeneratorProvider)
        {
            // The panel itself uses the provider's generator directly; any other UI model gets it
            // wrapped in the control generator.
            return uiModel == FrontPanel ? 
                htmlGeneratorProvider.HtmlGenerator : 
                new NativeFrontPanelControlHtmlGenerator(htmlGeneratorProvider.HtmlGenerator);
        }

        public override XamlGenerationHelper CreateXamlGenerator(UIModel uiModel, IXamlGeneratorProvider xamlGeneratorProvider)
        {
            return new FrontPanelXamlGenerationHelper(xamlGeneratorProvider?.XamlGenerationHelper);
        }

        public override ICompiledPanel CreateCompiledPanel(ISemanticAnalysisTargetInfo semanticTargetInfo, bool dfirHasErrors, PanelIdGeneratorForRuntime idGeneratorForRuntime, CompileCancellationToken compileCancellationToken)
        {
            // With DFIR errors no panel is produced, and the XAML generation error messages from
            // the last successful run are left as they are.
            if (dfirHasErrors)
            {
                _remotePanelHtml = string.Empty;
                return null;
            }

            compileCancellationToken.ThrowIfCanceled();

            // need to customize xaml generation to resolve DF and language
            CultureInfo originalCulture = CultureInfo.CurrentCulture;
            CultureInfo originalUiCulture = CultureInfo.CurrentUICulture;

            try
            {
                TypelessXamlElement rootContent = null;
                using (FrontPanel.AcquireModelReadLock())
                {
                    compileCancellationToken.ThrowIfCanceled();

                    // clear away XAML generation errors we ourselves have reported
                    Envoy envoy = FrontPanel.GetFirstAncestorOfType<IReflectableModel>().ModelReference;
                    // Only messages in this category are cleared, so errors reported by other
                    // parts of the compile survive, and errors from earlier runs do not pile up.
                    envoy.MessageScope.AllMessages.ClearByCategory(_frontPanelXamlGenerationErrorCategory);

                    NativeFrontPanel nativeFrontPanel = FrontPanel as NativeFrontPanel;

                    // sets the language culture info
                    if (nativeFrontPanel?.XamlCulture != null)
                    {
                        Thread.CurrentThread.CurrentCulture = nativeFrontPanel.XamlCulture;
                        Thread.CurrentThread.CurrentUICulture = nativeFrontPanel.XamlCulture;
                    }

                    XamlSkinningResourceHelper resourceHelper = new XamlSkinningResourceHelper(FrontPanel.Host);
                    ITargetTypeSerializer typeSerializer = semanticTargetInfo?.TargetTypeSerializer;
                    var xamlGenerationContext = new FrontPanelXamlGenerationContext(XamlGeneratingHints.UseNilForNullReferenceLiteral | XamlGeneratingHints.UseLiveDataSerializationForPrimitives |
                                XamlGeneratingHints.ExplicitCrossDomainFlag, resourceHelper, typeSerializer, idGeneratorForRuntime);

                    string scrollViewerNamespace = typeof(ScrollViewerCorrector).GetXmlnsFromType();

                    // hostedInWindow is widely used where a front panel is embedded into a dock panel, this is how we can enable a converter in xaml
                    string dockPanelAttachedPropertiesNamespace = typeof(FrontPanelAttachedProperties).GetXmlnsFromType();
                    // The doubled braces yield literal parentheses around a "{0}" placeholder,
                    // which is later filled with the prefix chosen for the attached-property
                    // namespace.
                    string hostedInWindowPropertyName = $"({{0}}:{nameof(FrontPanelAttachedProperties)}.{FrontPanelAttachedProperties.HostedInWindowProperty.Name})";
                    var sourcePathQualifiedValue = NamespaceQualifiedValue.Create(dict => string.Format(CultureInfo.InvariantCulture, hostedInWindowPropertyName, dict[dockPanelAttachedPropertiesNamespace], 0), dockPanelAttachedPropertiesNamespace);

                    // The menu is shown or collapsed through the hosted-in-window flag on the dock
                    // panel named PART_WindowDockPanel, which is set during reparenting.
                    MarkupExtension menuVisibilityBinding = CreateBindingElement(
                        typeof(System.Windows.Controls.BooleanToVisibilityConverter),
                        "PART_WindowDockPanel",
                        sourcePathQualifiedValue,
                        null,
                        xamlGenerationContext);

                    // The converter parameter is the scroll bar visibility chosen on the panel,
                    // and Hidden when the panel is not native, so the bound flag decides between
                    // that choice and the converter's other result.
                    MarkupExtension horizontalScrollBarVisibilityBinding =
                        CreateBindingElement(
                            typeof(BooleanToScrollBarVisibilityConverter),
                            "PART_WindowDockPanel",
                            sourcePathQualifiedValue,
                            NationalInstruments.Design.ScrollBarVisibilityHelper.GetScrollBarVisibility(
                                nativeFrontPanel?.HorizontalScrollBarVisibility ?? SMScrollBarVisibility.Hidden),
                            xamlGenerationContext);

                    MarkupExtension verticalScrollBarVisibilityBinding =
                        CreateBindingElement(
                            typeof(BooleanToScrollBarVisibilityConverter),
                            "PART_WindowDockPanel",
                            sourcePathQualifiedValue,
                            NationalInstruments.Design.ScrollBarVisibilityHelper.GetScrollBarVisibility(
                                nativeFrontPanel?.VerticalScrollBarVisibility ?? SMScrollBarVisibility.Hidden),
                            xamlGenerationContext);

                    // construct scrollViewer to wrap dock panel, this is needed for a couple of reasons:
                    // Native top-level window contains both scrollbars and a menubar which require dynamic sizingto adjust the area of visible panel
                    // corrector ensure scrollviewer extent stays correct with updatable scroll bar situation.
                    TypelessXamlElement scrollViewerElement =
                            XamlGenerationHelper.CreateTypelessElementForType(typeof(ScrollViewer));
                    scrollViewerElement.AttributePropertyValues.Add(new NameWithNamespace("Name"),
                        "PART_ScrollViewer");
                    scrollViewerElement.AttributePropertyValues.Add(
                        new NameWithNamespace(nameof(ScrollViewer.VerticalScrollBarVisibility)),
                        verticalScrollBarVisibilityBinding);
                    scrollViewerElement.AttributePropertyValues.Add(
                        new NameWithNamespace(nameof(ScrollViewer.HorizontalScrollBarVisibility)),
                        horizontalScrollBarVisibilityBinding);
                    // Keeping the scroll viewer unfocusable stops it from taking keyboard focus
                    // from the controls on the panel.
                    scrollViewerElement.AttributePropertyValues.Add(
                        new NameWithNamespace(nameof(ScrollViewer.Focusable)),
                        false);
                    scrollViewerElement.AttributePropertyValues.Add(
                        new NameWithNamespace(
                            $"{nameof(ScrollViewerCorrector)}.FixScrolling", // the corrector's attached property, as XAML names it
                            scrollViewerNamespace),
                        @"True"); // corrector latches true with scrollViewer to separate scrolling behaviors in non-panel usage

                    // With a menu the dock panel has two children: the menu, and the scroll viewer
                    // that wraps the front panel.
                    if (nativeFrontPanel?.ApplicationMenu != null)
                    {
                        // create and wrap a dockpanel around root visual front panel and menu to prevent clutter in user runtime code
                        rootContent = XamlGenerationHelper.GenerateXamlForRootType(typeof(System.Windows.Controls.DockPanel),
                            new UIModel[] { nativeFrontPanel.ApplicationMenu, nativeFrontPanel },
                            xamlGenerationContext, (rootXamlElements) =>
                            {
                                // The front panel is the second root model here, so its element
                                // sits at index 1; the menu at index 0 is left in place and docked
                                // to the top.
                                ReparentFrontPanelCanvasToScrollViewer(nativeFrontPanel, rootXamlElements, scrollViewerElement, 1);

                                // Index 0 is the menu. This runs after reparenting, which only
                                // removed index 1, so the menu has not moved.
                                TypelessXamlElement rootFrontPanelElement = GetFrontPanelContentElement(rootXamlElements, 0);
                                rootFrontPanelElement.AttributePropertyValues.Add(new NameWithNamespace("DockPanel.Dock",
                                    "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), "Top");
                                rootFrontPanelElement.AttributePropertyValues.Add(
                                    new NameWithNamespace("Visibility",
                                    ((TypelessXamlElement)rootXamlElements.ContentObjects[0]).ParsedType.Namespace), menuVisibilityBinding);
                            });
                    }
                    else
                    {
                        rootContent = XamlGenerationHelper.GenerateXamlForRootType(typeof(System.Windows.Controls.DockPanel),
                            new UIModel[] { FrontPanel }, xamlGenerationContext,
                            (rootXamlElements) =>
                            {
                                // Without a menu the front panel is the only root model, at index
                                // 0.
                                ReparentFrontPanelCanvasToScrollViewer(nativeFrontPanel, rootXamlElements, scrollViewerElement, 0);
                            });
                    }

                    // initialize the remote html
                    _remotePanelHtml = string.Empty;

                    // compile errors might surface during the generation process, these are reported as messages on the visualmodel element
                    foreach (var error in xamlGenerationContext.QueryService<UIGenerationError>())
                    {
                        envoy.ReportMessage(MessageSeverity.Error, _frontPanelXamlGenerationErrorCategory, error.GeneratedElement, error.MessageDescriptor,
                            error.LocalizedErrorMessage);
                    }
                }
                
                // The XAML string is produced after the read lock is released but before the
                // cultures are restored, so culture-dependent values in it keep the panel culture.
                return new CompiledFrontPanel(rootContent.ToString(), FrontPanelType.Xaml);
            }
            finally
            {
                // restore the language culture info
                Thread.CurrentThread.CurrentCulture = originalCulture;
                Thread.CurrentThread.CurrentUICulture = originalUiCulture;
            }
        }

        private TypelessXamlElement GetFrontPanelContentElement(TypelessXamlElement rootXamlElements, int indexOfFrontPanel)
        {
            return (TypelessXamlElement)rootXamlElements.ContentObjects[indexOfFrontPanel];
        }

        /// <summary>
        /// Native runtime requires dynamic scrolling for window size adjustments due to addition of ApplicationMenu
        /// </summary>
        private void ReparentFrontPanelCanvasToScrollViewer(NativeFrontPanel panel, TypelessXamlElement rootXamlElements, TypelessXamlElement scrollViewerElement, int indexOfFrontPanel)
        {
            TypelessXamlElement rootFrontPanelElement = GetFrontPanelContentElement(rootXamlElements, indexOfFrontPanel);

            // set additional flag on frontpanelcanvas which determines if the content hierarchy can be reused for panel vi (only needed when no application menu)
            var frontPanelNamespace = typeof(FrontPanelAttachedProperties).GetXmlnsFromType();
            var attachedPropertyName = FrontPanelAttachedProperties.AllowPanelReuseProperty.Name;
            var attachedProperty = $"{nameof(FrontPanelAttachedProperties)}.{attachedPropertyName}";
            var hasApplicationMenu = panel?.ApplicationMenu != null;
            // Reuse is only allowed when there is no application menu, because the menu adds
            // sibling content around the canvas.
            rootFrontPanelElement.AttributePropertyValues.Add(new NameWithNamespace(attachedProperty, frontPanelNamespace), !hasApplicationMenu);

            scrollViewerElement.ContentObjects.Add(rootFrontPanelElement);
            // The panel element is removed from its old slot only after it joins the scroll
            // viewer, and the scroll viewer is appended last, so with a menu the order becomes
            // menu then scroll viewer and the menu keeps index 0 for the callback that runs next.
            rootXamlElements.ContentObjects.RemoveAt(indexOfFrontPanel);
            rootXamlElements.ContentObjects.Add(scrollViewerElement);
            // Bindings created by CreateBindingElement find the dock panel by this name, so
            // renaming it breaks menu and scroll bar visibility.
            rootXamlElements.AttributePropertyValues.Add(new NameWithNamespace("Name",
                "http://schemas.microsoft.com/winfx/2006/xaml"), "PART_WindowDockPanel");
        }

        /// <summary>
        /// Provides binding configuration for injected visibility converter which hides horizontal scrollbar and applicationmenu
        /// </summary>
        private static MarkupExtension CreateBindingElement(Type converterType, string elementName, NamespaceQualifiedValue path, object parameter, XamlGenerationContext context)
        {
            // The converter is registered as a keyed resource, and the binding refers to it by
            // that key through StaticResource.
            string resourceKey = context.ResourceHelper.AddKeyedResource(converterType);

            var converter = new MarkupExtension
            {
                Name = new NameWithNamespace("StaticResource",
                    "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
            };

            converter.Properties.Add(new NameWithNamespace(resourceKey), null);

            var binding = new MarkupExtension
            {
                Name = new NameWithNamespace(nameof(Binding),
                    "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
            };

            binding.Properties[nameof(Binding.Converter)] = converter;
            binding.Properties[nameof(Binding.ElementName)] = elementName;
            binding.Properties[nameof(Binding.Path)] = path;

            // ConverterParameter is left out when it is null, and otherwise written as the
            // parameter's string form.
            if (parameter != null)
            {
                binding.Properties[nameof(Binding.ConverterParameter)] = parameter.ToString();
            }

            return binding;
        }

        /// <summary>
        /// Builds a <see cref="Node"/>  for the given node type during the building of a Dfir.
        /// </summary>
        /// <param name="node">The node being built.</param>
        /// <param name="terminalInfo">Information about the Dfir terminals for the node being built.</param>
        /// <param name="helper">Any helpers needed to build the node.</param>
        /// <returns>A new Dfir node.</returns>
        public override NationalInstruments.Dfir.Node BuildControlReferenceDfirNode(StaticControlReference node, PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The asserts below dereference SourceVisual, so a null visual fails here first.
            Log.AssertIsNotNull(1720175962, node.SourceVisual, "When building Dfir node, the control reference must not point to null visual model.");

            // Whether the control sits in the unplaced items is passed on to the runtime node.
            var isUnplaced = node.SourceVisual.IsInUnplacedItems();

            var proxyInformation = NationalInstruments.VI.Common.ControlReferenceProxyTypeInformation.GetProxyInformationForProxyKind(node.SourceVisual.ControlProxyKind, node.SourceVisual.GetPropertyTypeDescriber(null), null, FrontPanel.Host);
            NationalInstruments.Dfir.DataItem dataItem = null;
            // Only the first data item binding expression is used. If none of the bindings is of
            // that kind, no data item is used.
            if (node.SourceVisual.AllBindingExpressions.Select(x => x.Value).OfType<DataItemBindingExpression>().Any())
            {
                // in case the control has been fully qualified with block diagram data, this is useful to the runtime/interactive editing if a property needs to be restored (not for senders)
                var dataItemBindingExpression = node.SourceVisual.AllBindingExpressions.Select(x => x.Value).OfType<DataItemBindingExpression>().First();

                dataItem = (NationalInstruments.Dfir.DataItem)helper.TryGetMappedDfirElement(dataItemBindingExpression.DataItem); // for senders to be returned, interleaved front panel gets data item from cloned visual, live binding relies on backstop for correct data types
            }

            // delegate to Dfir extensions
            return NativeStaticControlReferenceNode.Create(null, proxyInformation, dataItem, FrontPanel.Host, node.SourceVisual.Identifier, isUnplaced);
        }

        /// <summary>
        /// Builds a <see cref="Node"/>  for the given node type during the building of a Dfir.
        /// </summary>
        /// <param name="node">The node being built.</param>
        /// <param name="terminalInfo">Information about the Dfir terminals for the node being built.</param>
        /// <returns>A new Dfir node.</returns>
        public override NationalInstruments.Dfir.Node BuildCreateControlDfirNode(CreateControlNode node, PluginNodeTerminalInfo terminalInfo)
        {
            // Created controls are always typed as a front panel canvas proxy reference, whatever
            // the control kind.
            ValriTor valriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(FrontPanelCanvasProxy), DefaultPropertyTypeDescriber.Instance, node.Host);
            return DotNetCreateControlNode.Create(null, new DynamicControlXamlGenerator(node), valriTor, terminalInfo.TerminalInfos);
        }
    }
}
