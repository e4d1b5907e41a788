using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ConfigurationUI.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Command;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// A dialog template that contains selection context content for the left, middle, right, and
    /// bottom column. Each column can contain a box group and/or one or more command names. It also
    /// displays a message for unconfigured default contexts.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Selection Context Template: {TabName}")]
    public class SelectionContextDialogTemplate : Control, ICommandSourceLocator, IConfigurationTemplate, IVisualRecyclerOwner
    {
        #region Constants and Statics

        /// <summary>The width to set for the left column.</summary>
        public static readonly double LeftColumnWidth = 306;
        /// <summary>The width to use when we are not combining columns.</summary>
        public static readonly double SmallColumnWidth = 208;
        /// <summary>The width to use when we have a wide column.</summary>
        public static readonly double WideColumnWidth = (SmallColumnWidth * 2) + 20;
        /// <summary>
        /// The control template must name its parts with these strings. OnApplyTemplate casts each
        /// one directly, so a missing part becomes null and a part of the wrong type throws
        /// InvalidCastException.
        /// </summary>
        internal static readonly string FirstColumnContentName = "PART_LeftContent";
        internal static readonly string SecondColumnContentName = "PART_MiddleContent";
        internal static readonly string ThirdColumnContentName = "PART_RightContent";
        internal static readonly string WideColumnContentName = "PART_BottomContent";
        internal static readonly string GraphContentName = "PART_GraphContent";
        internal static readonly string UnconfiguredColumnContentName = "PART_UnconfiguredContentPanel";

        #endregion
        #region Private Fields

        /// <summary>
        /// Null until OnApplyTemplate runs. It only ever holds the Second, Third and Wide group
        /// boxes, so code that enumerates its keys never sees the left or graph group.
        /// </summary>
        private Dictionary<SelectionContextDialogGroupIdentifier, GroupBox> _groupBoxes;
        /// <summary>
        /// The graph group's Name is never assigned, so with CollapseOnNullName left true its grid
        /// would always be collapsed.
        /// </summary>
        private readonly Dictionary<SelectionContextDialogGroupIdentifier, GroupInformation> _groupInfos = new Dictionary<SelectionContextDialogGroupIdentifier, GroupInformation>()
            {
                {SelectionContextDialogGroupIdentifier.First, new GroupInformation(GestureLocation)}, 
                {SelectionContextDialogGroupIdentifier.Second, new GroupInformation(GestureLocation)}, 
                {SelectionContextDialogGroupIdentifier.Third, new GroupInformation(GestureLocation)}, 
                {SelectionContextDialogGroupIdentifier.Wide, new GroupInformation(GestureLocation)},
                {SelectionContextDialogGroupIdentifier.Graph, new GroupInformation(GraphGestureLocation)
                    {CollapseOnNullName = false}} // never set the name on this group
            };

        // Fields used in unconfigured content
        private const string GestureLocation = "ThreeColumnConfigurationPopup";
        private const string GraphGestureLocation = "GraphConfiguration";
        private StackPanel _unconfiguredContentPanel;
        private TextBlock _unconfiguredMainContentTitle;
        private TextBlock _unconfiguredMainContentSub;
        private readonly string _emptyContentTitle;
        private readonly string _emptyContentText;
        private readonly Func<bool> _isConfigured;
        private bool _focusNameTextBox;

        #endregion
        #region Constructor and Properties

        /// <summary>Initializes the SelectionContextDialogTemplate.</summary>
        public SelectionContextDialogTemplate(
            IConfigurationDialogTabDefinition tabDefinition,
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // For any other definition type every column name stays null, so all four named groups
            // collapse, and the unconfigured title and text stay null.
            if (tabDefinition is SelectionContextDialogTabDefinition definition)
            {
                // The left column and unconfigured columns are internal and assume that the input is a list of one item
                _groupInfos[SelectionContextDialogGroupIdentifier.First].Name
                    = definition.GetFirstColumnName(dialogTargets);
                _groupInfos[SelectionContextDialogGroupIdentifier.Second].Name
                    = definition.GetSecondColumnName(dialogTargets);
                _groupInfos[SelectionContextDialogGroupIdentifier.Third].Name
                    = definition.GetThirdColumnName(dialogTargets);
                _groupInfos[SelectionContextDialogGroupIdentifier.Wide].Name
                    = definition.GetWideColumnName(dialogTargets);
                _emptyContentTitle = definition.GetUnconfiguredHeader(dialogTargets);
                _emptyContentText = definition.GetUnconfiguredText(dialogTargets);
            }
            // Evaluated on each call so the unconfigured message tracks the targets' current
            // state. An empty target collection counts as configured.
            _isConfigured = () => dialogTargets.All(t => t.Configured);
            // The name box is focused once, on the first template application, and only when some
            // target starts out unconfigured.
            _focusNameTextBox = !_isConfigured();
            DefaultStyleKey = typeof(SelectionContextDialogTemplate);
            TabName = tabDefinition.Name;
        }

        /// <summary>The header name of the left group.</summary>
        public string LeftGroupName => _groupInfos[SelectionContextDialogGroupIdentifier.First].Name;

        /// <summary>The header name of the middle group.</summary>
        public string MiddleGroupName => _groupInfos[SelectionContextDialogGroupIdentifier.Second].Name;

        /// <summary>The header name of the right group.</summary>
        public string RightGroupName => _groupInfos[SelectionContextDialogGroupIdentifier.Third].Name;

        /// <summary>The header name of the bottom group.</summary>
        public string BottomGroupName => _groupInfos[SelectionContextDialogGroupIdentifier.Wide].Name;

        /// <summary>The name of the tab this content is associated with.</summary>
        public string TabName { get; set; }

        /// <summary>The minimum height of this tab. 0 if no min is set.</summary>
        public double MinTabHeight { get; set; }

        /// <summary>The minimum width of this tab. 0 if no min is set.</summary>
        public double MinTabWidth { get; set; }

        /// <inheritdoc />
        double IConfigurationTemplate.MinHeight
        {
            // Forwards to FrameworkElement.MinHeight, not to MinTabHeight.
            get { return MinHeight; }
            set { MinHeight = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>Cleans up all the group contents.</summary>
        public void CleanUp()
        {
            // Releases the recycled visuals of all five groups, including the graph group.
            foreach (var visuals in _groupInfos.Values.Select(groupVisuals => groupVisuals.VisualRecycler))
            {
                visuals.ReleaseVisuals();
            }
        }

        /// <summary>Populates the content in each group.</summary>
        public UIElement PopulateConfigurationTemplate(
            CommandVisualFactoryContext context,
            bool showDisabled,
            Func<string, string, bool> isSectionReadOnly)
        {
            // Create and populate visual elements then store them. If there's no valid data for
            // the group the group content will remain null and be treated as if it wasn't populated
            foreach (var position in EnumUtility.GetValues<SelectionContextDialogGroupIdentifier>())
            {
                // Every identifier value is visited, so
                // SelectionContextDialogSections.KeywordsByGroupId needs an entry for each one
                // that returns content.
                MakeVisibleAndPopulateVisuals(position, showDisabled, isSectionReadOnly, context);
            }

            // Add custom UI for unconfigured content
            SetUnconfiguredContent();
            // This may run before or after the template is applied. Before it, grid and message
            // updates are skipped and OnApplyTemplate repeats them.
            return this;
        }

        /// <summary>
        /// <para>Expands the middle and right columns if the parent columns have no content.</para>
        /// <para>
        /// Also expands the name/label and bottom column when there is no name and one other group's 
        /// content.
        /// </para>
        /// </summary>
        private void ExpandGroupsOverMissingGroups()
        {
            if (_groupBoxes == null)
            {
                return;
            }

            // With no bottom group, the middle and right boxes stretch into the bottom row.
            // Otherwise, if neither middle nor right has a name, the bottom box moves up to row 0
            // and spans both rows.
            if (_groupInfos[SelectionContextDialogGroupIdentifier.Wide].Name == null)
            {
                Grid.SetRowSpan(_groupBoxes[SelectionContextDialogGroupIdentifier.Second], 2);
                Grid.SetRowSpan(_groupBoxes[SelectionContextDialogGroupIdentifier.Third], 2);
            }
            else if (_groupInfos[SelectionContextDialogGroupIdentifier.Third].Name == null
                && _groupInfos[SelectionContextDialogGroupIdentifier.Second].Name == null)
            {
                Grid.SetRow(_groupBoxes[SelectionContextDialogGroupIdentifier.Wide], 0);
                Grid.SetRowSpan(_groupBoxes[SelectionContextDialogGroupIdentifier.Wide], 2);
            }
        }

        private void MakeVisibleAndPopulateVisuals(
            SelectionContextDialogGroupIdentifier position,
            bool showDisabled,
            Func<string, string, bool> isSectionReadOnly,
            CommandVisualFactoryContext context)
        {
            var groupInformation = _groupInfos[position];
            var sectionContent = SelectionContextDialogSections.GetContent(
                context,
                position,
                TabName);

            // Content stays null here, so a named group with no section shows as Hidden and keeps
            // its space.
            if (sectionContent == null)
            {
                // we don't need to populateVisuals at all, we don't have anything to populate
                return;
            }

            var panel = new StackPanel() { Orientation = Orientation.Vertical };
            // Disabling the panel disables every visual populated into it.
            if (showDisabled || isSectionReadOnly(TabName, SelectionContextDialogSections.KeywordsByGroupId[position]))
            {
                panel.IsEnabled = false;
            }

            var vcp = new CollectionOrderVisualCollectionProvider(panel.Children);

            groupInformation.VisualRecycler.InitialCreateLabel = true;
            groupInformation.VisualRecycler.PopulateVisuals(vcp, sectionContent.Content, context);

            // Content must be set before SetGridContent, because the group's Visibility is
            // computed from it.
            groupInformation.Content = panel;
            SetGridContent(position);

            // In disabled mode the graph section is collapsed instead of shown greyed out. Its
            // grid stays visible with the collapsed panel inside.
            if (position == SelectionContextDialogGroupIdentifier.Graph && showDisabled && panel.Visibility == Visibility.Visible)
            {
                panel.Visibility = Visibility.Collapsed;
            }
        }

        private void SetGridContent(SelectionContextDialogGroupIdentifier position)
        {
            var groupInformation = _groupInfos[position];
            // Grid is null before the template is applied. OnApplyTemplate calls this again for
            // every group.
            if (groupInformation.Grid == null)
            {
                return;
            }

            // Clearing first lets repeated calls re-add the same panel. A UIElement can have only
            // one visual parent.
            groupInformation.Grid.Children.Clear();
            // Hidden keeps layout space for a named group without content, while Collapsed gives
            // the space up.
            groupInformation.Grid.Visibility = groupInformation.Visibility;
            if (groupInformation.Grid.Visibility != Visibility.Visible)
            {
                return;
            }
            groupInformation.Grid.Children.Add(groupInformation.Content);
        }

        private void SetUnconfiguredContent()
        {
            // The text blocks and _groupBoxes are assigned in the same OnApplyTemplate call, so
            // once this panel is set they are too.
            if (_unconfiguredContentPanel == null)
            {
                // Template was not yet applied
                return;
            }

            // Only middle, right and bottom content hides the message below. Content in the left
            // or graph group does not.
            _unconfiguredMainContentTitle.Text = _emptyContentTitle;
            _unconfiguredMainContentSub.Text = _emptyContentText;

            // Show unconfigured message only if there is no configuration UI and the targets
            // are not configured.
            if (_groupBoxes.Keys.Any(g => _groupInfos[g].Content != null) || _isConfigured())
            {
                _unconfiguredContentPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                _unconfiguredContentPanel.Visibility = Visibility.Visible;
                // The message gets one small column when neither the right nor the bottom group
                // has a name. Otherwise it spans two, 208 * 2 + 20 = 436.
                if (_groupInfos[SelectionContextDialogGroupIdentifier.Wide].Name == null &&
                    _groupInfos[SelectionContextDialogGroupIdentifier.Third].Name == null)
                {
                    _unconfiguredContentPanel.Width = SmallColumnWidth;
                }
                else
                {
                    _unconfiguredContentPanel.Width = WideColumnWidth;
                }
            }
        }

        /// <summary>Called when the template is applied, loads template root elements.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _groupInfos[SelectionContextDialogGroupIdentifier.First].Grid = (Grid) GetTemplateChild(FirstColumnContentName);
            _groupInfos[SelectionContextDialogGroupIdentifier.Second].Grid = (Grid) GetTemplateChild(SecondColumnContentName);
            _groupInfos[SelectionContextDialogGroupIdentifier.Third].Grid = (Grid) GetTemplateChild(ThirdColumnContentName);
            _groupInfos[SelectionContextDialogGroupIdentifier.Wide].Grid = (Grid) GetTemplateChild(WideColumnContentName);
            _groupInfos[SelectionContextDialogGroupIdentifier.Graph].Grid = (Grid)GetTemplateChild(GraphContentName);

            _unconfiguredContentPanel = (StackPanel)GetTemplateChild(UnconfiguredColumnContentName);
            _unconfiguredMainContentSub = (TextBlock)GetTemplateChild("PART_UnconfiguredContentSubText");
            _unconfiguredMainContentTitle = (TextBlock)GetTemplateChild("PART_UnconfiguredContentText");

            _groupBoxes = new Dictionary<SelectionContextDialogGroupIdentifier, GroupBox>
                {
                    {SelectionContextDialogGroupIdentifier.Second, (GroupBox) GetTemplateChild("PART_MiddleGroupBox")}, 
                    {SelectionContextDialogGroupIdentifier.Third, (GroupBox) GetTemplateChild("PART_RightGroupBox")}, 
                    {SelectionContextDialogGroupIdentifier.Wide, (GroupBox) GetTemplateChild("PART_BottomGroupBox")}
                };

            // Attaches content that was populated before the template existed.
            _groupInfos.Keys.ForEach(SetGridContent);

            SetUnconfiguredContent();
            // Runs only here, so the layout follows the names fixed in the constructor.
            ExpandGroupsOverMissingGroups();

            if (_focusNameTextBox)
            {
                // The flag is cleared first so a later template re-application does not steal
                // focus again.
                _focusNameTextBox = false;
                FocusNameTextBox();
            }
        }

        private void FocusNameTextBox()
        {
            // Focus on the name text entry box so the user can start typing right away
            var nameBox = FindNameShellTextBox();
            if (nameBox == null)
            {
                return;
            }
            // Focusing is queued as a UI activity and not awaited, so this method returns before
            // the box has focus.
            this.GetHost().GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("Focus name box", () =>
            {
                nameBox.Focus();
                nameBox.SelectAll();
            }).IgnoreAwait();
        }

        private ShellTextBox FindNameShellTextBox()
        {
            // The container is matched by its label text, so it depends on that label using
            // exactly this localized string. A container that is not a Panel yields no box.
            var panel = _groupInfos[SelectionContextDialogGroupIdentifier.First].Content
                    .FindVisualChildren<ConfigurationPaneLabelContainer>(IsNameLabelContainer)
                    .FirstOrDefault() as Panel;
            if (panel == null)
            {
                return null;
            }
            return panel.Children.OfType<ShellTextBox>().FirstOrDefault();
        }

        private bool IsNameLabelContainer(ConfigurationPaneLabelContainer labelContainer)
        {
            return labelContainer?.Label?.Text == LocalizedStrings.SelectionContextDialogTemplate_NameTextBoxLabel;
        }

        #endregion

        #region ICommandSourceLocator

        /// <inheritdoc />
        public ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            // Note that command source names are assumed to be unique across all groups
            foreach (var visuals in _groupInfos.Values.Select(groupVisuals => groupVisuals.VisualRecycler))
            {
                // The first group in dictionary order that finds the command wins.
                var foundCommandSource = visuals.FindCommandSource(command, show);
                if (foundCommandSource != null)
                {
                    return foundCommandSource;
                }
            }

            return null;
        }

        #endregion
        #region Private Classes

        /// <summary>
        /// Per-group state: header name, recycled visuals, the template grid and the populated
        /// content.
        /// </summary>
        private class GroupInformation
        {
            public GroupInformation(string gestureLocation)
            {
                VisualRecycler = new VisualRecycler(gestureLocation);
            }

            public VisualRecycler VisualRecycler { get; }
            public string Name { get; set; }
            public bool CollapseOnNullName { get; set; } = true;
            public Grid Grid { get; set; }
            public UIElement Content { get; set; }
            public Visibility Visibility
            {
                get
                {
                    // Resulting states: a collapsible group with no name is Collapsed, and a named
                    // group without content is Hidden. The graph group is Collapsed without
                    // content and Visible with it, whatever its name.
                    if (CollapseOnNullName && Name == null)
                    {
                        return Visibility.Collapsed;
                    }
                    if (Content == null)
                    {
                        return CollapseOnNullName ? Visibility.Hidden : Visibility.Collapsed;
                    }
                    return Visibility.Visible;
                }
            }

            public override string ToString()
            {
                string contentString = Content?.ToString() ?? "<null>";
                string gridString = String.IsNullOrEmpty(Grid?.Name) ? "<null>" : "\"" + Grid.Name + "\"";
                return String.Format("{0}: Visibility={1}, Content={2}, Grid={3}",
                    Name ?? "<null>", Visibility, contentString, gridString);
            }
        }

        #endregion
    }
}
