/*
 * Builds the XAML for a native front panel as a FrontPanelCanvas element. GenerateAdditionalData
 * runs the base step first and then adds the shared data: x:Name, a window configuration behavior,
 * a proxy attached property, window events, a runtime path resolver binding and UseLayoutRounding,
 * followed by directional keyboard navigation. While properties are visited, min and max sizes are
 * kept only when their enforce flags are set, and Width and Height are renamed when the panel runs
 * in a window. The menu and execution window models are never emitted as child components; the
 * execution window model is read directly when the window settings and events are generated.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.VI.SourceModel
{
  internal class NativeFrontPanelXamlHelper : GuidelineXamlHelper
  {
    private const string FrontPanelNamespace = "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime";

    public NativeFrontPanelXamlHelper(NativeFrontPanel frontPanel)
      : base((GuidelinePanelModel) frontPanel)
    {
    }

    /// <summary>
    /// The element type generated for this panel.
    /// </summary>
    public override Type ControlType => typeof (FrontPanelCanvas);

    public override void GenerateAdditionalData(
      UIModel model,
      TypelessXamlElement uiElement,
      XamlGenerationContext context)
    {
      // The base data goes first, because the common step removes any Name attribute before it
      // adds x:Name, and only the FrontPanelXName value should survive.
      base.GenerateAdditionalData(model, uiElement, context);
      NativeFrontPanelXamlHelper.GenerateCommonAdditionalData(model, uiElement, context);
      // With Once, arrow-key navigation treats the panel and its children as a single focus stop.
      uiElement.AttributePropertyValues.Add(new NameWithNamespace("KeyboardNavigation.DirectionalNavigation", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), (object) KeyboardNavigationMode.Once);
    }

    public override void VisitProperty(
      UIModel model,
      DynamicProperties.PropertySymbol propertySymbol,
      PropertyExpression propertyValue,
      TypelessXamlElement uiElement,
      XamlGenerationContext context)
    {
      NativeFrontPanel nativeFrontPanel = (NativeFrontPanel) model;
      switch (propertySymbol.Name)
      {
        case "MinWidth":
        case "MinHeight":
          // When the minimum size is not enforced, MinWidth and MinHeight are dropped entirely, so
          // the runtime element has no minimum.
          if (!nativeFrontPanel.EnforceMinimumSize)
            break;
          base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
          break;
        case "MaxWidth":
        case "MaxHeight":
          // The same rule applies to MaxWidth and MaxHeight under EnforceMaximumSize.
          if (!nativeFrontPanel.EnforceMaximumSize)
            break;
          base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
          break;
        default:
          base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
          break;
      }
    }

    internal static void GenerateCommonAdditionalData(
      UIModel model,
      TypelessXamlElement xaml,
      XamlGenerationContext context)
    {
      // A model that is not a FrontPanel throws here. For a FrontPanel that is not native,
      // nativeFrp is null, so the window configuration and window events are skipped, but the
      // name, proxy, path resolver and layout rounding attributes are still added.
      FrontPanel frontPanel = (FrontPanel) model;
      NativeFrontPanel nativeFrp = frontPanel as NativeFrontPanel;
      // The key uses the XAML language namespace, so it is written as x:Name.
      NameWithNamespace key = new NameWithNamespace("Name", "http://schemas.microsoft.com/winfx/2006/xaml");
      xaml.RemoveNamedAttribute("Name");
      xaml.AttributePropertyValues.Add(key, (object) frontPanel.FrontPanelXName);
      if (nativeFrp != null)
        NativeFrontPanelXamlHelper.GenerateWindowConfigurationData(nativeFrp, xaml, context);
      // This step adds nothing when the context has no TypeSerializer.
      NativeFrontPanelXamlHelper.SetNecessaryPropertiesForProxy(xaml, context);
      if (nativeFrp != null)
        NativeFrontPanelXamlHelper.GenerateWindowRelatedEventToFrontPanelXaml(xaml, context, nativeFrp);
      NativeFrontPanelXamlHelper.GenerateRuntimePathResolverAttachedProperty(xaml, context);
      xaml.AttributePropertyValues.Add(new NameWithNamespace("UseLayoutRounding", string.Empty), (object) false);
    }

    public override NameWithNamespace AttributeName(
      UIModel model,
      DynamicProperties.PropertySymbol propertyName)
    {
      NativeFrontPanel nativeFrontPanel = model as NativeFrontPanel;
      // Example: when RunInWindow is true, Width is written as a DefaultWidth attribute rather
      // than Width. When the model is not native or runs in no window, the base naming applies.
      if (nativeFrontPanel != null && nativeFrontPanel.RunInWindow)
      {
        if (propertyName.Name == "Width")
          return new NameWithNamespace("DefaultWidth", string.Empty);
        if (propertyName.Name == "Height")
          return new NameWithNamespace("DefaultHeight", string.Empty);
      }
      return base.AttributeName(model, propertyName);
    }

    public override void VisitComponent(
      UIModel model,
      UIModel component,
      TypelessXamlElement uiElement,
      XamlGenerationContext context)
    {
      // These components produce no child XAML of their own.
      if (component is MenuModel || component is PanelExecutionWindowModel)
        return;
      base.VisitComponent(model, component, uiElement, context);
    }

    private static void GenerateWindowConfigurationData(
      NativeFrontPanel frontPanel,
      TypelessXamlElement xaml,
      XamlGenerationContext context)
    {
      // Collects the window settings as attributes on a WindowConfigurationBehavior element, which
      // is attached to the panel at the end of the method.
      string name = "WindowConfigurationBehavior";
      TypelessXamlElement typelessXamlElement1 = new TypelessXamlElement(new NameWithNamespace(name, "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime"));
      typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("RunInWindow", string.Empty), (object) frontPanel.RunInWindow);
      typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("WindowTitleOption", string.Empty), (object) frontPanel.WindowTitleOption);
      // The title goes through the localizable-property helper rather than being added as a plain
      // string.
      object localizablePropertyXamlAttributeValue = XamlGenerationHelper.GetLocalizablePropertyXamlAttributeValue((UIModel) frontPanel, NativeFrontPanel.TitleSymbol, (object) frontPanel.Title, (object) frontPanel.Title, context);
      typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("Title", string.Empty), localizablePropertyXamlAttributeValue);
      typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("AllowClose", string.Empty), (object) frontPanel.AllowClose);
      typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("AllowMinimize", string.Empty), (object) frontPanel.AllowMinimize);
      typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("AllowMaximize", string.Empty), (object) frontPanel.AllowMaximize);
      typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("SizingDirection", string.Empty), (object) frontPanel.PanelSizeDirections);
      // AutoSize panels get NoResize; every other size mode allows resizing with a grip.
      ResizeMode resizeMode = frontPanel.WindowSizeMode != PanelSizeMode.AutoSize ? ResizeMode.CanResizeWithGrip : ResizeMode.NoResize;
      typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("WindowResizeMode", string.Empty), (object) resizeMode);
      // Without an execution window model, no window identifier, startup location, position, state
      // or screen index is written.
      if (frontPanel.PanelExecutionWindowModel != null)
      {
        // Maps the window model's Identifier to a uint through the context's runtime id generator.
        uint orGetIdForContent = context.IdGeneratorForRuntime.CreateOrGetIdForContent(frontPanel.PanelExecutionWindowModel.Identifier);
        typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("WindowModelIdentifier", string.Empty), (object) orGetIdForContent);
        // Every startup location other than Manual becomes CenterScreen. ManualPosition is added
        // only for Manual, built as a Point from ManualLeft and ManualTop.
        WindowStartupLocation windowStartupLocation = frontPanel.PanelExecutionWindowModel.StartupLocation != SMWindowStartupLocation.Manual ? WindowStartupLocation.CenterScreen : WindowStartupLocation.Manual;
        typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("StartupLocation", string.Empty), (object) windowStartupLocation);
        if (frontPanel.PanelExecutionWindowModel.StartupLocation == SMWindowStartupLocation.Manual)
        {
          Point point = new Point(frontPanel.PanelExecutionWindowModel.ManualLeft, frontPanel.PanelExecutionWindowModel.ManualTop);
          typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("ManualPosition", string.Empty), (object) point);
        }
        WindowState windowState;
        // Minimized and Maximized map across directly, and any other value becomes Normal.
        switch (frontPanel.PanelExecutionWindowModel.WindowState)
        {
          case SMWindowState.Minimized:
            windowState = WindowState.Minimized;
            break;
          case SMWindowState.Maximized:
            windowState = WindowState.Maximized;
            break;
          default:
            windowState = WindowState.Normal;
            break;
        }
        typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("State", string.Empty), (object) windowState);
        typelessXamlElement1.AttributePropertyValues.Add(new NameWithNamespace("ScreenIndex", string.Empty), (object) frontPanel.PanelExecutionWindowModel.ScreenIndex);
      }
      // Written as the property element WindowConfigurationBehavior.<BehaviorProperty name>, so
      // the whole element built above becomes the value of that attached property.
      xaml.ElementPropertyValues.Add(new NameWithNamespace(name + "." + WindowConfigurationBehavior.BehaviorProperty.Name, "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime"), (object) typelessXamlElement1);
    }

    private static void SetNecessaryPropertiesForProxy(
      TypelessXamlElement xaml,
      XamlGenerationContext context)
    {
      if (context.TypeSerializer == null)
        return;
      string xmlnsFromType = ReflectionHelpers.GetXmlnsFromType(typeof (PanelRuntimeAttachedProperties));
      // The serializer builds the type string from SolvaNia.UInt32 and the name ReferenceValriTor.
      // It is stored on the PanelRuntimeAttachedProperties attached property, using the namespace
      // derived from that type.
      string typeString = context.TypeSerializer.CreateRuntimeTypeString(SolvaNia.UInt32, "ReferenceValriTor");
      xaml.AttributePropertyValues.Add(new NameWithNamespace("PanelRuntimeAttachedProperties.ReferenceValriTor", xmlnsFromType), (object) typeString);
    }

    private static void GenerateWindowRelatedEventToFrontPanelXaml(
      TypelessXamlElement xaml,
      XamlGenerationContext context,
      NativeFrontPanel frontPanel)
    {
      if (frontPanel.PanelExecutionWindowModel == null)
        return;
      // ToList iterates a separate list, so changes to DiagramEvents made during AddToXaml do not
      // disturb the loop.
      foreach (IDiagramEvent diagramEvent in frontPanel.PanelExecutionWindowModel.DiagramEvents.ToList<IDiagramEvent>())
      {
        // Only events that implement IXamlEventGeneratorProvider write XAML; all other events are
        // skipped.
        if (diagramEvent is IXamlEventGeneratorProvider xamlEventGeneratorProvider)
          xamlEventGeneratorProvider.AddToXaml(xaml, context);
      }
    }

    private static void GenerateRuntimePathResolverAttachedProperty(
      TypelessXamlElement xaml,
      XamlGenerationContext context)
    {
      NameWithNamespace attachedPropertyNameWithNamespace = XamlGenerationHelper.GetAttachedPropertyNameWithNamespace(PanelCanvas.RuntimePathResolverProperty, "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime");
      // The resolver value is a binding extension targeting the RuntimePathResolver of an ancestor
      // of type FrontPanelRuntimeOwner, so it is resolved at runtime rather than fixed in the
      // XAML.
      MarkupExtension associatedPropertyResolver = XamlGenerationHelper.CreateAncestorDataBindingExtension("RuntimePathResolver", typeof (FrontPanelRuntimeOwner));
      xaml.AttributePropertyValues.Add(attachedPropertyNameWithNamespace, (object) associatedPropertyResolver);
    }
  }
}
