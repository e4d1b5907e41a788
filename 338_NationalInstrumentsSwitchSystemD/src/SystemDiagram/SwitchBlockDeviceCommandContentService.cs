/*
 * Builds the configuration-pane content for a switch block device: a read-only device-topology
 * text line and a list of its matrix cards. Both read the same card set from GetMatrixCards, which
 * collects every SwitchBlockCardKind item in the content and its descendants, ordered by slot
 * number. The topology text folds the cards' MatrixTopologyInfo values into one, and the Contents
 * handler refills a MatrixCardsInfoControl from that list.
 * CreateConfigurationPaneCommandContentCore removes several identity commands and places both
 * commands after the base content.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.Switch.SystemDesign.SystemModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
    using NationalInstruments.MetaDiagram.Design;
    using System.Windows.Controls;
    using System.Collections;
    using NationalInstruments.Design;
    using System.Windows;
    using NationalInstruments.Shell;
    using NationalInstruments.Composition;
    using NationalInstruments;
    using System;

    internal sealed class SwitchBlockDeviceCommandContentService : CommandContentService
    {
        #region Commands

        private const double DeviceTopologyWeight = 0.413;
        /// <summary>
        /// The value is computed on demand by GetDeviceTopologyText, so the text tracks the current
        /// cards rather than a value fixed at startup.
        /// </summary>
        internal static readonly ICommandEx DeviceTopology = (new TextCommandBuilder())
            .WithLabelTitle(LocalizedStrings.DeviceTopology)
            .WithUniqueId(typeof(SwitchBlockDeviceCommandContentService).Name, "Details")
            .WithWeight(DeviceTopologyWeight)
            .WithCustomGetValue(content => GetDeviceTopologyText(content))
            .ToCommand();

        /// <summary>
        /// Returns (false, null) when content is null or has no matrix cards, because the merge
        /// then yields null; the line is visible only when the merged info prints a non-empty
        /// string.
        /// </summary>
        private static (bool VisibilityState, string DeviceTopologyText) GetDeviceTopologyText(ISystemModelContent? content)
        {
            MatrixTopologyInfo topologyInfo = null;
            if (content != null)
            {
                // Cards arrive in slot order, so the first-slot card's info seeds the merged
                // result.
                topologyInfo = MergeMatrixTopologyColumns(GetMatrixCards(content).Select(c => c.GetValue<MatrixTopologyInfo>(SwitchSymbols.MatrixTopologyInfo)));
            }

            var topologyString = topologyInfo != null ? topologyInfo.ToString() : null;
            return (!string.IsNullOrEmpty(topologyString), topologyString);
        }

        private const double ContentsWeight = 0.126;
        public static readonly ICommandEx ContentsSubgroup = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.Contents,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(SwitchBlockDeviceCommandContentService).Name, $"ContentsSubgroup"),
            Weight = ContentsWeight,
        };

        /// <summary>
        /// The handler is UpdateContents, which fills the associated control from the selection's
        /// matrix cards.
        /// </summary>
        public static readonly ICommandEx Contents = new ShellSelectionRelayCommand(null, UpdateContents)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(SwitchBlockDeviceCommandContentService).Name, nameof(Contents))
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchBlockDeviceCommandContentService"/> class.
        /// </summary>
        public SwitchBlockDeviceCommandContentService()
        {
        }

        #endregion Commands

        #region Device Topology

        /// <summary>
        /// Seeds the result from Copy of the first element, then adds each later ColumnCount and
        /// counts one more card per element. For cards of 4, 4 and 8 columns, ColumnCount ends at
        /// 16 and CardCount rises by 2 over the first card's value. An empty sequence returns null.
        /// </summary>
        private static MatrixTopologyInfo MergeMatrixTopologyColumns(IEnumerable<MatrixTopologyInfo> topologyInfo)
        {
            MatrixTopologyInfo? result = null;
            foreach (var topology in topologyInfo)
            {
                if (result == null)
                {
                    result = topology.Copy();
                }
                else
                {
                    result.ColumnCount += topology.ColumnCount;
                    result.CardCount++;
                }
            }

            return result;
        }

        #endregion Device Topology

        #region Contents
        private static bool UpdateContents(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // If nothing relevant is selected, the control is left as it is and the handler still
            // reports true.
            var item = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);

            if (item is not null)
            {
                // Precondition: the visual attached to this command must be a
                // MatrixCardsInfoControl, or the cast throws.
                var associatedVisual = (MatrixCardsInfoControl)parameter.AssociatedVisual;

                var itemSource = GetMatrixCards(item)
                    .Select(c => new MatrixCardDataItem(c))
                    .ToList();

                // Items are compared element by element with MatrixCardDataItem equality.
                // ItemsSource is reassigned only when it is unset or differs, which avoids
                // resetting an unchanged list on every refresh.
                if (associatedVisual.ItemsSource is null || !itemSource.SequenceEqual(((IEnumerable)associatedVisual.ItemsSource).Cast<MatrixCardDataItem>()))
                {
                    associatedVisual.ItemsSource = itemSource;
                }
            }

            return true;
        }
        #endregion Contents

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The base content is built first, so the Remove calls below can act on identity
            // commands that the base content adds.
            base.CreateConfigurationPaneCommandContentCore(context, content);

            SwitchCommandHelpers.AddSwitchExecutiveCommand(context);

            // This scope lasts to the end of the method, so every later addition, including the
            // IVI content, falls inside it.
            using var _ = context.AddConfigurationPaneContent();
            context.Remove(IdentityCommands.ModelName);
            context.Remove(IdentityCommands.ProductFamily);
            context.Remove(IdentityCommands.VendorName);
            context.Remove(IdentityCommands.SerialNumber);
            context.Remove(IdentityCommands.SlotNumber);

            using (var fundamentalProperties = context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                // The topology line gets a 10-unit bottom margin to separate it from what follows
                // in the identity group.
                context.Add(DeviceTopology, new StaticTextFactory()
                {
                    Margin = new System.Windows.Thickness(0, 0, 0, 10)
                });
            }

            using (var cardsGroup = context.AddGroup(ContentsSubgroup, CategoryLayoutFactory.ForConfigurationPane))
            {
                context.Add(Contents, new MatrixCardsInfoControlFactory { CreateLabel = false });
            }

            AdvancedCommands.AddIviConfigurationContent(context, content, SwitchCommands.IviConfigurationUniqueId);
        }

        /// <summary>
        /// The query is lazy and is re-evaluated on each enumeration. OrderBy is stable, so cards
        /// that share a slot number keep their enumeration order.
        /// </summary>
        private static IEnumerable<ISystemModelContent> GetMatrixCards(ISystemModelContent content)
        {
            return content.SelfAndDescendantContent
                .OfKind<SwitchBlockCardKind>()
                .OrderBy(c => c.GetValue<int>(Symbols.SlotNumber));
        }
    }
}
