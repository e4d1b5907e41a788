using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides the base view model for <see cref="HardwareDistributionGroup"/> and <see cref="HardwareDistributionItem"/>.
    /// </summary>
    internal abstract class HardwareDistributionMemberViewModel : DistributionItemViewModel
    {
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        protected HardwareDistributionMemberViewModel(Element element) : base(element)
        {
        }

        /// <summary>
        /// Slightly more specific accessor to the model.
        /// </summary>	
        public HardwareDistributionMember Member => (HardwareDistributionMember)Element;

        /// <summary>
        /// Returns the URI to the large icon to display on this deployment item.
        /// </summary>
        public abstract Uri LargeIconUri { get; }

        /// <summary>
        /// Returns the small icon source to display on this deployment item.
        /// </summary>
        public abstract ImageSource SmallIconSource { get; }

        /// <summary>
        /// Returns the text to display in the second column of the deployment view.
        /// </summary>
        public abstract string SecondColumnText { get; }

        /// <summary>
        /// When true, the numeric prefix to be used in front of the deployment's description text should be shown.
        /// </summary>
        public virtual bool ShowNumericPrefix { get { return false; } }

        /// <summary>
        /// Returns the numeric prefix to be used in front of the deployment's description text.
        /// </summary>
        public virtual string NumericPrefixText { get; }

        /// <inheritdoc />
        public override bool HasError => Member.HasError;

        /// <inheritdoc />
        public override bool HasWarning => Member.HasWarning;

        /// <inheritdoc />
        public override ImageSource Icon => SmallIconSource;

        /// <summary>
        /// Returns the indentation level to use for the given member based on its nesting.
        /// </summary>
        public int Indentation => ChildIndentation * NestLevel;

        /// <summary>
        /// Returns the nesting level of this command based on the number of <see cref="HardwareDistributionGroup"/> ancestors it has.
        /// </summary>
        public int NestLevel
        {
            // Every HardwareDistributionMember ancestor adds one level, so a top-level member has
            // level 0.
            get { return Element.GetAncestors().OfType<HardwareDistributionMember>().Count(); }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // We put the content in a tool window header at the same time that the pane is being shown.
            // Normally we would just use Begin and End inside of the using statement but we have a need
            // to put content in existing placeholders, so we will use a command visual factory instead.
            using (context.AddConfigurationPaneHeaderContent())
            {
                // Header content goes into existing placeholders, so the icon and both labels must
                // be added inside this group.
                using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeader))
                {
                    context.AddHeaderIconCommand(LargeIconCommand);

                    context.Add(TopLabelPlaceholderCommand, new NationalInstruments.Design.StaticTextFactory { Text = DisplayName, TextVerticalAlignment = VerticalAlignment.Center });
                    context.Add(BottomLabelPlaceholderCommand, new NationalInstruments.Design.StaticTextFactory { Text = SecondColumnText, TextVerticalAlignment = VerticalAlignment.Center });
                }
            }
        }

        private static bool SetupLargeIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
        {
            // Only the first member view model in the selection supplies the icon; returning false
            // when there is none leaves the command unset.
            var viewModel = selection.OfType<HardwareDistributionMemberViewModel>().FirstOrDefault();
            if (viewModel is null)
            {
                return false;
            }

            var renderData = NineGridData.FromUri(viewModel.LargeIconUri);
            NineGridCommandParameter.SetData(parameter, new RenderDataCollection(renderData));
            return true;
        }

        /// <summary>
        /// The ContextHelpId for this <see cref="HardwareDistributionMemberViewModel"/>
        /// </summary>
        public string ContextHelpId => string.IsNullOrEmpty(Member.CustomHelpId) ? ConvertStatusToHelpId(Member.Status) : Member.CustomHelpId;

        /// <summary>
        /// Convert a <see cref="HardwareDistributionMemberStatus"/> to a ContextHelpId.
        /// </summary>
        public static string ConvertStatusToHelpId(HardwareDistributionMemberStatus status)
        {
            // Statuses not listed, including normal ones, give null, meaning no status-specific
            // help topic.
            switch (status)
            {
                case HardwareDistributionMemberStatus.Ambiguous: return _ambiguousItemErrorHelpId;
                case HardwareDistributionMemberStatus.ConnectedToOtherTarget: return _connectedToOtherErrorTargetHelpId;
                case HardwareDistributionMemberStatus.Missing: return _missingItemErrorHelpId;
                case HardwareDistributionMemberStatus.NoBuildTarget: return _noBuildTargetErrorHelpId;
                case HardwareDistributionMemberStatus.WarningNonDeployableConfiguration: return _nonDeployableConfigurationWarningHelpId;
                default: return null;
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // ContextHelpId depends on both Status and CustomHelpId, so a change to either must
            // re-notify it.
            if (propertyName == nameof(HardwareDistributionMember.Status) || propertyName == nameof(HardwareDistributionMember.CustomHelpId))
            {
                NotifyPropertyChanged(nameof(ContextHelpId));
            }
            else if (propertyName == nameof(HardwareDistributionMemberViewModel.HasWarning))
            {
                NotifyPropertyChanged(nameof(HasWarning));
            }
        }

        private static readonly string _hardwareDistributionHelpIdDomain = "HardwareDistribution";
        private static readonly string _ambiguousItemErrorHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "AmbiguousItemError");
        private static readonly string _missingItemErrorHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "MissingItemError");
        private static readonly string _noBuildTargetErrorHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "NoBuildTargetError");
        private static readonly string _connectedToOtherErrorTargetHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "ConnectedToOtherTargetError");
        private static readonly string _nonDeployableConfigurationWarningHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "NonDeployableConfigurationWarning");

        /// <summary>
        /// Pixels per nesting level; a member with two member ancestors is indented 52.
        /// </summary>
        private const int ChildIndentation = 26;

        /// <summary>
        /// <see cref="ICommandEx"/> that will setup the icon for the tool window.
        /// </summary>
        private static readonly ICommandEx LargeIconCommand = new DistributionShellSelectionRelayCommand(null, SetupLargeIcon)
        {
            UniqueId = $"{nameof(HardwareDistributionMemberViewModel)}:LargeIcon"
        };
    }
}
