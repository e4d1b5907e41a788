using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.SourceModel
{
   /// <summary>
   /// ControlPanelModel is a base class for InputPanel and Indicator Panel.  It contains the list of
   /// controls that make up each panel.
   /// </summary>
   [StableApi]
   public abstract class ControlPanelModel : GuidelinePanelModel, IElementServices, IQueryService, IServiceScope, IUIModelNameableService, IUIModelContext, IUIModelReplacementService, IRootPanel, IRootPanelType, IProvideLabelFactory, ILayoutSystemOwner
   {
      /// <summary>
      /// The name of the wrapper div that is added to the HTML document for a native HTML panel.
      /// </summary>
      /// <remarks>
      /// In some cases due to the structure of the HTML document, NationalInstruments.FrontPanel.Html.Layout.CanvasLayout
      /// is unable to determine the size of the front panel. Adding the wrapper div that has a size of 100% / 100%
      /// resolves the issue. In contemporary versions of Google Chrome and Microsoft Egde, 100% / 100% of the viewport
      /// (intial containing block) always works, but still seems to fail in Microsoft Internet Explorer 11 and versions
      /// of Google Chrome recognized to be Microsoft Internet Explorer 11 in the use agent string.
      /// </remarks>
      public const string HtmlPanelWrapperNIControlId = "FrontPanelWrapper";

      /// <summary>
      /// The CSS class for the HTML front panel wrapper container. The class is supposed to be used as
      /// container selector in CSS design files.
      /// </summary>
      public const string HtmlPanelWrapperClass = "ni-front-panel-wrapper";

      /// <summary>
      /// When an old VI has an Updated Root Page, the UI Model will be promoted as the file's root element,
      /// while the original front panel content will be added as a child of this container.
      /// </summary>
      public const string UpdatedRootPageName = "UpdatedRootPage";

      /// <summary>
      /// This is required to create properties on UIModel.
      /// </summary>
      public static readonly new PropertySymbol ThemeNameProperty = ExposePropertySymbol<ControlPanelModel>("ThemeName", string.Empty);

      /// <summary>
      /// The symbol containing the information on whether this panel is a native HTML panel or not.
      /// </summary>
      public static readonly PropertySymbol HtmlPanelSymbol = ExposePropertySymbol<ControlPanelModel>("HtmlPanel", false);

      /// <summary>
      /// The symbol containing the layout system used by this panel.
      /// </summary>
      public static readonly PropertySymbol LayoutSystemSymbol = ExposePropertySymbol<ControlPanelModel>("LayoutSystem", LayoutSystem.Absolute);

      /// <summary>
      /// The symbol containing how the size of this panel is set.
      /// </summary>
      public static readonly PropertySymbol PanelSizeModeSymbol = ExposePropertySymbol<ControlPanelModel>("PanelSizeMode", PanelSizeMode.Fixed);

      /// <summary>
      /// Each service below is created on first query and then reused for the lifetime of the
      /// panel, so a subclass override of a Create method runs at most once per panel.
      /// </summary>
      private readonly Lazy<IPanelIdGeneratorProvider> _panelIdGeneratorService;
      private readonly Lazy<IGroupedControlInfoService> _groupedControlInfoService;
      private readonly Lazy<IPropertyBindingInfoService> _propertyBindingInfoService;
      private readonly Lazy<IUIModelMergeSourceService> _uiModelMergeSourceService;
      private readonly Lazy<IPanelLayoutService> _defaultPanelLayoutService;
      private readonly Lazy<IPanelLayoutService> _flexiblePanelLayoutService;
      private ILabelModelFactory _labelModelFactory;

      /// <summary>
      /// Initializes the <see cref="ControlPanelModel"/> class.
      /// </summary>
      protected ControlPanelModel()
      {
         // The generator must exist before the provider lambda runs, because the provider captures
         // the instance held at first query rather than at construction.
         PanelIdGenerator = new PanelIdGeneratorForRuntime();
         _panelIdGeneratorService = new Lazy<IPanelIdGeneratorProvider>(() =>
         {
            return new PanelIdGeneratorProvider(PanelIdGenerator);
         });
         _defaultPanelLayoutService = new Lazy<IPanelLayoutService>(CreateDefaultPanelLayoutService);
         _flexiblePanelLayoutService = new Lazy<IPanelLayoutService>(() => new FlexiblePanelLayoutService(this));
         _groupedControlInfoService = new Lazy<IGroupedControlInfoService>(CreateGroupedControlInfoService);
         _propertyBindingInfoService = new Lazy<IPropertyBindingInfoService>(CreatePropertyBindingInfoService);
         _uiModelMergeSourceService = new Lazy<IUIModelMergeSourceService>(CreateMergeSourceService);
      }

      /// <summary>
      /// Allows additional initialization of an element as per the created element info.
      /// </summary>
      protected override void Initialize(IElementCreateInfo info)
      {
         base.Initialize(info);
         // The fixup is registered only for parsed panels, so panels created in the editor keep
         // whatever size mode and layout system they are given.
         if (info.ForParse)
         {
            info.FixupRegistrar.RegisterPostParseFixup(this, PostParsePanel);
         }
      }

      private static void PostParsePanel(Element element, IElementServices services)
      {
         var panel = element as ControlPanelModel;
         if (panel is null)
         {
            return;
         }

         // AutoSizeAbsolute is rewritten on load to FitToFrontPanel with Flexible layout; both
         // properties change together so the pair stays unambiguous.
         if (panel.PanelSizeMode == PanelSizeMode.AutoSizeAbsolute)
         {
            // It's an unexpected combination of properties, and we are trying to avoid support for "autosize absolute" moving forward.
            // Replace the ambiguous configuration with something unambiguous: resize front panel to fit, dynamic layout.
            panel.PanelSizeMode = PanelSizeMode.FitToFrontPanel;
            panel.LayoutSystem = LayoutSystem.Flexible;
         }
      }

      SourceFileBase IElementServices.File => ElementServices.File;
      Definition IElementServices.Definition => ElementServices.Definition;
      /// <inheritdoc/>
      public IQualifiedScope Scope => ElementServices.Scope;
      Envoy IElementServices.ReferencingEnvoy => ElementServices.ReferencingEnvoy;
      IServiceScope IElementServices.ServiceScope => this;

      /// <summary>
      /// Gets the palette identifier of this panel.
      /// </summary>
      public virtual string PaletteIdentifier => "Panel";

      /// <summary>
      /// Gets whether this control model supports HTML-compatible control definitions
      /// </summary>
      public virtual bool SupportsControlDefinitions => !IsHtmlPanel || PanelCommonFeatureToggles.IsNativeHtmlPanelControlDefinitionsEnabled;

      /// <summary>
      /// Gets whether this panel is a native HTML panel.
      /// </summary>
      public virtual bool IsHtmlPanel => HtmlPanel;

      /// <summary>
      /// The HtmlPanel property backs the same data as the IsHtmlPanel property.
      /// </summary>
      public bool HtmlPanel
      {
         get
         {
            return ImmediateValueOrDefault<bool>(HtmlPanelSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(HtmlPanelSymbol, value);
         }
      }

      /// <summary>
      /// Sets the control theme for this control panel model.
      /// </summary>
      public string ThemeName
      {
         get
         {
            return ImmediateValueOrDefault<string>(ThemeNameProperty);
         }
         set
         {
            SetOrReplaceImmediateValue(ThemeNameProperty, value);
         }
      }

      /// <summary>
      /// Gets the PanelIdGeneratorForRuntime instance that keeps track of panel IDs for generation.
      /// </summary>
      protected PanelIdGeneratorForRuntime PanelIdGenerator { get; private set; }

      /// <summary>
      /// Gets or sets how the size of this panel is set.
      /// </summary>
      public PanelSizeMode PanelSizeMode
      {
         get
         {
            return ImmediateValueOrDefault<PanelSizeMode>(PanelSizeModeSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(PanelSizeModeSymbol, value);
         }
      }

      /// <summary>
      /// Get where the front panel layout of this front panel comes from.
      /// </summary>
      public LayoutSystem LayoutSystem
      {
         get
         {
            return ImmediateValueOrDefault<LayoutSystem>(LayoutSystemSymbol);
         }
         set
         {
            SetOrReplaceImmediateValue(LayoutSystemSymbol, value);
         }
      }

      /// <summary>
      /// Gets whether this panel keeps the width and height it is given: every layout but the flexible one, which sizes
      /// the panel to its window up to a maximum width.
      /// </summary>
      public bool IsFixedSize => LayoutSystem != LayoutSystem.Flexible;

      /// <summary>
      /// Gets the layout root of this control model.
      /// </summary>
      public LayoutControlModel LayoutSystemRoot => this;

      /// <summary>
      /// The label model factory is used to create labels for controls on the panel.
      /// </summary>
      public virtual ILabelModelFactory LabelModelFactory
      {
         get
         {
            // Created lazily and kept, so every label on the panel comes from one factory instance
            // unless a subclass overrides the property.
            if (_labelModelFactory == null)
            {
               _labelModelFactory = new LabelModelFactory();
            }
            return _labelModelFactory;
         }
      }

      /// <summary>
      /// Returns a strongly-typed service that this program part provides.
      /// </summary>
      public override QueryResult<T> QueryService<T>()
      {
         if (typeof(T) == typeof(IPanelLayoutService))
         {
            // Each branch casts the service to T with "as"; since T was matched exactly, the cast
            // only yields null when the underlying service is null. Like the layout behavior below, the
            // flexible layout's service is chosen by the layout system at each query.
            return new QueryResult<T>((LayoutSystem == LayoutSystem.Flexible ? _flexiblePanelLayoutService : _defaultPanelLayoutService).Value as T);
         }
         else if (typeof(T) == typeof(IGroupedControlInfoService))
         {
            return new QueryResult<T>(_groupedControlInfoService.Value as T);
         }
         else if (typeof(T) == typeof(IPropertyBindingInfoService))
         {
            return new QueryResult<T>(_propertyBindingInfoService.Value as T);
         }
         else if (typeof(T) == typeof(IUIModelMergeSourceService))
         {
            return new QueryResult<T>(_uiModelMergeSourceService.Value as T);
         }
         else if (typeof(T) == typeof(ILayoutBehavior))
         {
            // Chosen on every query rather than cached, so changing LayoutSystem takes effect at
            // the next query.
            if (LayoutSystem == LayoutSystem.Flexible)
            {
               return new QueryResult<T>(FlexibleLayoutBehavior.Instance as T);
            }
            else
            {
               return new QueryResult<T>(PanelAbsoluteLayoutBehavior.Instance as T);
            }
         }
         else if (typeof(T) == typeof(IDefaultCssSelectorProvider))
         {
            return new QueryResult<T>(DefaultCssSelectorProvider.Instance as T);
         }
         else if (typeof(T) == typeof(IPanelIdGeneratorProvider))
         {
            return new QueryResult<T>(_panelIdGeneratorService.Value as T);
         }
         // Types not handled here fall through to the base panel services.
         return base.QueryService<T>();
      }

      QueryResult<T> IServiceScope.QueryInheritedService<T>()
      {
         // The panel's layout behavior lays out the panel's own children and is no descendant's: a descendant that
         // inherited it would count as the root of a layout system (LayoutSystemOwnerExtensions.IsLayoutSystemRoot).
         return typeof(T) == typeof(ILayoutBehavior) ? new QueryResult<T>(Enumerable.Empty<object>()) : QueryService<T>();
      }

      private IPanelLayoutService CreateDefaultPanelLayoutService()
      {
         return new AbsolutePanelLayoutService(this);
      }

      /// <summary>
      /// Creates the GroupedControlInfoService for a new instance of the IRootPanel.
      /// </summary>
      protected virtual IGroupedControlInfoService CreateGroupedControlInfoService()
      {
         // May be null when no shared export exists, because the OrDefault lookup is used here,
         // unlike the property binding factory below, which must be exported.
         return Host.GetSharedExportedValueOrDefault<IGroupedControlInfoService>();
      }

      /// <summary>
      /// Creates the UIModelMergeSourceService for a new instance of the IRootPanel.
      /// </summary>
      protected virtual IUIModelMergeSourceService CreateMergeSourceService()
      {
         return new PanelMergeSourceService();
      }

      /// <summary>
      /// Creates the PropertyBindingInfoService for a new instance of the IRootPanel.
      /// </summary>
      protected virtual IPropertyBindingInfoService CreatePropertyBindingInfoService()
      {
         return Host.GetSharedExportedValue<PanelPropertyBindingInfoServiceFactory>().Create();
      }

      string IUIModelNameableService.GetName(UIModel forModel)
      {
         return forModel.ToPanelControl()?.Name;
      }

      void IUIModelNameableService.SetName(UIModel forModel, string name)
      {
         IPanelControlModel namedModel = forModel.ToPanelControl();
         if (namedModel != null)
         {
            namedModel.Name = name;
         }
      }
      /// <summary>
      /// Specifies whether the children of the replaced model should be preserved in
      /// the replacement model.
      /// </summary>
      public virtual bool ShouldTransferComponents(UIModel replaced, UIModel replacement)
      {
         return false;
      }

      /// <summary>
      /// Transfers properties associated with the original model to the replaced model.
      /// </summary>
      /// <param name="replaced">The original model.</param>
      /// <param name="replacement">The model that will replace original.</param>
      /// <param name="options">If <see cref="ControlReplacementOptions.AlwaysPreserveName"/> indicates whether to
      /// always preserve the name associated with the original model, regardless of whether the
      /// name is specified for the type specified by <paramref name="replacement"/> or if it is
      /// a default name.</param>
      public virtual void TransferProperties(UIModel replaced, UIModel replacement, IUIModelReplacementOptions options)
      {
         replaced.TransferPropertiesForReplace(replacement, options);
      }

      /// <summary>
      /// Performs additional actions on added components.
      /// </summary>
      /// <remarks>This method should only perform actions on new children as they are
      /// added.  Any actions that affect ancestors should only be performed during
      /// <see cref="IUIModelContext.AddToContext"/>.</remarks>
      public virtual void OnComponentsTransferred(UIModel replaced, UIModel replacement)
      {
         replaced.OnComponentsTransferredForReplace(replacement);

         // Shared logic can't be contained in the default implementation in
         // ControlExtensions, because the inversion of control can't happen
         // for PanelCommon in LabVIEW.

         var replacedVisual = replaced as VisualModel;
         var replacementVisual = replacement as VisualModel;

         if (replacedVisual != null && replacementVisual != null)
         {
            // Left and right guidelines are looked up among the horizontal guidelines, and top and
            // bottom among the vertical ones, matching how the ids are stored.
            var oldLeft = VisualModel.GetLeftGuideline(replacedVisual);
            var oldTop = VisualModel.GetTopGuideline(replacedVisual);
            var oldRight = VisualModel.GetRightGuideline(replacedVisual);
            var oldBottom = VisualModel.GetBottomGuideline(replacedVisual);

            // An empty id means no attachment on that side. A non-empty id must name an existing
            // guideline, or First throws.
            if (!String.IsNullOrEmpty(oldLeft))
            {
               var model = HorizontalGuidelines.Where(x => x.Id == oldLeft).First();
               // The old control is detached before the new one is attached, so the guideline
               // never lists both, and the id is copied so that the replacement reports the same
               // attachment.
               model.RemoveAttachedControl(replacedVisual);
               model.AddAttachedControl(replacementVisual);
               VisualModel.SetLeftGuideline(replacementVisual, oldLeft);
            }

            if (!String.IsNullOrEmpty(oldTop))
            {
               var model = VerticalGuidelines.Where(x => x.Id == oldTop).First();
               model.RemoveAttachedControl(replacedVisual);
               model.AddAttachedControl(replacementVisual);
               VisualModel.SetTopGuideline(replacementVisual, oldTop);
            }

            if (!String.IsNullOrEmpty(oldRight))
            {
               var model = HorizontalGuidelines.Where(x => x.Id == oldRight).First();
               model.RemoveAttachedControl(replacedVisual);
               model.AddAttachedControl(replacementVisual);
               VisualModel.SetRightGuideline(replacementVisual, oldRight);
            }

            if (!String.IsNullOrEmpty(oldBottom))
            {
               var model = VerticalGuidelines.Where(x => x.Id == oldBottom).First();
               model.RemoveAttachedControl(replacedVisual);
               model.AddAttachedControl(replacementVisual);
               VisualModel.SetBottomGuideline(replacementVisual, oldBottom);
            }
         }
      }

      /// <summary>
      /// Adds the provided model to the context.
      /// </summary>
      /// <param name="addedModels">models to be added to the context</param>
      public void AddToContext(IEnumerable<UIModel> addedModels)
      {
         foreach (UIModel addedModel in addedModels)
         {
            AddToContext(addedModel);
         }
      }

      private void AddToContext(UIModel addedModel)
      {
         //labels on panel should never add a label.
         if (addedModel is LabelModel)
         {
            return;
         }
         //If not a control then ignore.
         if (!(addedModel is VisualModel control))
         {
            return;
         }
         //control isn't added to a container yet. It should only add a label if there is a parent.
         //models with an owner should only add labels if it's a child of a layout control model.
         if (!PanelLabel.GetShouldGetLabel(addedModel) || !(addedModel.Owner is LayoutControlModel))
         {
            return;
         }

         // The name is captured before the label is created, so OnAddToContext can see the name
         // the control had before labeling.
         string previousName = addedModel.ToPanelControl().Name;
         var label = LabelModelFactory.CreateLabel(addedModel);
         // The label is placed at the control's position plus its own offset, e.g. control Left
         // 100 and OffsetX -4 give label Left 96.
         label.Left = control.Left + label.OffsetX;
         label.Top = control.Top + label.OffsetY;
         // This cast assumes VisualParent is a LayoutControlModel, which the Owner check above is
         // relied on to ensure.
         LayoutControlModel parent = (LayoutControlModel)control.VisualParent;
         //avoid adding a label a second time, Like What On Paste into a container.
         if (label.Owner != parent)
         {
            parent.AddChild(label);
         }
         OnAddToContext(addedModel, label, previousName);
      }

      /// <summary>
      /// Adds the provided model to the context.
      /// </summary>
      /// <param name="addedModel">A model to be added to the context.</param>
      /// <param name="label">The label associated with the provided model.</param>
      /// <param name="previousName">The previous name for the control</param>
      protected virtual void OnAddToContext(UIModel addedModel, LabelModel label, string previousName)
      {
      }

      /// <summary>
      /// Performs additional actions on added components.
      /// </summary>
      /// <param name="removedContent">The removed content.</param>
      public void RemoveFromContext(IEnumerable<Tuple<UIModel, IUIModelContext>> removedContent)
      {
         foreach (Tuple<UIModel, IUIModelContext> removedModel in removedContent)
         {
            var controlModel = removedModel.Item1.ToPanelControl();
            // Only panel controls have labels to remove; other removed content is skipped, and
            // OnRemoveFromContext is not called for it.
            if (controlModel != null)
            {
               removedModel.Item1.RemoveLabel();
               OnRemoveFromContext(removedModel.Item1, removedModel.Item2);
            }
         }
      }

      /// <summary>
      /// Performs additional actions on removed components.
      /// </summary>
      /// <param name="removedModel">The removed model.</param>
      /// <param name="context">The context of operation.</param>
      protected virtual void OnRemoveFromContext(UIModel removedModel, IUIModelContext context)
      {
      }

      /// <summary>
      /// Creates a unique name for a model within the context.    All the models that exist as pasteables should use this method.
      /// </summary>
      /// <param name="desiredName">The desired name.</param>
      /// <param name="modelToAdd">The model to add to the context.</param>
      public string CreateUniqueName(string desiredName, UIModel modelToAdd)
      {
         return desiredName.CreateUniqueName(this, modelToAdd);
      }

      /// <summary>
      /// Gets the control theme to use on the front panel
      /// </summary>
      public string CurrentThemeName
      {
         get
         {
            return ThemeName;
         }
      }

      /// <summary>
      /// Finds a control design for the element name and specialization.
      /// </summary>
      public ControlDesign FindControlTheme(XName elementName, string specialization)
      {
         // With no theme set, no manager lookup happens and null is returned.
         if (string.IsNullOrEmpty(ThemeName))
         {
            return null;
         }

         var design = ControlDesignManager.GetManager(Host).GetControlDesign(ThemeName);
         if (design != null)
         {
            return design.GetControlDesignFor(elementName, specialization);
         }
         return null;
      }

      /// <summary>
      /// Retrieves control theme xml data as a string.
      /// </summary>
      public string FindControlThemeData(XName elementName, string specialization)
      {
         if (string.IsNullOrEmpty(ThemeName))
         {
            // With no theme set this returns an empty string, but when the named design is not
            // found it returns null, so callers must handle both.
            return string.Empty;
         }

         var design = ControlDesignManager.GetManager(Host).GetControlDesign(ThemeName);
         if (design != null)
         {
            return design.GetControlDesignXmlFor(elementName, specialization);
         }

         return null;
      }

      /// <summary>
      /// Runs the sanity checker for the model.
      /// </summary>
      /// <returns>
      /// The result of the base model check, after asserting that the owner of the panel
      /// is either missing or a definition.
      /// </returns>
      public override bool CheckModel(ValidationContext context)
      {
         context.Assert(Owner == null || Owner is Definition, "owner must be definition");
         return base.CheckModel(context);
      }

      /// <summary>
      /// Generates and sets the Html Edit Panel string.
      /// </summary>
      /// <returns>The generated Html Edit Panel string.</returns>
      public virtual string GenerateHtmlEditPanel()
      {
         return null;
      }

      /// <summary>
      /// Merges the specified definitions into the current definition.  Handles defaults, enum maps and overrides.
      /// </summary>
      /// <param name="resolver">Resolver.</param>
      /// <param name="toMerge">Items to merge.</param>
      public override MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
      {
         MergeResult base_result = base.Merge(resolver, toMerge);

         // Each merged guideline is customized against the guidelines already in the panel before
         // it is added to the list matching its orientation.
         foreach (var guideline in toMerge.OfType<GuidelineModel>())
         {
            GuidelineModel adjusted = CustomizePastedGuideline(guideline);
            if (adjusted.IsHorizontal)
            {
               AddHorizontalGuideline(adjusted);
            }
            else
            {
               AddVerticalGuideline(adjusted);
            }
            base_result.ElementsAdded.Add(adjusted);
         }

         return base_result;
      }

      private GuidelineModel CustomizePastedGuideline(GuidelineModel guideline)
      {
         // Create a new unique id
         var existingIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
         // Ids from both orientations share one case-insensitive namespace, so a pasted horizontal
         // id cannot collide with a vertical one.
         existingIds.AddRange(HorizontalGuidelines.Select(x => x.Id));
         existingIds.AddRange(VerticalGuidelines.Select(x => x.Id));

         string newId = NationalInstruments.Core.UniqueNameHelpers.CreateUniqueName(existingIds, guideline.Id);
         guideline.Id = newId;

         // Create a new position so that the control stays in the same place (or close as possible)
         double totalSize = 0;
         List<double> positions = new List<double>();
         if (guideline.IsHorizontal)
         {
            // Horizontal guidelines resolve against the panel width and vertical ones against the
            // height.
            totalSize = Width;
            HorizontalGuidelines.ForEach(x => positions.Add(x.GetResolvedPosition(totalSize)));
         }
         else
         {
            totalSize = Height;
            VerticalGuidelines.ForEach(x => positions.Add(x.GetResolvedPosition(totalSize)));
         }

         //Fixed guidelines won't be resolved by either anchor, so they need to be moved as far from each other as possible
         if (guideline.IsFixed)
         {
            // A fixed guideline anchored to a start reference moves its start margin; otherwise
            // its end margin is moved.
            if (!String.IsNullOrEmpty(guideline.RelativeStart))
            {
               guideline.StartMargin = GetValidMarginPosition(guideline, guideline.StartMargin, true, positions, totalSize);
            }
            else
            {
               guideline.EndMargin = GetValidMarginPosition(guideline, guideline.EndMargin, false, positions, totalSize);
            }
         }
         else
         {
            //Calculate the margin for percentage guidelines
            double guidelineMargin = GuidelinePanelHelpers.CalculateMargin(guideline, this, true);
            guidelineMargin = guideline.IsHorizontal
                ? GetValidMarginPosition(guideline, guidelineMargin, true, positions, totalSize)
                : GetValidMarginPosition(guideline, guidelineMargin, true, positions, totalSize);
            // The found margin is stored as a fraction of the panel size, e.g. margin 160 on width
            // 800 gives a Percentage of 0.2. A zero size would give a non-finite value.
            guideline.Percentage = guidelineMargin / totalSize;
         }


         return guideline;
      }

      /// <summary>
      /// Steps away from initialValue in increments of 16 until the resolved position is free. It
      /// first searches outward, then searches from the initial value in the other direction, and
      /// returns initialValue when both directions run past the panel bounds.
      /// </summary>
      private double GetValidMarginPosition(GuidelineModel guideline, double initialValue, bool startMargin, IList<double> positions, double totalSize)
      {
         double margin_pos = initialValue;
         bool posFound = false;
         bool testOutsideContainer = true;
         // End margins step by -16 so that both cases move in the same on-screen direction.
         int testOffset = startMargin ? 16 : -16;

         while (!posFound)
         {
            double resolved_pos = startMargin ? GuidelineLayout.GetResolvedPosition(0, margin_pos, 0, totalSize, 0, 0) : GuidelineLayout.GetResolvedPosition(1.0, 0, margin_pos, totalSize, 0, 0);

            // Positions are compared for exact double equality, so a guideline only a fraction off
            // an existing one counts as free.
            if (!positions.Contains(resolved_pos))
            {
               posFound = true;
               break;
            }

            margin_pos = testOutsideContainer ? margin_pos + testOffset : margin_pos - testOffset;

            if (startMargin)
            {
               // Past the far edge, the search restarts one step inside the initial value and then
               // moves toward zero.
               if (margin_pos > totalSize)
               {
                  testOutsideContainer = false;
                  margin_pos = initialValue - testOffset;
               }

               if (margin_pos < 0 && !testOutsideContainer)
               {
                  // Both directions are exhausted, so the original margin is kept even though it
                  // overlaps.
                  margin_pos = initialValue;
                  posFound = true;
               }
            }
            else
            {
               if (margin_pos < 0)
               {
                  testOutsideContainer = false;
                  margin_pos = initialValue - testOffset;
               }

               if (margin_pos > totalSize && !testOutsideContainer)
               {
                  margin_pos = initialValue;
                  posFound = true;
               }
            }
         }

         return margin_pos;
      }

      /// <summary>
      /// Provides the default CSS selector for controls on the panel.
      /// </summary>
      private sealed class DefaultCssSelectorProvider : IDefaultCssSelectorProvider
      {
         /// <summary>
         /// Gets the default cascading style sheet selector that selects the specified control model.
         /// </summary>
         /// <param name="controlModel">The control model to select.</param>
         /// <param name="runtimeIdentifierProvider">The <see cref="IRuntimeIdentifierProvider"/> to use when generating
         /// control IDs for the CSS selector.</param>
         /// <returns>The default CSS selector corresponding to the specified control model.</returns>
         string IDefaultCssSelectorProvider.GetDefaultCssSelector(UIModel controlModel, IRuntimeIdentifierProvider runtimeIdentifierProvider)
         {
            string runtimeId = runtimeIdentifierProvider.GetRuntimeIdentifier(controlModel);
            // A selector cannot be built without a runtime id, so this throws rather than emit an
            // attribute selector that matches nothing.
            if (string.IsNullOrEmpty(runtimeId))
            {
               throw new InvalidOperationException("Cannot generate a default CSS selector without a control ID");
            }
            // For example, runtime id "7" gives [ni-control-id='7']; the id is inserted without
            // escaping.
            return "[ni-control-id='" + runtimeId + "']";
         }

         public static DefaultCssSelectorProvider Instance => _instance.Value;

         private DefaultCssSelectorProvider()
         {
         }

         /// <summary>
         /// Lazy gives a single shared instance, created on first use, that is thread-safe by
         /// default.
         /// </summary>
         private static readonly Lazy<DefaultCssSelectorProvider> _instance = new Lazy<DefaultCssSelectorProvider>(() =>
         {
            return new DefaultCssSelectorProvider();
         });
      }

      private sealed class PanelIdGeneratorProvider : IPanelIdGeneratorProvider
      {
         public PanelIdGeneratorProvider(PanelIdGeneratorForRuntime generator)
         {
            PanelIdGenerator = generator;
         }

         public PanelIdGeneratorForRuntime PanelIdGenerator { get; }
      }
   }
}
