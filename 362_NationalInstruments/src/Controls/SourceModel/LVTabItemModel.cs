using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source Model for a single tab in the TabControl. It inherits from PanelLayoutControlModel to support Make Tab Page Operations.
    /// </summary>
    /// <category>Advanced Concepts</category>
    /// <category>Make Tab Page</category>
    public class LVTabItemModel : PanelLayoutControlModel, IMakeSpace, IFollowerModel
    {
        /// <summary>
        /// Name of the element.
        /// </summary>
        public const string ElementName = "TabItem";

        /// <summary>
        /// Dynamic resource key for focused tab's background brush
        /// </summary>
        public const string ActiveBackgroundBrushKey = "brush04";

        /// <summary>
        /// Dynamic resource key for non-focused tab's background brush
        /// </summary>
        public const string InactiveBackgroundBrushKey = "background_dynamic";

        // Conform to the Localizable Property Expression naming convention
        /// <summary>
        /// Name of the Header property expression.
        /// </summary>
        public const string HeaderName = "Header";

        /// <summary>
        /// The property expression name for Header.
        /// </summary>
        public static readonly PropertySymbol HeaderSymbol = ExposePropertySymbol<LVTabItemModel>(HeaderName, null).AsLocalizablePropertyExpression(typeof(LVTabItemModel));
        /// <summary>
        /// Localized content is keyed by the tab's position in its owning tab control, so
        /// reordering tabs changes which stored translation a tab picks up.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService = new ElementLocalizableContentService(MakeDictionaryKeyName);
        /// <summary>
        /// Cached copy of the owner's font, replaced whenever the owner's font no longer compares
        /// equal to it.
        /// </summary>
        private SMFont _font;

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }
        /// <summary>
        /// This Constructor is used by the XML reader
        /// </summary>
        [XmlParserFactoryMethod(ElementName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static LVTabItemModel Create(IElementCreateInfo createInfo)
        {
            var model = new LVTabItemModel();
            model.Init(createInfo);
            return model;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Tab items carry no label of their own; the header text is shown instead.
            this.SetShouldGetLabel(false);
        }

        /// <summary>
        /// Creates a new element that creates the child of the LVTabItemModel.
        /// This child refers to the Canvas which contains the child elements that are added inside tab item.
        /// </summary>
        public virtual CanvasModel CreatePanel(IElementCreateInfo info)
        {
            return CanvasModel.Create(info);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            var canvasModel = component as CanvasModel;

            // Only the canvas child is adjusted; other parsed components pass through unchanged.
            if (canvasModel != null)
            {
                canvasModel.SetShouldGetLabel(false);
                // The canvas fills the tab item, so its bounds are not written to the markup.
                canvasModel.WriteBoundsPropertiesInXaml = false;
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Get whether the user should be able to delete the TabItem.
        /// A TabItem cannot be deleted when there will be 0 TabItems.
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                // Counts sibling tabs including this one, so deletion is allowed only when at
                // least one other tab would remain. With no owner the comparison is against null,
                // which gives false, so an unowned tab cannot be deleted.
                return this.Owner?.Components.OfType<LVTabItemModel>().Count() - 1 > 0;
            }
        }

        /// <summary>
        /// Identifies the right xamlGenerationHelper to use.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return LVTabItemXamlHelper.Singleton; }
        }

        /// <summary>
        /// An set or retrieve the header of a tab on a tab control.
        /// </summary>
        public string Header
        {
            get
            {
                return ImmediateValueOrDefault<string>(HeaderSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(HeaderSymbol, value);
            }
        }

        /// <summary>
        /// The element this tab item follows, which is its owner.
        /// </summary>
        public Element Leader
        {
            get { return Owner; }
        }

        private class LVTabItemXamlHelper : PanelControlXamlGenerationHelper
        {
            public static readonly LVTabItemXamlHelper Singleton = new LVTabItemXamlHelper();

            /// <inheritdoc />
            public override Type ControlType
            {
                get { return typeof(LVTabItem); }
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                var name = propertyName.Name;
                switch (name)
                {
                    case HeaderName:
                        // Header is written under its own name instead of the mapping the base
                        // helper applies.
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            /// <remarks>TabItem requires a Canvas child, and it turns out the Canvas can be visited like any other control model.</remarks>
            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                // The component's markup is generated before the canvas is located, so every
                // component lands inside a single shared canvas.
                var child = GenerateXamlForModel(component, context);
                var orig_child = (TypelessXamlElement)uiElement.ContentObjects.FirstOrDefault();
                // The first visited component creates the canvas; later ones reuse it.
                if (orig_child == null)
                {
                    orig_child = CreateTypelessElementForType(typeof(Canvas));
                    uiElement.ContentObjects.Add(orig_child);
                }
                else
                {
                    // Any existing first child other than a canvas is rejected, since components
                    // must only be placed inside that canvas.
                    if (orig_child.ParsedType.Name != "Canvas")
                        throw new InvalidOperationException("LVTabItem should only have a single Canvas child.");
                }
                orig_child.ContentObjects.Add(child);
            }

            /// <summary>
            /// Generates xaml for the static brush resources.
            /// TabItem's brushes are inherited from its Owner, TabControl. When it is moved into a container 
            /// (like array, for example) these brushes are lost. To prevent this we create additional brushes in TabItem
            /// with the same values as the owning TabControl.
            /// </summary>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Base data is generated first, then the brush copies are added on top.
                base.GenerateAdditionalData(model, uiElement, context);
                GenerateTabItemBrushesWithTabControlBrushValues(model, uiElement, context);
            }

            private static void GenerateTabItemBrushesWithTabControlBrushValues(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
            {
                var tabControl = model.Owner as LVTabControlModel;
                // A tab outside a tab control has no brush values to copy, so nothing extra is
                // emitted.
                if (tabControl != null)
                {
                    // Generate static brushes for this Tab Item
                    ControlColorTable.GenerateXamlForThemeColorOverrideIfSet(tabControl, VisualModel.BackgroundSymbol, ActiveBackgroundBrushKey, xaml, context);
                    // Each brush is written only when the tab control overrides that theme color;
                    // otherwise the dynamic resource keeps supplying it.
                    ControlColorTable.GenerateXamlForThemeColorOverrideIfSet(tabControl, LVTabControlModel.InactiveBackgroundSymbol, InactiveBackgroundBrushKey, xaml, context);
                }
            }
        }

        private static string MakeDictionaryKeyName(Element element)
        {
            // Both casts throw if the element is not a tab item or its owner is not a tab control;
            // this key is only valid for owned tabs.
            var item = (LVTabItemModel) element;
            var owner = (LVTabControlModel) item.Owner;
            // IndexOf gives -1 for a tab missing from the owner's list, which would produce the
            // key "-1".
            return owner.Tabs.IndexOf(item).ToString(CultureInfo.InvariantCulture);
        }

        #region QueryService
        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(_localizableContentService as T);
            }

            if (typeof(T) == typeof(ISearchable))
            {
                var baseSearchable = base.QueryService<ISearchable>();
                var service = baseSearchable.FirstOrDefault() ??
                              new DefaultSearchableService(this);
                // Tab items are excluded from search, whether the service comes from the base or
                // is created here.
                service.Searchable = false;
                return new QueryResult<T>(service as T);
            }

            return base.QueryService<T>();
        }
        #endregion
        #region Setting Overrides

        /// <summary>
        /// Gets the type for the specified Property in this model.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            switch (name)
            {
                case HeaderName:
                    return typeof(string);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        public override SMFont Font
        {
            get
            {
                // Use Font from the Owner, LVTabControl
                var sourceFont = (this.Owner as VisualModel)?.Font;
                // Without an owner font, the tab falls back to its own font.
                if (sourceFont == null)
                {
                    return base.Font;
                }

                // A clone is kept so that changes made through the returned font do not reach the
                // owner's font; it is re-cloned only when the owner's font changes.
                if (this._font == null || !sourceFont.Equals(this._font))
                {
                    this._font = (SMFont)sourceFont.Clone();
                }
                return this._font;
            }
            // Assignments are ignored, so a tab's font always follows its owner while one exists.
            set
            {
                // Do not allow Font to be set
            }
        }

        /// <summary>
        /// Return default values of properties for this proxy
        /// </summary>
        public override object DefaultValue(PropertySymbol identifier)
        {
            string name = identifier.Name;
            switch (name)
            {
                case HeaderName:
                    return null;
                default:
                    return base.DefaultValue(identifier);
            }
        }
        #endregion
        #region IMakeSpace Implementation
        /// <inheritdoc />
        public MakeSpaceRegions GetMakeSpaceRegionsFromPoint(MakeSpaceHelper helper, SMPoint point)
        {
            // The tab is split at its midpoint to decide which side the space opens on.
            return MakeSpaceHelper.GetRegionsFromElementMidpoint(this, point);
        }
        /// <inheritdoc />
        public void BeginMakeSpace(MakeSpaceHelper helper)
        {
            // Do Nothing
        }

        /// <inheritdoc />
        public void MoveDelta(MakeSpaceHelper helper, float deltaX, float deltaY)
        {
            // Moving shifts the tab by the delta while leaving its size unchanged.
            Left += (deltaX);
            Top += (deltaY);
        }

        /// <inheritdoc />
        public void SizeDelta(MakeSpaceHelper helper, SMRect newBounds)
        {
            // Do not resize tab items on resize events
        }

        #endregion

        #region Documentation
        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            return new Documentation(base.CreateDocumentation())
            {
                Name = LocalizedStrings.LVTabItemModel_Name,
                InstanceName = Header 
            };
        }
        #endregion

        /// <inheritdoc />
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // A tab item raises no diagram events of its own, but its descendants may raise any
            // event.
            return new List<IDiagramEvent>();
        }

        /// <inheritdoc />
        protected override TransactionHints TransactionHintsForComponentSymbol(UIModel component, PropertySymbol identifier, object newValue)
        {
            switch (identifier.Name)
            {
                case "Width":
                case "Height":
                case "Top":
                case "Left":
                    // Geometry changes of child controls are marked as visual-only transactions.
                    return TransactionHints.Visual;
                default:
                    return base.TransactionHintsForComponentSymbol(component, identifier, newValue);
            }
        }

        /// <inheritdoc />
        public override bool CanDescendantsProvideDiagramEvents => true;

        /// <inheritdoc />
        public override bool IsDescendantEventSupported(IDiagramEvent diagramEvent)
        {
            return true;
        }

        /// <inheritdoc /> 
        /// <remarks> TabItem must override any font property setting (it inherits "container styling" from its owner) </remarks> 
        public override void SetFontSize(float fontSize) 
        { 
            // The new size is also pushed down recursively into every visual child so the whole
            // page matches.
            base.SetFontSize(fontSize); 
            foreach (var control in this.Components.OfType<VisualModel>()) 
            { 
                FontSettingHelpers.RecursiveSetFontSizeToVisualModel(control, fontSize); 
            } 
        }

        /// <inheritdoc /> 
        /// <remarks> TabItem must override any font property setting (it inherits "container styling" from its owner) </remarks> 
        public override void SetFontFamily(string fontFamily) 
        { 
            base.SetFontFamily(fontFamily); 
            foreach (var control in this.Components.OfType<VisualModel>()) 
            { 
                FontSettingHelpers.RecursiveSetFontFamilyToVisualModel(control, fontFamily); 
            } 
        }

        /// <inheritdoc /> 
        /// <remarks> TabItem must override any font property setting (it inherits "container styling" from its owner) </remarks> 
        public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout) 
        { 
            base.SetFontStyle(fontStyle, mergeUnderlineAndStrikeout); 
            foreach (var control in this.Components.OfType<VisualModel>()) 
            { 
                // Children always get the merge flag set to true, regardless of the flag passed
                // in.
                FontSettingHelpers.RecursiveSetFontStyleToVisualModel(control, fontStyle, true); 
            } 
        }
    }
}
