using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Common;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Declaration for front panel
   /// </summary>
   public class NativeFrontPanel : FrontPanel, IAllowDescendantsProvideVisualModelReference, IViewElementParentWithMenu, IViewElementParent
   {
      private static readonly string FrontPanelXamlGenerationErrorCategory = LocalizationHelpers.NotLocalized("NationalInstruments.VI.SourceModel.FrontPanelXamlGenerationError");
      /// <summary>
      /// Show application menu property symbol definition
      /// </summary>
      public static readonly PropertySymbol ShowApplicationMenuSymbol = ExposePropertySymbol<FrontPanel>("ShowApplicationMenu", false);

      /// <summary>
      /// Run window property symbol definition
      /// </summary>
      public static readonly PropertySymbol RunInWindowSymbol = ExposePropertySymbol<FrontPanel>("RunInWindow", false);

      /// <summary>
      /// Window title option property symbol definition
      /// </summary>
      public static readonly PropertySymbol WindowTitleOptionSymbol = ExposePropertySymbol<FrontPanel>("WindowTitleOption", WindowTitleOption.Default);

      /// <summary>
      /// Title property symbol definition
      /// </summary>
      public static readonly PropertySymbol TitleSymbol = ElementLocalizationHelpers.AsLocalizablePropertyExpression(ExposePropertySymbol<FrontPanel>("Title", string.Empty), typeof(FrontPanel));

      /// <summary>
      /// Allow close property symbol definition
      /// </summary>
      public static readonly PropertySymbol AllowCloseSymbol = ExposePropertySymbol<FrontPanel>("AllowClose", true);

      /// <summary>
      /// Allow minimize property symbol definition
      /// </summary>
      public static readonly PropertySymbol AllowMinimizeSymbol = ExposePropertySymbol<FrontPanel>("AllowMinimize", true);

      /// <summary>
      /// Panel size direction property symbol definition
      /// </summary>
      public static readonly PropertySymbol PanelSizeDirectionSymbol = ExposePropertySymbol<GuidelinePanelModel>("PanelSizeDirections", SizingDirections.Horizontal | SizingDirections.Vertical);

      /// <summary>
      /// Window size mode property symbol definition
      /// </summary>
      public static readonly PropertySymbol WindowSizeModeSymbol = ExposePropertySymbol<GuidelinePanelModel>(WindowSizeModeName, PanelSizeMode.GrowOnly);

      private PanelExecutionWindowModel _panelExecutionWindowModel;
      internal new const string ElementName = "NativeFrontPanel";
      /// <summary>
      /// Panel resize mode constant
      /// </summary>
      public new const string WindowSizeModeName = "WindowSizeMode";

      /// <summary>
      /// Protected constructor for a FrontPanel object. Users should not use this method. VI objects create and own FrontPanel instances.
      /// </summary>
      protected NativeFrontPanel()
      {
      }

      /// <summary>
      /// Gets the XmlElementName for a FrontPanel object
      /// </summary>
      public override System.Xml.Linq.XName XmlElementName
      {
         get
         {
            return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
         }
      }

      /// <summary>
      /// Get the application menu or null if no menu exists.
      /// </summary>
      public MenuModel ApplicationMenu
      {
         get
         {
            // Only the first menu component is used; SetApplicationMenu keeps the count at one or
            // zero.
            return Components.OfType<MenuModel>().FirstOrDefault();
         }
      }

      /// <summary>
      /// Get or set whether to show the application menu.
      /// </summary>
      public bool ShowApplicationMenu
      {
         get
         {
            return ImmediateValueOrDefault<bool>(ShowApplicationMenuSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(ShowApplicationMenuSymbol, value);
         }
      }

      /// <summary>
      /// Factory function to create native front panel from the provided element create info.
      /// </summary>
      /// <param name="elementCreateInfo">The create info for the element.</param>
      [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
      public static NativeFrontPanel Create(IElementCreateInfo elementCreateInfo)
      {
         NativeFrontPanel newInstance = new NativeFrontPanel();
         newInstance.Init(elementCreateInfo);
         return newInstance;
      }

      /// <summary>
      /// PanelExecutionWindowModel getter
      /// </summary>
      public PanelExecutionWindowModel PanelExecutionWindowModel
      {
         get
         {
            return _panelExecutionWindowModel;
         }
         protected set
         {
            // The window model may be assigned only once per panel: it is created in Init for new
            // panels, or taken from parsed components when loading, never both.
            Log.Assert(2708560840u, _panelExecutionWindowModel == null, "PanelExecutionWindowModel should not be created multiple times.");
            _panelExecutionWindowModel = value;
            // Assigning null stores nothing and adds no component.
            if (_panelExecutionWindowModel != null)
            {
               AddComponent(_panelExecutionWindowModel);
            }
         }
      }

      /// <summary>
      /// Initializes model
      /// </summary>
      /// <param name="info">element create info</param>
      protected override void Init(IElementCreateInfo info)
      {
         // Create a PanelControl before invoking Init so the behavior properties
         // can find the PanelControl property defined (the front panel's child elements
         // need to know their runtime name when being created, and the PanelControl
         // property on the front panel is the most common way of doing so).
         this.ToPanelControl().Name = "Panel";

         // Base initialization runs after the panel control is named, because child elements
         // created during Init read that runtime name.
         base.Init(info);

         // Set after base Init so it replaces any size mode that base initialization applied.
         this.PanelSizeMode = PanelSizeMode.AsControl;

         // When loading from persistence the window model comes back as a parsed component
         // instead, so creating one here as well would trip the single-assignment assert.
         if (!info.ForParse)
         {
            this.PanelExecutionWindowModel = PanelExecutionWindowModel.Create(info);
         }
      }

      /// <summary>
      /// Parse component data from persistence. Override the parent's method to handle parsing PanelExecutionWindowModel
      /// </summary>
      /// <param name="component">component element</param>
      protected override void AddParsedComponent(Element component)
      {
         // The window model is routed through the property setter rather than the base handler so
         // the single-assignment rule and component registration apply to loaded panels too.
         PanelExecutionWindowModel panelExecutionWindowModel = component as PanelExecutionWindowModel;
         if (panelExecutionWindowModel != null)
         {
            this.PanelExecutionWindowModel = panelExecutionWindowModel;
         }
         else
         {
            base.AddParsedComponent(component);
         }
      }

      /// <summary>
      /// Whether to run in window or not
      /// </summary>
      public bool RunInWindow
      {
         get
         {
            return ImmediateValueOrDefault<bool>(RunInWindowSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(RunInWindowSymbol, value);
         }
      }

      /// <summary>
      /// Title option value in case of running in window
      /// </summary>
      public WindowTitleOption WindowTitleOption
      {
         get
         {
            return ImmediateValueOrDefault<WindowTitleOption>(WindowTitleOptionSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(WindowTitleOptionSymbol, value);
         }
      }

      /// <summary>
      /// Title string value in case of running in window
      /// </summary>
      public string Title
      {
         get
         {
            return ImmediateValueOrDefault<string>(TitleSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(TitleSymbol, value);
         }
      }

      /// <summary>
      /// Allow closing or not
      /// </summary>
      public bool AllowClose
      {
         get
         {
            return ImmediateValueOrDefault<bool>(AllowCloseSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(AllowCloseSymbol, value);
         }
      }

      /// <summary>
      /// Allow minimize or not
      /// </summary>
      public bool AllowMinimize
      {
         get
         {
            return ImmediateValueOrDefault<bool>(AllowMinimizeSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(AllowMinimizeSymbol, value);
         }
      }

      /// <summary>
      /// Direction that the control can be sized.
      /// </summary>
      public SizingDirections PanelSizeDirections
      {
         get
         {
            return ImmediateValueOrDefault<SizingDirections>(PanelSizeDirectionSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(PanelSizeDirectionSymbol, value);
         }
      }

      /// <summary>
      /// Window Resize mode. If not run in window then it will have always default mode.
      /// </summary>
      public PanelSizeMode WindowSizeMode
      {
         get
         {
            return ImmediateValueOrDefault<PanelSizeMode>(WindowSizeModeSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(WindowSizeModeSymbol, value);
         }
      }

      /// <summary>
      /// Gets or sets last run size of window panel
      /// </summary>
      public SMSize? LastRunSize
      {
         get;
         set;
      }

      /// <summary>
      /// Gets the FrontPanel X:Name property value in xaml.
      /// </summary>
      public string FrontPanelXName
      {
         // The name includes the element identifier so each panel canvas gets a distinct x:Name in
         // the generated markup.
         get { return "_frontPanel" + Identifier.ToString(); }
      }

      /// <summary>
      /// Xaml Generation Helper
      /// </summary>
      public override XamlGenerationHelper XamlGenerationHelper
      {
         get
         {
            return new NativeFrontPanelXamlHelper(this);
         }
      }

      /// <summary>
      /// Set the application menu.
      /// </summary>
      /// <param name="menuModel">to set to, or null to remove the menu.</param>
      public void SetApplicationMenu(MenuModel menuModel)
      {
         // Any existing menu is removed first, so the panel holds at most one application menu;
         // passing null simply removes it.
         if (ApplicationMenu != null)
         {
            RemoveComponent(ApplicationMenu);
         }
         if (menuModel != null)
         {
            AddComponent(menuModel);
         }
      }

      /// <summary>
      /// Creates a compiled panel that represents this panel.
      /// </summary>
      /// <param name="targetCompiler">The target compiler that will be used to compile the specified panel.</param>
      /// <param name="dfirHasErrors">Whether or not the Dfir has errors.</param>
      /// <param name="compileCancellationToken">Cancellation token</param>
      /// <returns>An ICompiledPanel, or null if no panel is to be created.</returns>
      public override ICompiledPanel CreateCompiledPanel(TargetCompiler targetCompiler, bool dfirHasErrors, CompileCancellationToken compileCancellationToken)
      {
         // No panel markup is produced when the dataflow already has errors; callers must accept a
         // null result.
         if (dfirHasErrors)
         {
            return null;
         }

         // Cancellation is checked both before and after taking the model read lock, so a cancel
         // that arrives while waiting for the lock is still seen before any work is done.
         compileCancellationToken.ThrowIfCanceled();
         // Preserve the culture settings in the current thread
         CultureInfo originalCulture = CultureInfo.CurrentCulture;
         CultureInfo originalUICulture = CultureInfo.CurrentUICulture;

         try
         {
            TypelessXamlElement frontPanelXaml = null;

            // All model reads and markup generation happen under the read lock, so the model
            // cannot change partway through generation.
            using (AcquireModelReadLock())
            {
               compileCancellationToken.ThrowIfCanceled();
               Envoy mainLabelEnvoy = GetFirstAncestorOfType<IReflectableModel>().ModelReference;
               // Earlier panel markup errors are cleared from the owning document before new ones
               // are reported, so each compile shows only the errors from its own run.
               mainLabelEnvoy.MessageScope.AllMessages.ClearByCategory(FrontPanelXamlGenerationErrorCategory, null);

               // Generation runs under XamlCulture when it is set, so culture-sensitive values are
               // formatted in that culture; when it is null the current thread culture is used.
               if (this.XamlCulture != null)
               {
                  // Put the xaml generation under the correct culture
                  Thread.CurrentThread.CurrentCulture = this.XamlCulture;
                  Thread.CurrentThread.CurrentUICulture = this.XamlCulture;
               }

               XamlSkinningResourceHelper skinResourceHelper = new XamlSkinningResourceHelper(this.Host);

               // A null target compiler gives a null serializer; the proxy reference type
               // attribute is then left out of the markup.
               ITargetTypeSerializer serializer = targetCompiler == null ? null : targetCompiler.TargetTypeSerializer;
               FrontPanelXamlGenerationContext context = new FrontPanelXamlGenerationContext(
                   XamlGeneratingHints.PropagateDefaults | XamlGeneratingHints.PropagateErrors | XamlGeneratingHints.PanelNameOverridden,
                   new XamlHelperFactory(CreateFrontPanelXamlHelper),
                   skinResourceHelper,
                   serializer);


               // Add namespace so we can access the scrollviewer corrector which fixes a visual tree bug in scrollviewer.
               string nIFrameworkCommonNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(ScrollViewerCorrector));
               var dockPanelAttachedPropertiesNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(FrontPanelAttachedProperties));
               // The {0} placeholder is filled with the xmlns prefix that the namespace dictionary
               // gives for the attached properties namespace, producing an attached property path
               // such as (prefix:FrontPanelAttachedProperties.HostedInWindow).
               var hostedInWindowPropertyName = "({0}:FrontPanelAttachedProperties." + FrontPanelAttachedProperties.HostedInWindowProperty.Name + ")";
               // The prefix is resolved late, through the namespace dictionary, because the prefix
               // is only known when the final markup is written.
               NamespaceQualifiedValue hostedInWindowPropertyValue = NamespaceQualifiedValue.Create((namespaceDictionary) => string.Format(CultureInfo.InvariantCulture, hostedInWindowPropertyName, namespaceDictionary[dockPanelAttachedPropertiesNamespace], 0), dockPanelAttachedPropertiesNamespace);

               // If running in a window then 0 is the scrollbar visibility (aka hidden) if not in a window then use VI setting (aka 1)
               MarkupExtension verticalScrollbarVisibilityBindingConverter = CreateBindingElement(typeof(BooleanToScrollBarVisibilityConverter), "PART_WindowDockPanel", hostedInWindowPropertyValue, context);

               // If we run in a window then if we have a menu we need it to be hidden during runtime (window in this case is the filteringwindow only).
               MarkupExtension menuVisibilityBinding = CreateBindingElement(typeof(BooleanToVisibilityConverter), "PART_WindowDockPanel", hostedInWindowPropertyValue, context);

               // Create a new ScrollViewer for the user panel.
               var scrollViewerElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(ScrollViewer));
               // Both scrollbars share one binding element, so vertical and horizontal visibility
               // always follow the same hosted-in-window flag.
               scrollViewerElement.AttributePropertyValues.Add(new NameWithNamespace(nameof(ScrollViewer.VerticalScrollBarVisibility), string.Empty), verticalScrollbarVisibilityBindingConverter);
               scrollViewerElement.AttributePropertyValues.Add(new NameWithNamespace(nameof(ScrollViewer.HorizontalScrollBarVisibility), string.Empty), verticalScrollbarVisibilityBindingConverter);
               // The ScrollViewer is not focusable, so keyboard focus goes to the panel's controls
               // rather than to the scroll container.
               scrollViewerElement.AttributePropertyValues.Add(new NameWithNamespace(nameof(ScrollViewer.Focusable), string.Empty), false);
               // The corrector is attached through its own xmlns, gathered above, so the markup
               // can resolve the type at load time.
               scrollViewerElement.AttributePropertyValues.Add(new NameWithNamespace("ScrollViewerCorrector.FixScrolling", nIFrameworkCommonNamespace), "True");

               if (ApplicationMenu != null)
               {
                  // With a menu, the menu and this panel are generated as sibling children of one
                  // DockPanel root, menu first, so the panel canvas sits at child index 1 when the
                  // callback runs.
                  frontPanelXaml = XamlGenerationHelper.GenerateXamlForRootType(typeof(DockPanel), new UIModel[] { ApplicationMenu, this }, context, (frontPanelXamlElement) =>
                  {
                     // Newly created ScrollViewer is going to be our new parent for user panel.
                     // Also we need to add new property FrontPanelAttachedProperties.AllowPanelReuse and set it to true, so the following happens:
                     // 1) we can attach and detach our user panel from DockPanel in runtime time without extra refactoring to user panel xaml
                     // 2) fix for initial filtering window size - it's possible to calculate content size basing on ScrollViewer(not possible with Dockpanel, as ScrollViewer provides window with information about
                     // available width and height, while DockPanel doesn't)
                     ReparentFrontPanelCanvasToScrollViewer(frontPanelXamlElement, scrollViewerElement, indexOfFrontPanel: 1);

                     // in Application menu case front panel's index is 1,
                     // as 0 (child) corresponds to the menu that has been added to the visual tree first as we iterate the source model components in the prefix order
                     TypelessXamlElement frontPanelContentElement = GetFrontPanelContentElement(frontPanelXamlElement, indexOfFrontPanel: 0);
                     // Add new attached property to our parent dockpanel, that specifies how user panel should be docked inside dockpanel.
                     frontPanelContentElement.AttributePropertyValues.Add(new NameWithNamespace("DockPanel.Dock", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), "Top");

                     // The menu's Visibility is bound to the window dock panel's hosted-in-window
                     // flag, so the menu is shown or hidden at runtime by whether the panel is
                     // hosted in a window.
                     frontPanelContentElement.AttributePropertyValues.Add(new NameWithNamespace("Visibility", frontPanelContentElement.ParsedType.Namespace), menuVisibilityBinding);
                  });
               }
               else
               {
                  // Without a menu this panel is the only child of the DockPanel root, so its
                  // canvas is at index 0.
                  frontPanelXaml = XamlGenerationHelper.GenerateXamlForRootType(typeof(DockPanel), new UIModel[] { this }, context, (frontPanelXamlElement) =>
                  {
                     // Newly created ScrollViewer is going to be our new parent for user panel.
                     // Also we need to add new property FrontPanelAttachedProperties.AllowPanelReuse and set it to true, so the following happens:
                     // 1) we can attach and detach our user panel from DockPanel in runtime time without extra refactoring to user panel xaml
                     // 2) fix for initial filtering window size - it's possible to calculate content size basing on ScrollViewer(not possible with Dockpanel, as ScrollViewer provides window with information about
                     // available width and height, while DockPanel doesn't)
                     ReparentFrontPanelCanvasToScrollViewer(frontPanelXamlElement, scrollViewerElement, indexOfFrontPanel: 0);
                  });
               }

               // Xaml errors need to be added to the FrontPanel's message scope as errors so that
               // the main label flags reveal them.
               IEnumerable<XamlGenerationError> errors = context.QueryService<XamlGenerationError>();
               foreach (XamlGenerationError xamlError in errors)
               {
                  mainLabelEnvoy.ReportMessage(new MappedMessage(new Message(this, null, MessageSeverity.Error, FrontPanelXamlGenerationErrorCategory, xamlError.MessageDescriptor, xamlError.LocalizedErrorMessage), xamlError.GeneratedElement));
               }
            }

            // frontPanelXaml is assigned in both branches above, so it is set whenever no
            // exception was thrown.
            return new CompiledFrontPanel(frontPanelXaml.ToString(), FrontPanelType.Plugin);

         }
         finally
         {
            // Reset culture;
            Thread.CurrentThread.CurrentCulture = originalCulture;
            Thread.CurrentThread.CurrentUICulture = originalUICulture;
         }
      }

      /// <summary>
      /// Creates binding element that allows us to set control property(yet to define) to value that we are binding to.
      /// </summary>
      /// <param name="converterType">Converter type that we have to use</param>
      /// <param name="elementName">Element name that property binding is going to bind to</param>
      /// <param name="path">Path that binding is going to bind properly</param>
      /// <param name="context">Xaml generation context</param>
      /// <returns>Markup extension</returns>
      private static MarkupExtension CreateBindingElement(Type converterType, string elementName, NamespaceQualifiedValue path, XamlGenerationContext context)
      {
         // The converter is registered as a keyed resource and referenced through StaticResource,
         // so every binding that uses the same converter type points to a resource looked up by
         // key.
         string booleanToScrollBarVisibilityConverterKey = context.ResourceHelper.AddKeyedResource(converterType);
         MarkupExtension booleanToScrollBarVisibilityConverter = new MarkupExtension() { Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation") };
         // The resource key is written as a bare positional property of StaticResource, with a
         // null value, giving {StaticResource key}.
         booleanToScrollBarVisibilityConverter.Properties.Add(new NameWithNamespace(booleanToScrollBarVisibilityConverterKey, string.Empty), null);

         // The returned Binding reads Path from the named element and passes it through the
         // converter; the property it targets is decided by the caller.
         return new MarkupExtension()
         {
            Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
            Properties =
            {
               [(NameWithNamespace)"Converter"] = booleanToScrollBarVisibilityConverter,
               [(NameWithNamespace)"ElementName"] = elementName,
               [(NameWithNamespace)"Path"] = path
            }
         };
      }

      /// <summary>
      /// Reparents user panel control to newly created ScrollViewer control.
      /// Adds necessary attributes(property name, value pair) to the user panel xaml objects.
      /// </summary>
      /// <param name="rootXamlElements">Xaml element that will hold user panel control.</param>
      /// <param name="scrollViewerElement">Xaml element of type ScrollViewer</param>
      /// <param name="indexOfFrontPanel">Index where user panel can be found in the rootXamlElements.</param>
      private void ReparentFrontPanelCanvasToScrollViewer(TypelessXamlElement rootXamlElements, TypelessXamlElement scrollViewerElement, int indexOfFrontPanel)
      {
         TypelessXamlElement userPanelElement = GetFrontPanelContentElement(rootXamlElements, indexOfFrontPanel);

         // Add new property FrontPanelAttachedProperties.AllowPanelReuse and set it to true,
         // so we can attach and detach front panel to DockPanel control during runtime
         // (allows us to get rid of complicated refactoring to user panel control)
         var panelRuntimeFrameworkNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(FrontPanelAttachedProperties));
         string attachedPropertyNameAllowPanelReuse = "FrontPanelAttachedProperties" + LocalizationHelpers.NotLocalized(".") + FrontPanelAttachedProperties.AllowPanelReuseProperty.Name;
         // Panel reuse is set only when there is no application menu; with a menu the attribute is
         // written as false.
         userPanelElement.AttributePropertyValues.Add(new NameWithNamespace(attachedPropertyNameAllowPanelReuse, panelRuntimeFrameworkNamespace), ApplicationMenu == null);

         // Plop the panel canvas into the new ScrollViewer control that we just created.
         scrollViewerElement.ContentObjects.Add(userPanelElement);

         // Order matters: the canvas is first added to the ScrollViewer, then removed from the
         // root by index and replaced by the ScrollViewer. The index must be the canvas position
         // at call time, or another child is removed.
         rootXamlElements.ContentObjects.RemoveAt(indexOfFrontPanel);
         rootXamlElements.ContentObjects.Add(scrollViewerElement);
         // The root is named PART_WindowDockPanel because the scrollbar and menu visibility
         // bindings look it up by ElementName; renaming either side breaks both bindings.
         rootXamlElements.AttributePropertyValues.Add(new NameWithNamespace("Name", "http://schemas.microsoft.com/winfx/2006/xaml"), "PART_WindowDockPanel");
      }

      private TypelessXamlElement GetFrontPanelContentElement(TypelessXamlElement rootXamlElements, int indexOfFrontPanel)
      {
         return (TypelessXamlElement)rootXamlElements.ContentObjects[indexOfFrontPanel];
      }

      /// <summary>
      /// Create FrontPanelXamlGenerationHelper in order to handle front panel canvas generation
      /// </summary>
      /// <param name="xamlGenerable">Xaml generable object that has already instantiated xaml generation helper</param>
      /// <returns></returns>
      public static XamlGenerationHelper CreateFrontPanelXamlHelper(IXamlGenerable xamlGenerable)
      {
         return new FrontPanelXamlGenerationHelper(xamlGenerable.XamlGenerationHelper);
      }

      /// <summary>
      /// Override method to build the dataflow node representing the panel.
      /// </summary>
      /// <param name="node">Create control node</param>
      /// <param name="terminalInfo">Plugin node terminal info</param>
      /// <returns>Dataflow node</returns>
      public override Node BuildCreateControlDfirNode(CreateControlNode node, PluginNodeTerminalInfo terminalInfo)
      {
         // The create-control node builds its markup from the requesting node at compile time
         // rather than from this panel's layout.
         return DotNetCreateControlNode.Create(new DynamicControlXamlGenerator(node), Host, terminalInfo);
      }

      /// <summary>
      /// Return the control reference type that corresponds to the given control.
      /// </summary>
      /// <param name="control">control to return the control reference type for.</param>
      /// <returns>control reference type that corresponds to the given control.</returns>
      public override ValriTor GetControlReferenceType(VisualModel control)
      {
         Type controlType = control.XamlGenerationHelper.ControlType;
         string proxyFactoryName = (control as IDescribeProxyFactory)?.ProxyFactoryName;
         // The proxy type depends on the control's runtime type and, when the control supplies
         // them, its property type and proxy factory name.
         return ControlReferenceProxyTypeInformation.GetProxyInformationForControlType(controlType, control as IDescribePropertyType, proxyFactoryName, Host).ProxyValriTor;
      }

      internal CultureInfo XamlCulture
      {
         get; set;
      }

      /// <summary>
      /// Get the default value for the given property symbol.
      /// </summary>
      /// <param name="identifier">The name of the property.</param>
      /// <returns>default value.</returns>
      public override object DefaultValue(PropertySymbol identifier)
      {
         // These defaults are returned when no immediate value is stored: PanelSizeMode gives
         // FixedSize and WindowSizeMode gives FixedSizeMax.
         switch (identifier.Name)
         {
            case "PanelSizeMode":
               return PanelSizeMode.FixedSize;
            case WindowSizeModeName:
               return PanelSizeMode.FixedSizeMax;
            default:
               return base.DefaultValue(identifier);
         }
      }

      /// <summary>
      /// Query a service from the VIQueryServiceLimiter
      /// </summary>
      /// <typeparam name="T">Type of service that is being queried</typeparam>
      /// <returns>The service that has been queried</returns>
      public override QueryResult<T> QueryService<T>()
      {
         // Queries for NativeFrontPanel resolve to this instance directly; every other type is
         // passed to the base.
         if (typeof(T) == typeof(NativeFrontPanel))
         {
            return new QueryResult<T>(this as T);
         }

         return base.QueryService<T>();
      }

      /// <summary>
      /// Installs the contained DiagramEvent set.
      /// </summary>
      protected override void SetupEvents()
      {
         // Base events are installed first, then this panel's mouse and key events, including the
         // filter variants for mouse down and key down.
         base.SetupEvents();
         AddDiagramEvent(new MouseDownDiagramEvent(this));
         AddDiagramEvent(new MouseDownFilterDiagramEvent(this));
         AddDiagramEvent(new MouseEnterDiagramEvent(this));
         AddDiagramEvent(new MouseLeaveDiagramEvent(this));
         AddDiagramEvent(new MouseMoveDiagramEvent(this));
         AddDiagramEvent(new MouseUpDiagramEvent(this));
         AddDiagramEvent(new MouseWheelDiagramEvent(this));
         AddDiagramEvent(new KeyUpDiagramEvent(this));
         AddDiagramEvent(new KeyDownDiagramEvent(this));
         AddDiagramEvent(new KeyDownFilterDiagramEvent(this));
      }

      /// <summary>
      /// Gets whether descendants can provide a visual model reference.
      /// </summary>
      public bool CanDescendantsProvideVisualModelReference => true;

      /// <summary>
      /// Defines the dependencies within this UIModel.
      /// </summary>
      /// <remarks>
      /// This should return all contained dependencies, regardless of whether these dependencies are visible to external clients.
      /// </remarks>
      public override DependencyCollection Dependencies
      {
         get
         {
            IQualifiedDependency dependency = GetApplicationMenuDependency();
            if (dependency != null)
            {
               // At most one dependency is reported, the application menu's; with no menu, or no
               // matching dependency, the collection is empty.
               return DependencyCollection.CreateReadOnly(dependency);
            }
            return DependencyCollection.Empty;
         }
      }

      /// <summary>
      /// Gets children to be used by the layout sub-system. In the case of the NativeFrontPanel this matches
      /// the components excluding any application menu.
      /// </summary>
      public IEnumerable<IViewElement> LayoutChildren
      {
         get
         {
            // The filter compares the exact runtime type, so only components whose type is exactly
            // MenuModel are left out of layout.
            return Components.OfType<IViewElement>().Where(component => component.GetType() != typeof(MenuModel));
         }
      }

      private IQualifiedDependency GetApplicationMenuDependency()
      {
         if (ApplicationMenu != null)
         {
            // A dependency matches when its first qualified target, turned into a relative name,
            // equals the menu's Target; dependencies without targets are skipped.
            return Definition.AllDependencies.FirstOrDefault(d => d.QualifiedTargets.Any() && d.QualifiedTargets.First().MakeRelativeDependencyName() == ApplicationMenu.Target);
         }
         return null;
      }

      /// <summary>
      /// FrontPanelGenerationHelper creates backing Xaml in order to generate front panel canvas control
      /// </summary>
      protected class NativeFrontPanelXamlHelper : GuidelinePanelModel.GuidelineXamlHelper
      {
         private const string FrontPanelNamespace = "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.LabVIEW.FrontPanelRuntime";

         /// <summary>
         /// Constructor to initialize Xaml generation helper to front panel canvas control
         /// </summary>
         /// <param name="frontPanel">Front panel canvas element</param>
         public NativeFrontPanelXamlHelper(NativeFrontPanel frontPanel) : base(frontPanel)
         {
         }

         /// <summary>
         /// Control Type for the xaml helper being generated.
         /// </summary>
         public override Type ControlType
         {
            get
            {
               return typeof(FrontPanelCanvas);
            }
         }

         /// <summary>
         /// Generates additional data needed for front panel.
         /// </summary>
         /// <param name="model">front panel model (user panel)</param>
         /// <param name="xaml">xaml element</param>
         /// <param name="context">xaml generation context</param>
         public override void GenerateAdditionalData(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
         {
            base.GenerateAdditionalData(model, xaml, context);
            NativeFrontPanel modelAsFrontPanel = (NativeFrontPanel)model;

            // Generate front panel canvas name with the front panel identifier.
            NameWithNamespace xNameFrontPanel = new NameWithNamespace("Name", "http://schemas.microsoft.com/winfx/2006/xaml");
            // Any existing Name attribute is removed first so the canvas carries exactly one
            // x:Name, the identifier-based one that other generated markup uses.
            xaml.RemoveNamedAttribute("Name");
            xaml.AttributePropertyValues.Add(xNameFrontPanel, modelAsFrontPanel.FrontPanelXName);

            // Generate window specific configurations
            GenerateWindowConfigurationData(modelAsFrontPanel, xaml);

            SetNecessaryPropertiesForProxy(xaml, context);

            GenerateWindowRelatedEventToFrontPanelXaml(xaml, context, modelAsFrontPanel);
         }

         /// <summary>
         /// Generates attribute name for a given model and property name. Scale mode setting in case of run in window has default values
         /// </summary>
         /// <param name="model">front panel model</param>
         /// <param name="propertyName">property name to query for</param>
         /// <returns>Attribute name</returns>
         public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
         {
            NativeFrontPanel nativeFrontPanel = model as NativeFrontPanel;
            // When running in a window, Width and Height are written as DefaultWidth and
            // DefaultHeight, so they act as the initial window size rather than fixed sizes; other
            // properties and non-window panels use the base names.
            if (nativeFrontPanel != null && nativeFrontPanel.RunInWindow)
            {
               if (propertyName.Name == "Width")
               {
                  return new NameWithNamespace("DefaultWidth", string.Empty);
               }
               else if (propertyName.Name == "Height")
               {
                  return new NameWithNamespace("DefaultHeight", string.Empty);
               }
            }
            return base.AttributeName(model, propertyName);
         }

         /// <summary>
         /// Override the VisitComponent method to skip the application menu.
         /// </summary>
         /// <param name="model">the model being visited</param>
         /// <param name="component">child component</param>
         /// <param name="xaml">xaml element</param>
         /// <param name="context">xaml generation context</param>
         public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement xaml, XamlGenerationContext context)
         {
            // Menus are skipped here because the root generation already emits the application
            // menu as a sibling of the panel; visiting it again would produce it twice.
            if (!(component is MenuModel))
            {
               base.VisitComponent(model, component, xaml, context);
            }
         }

         /// <summary>
         /// Generate xaml window configurations for Front panel to insert it in NativeRenderingService.WindowConfigurations collection.
         /// </summary>
         /// <param name="frontPanel">front panel model</param>
         /// <param name="xaml">xaml element</param>
         private void GenerateWindowConfigurationData(NativeFrontPanel frontPanel, TypelessXamlElement xaml)
         {
            string configurationTypeName = LocalizationHelpers.NotLocalized("WindowConfigurationBehavior");
            var windowConfigurations = new TypelessXamlElement(new NameWithNamespace(configurationTypeName, FrontPanelNamespace));
            windowConfigurations.AttributePropertyValues.Add(new NameWithNamespace("RunInWindow", string.Empty), frontPanel.RunInWindow);
            windowConfigurations.AttributePropertyValues.Add(new NameWithNamespace("WindowTitleOption", string.Empty), frontPanel.WindowTitleOption);
            windowConfigurations.AttributePropertyValues.Add(new NameWithNamespace("Title", string.Empty), frontPanel.Title);
            windowConfigurations.AttributePropertyValues.Add(new NameWithNamespace("AllowClose", string.Empty), frontPanel.AllowClose);
            windowConfigurations.AttributePropertyValues.Add(new NameWithNamespace("AllowMinimize", string.Empty), frontPanel.AllowMinimize);

            windowConfigurations.AttributePropertyValues.Add(new NameWithNamespace("SizingDirection", string.Empty), frontPanel.PanelSizeDirections);

            // Only AsControl maps to NoResize; every other window size mode, including the
            // FixedSizeMax default, allows resizing.
            ResizeMode resizeMode = frontPanel.WindowSizeMode == PanelSizeMode.AsControl ? ResizeMode.NoResize : ResizeMode.CanResize;
            windowConfigurations.AttributePropertyValues.Add(new NameWithNamespace("WindowResizeMode", string.Empty), resizeMode);

            // The window model identifier is written only when a window model exists, which after
            // loading depends on one having been persisted.
            if (frontPanel.PanelExecutionWindowModel != null)
            {
               windowConfigurations.AttributePropertyValues.Add(new NameWithNamespace("WindowModelIdentifier", string.Empty), frontPanel.PanelExecutionWindowModel.Identifier);
            }

            string windowConfigurationsPropertyName = configurationTypeName + LocalizationHelpers.NotLocalized(".") + WindowConfigurationBehavior.BehaviorProperty.Name;
            // The configuration is emitted as an attached behavior element on the canvas rather
            // than as attributes, so the runtime can read all window settings as one object.
            xaml.ElementPropertyValues.Add(new NameWithNamespace(windowConfigurationsPropertyName, FrontPanelNamespace), windowConfigurations);
         }

         /// <summary>
         /// This method sets the necessary properties for the proxy
         /// </summary>
         /// <param name="xaml">The xaml object</param>
         /// <param name="context">The XamlGenerationContext</param>
         private static void SetNecessaryPropertiesForProxy(TypelessXamlElement xaml, XamlGenerationContext context)
         {
            // The reference type is set on the panel so child controls can read it through the
            // panel's properties; without a serializer it is not written.
            if (context.TypeSerializer != null)
            {
               // The RuntimeAttachedProperties.ReferenceValriTor property is set on the front panel
               // so it can be passed through the properties of the front panel to all of its child controls.
               var runtimeFrameworkNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(RuntimeAttachedProperties));
               string typeDescriptorString = context.TypeSerializer.CreateRuntimeTypeString(PFTypes.UInt32, "ReferenceValriTor");
               xaml.AttributePropertyValues.Add(new NameWithNamespace("RuntimeAttachedProperties.ReferenceValriTor", runtimeFrameworkNamespace), typeDescriptorString);
            }
         }

        /// <summary>
        /// If model is Run In Window then we have to generate extra new line xamls for event support during the runtime.
        /// <param name="xaml">xaml element for the user panel</param>
        /// <param name="context">xaml generation context</param>
        /// <param name="frontPanel">front panel model</param>
        /// </summary>
        private static void GenerateWindowRelatedEventToFrontPanelXaml(TypelessXamlElement xaml, XamlGenerationContext context, NativeFrontPanel frontPanel)
         {
            if (frontPanel.PanelExecutionWindowModel != null)
            {
               // The events are copied to a list before iterating, so adding events to the markup
               // does not walk a collection that may change meanwhile; events that cannot generate
               // markup are skipped.
               foreach (IDiagramEvent diagramEvent in frontPanel.PanelExecutionWindowModel.DiagramEvents.ToList())
               {
                  IXamlGenerableEvent xamlGenerableEvent = diagramEvent as IXamlGenerableEvent;
                  if (xamlGenerableEvent != null)
                  {
                     xamlGenerableEvent.AddToXaml(xaml, context);
                  }
               }
            }
         }
      }
   }
}
