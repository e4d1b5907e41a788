using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    // The tab placement is WPF's Dock; the namespace NationalInstruments.Controls.Dock (the docking windows) would hide it.
    using Dock = System.Windows.Controls.Dock;

    /// <summary>
    /// Represents the model of a LabVIEW tab control.
    /// </summary>
    public class LVTabControlModel : PanelLayoutControlModel, ITabControlModel, IProvidePropertyBindingBehavior, IConfigurationPaneControl, ITypedefable, ICaptureSettings, IControlDataCaptureSource
    {
        /// <summary>
        /// The XML namespace of the persisted control.
        /// </summary>
        private const string DesignNamespace = FrontPanelNamespaceSchema.ParsableNamespaceName;

        /// <summary>
        /// The dynamic property representing the placement of the tab strip.
        /// </summary>
        public static readonly PropertySymbol TabStripPlacementSymbol =
            ExposePropertySymbol<LVTabControlModel>(TabStripPlacementName, Dock.Top);

        /// <summary>
        /// The element name for the tab strip placement property.
        /// </summary>
        public const string TabStripPlacementName = "TabStripPlacement";

        /// <summary>
        /// The dynamic property representing the inactive tab brush
        /// </summary>
        public static readonly PropertySymbol InactiveBackgroundSymbol =
            ExposePropertySymbol<LVTabControlModel>(InactiveBackgroundName, (GetDefaultValueCallback)null,
                SMBrushPropertyExpressionSerializer.StaticInstance)
            .WithOverridableMetadata();

        /// <summary>
        /// The element name for the InactiveBackground property.
        /// </summary>
        public const string InactiveBackgroundName = "InactiveBackground";

        /// <summary>
        /// The dynamic property representing the inactive tab text color
        /// </summary>
        public static readonly PropertySymbol InactiveForegroundSymbol =
            ExposePropertySymbol<LVTabControlModel>(InactiveForegroundName, SMColors.NIBlack);

        /// <summary>
        /// The element name for the InactiveForeground property.
        /// </summary>
        public const string InactiveForegroundName = "InactiveForeground";

        /// <summary>
        /// Should use InactiveForegroundSymbol instead
        /// </summary>
        [Obsolete("Should use InactiveForegroundSymbol instead")]
        public static readonly PropertySymbol HeaderForegroundSymbol =
            ExposePropertySymbol<LVTabControlModel>(HeaderForegroundName, SMColors.NIBlack);

        /// <summary>
        /// Should use InactiveForegroundName instead
        /// </summary>
        [Obsolete("Should use InactiveForegroundName instead")]
        public const string HeaderForegroundName = "HeaderForeground";

        /// <summary>
        /// The dynamic property representing the index of the visible tab.
        /// </summary>
        public static readonly PropertySymbol SelectedIndexSymbol =
            ExposePropertySymbol<LVTabControlModel>(SelectedIndexName, 0);

        /// <summary>
        /// The element name for the selected tab index property.
        /// </summary>
        public const string SelectedIndexName = "SelectedIndex";

        /// <summary>
        /// The dynamic property representing the tabs.
        /// </summary>
        public static readonly PropertySymbol TabsSymbol = ExposePropertySymbol<LVTabControlModel>(TabsName, null);

        /// <summary>
        /// The element name for the tabs.
        /// </summary>
        public const string TabsName = "Tabs";

        /// <summary>
        /// The dynamic property representing the visibility of the tab selector strip.
        /// </summary>
        public static readonly PropertySymbol TabSelectorVisibilitySymbol =
            ExposePropertySymbol<LVTabControlModel>(TabSelectorVisibilityName, SMVisibility.Visible);

        /// <summary>
        /// The element name for the tab selector visibility property.
        /// </summary>
        public const string TabSelectorVisibilityName = "TabSelectorVisibility";

        /// <summary>
        /// The element name for the control model.
        /// </summary>
        public const string ElementName = "TabControl";

        /// <summary>
        /// Background drops its serializer-supplied default for this type, so the inherited default
        /// does not apply to tab controls.
        /// </summary>
        static LVTabControlModel()
        {
            VisualModel.BackgroundSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata((object)null), typeof(LVTabControlModel));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected LVTabControlModel()
        {
            // These minimums must match the MinHeight and MinWidth values that DefaultValue
            // returns (55 and 60).
            MinHeight = 55;
            MinWidth = 60;
            Tabs = new OwnerComponentSubsetCollection<LVTabItemModel>(this);
        }

        /// <summary>
        /// The tabs of the tab control.
        /// </summary>
        public OwnerComponentSubsetCollection<LVTabItemModel> Tabs { get; private set; }

        /// <summary>
        /// The placement of the tab strip.
        /// </summary>
        public Dock TabStripPlacement
        {
            get => ImmediateValueOrDefault<Dock>(TabStripPlacementSymbol);

            set => SetOrReplaceImmediateValue(TabStripPlacementSymbol, value);
        }

        /// <summary>
        /// The inactive tab background brush.
        /// </summary>
        public SMBrush InactiveBackground
        {
            get => ImmediateValueOrDefault<SMBrush>(InactiveBackgroundSymbol);
            set => SetOrReplaceImmediateValue(InactiveBackgroundSymbol, value);
        }

        /// <summary>
        /// The inactive tab foreground color.
        /// </summary>
        public SMColor InactiveForeground
        {
            get => ImmediateValueOrDefault<SMColor>(InactiveForegroundSymbol);
            set => SetOrReplaceImmediateValue(InactiveForegroundSymbol, value);
        }

        /// <summary>
        /// The tab header foreground color.
        /// </summary>
        [Obsolete("Should use InactiveForeground property instead")]
        public SMColor HeaderForeground
        {
            // The obsolete accessors read and write InactiveForegroundSymbol, so HeaderForeground
            // and InactiveForeground always share one stored value.
            get => ImmediateValueOrDefault<SMColor>(InactiveForegroundSymbol);

            set => SetOrReplaceImmediateValue(InactiveForegroundSymbol, value);
        }

        /// <summary>
        /// The index of the visible tab.
        /// </summary>
        public int SelectedIndex
        {
            get => ImmediateValueOrDefault<int>(SelectedIndexSymbol);

            set => SetOrReplaceImmediateValue(SelectedIndexSymbol, value);
        }

        /// <summary>
        /// Updates other model state when a component is removed.
        /// </summary>
        protected override void OnComponentRemoved(Element component)
        {
            base.OnComponentRemoved(component);

            // If we removed a tab, make sure SelectedIndex remains within range
            if (component is LVTabItemModel)
            {
                // Clamps to the new last index, for example 2 to 1 when three tabs drop to two. If
                // no tabs remain, this yields -1.
                SelectedIndex = Math.Min(SelectedIndex, Tabs.Count - 1);
            }
        }

        /// <summary>
        /// Information about the exposed design parts for this control.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts =>
            new[]
            {
                new PartInformation(CommonRenderProperties.BackgroundImageProperty,
                    LocalizedStrings.CommonRenderProperties_BackgroundImageName)
            };

        /// <summary>
        /// The default value for the property.
        /// </summary>
        /// <param name="identifier">The property identifier.</param>
        /// <returns>The default value for the given property.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case TabStripPlacementName:
                    return Dock.Top;
                case InactiveForegroundName:
                case HeaderForegroundName:
                    // Both names return the same default because the obsolete property is stored
                    // under the InactiveForeground symbol.
                    return new SMColor(255, 0, 0, 0);
                case SelectedIndexName:
                    return 0;
                case TabSelectorVisibilityName:
                    return SMVisibility.Visible;
                // These are literal names, not symbol constants. The float values must stay equal
                // to the constructor's MinWidth and MinHeight.
                case "MinWidth":
                    return 60f;
                case "MinHeight":
                    return 55f;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Gets the type for the specified property.
        /// </summary>
        /// <param name="identifier">The property identifier.</param>
        /// <returns>The type of the property.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case TabStripPlacementName:
                    return typeof(Dock);
                case InactiveForegroundName:
                case HeaderForegroundName:
                    return typeof(SMColor);
                case SelectedIndexName:
                    return typeof(int);
                case TabSelectorVisibilityName:
                    return typeof(SMVisibility);

                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Create a new tab.
        /// </summary>
        /// <param name="createInfo">Information describing the creation process.</param>
        /// <returns>The new tab.</returns>
        public virtual LVTabItemModel CreateTab(IElementCreateInfo createInfo)
        {
            // Need to be able to override in order to deal with
            // SMW tabs that can only support their own UM.

            return LVTabItemModel.Create(createInfo);
        }

        /// <summary>
        /// Factory method used by the XML parser to create new instances of this class.
        /// </summary>
        /// <param name="createInfo">Information describing the creation process.</param>
        /// <returns>The new element instance.</returns>
        [XmlParserFactoryMethod(LVTabControlModel.ElementName, DesignNamespace)]
        public static LVTabControlModel Create(IElementCreateInfo createInfo)
        {
            LVTabControlModel model = new LVTabControlModel();
            model.Init(createInfo);
            return model;
        }

        /// <summary>
        /// Gets XML element name of this model element.
        /// </summary>
        /// <returns>An XML name.</returns>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, DesignNamespace); }
        }

        /// <summary>
        /// The visibility of the tab selector strip.
        /// </summary>
        public SMVisibility TabSelectorVisibility
        {
            get => ImmediateValueOrDefault<SMVisibility>(TabSelectorVisibilitySymbol);

            set => SetOrReplaceImmediateValue(TabSelectorVisibilitySymbol, value);

        }

        /// <summary>
        /// The active tab index.
        /// </summary>
        public int ActiveTab { get; set; }

        /// <summary>
        /// The XAML generation helper.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return LVTabControlXamlHelper.Singleton;
            }
        }

        /// <summary>
        /// Returns the lowest free "TabItemN" header, counting from 0. For example, with TabItem0
        /// and TabItem2 present it returns TabItem1. The loop ends because only a finite number of
        /// headers can collide.
        /// </summary>
        private string NextTabName()
        {
            int suffix = 0;
            bool collisionPresent = true;
            while (collisionPresent)
            {
                collisionPresent = Components.OfType<LVTabItemModel>().Any(tabItem => tabItem.Header == "TabItem" + suffix);

                if (collisionPresent)
                {
                    suffix++;
                }
            }

            return "TabItem" + suffix;
        }

        /// <summary>
        /// Moves a tab up one position.
        /// </summary>
        /// <param name="index">Index of the tab to be moved.</param>
        public bool MoveUp(int index)
        {
            // Index 0 gives -1, which Move rejects.
            return Move(index, index - 1);
        }

        /// <summary>
        /// Moves a tab from one position to another
        /// </summary>
        /// <param name="oldIndex">Index to move from.</param>
        /// <param name="newIndex">Index to move to.</param>
        public bool Move(int oldIndex, int newIndex)
        {
            // Error checking
            if (newIndex < 0 || oldIndex < 0 || oldIndex == newIndex || oldIndex >= this.Tabs.Count)
            {
                // newIndex is not checked against the upper bound here; only negative, equal or
                // out-of-range source indexes return false.
                return false;
            }

            // Uses Gesture while an interactive transaction is in progress and DataModification
            // otherwise.
            TransactionPurpose tp = this.TransactionManager.InteractiveTransactionOwner != null
                ? TransactionPurpose.CollatedUserActivity
                : TransactionPurpose.User;

            using (IActiveTransaction tran = this.TransactionManager.BeginTransaction(
                string.Format("Move TabItem from {0} to {1}", oldIndex, newIndex), tp))
            {
                // Save the current tab
                LVTabItemModel currentTab = Tabs[SelectedIndex];
                // The selected tab is captured by reference before the move because its index can
                // shift. For example, with tab 1 selected, moving 0 to 2 leaves that tab at index
                // 0, and IndexOf restores the selection to it.
                tran.AddTag(new CollectionOrderingTag());

                // Move the item with MoveComponent, which is supposed to raise MovedComponent correctly
                LVTabItemModel itemToMove = (LVTabItemModel)this.Children.ElementAt(oldIndex);
                // ElementAt(oldIndex) on Children assumes child order equals tab order.
                // FilterComponent admits only tabs as children.
                this.MoveComponent(newIndex, itemToMove);

                // Move the currently selected tab (so that SelectedIndex is correct)
                SelectedIndex = Tabs.IndexOf(currentTab);

                tran.Commit();

                return true;
            }
        }

        /// <summary>
        /// Moves a tab down one position.
        /// </summary>
        /// <param name="index">Index of the tab to be moved.</param>
        public bool MoveDown(int index)
        {
            // Returns false for the last tab only if oldIndex is out of range. An index past the
            // end is not rejected by Move.
            return Move(index, index + 1);
        }

        /// <summary>
        /// Add a tab to the TabControl
        /// </summary>
        /// <param name="index">The position to add the new tab</param>
        public bool Add(int index)
        {
            // The header is assigned before insertion so NextTabName sees only the existing tabs.
            LVTabItemModel tabItem = CreateTab(new ElementCreateInfo(this.Host));

            tabItem.Header = NextTabName();
            return Add(index, tabItem);
        }

        /// <summary>
        /// Add a tab to the TabControl
        /// </summary>
        /// <param name="index">The position to add the new tab</param>
        /// <param name="tabItem">The tab item to add</param>
        public bool Add(int index, LVTabItemModel tabItem)
        {
            TransactionPurpose tp;

            // Establish a read lock so that we're sure the data model doesn't change out from under us before we can
            // find out whether we're part of a Creating transactions
            using (AcquireModelReadLock())
            {
                // The purpose is read under a model read lock so the interactive owner cannot
                // change between the check and the transaction.
                tp = this.TransactionManager.InteractiveTransactionOwner != null
                    ? TransactionPurpose.CollatedUserActivity
                    : TransactionPurpose.User;
            }

            using (IActiveTransaction tran = this.TransactionManager.BeginTransaction("Add tab to tab control", tp))
            {
                // Need to create a sub-child to deal with when we add to the parent
                CanvasModel canvas = tabItem.CreatePanel(new ElementCreateInfo(this.Host));
                // The tab's own panel must not receive a panel label.
                PanelLabel.SetShouldGetLabel(canvas, false);
                // The panel is attached before the tab is inserted, so the tab arrives in the
                // control already complete within the same transaction.
                tabItem.AddChild(canvas);
                this.InsertChild(index, tabItem);
                // The newly added tab always becomes the selected one.
                SelectedIndex = index;
                tran.Commit();

                return true;
            }
        }

        /// <summary>
        /// Removes LvTabItemModel from TabControl
        /// </summary>
        /// <param name="index">The index of the TabItem to remove.</param>
        /// <remarks>If there is only one tab, it will not be removed.</remarks>
        public bool Remove(int index)
        {
            return this.RemoveRange(index, 1);
        }

        /// <summary>
        /// Removes a range of tabs starting at the specified index.
        /// </summary>
        /// <param name="index">The index to remove at.</param>
        /// <param name="count">The amount of tabs to remove.</param>
        /// <remarks>You cannot remove all of the tabs.</remarks>
        public bool RemoveRange(int index, int count)
        {
            bool success = false;
            // The count is taken before any deletion because the range and the "keep one tab"
            // check depend on the original size.
            int tabCount = this.Tabs.Count;

            // errors check
            // make sure the final index is in range
            count = Math.Min(index + count, tabCount) - index;
            // Now, save the final index before removing any
            int lastIndex = index + count - 1;

            // but don't remove them all
            if (index >= 0 && index < tabCount && tabCount - count > 0)
            {
                // Only purpose coming from creation is DataModification
                TransactionPurpose tp = this.TransactionManager.InteractiveTransactionOwner != null
                    ? TransactionPurpose.CollatedUserActivity
                    : TransactionPurpose.User;
                // All deletions share one transaction so they undo as a single step.
                using (IActiveTransaction tran = this.TransactionManager.BeginTransaction(
                    string.Format("Remove TabItems {0} through {1}", index, lastIndex), tp))
                {
                    // Save the active tab
                    LVTabItemModel activeTab = Tabs[SelectedIndex];

                    // Always deletes at the same index, because each deletion shifts the following
                    // tabs down into that slot.
                    for (int i = index; i <= lastIndex; i++)
                    {
                        // remove them.
                        // blind assumption, it's a tab control and we need it to react this way.
                        Tabs[index].Delete();
                    }

                    // See if we deleted the active Tab
                    int newTabIndex = Tabs.IndexOf(activeTab);
                    // IndexOf returns -1 once the previously selected tab has been deleted.
                    bool changeActiveTabIndex = newTabIndex < 0;
                    // If the selected tab was removed, the selection falls back to the tab before
                    // the range, or 0. For example, removing 2 through 3 while 3 is selected
                    // selects 1. Otherwise the surviving tab keeps the selection at its shifted
                    // index.
                    SelectedIndex = changeActiveTabIndex ? Math.Max(0, index - 1) : newTabIndex;

                    tran.Commit();
                }

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Optionally overridden to filter what type of <see cref="Element"/> can be added as a child or
        /// descendant to the model.
        /// </summary>
        /// <param name="component">The element to filter.</param>
        /// <returns><c>true</c> if the component was able to be added, <c>false</c> if the component
        ///          should be rejected.</returns>
        public override bool FilterComponent(Element component)
        {
            // Only tab items are accepted as children, which Move and Tabs rely on.
            return component is LVTabItemModel;
        }

        /// <summary>
        /// Create a <see cref="BindingModerator"/> that synchronizes the value of the
        /// <see cref="SelectedIndexName"/> property.
        /// </summary>
        /// <returns>The binding moderator.</returns>
        public PropertyTypeModerator CreateModerator()
        {
            // Binding synchronizes SelectedIndex.
            return new SimpleControlPropertyTypeModerator(this, SelectedIndexName, null);
        }

        /// <summary>
        /// See <see cref="UIModel.SetFontSize(float)"/> for more information.
        /// </summary>
        public override void SetFontSize(float fontSize)
        {
            base.SetFontSize(fontSize);

            // Font changes are pushed to every tab so the headers follow the control's font.
            foreach (LVTabItemModel tabItem in this.Tabs)
            {
                tabItem.SetFontSize(fontSize);
            }
        }

        /// <summary>
        /// See <see cref="UIModel.SetFontFamily(string)"/> for more information.
        /// </summary>
        public override void SetFontFamily(string fontFamily)
        {
            base.SetFontFamily(fontFamily);

            foreach (LVTabItemModel tabItem in this.Tabs)
            {
                tabItem.SetFontFamily(fontFamily);
            }
        }

        /// <summary>
        /// See <see cref="UIModel.SetFontStyle"/> for more information.
        /// </summary>
        public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
            base.SetFontStyle(fontStyle, mergeUnderlineAndStrikeout);

            foreach (LVTabItemModel tabItem in this.Tabs)
            {
                tabItem.SetFontStyle(fontStyle, mergeUnderlineAndStrikeout);
            }
        }

        /// <summary>
        /// Sets up the DiagramEvents that will be visible in the diagram for this control.
        /// </summary>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            IList<IDiagramEvent> events = base.SetupDiagramEvents();
            events.Add(new ValueChangedDiagramEvent(this));

            return events;
        }

        /// <summary>
        /// Quality of the tab control to allow descendants to override events.
        /// </summary>
        public override bool CanDescendantsProvideDiagramEvents
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Indicates that an assigned descendant element can supersede events contributed by this element.
        /// </summary>
        public override bool IsDescendantEventSupported(IDiagramEvent diagramEvent)
        {
            return true;
        }

        /// <summary>
        /// Finds the control design for this model.
        /// </summary>
        public override ControlDesign FindControlDesign()
        {
            // First see if a descendant is an actual control...
            // This basically makes the first non-virtual element within this element become the
            // control design, then falls back to its parent's control design, if necessary.
            return ControlDesignHelpers.FindControlDesign(this) ?? base.FindControlDesign();
        }

        /// <summary>
        /// Called when another property or mechanism has changed this model.
        /// </summary>
        protected override void OnPropertyTransacted(TransactionItem item)
        {
            base.OnPropertyTransacted(item);

            // TabIndex and IsTabStop are copied to every tab after each transacted change, so the
            // tabs' keyboard navigation follows the control.
            if (item.PropertyName == "TabIndex")
            {
                // Make sure that the tab index gets passed on to the tab items
                // so that the accelerator keys work properly.
                foreach (var item2 in Tabs)
                {
                    item2.TabIndex = this.TabIndex;
                }
            }
            else if (item.PropertyName == "IsTabStop")
            {
                foreach (var item2 in Tabs)
                {
                    item2.IsTabStop = this.IsTabStop;
                }
            }
        }

        bool ICaptureSettings.IncludeInCapture
        {
            get { return IncludeInCapture; }
            set { IncludeInCapture = value; }
        }

        /// <summary>
        /// Gets whether this control can be made a type definition.
        /// </summary>
        public bool IsTypedefable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether this control can be captured as a specific item.
        /// </summary>
        public bool CanBeCapturedAsSpecificItem
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the collection of controls eligible for capture if this control is too.
        /// </summary>
        public IEnumerable<VisualModel> ControlsForCapture
        {
            // Only the visible tab's contents take part in data capture.
            get { return GetElementsToCapture(this.GetCurrentlyVisibleTab()); }
        }

        private Element GetCurrentlyVisibleTab()
        {
            // Clamps a stale SelectedIndex into range, for example 7 with 3 tabs gives 2, and -1
            // gives 0. This still requires at least one tab, or the indexer fails.
            int selectedIndex = Math.Min(SelectedIndex, this.Tabs.Count - 1);
            selectedIndex = Math.Max(selectedIndex, 0);
            return this.Tabs[selectedIndex];
        }

        private static IEnumerable<VisualModel> GetElementsToCapture(Element currentModel)
        {
            // The breadth-first walk does not descend into capture sources. Each one supplies its
            // own controls instead of being yielded itself.
            foreach (VisualModel child in
                currentModel.GetDescendantsBreadthFirst(m => !(m is IControlDataCaptureSource)).OfType<VisualModel>())
            {
                var captureSource = child as IControlDataCaptureSource;
                if (captureSource != null)
                {
                    // retrieve all data capture populations for this leaf node and yield them.
                    foreach (VisualModel model in captureSource.ControlsForCapture)
                    {
                        yield return model;
                    }
                }
                else
                {
                    yield return child;
                }
            }
        }

        private class LVTabControlXamlHelper : PanelControlXamlGenerationHelper
        {
            public override Type ControlType
            {
                get { return typeof(LVTabControl); }
            }

            /// <summary>
            /// Holds no state, so one shared instance serves every tab control.
            /// </summary>
            public static readonly LVTabControlXamlHelper Singleton = new LVTabControlXamlHelper();

            // Override this to make sure the attribute for the HeaderForeground == "InactiveForeground",
            // and "HeaderForeground".
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // Use InactiveForeground in configuration, HeaderForeground in XAML
                    case InactiveForegroundName:
                        // The value stored as InactiveForeground is written to XAML under the
                        // attribute name HeaderForeground.
                        return (NameWithNamespace)HeaderForegroundName;
                    case TabStripPlacementName:
                    case TabSelectorVisibilityName:
                    case SelectedIndexName:
                    case HeaderForegroundName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            public override void VisitProperty(UIModel model,
                PropertySymbol propertySymbol,
                PropertyExpression propertyValue,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                string propertyName = propertySymbol.Name;
                switch (propertyName)
                {
                    case "Background":
                        // The background also emits theme color brush overrides under
                        // BackgroundBrushKey, and is then written normally by the base class.
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(
                            BackgroundBrushKey, (SMBrush)propertyValue.CurrentValue,
                            uiElement, context);
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            public override void GenerateAdditionalData(
                UIModel model,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                LVTabControlModel tabControlModel = (LVTabControlModel)model;
                // ActiveTab is always written as a runtime attached property, even when it is 0.
                string rtapNamespace = ReflectionHelpers.GetXmlnsFromType(
                    typeof(NationalInstruments.Controls.Runtime.RuntimeAttachedProperties));
                string activeTabAttribute =
                    string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "{0}.{1}",
                        "RuntimeAttachedProperties",
                        NationalInstruments.Controls.Runtime.RuntimeAttachedProperties.ActiveTabProperty.Name);
                var activeTabName = new NameWithNamespace(activeTabAttribute, rtapNamespace);
                // ActiveTab is a plain property, not a dynamic one, so it is emitted here rather
                // than through VisitProperty.
                uiElement.AttributePropertyValues.Add(activeTabName, tabControlModel.ActiveTab);

                base.GenerateAdditionalData(model, uiElement, context);
            }
        }

        /// <summary>
        /// Backing brush key for the tab control.
        /// </summary>
        public const string BackgroundBrushKey = "brush04";

        /// <summary>
        /// The HTML generator of the tab control: names its element and JSON model kind (after the model's name, as the
        /// panel's other generators do); its properties are written through their symbols' generators.
        /// </summary>
        protected class LVTabControlHtmlGenerator : PanelLayoutControlHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind => "niLVTabControl";

            /// <inheritdoc />
            public override string HtmlElementName => "ni-lv-tab-control";
        }
    }
}
