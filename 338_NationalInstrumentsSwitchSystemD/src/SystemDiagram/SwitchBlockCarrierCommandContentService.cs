/*
 * Builds the configuration-pane commands for a switch block carrier. The pane has an optional list
 * of carriers sharing an analog bus, a troubleshooting entry for content outside a remote system,
 * IVI integration content, and a Behavior section with one row set per slot and Combine All /
 * Separate All buttons. Static command builders get their values from callbacks that receive the
 * selected content or a specific card. The device combo box and both buttons end in
 * MoveCardsAndShowProgress, which starts an asynchronous card move on the shared SwitchBlockSystem
 * and shows its progress without awaiting it. Slots that have no card and are covered by an
 * earlier card are left out, both when the pane is built and in the card group's update callback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemManagement;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
   // This class has commands for configuring carriers of a switch block.
   internal sealed class SwitchBlockCarrierCommandContentService : CommandContentService
   {
      /// <summary>
      /// The domain used for all of the switch block carrier commands.
      /// </summary>
      private const string CommandDomain = "SwitchBlockCarrierCommands";

      #region Command Builders

      /// <summary>
      /// The command builder for the indication of which carriers are sharing a bus.
      /// </summary>
      [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly")]
      public static readonly ICommandEx CarriersOnAnalogBus = new TextCommandBuilder()
         .WithLabelTitle(LocalizedStrings.CarriersOnAnalogBus)
         .WithUniqueId(CommandDomain, "CarriersOnAnalogBus")
         .WithWeight(IdentityCommands.SlotNumber.Weight + 0.005)
         .WithCustomGetValue(GetCarriersOnAnalogBusText)
         .ToCommand();

      /// <summary>
      /// Joins the hardware aliases of the connected carriers with the current culture's list
      /// separator plus a space. For example, two carriers give "A, B" where the separator is a
      /// comma. With no connected carriers the text is empty.
      /// </summary>
      private static string GetCarriersOnAnalogBusText(ISystemModelContent selectedContent)
      {
         var connectedCarriers = SwitchBlockCarrierUtilities.GetConnectedCarriers(selectedContent)
            .Select(DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias);
         return string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), connectedCarriers);
      }

      // These carriers have Expansion bridges on left or right
      private bool HasConnectedCarriers(ISystemModelContent diagramContent)
      {
         // The bridge flags are read from the matching discovery content when there is one, not
         // from the diagram content itself. A bridge on either side is enough to show the
         // analog-bus text.
         var selectedContent = DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(diagramContent);
         return selectedContent.CheckValueIsTrue(SwitchSymbols.HasExpansionBridgeOnLeft)
            || selectedContent.CheckValueIsTrue(SwitchSymbols.HasExpansionBridgeOnRight);
      }
      /// <summary>
      /// The command for the group holding the name and topology of a card.
      /// </summary>
      [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly")]
      public static readonly ICommandEx CardGroup = new ShellSelectionRelayCommand(
         execute: null,
         canExecute: UpdateCardGroup)
      {
         UniqueId = ContextHelpHelper.CreateCommandHelpId(CommandDomain, "CardGroup"),
         MultipleSelectionBehavior = MultipleSelectionSupport.Enabled,
      };

      /// <summary>
      /// The parameter holds the slot number as an int, set through CardGroup.SetParameter(i) when
      /// the pane is built. Only the first selected content is checked, even though multiple
      /// selection is enabled. The group is hidden under the same rule the pane builder uses to
      /// skip a slot: the slot has no card and an earlier card overlaps it.
      /// </summary>
      private static bool UpdateCardGroup(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         NationalInstruments.Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         var content = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
         var slot = (int)parameter.Parameter;
         if (SwitchBlockCarrierUtilities.GetCard(content, slot) == null
            && SwitchBlockCarrierUtilities.PriorCardOverlapsSlot(content, slot))
         {
            parameter.Visible = false;
            return false;
         }
         return true;
      }

      /// <summary>
      /// The command builder for the name of the card.
      /// </summary>
      [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly")]
      public static readonly TextCommandBuilder CardModelNameBuilder = new TextCommandBuilder()
         .WithUniqueId(CommandDomain, "CardModelName")
         .WithCustomGetValue(GetCardModelName)
         .WithDefaultValue(LocalizedStrings.CarrierSlotEmpty)
         .AsDisabledWhen(c => c == null);

      /// <summary>
      /// Binds the shared builder to one card. A null card, which means an empty slot, disables the
      /// command through AsDisabledWhen. The builder also carries CarrierSlotEmpty as its default
      /// value.
      /// </summary>
      internal static ICommandEx BuildCardModelNameCommand(ISystemModelContent card)
         => CardModelNameBuilder.WithSpecificContent(card).ToCommand();

      /// <summary>
      /// A null or empty model name falls back to IdentityCommands.ValueNotAvailable, so the cell
      /// never shows blank for an existing card.
      /// </summary>
      private static string GetCardModelName(ISystemModelContent card)
      {
         string modelName = card.GetModelName();
         if (!string.IsNullOrEmpty(modelName))
         {
            return modelName;
         }
         else
         {
            return IdentityCommands.ValueNotAvailable;
         }
      }

      /// <summary>
      /// The command builder for the topology of the card.
      /// </summary>
      [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly")]
      public static readonly TextCommandBuilder CardTopologyBuilder = new TextCommandBuilder()
         .WithUniqueId(CommandDomain, "CardTopology")
         .WithCustomGetValue(SwitchBlockCardCommandContentService.GetTopologyName)
         .WithDefaultValue(string.Empty);

      /// <summary>
      /// The topology text comes from SwitchBlockCardCommandContentService.GetTopologyName, and the
      /// builder's default value is an empty string.
      /// </summary>
      internal static ICommandEx BuildCardTopologyCommand(ISystemModelContent card)
         => CardTopologyBuilder.WithSpecificContent(card).ToCommand();

      /// <summary>
      /// The command builder for the owned device of the card parent device.
      /// </summary>
      [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly")]
      public static readonly ICommandEx CardOwnedDevice = new ShellSelectionRelayCommand(
         execute: OnChangeDevice,
         canExecute: CanChangeDevice)
      {
         UniqueId = ContextHelpHelper.CreateCommandHelpId(CommandDomain, "CardOwnedDevice"),
         MultipleSelectionBehavior = MultipleSelectionSupport.Enabled,
      };

      /// <summary>
      /// This choice has a null value. When it is chosen, OnChangeDevice's cast yields null, so
      /// null becomes the card's target in the move map. UpdateChangeDeviceChoices offers it only
      /// when the card's parent device holds more than one card.
      /// </summary>
      internal static readonly ChoiceCommandParameterChoice CreateNewDeviceChoice = new ChoiceCommandParameterChoice(
         null,
         null,
         LocalizedStrings.CreateNewSwitchBlockDevice);

      private static void OnChangeDevice(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         NationalInstruments.Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         // First() relies on the SwitchBlockCardModel parameter set by the pane builder;
         // CanChangeDevice hides the command when that parameter is missing. The move map has one
         // entry: from the card in the model's slot to the chosen device.
         var cardModel = parameter.QueryService<SwitchBlockCardModel>().First();
         var carrier = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);

         var newDevice = ChoiceCommandParameter.GetChosen(parameter) as ISystemModelContent;
         var card = SwitchBlockCarrierUtilities.GetCard(carrier, cardModel.Slot);
         var cardMoves = new Dictionary<ISystemModelContent, ISystemModelContent> { [card] = newDevice };
         MoveCardsAndShowProgress(carrier, cardMoves, cardModel.SwitchBlockSystem, host, site);
      }

      private static void MoveCardsAndShowProgress(
         ISystemModelContent carrier,
         IReadOnlyDictionary<ISystemModelContent, ISystemModelContent> cardMoves,
         SwitchBlockSystem switchBlockSystem,
         NationalInstruments.Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         // With exactly one move, the progress text names that card; otherwise it names the
         // carrier. OnChangeDevice always passes one entry, so it shows the card's alias. A
         // combine that yields three moves shows the carrier's alias.
         var contentForProgressText = cardMoves.Count == 1 ? cardMoves.Keys.First() : carrier;
         string aliasForProgressText = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(contentForProgressText);
         // The move task goes to the progress helper, and IgnoreAwait lets the command return at
         // once instead of blocking while cards move.
         var moveDeployment = switchBlockSystem.MoveCardsAsync(carrier, cardMoves, host);
         NationalInstruments.Core.AsyncHelpers.IgnoreAwait(SystemDiagramCommandHelpers.ShowProgressAndResultWithRestartIfNeededAsync(
            contentForProgressText, aliasForProgressText, moveDeployment, site));
      }

      private static bool CanChangeDevice(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         NationalInstruments.Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         // The command is hidden and disabled when the parameter has no card model or the slot has
         // no card, so empty slots show no device box. Otherwise the choices are refreshed on each
         // can-execute check.
         SwitchBlockCardModel cardModel = parameter.QueryService<SwitchBlockCardModel>().FirstOrDefault();
         if (cardModel == null)
         {
            parameter.Visible = false;
            return false;
         }
         var carrier = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
         var card = SwitchBlockCarrierUtilities.GetCard(carrier, cardModel.Slot);
         if (card == null)
         {
            parameter.Visible = false;
            return false;
         }

         UpdateChangeDeviceChoices(parameter, carrier, card);
         return true;
      }

      private static void UpdateChangeDeviceChoices(ICommandParameter parameter, ISystemModelContent carrier, ISystemModelContent card)
      {
         // The choice list is rebuilt only when its current count differs from the number of
         // devices in the carrier. A parameter that is not a ChoiceCommandParameter only gets its
         // chosen value set.
         var allDevices = SwitchBlockCarrierUtilities.GetDevices(carrier).ToList();
         var choiceParameter = parameter as ChoiceCommandParameter;
         if (choiceParameter != null && choiceParameter.Choices.ToSafeEnumerable().Count() != allDevices.Count)
         {
            uint modelNumber;
            // If the card has no model number, the out variable stays 0, and the filter below then
            // keeps only devices whose model number is 0.
            card.TryGetValue(SwitchSymbols.ModelNameNumber, out modelNumber);
            // Each device is resolved to its discovery content and kept only when its model number
            // matches the card's. The devices are ordered by slot number, with a missing slot
            // sorting as 0, and labelled by hardware alias. For example, devices in slots 3 and 1
            // are listed as slot 1, then slot 3.
            var choices = allDevices
               .Select(d => DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(d))
               .Where(d => d.CheckValue(SwitchSymbols.ModelNameNumber, n => n == modelNumber))
               .OrderBy(d =>
               {
                  int slot;
                  return d.TryGetValue(NationalInstruments.SystemModel.Symbols.SlotNumber, out slot) ? slot : 0;
               })
               .Select(d => new ChoiceCommandParameterChoice(d, null, DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(d)));
            // The create-new entry, after a separator, is added only when the card's parent device
            // contains more than one switch block card.
            if (card.Parent.SelfAndDescendantContent.OfKind<SwitchBlockCardKind>().HasMoreThan(1))
            {
               choices = choices.Append(ChoiceCommandParameterChoice.Separator).Append(CreateNewDeviceChoice);
            }
            choiceParameter.Choices = choices.ToList();
         }

         // The chosen value is set to the card's parent on every call, so the combo box shows the
         // device that currently owns the card.
         ChoiceCommandParameter.SetChosen(parameter, card.Parent);
      }

      /// <summary>
      /// The command builder for the Combine All button.
      /// </summary>
      [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly")]
      public static readonly ICommandEx CombineAll
         = new ContentActionCommandBuilder()
            .WithLabelTitle(LocalizedStrings.CombineAll)
            .WithUniqueId(CommandDomain, "CombineAll")
            .WithCommandAction(OnCombineAll)
            .AsDisabledWhen(AreCardsMaximallyCombined)
            .AsDisabledWhenOperationInProgress()
            .ToCommand();

      /// <summary>
      /// Gets the SwitchBlockSystem shared export from the carrier's curator host and asks it for
      /// the moves that combine all cards. It then uses the same progress path as a single device
      /// change.
      /// </summary>
      private static void OnCombineAll(ISystemModelContent carrier, DocumentEditSite site)
      {
         var host = carrier.Curator.Host;
         var switchBlockSystem = host.GetSharedExportedValue<SwitchBlockSystem>();
         var cardMoves = switchBlockSystem.GetCardMovesToCombineAll(carrier);
         MoveCardsAndShowProgress(carrier, cardMoves, switchBlockSystem, host, site);
      }

      /// <summary>
      /// Disables Combine All when the system reports the cards already maximally combined. The
      /// button is also disabled while an operation is in progress.
      /// </summary>
      private static bool AreCardsMaximallyCombined(ISystemModelContent carrier)
      {
         var switchBlockSystem = carrier.Curator.Host.GetSharedExportedValue<SwitchBlockSystem>();
         return switchBlockSystem.AreCardsMaximallyCombined(carrier);
      }

      /// <summary>
      /// The command builder for the Separate All button.
      /// </summary>
      [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly")]
      public static readonly ICommandEx SeparateAll
         = new ContentActionCommandBuilder()
            .WithLabelTitle(LocalizedStrings.SeparateAll)
            .WithUniqueId(CommandDomain, "SeparateAll")
            .WithCommandAction(OnSeparateAll)
            .AsDisabledWhen(AreCardsMaximallySeparated)
            .AsDisabledWhenOperationInProgress()
            .ToCommand();

      /// <summary>
      /// Mirrors OnCombineAll, but the move map comes from GetCardMovesToSeparateAll.
      /// </summary>
      private static void OnSeparateAll(ISystemModelContent carrier, DocumentEditSite site)
      {
         var host = carrier.Curator.Host;
         var switchBlockSystem = host.GetSharedExportedValue<SwitchBlockSystem>();
         var cardMoves = switchBlockSystem.GetCardMovesToSeparateAll(carrier);
         MoveCardsAndShowProgress(carrier, cardMoves, switchBlockSystem, host, site);
      }

      /// <summary>
      /// Disables Separate All when the system reports the cards already maximally separated.
      /// </summary>
      private static bool AreCardsMaximallySeparated(ISystemModelContent carrier)
      {
         var switchBlockSystem = carrier.Curator.Host.GetSharedExportedValue<SwitchBlockSystem>();
         return switchBlockSystem.AreCardsMaximallySeparated(carrier);
      }

      /// <summary>
      /// The command builder for the slot number.
      /// </summary>
      [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly")]
      public static readonly TextCommandBuilder SlotNumberCommandBuilder = new TextCommandBuilder()
         .WithUniqueId(CommandDomain, "CardSlotNumber")
         .WithCustomGetValue(GetSlotNumberText);

      /// <summary>
      /// The default text is formatted from the loop's slot index and gives an empty slot a label.
      /// When there is a card, GetSlotNumberText formats the card's own slot text instead.
      /// </summary>
      internal static ICommandEx BuildSlotNumberCommand(ISystemModelContent card, int slot) =>
         SlotNumberCommandBuilder
            .WithDefaultValue(string.Format(
               CultureInfo.CurrentCulture,
               LocalizedStrings.CardSlotNumberFormat,
               slot))
            .WithSpecificContent(card)
            .ToCommand();

      /// <summary>
      /// The card's slot text goes through the same CardSlotNumberFormat as the default, so both
      /// cases look alike.
      /// </summary>
      private static string GetSlotNumberText(ISystemModelContent card)
      {
         var slotValue = card.GetSlotNumberText();
         return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CardSlotNumberFormat, slotValue);
      }
      #endregion

      #region Choice Commands
      /// <summary>
      /// Gets command factory for static text command pasing in LabelKind to none.
      /// </summary>
      private static readonly Lazy<StaticTextFactory> _slotTextFactory = new Lazy<StaticTextFactory>(() => new StaticTextFactory()
      {
         CreateLabel = false,
         FontWeight = FontWeights.Bold,
      });

      /// <summary>
      /// No label static text command factory.
      /// </summary>
      private static readonly Lazy<StaticTextFactory> _noLabelStaticTextFactory = new Lazy<StaticTextFactory>(() =>
          new StaticTextFactory { CreateLabel = false });

      /// <summary>
      /// Gets command factory for choice command combo box factory passing in LabelKind to none.
      /// </summary>
      private static readonly Lazy<ChoiceComboBoxFactory> _noLabelComboBoxFactory = new Lazy<ChoiceComboBoxFactory>(() =>
          new ChoiceComboBoxFactory
          {
             CreateLabel = false
          });

      /// <summary>
      /// Two columns command factory.
      /// </summary>
      private static readonly Lazy<GridLayoutFactory> _twoColumnFactory = new Lazy<GridLayoutFactory>(() =>
      {
         // The two star columns split the width 1:2; for example, 300 pixels gives 100 to the
         // first column and 200 to the second. Model name and topology sit side by side in one
         // auto-height row.
         var layoutFactory = new GridLayoutFactory();
         layoutFactory.ColumnDefinitions = new ColumnDefinition[]
         {
               new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
               new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) }
         };
         layoutFactory.RowDefinitions = new RowDefinition[] { new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) } };
         return layoutFactory;
      });
      #endregion

      /// <summary>
      /// Aggregates all of the commands for configuring carriers and puts them under an expander.
      /// </summary>
      /// <param name="context">Command aggregator.</param>
      /// <param name="content">Switch diagram content.</param>
      protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
      {
         // The base content is added first. All carrier content goes inside the configuration-pane
         // scope, which closes when the using block ends.
         base.CreateConfigurationPaneCommandContentCore(context, content);
         using (context.AddConfigurationPaneContent())
         {
            // Build the text box displaying the remote and virtual carriers on the same bus.
            if (HasConnectedCarriers(content))
            {
               // The connected-carrier text appears only when the content has an expansion bridge
               // on either side.
               using (context.AddGroup(IdentityCommands.Group))
               {
                  context.Add(CarriersOnAnalogBus, StaticTextFactory.ForConfigurationPane);
               }
            }

            // System Troubleshooting section.
            if (!DiscoveryUtilities.IsContentInRemoteSystem(content))
            {
               // The Switch Health Center entry is added only for content that is not in a remote
               // system.
               using (context.AddGroup(TroubleshootingCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
               {
                  context.Add(SwitchCommands.SwitchHealthCenter);
               }
            }

            // Integration section.
            AdvancedCommands.AddIviConfigurationContent(context, content, SwitchCommands.IviConfigurationUniqueId);

            // Behavior section.
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
               // Without ProvidesNumberOfSlots the method returns early, so the Behavior group
               // gets no slot rows and no Combine All or Separate All buttons. The using blocks
               // still close their scopes.
               int slotCount;
               if (!content.TryGetValue(SwitchSymbols.ProvidesNumberOfSlots, out slotCount))
               {
                  return;
               }

               var switchBlockSystem = content.Curator.Host.GetSharedExportedValue<SwitchBlockSystem>();

               // Slots are numbered from 1 to slotCount inclusive. For example, with slotCount 4,
               // an empty slot 2 that PriorCardOverlapsSlot reports as covered by the card in slot
               // 1 is skipped, leaving rows for slots 1, 3 and 4.
               for (int i = 1; i <= slotCount; i++)
               {
                  var card = SwitchBlockCarrierUtilities.GetCard(content, i);
                  if (card == null && SwitchBlockCarrierUtilities.PriorCardOverlapsSlot(content, i))
                  {
                     continue;
                  }

                  context.Add(BuildSlotNumberCommand(card, i), _slotTextFactory.Value);

                  // Every slot reuses the one CardGroup command with a different slot parameter,
                  // and each gets a fresh GUID as its unique id so the groups stay distinct.
                  using (context.AddGroup(CardGroup.SetParameter(i).SetUniqueId(Guid.NewGuid().ToString()), _twoColumnFactory.Value))
                  {
                     context.Add(BuildCardModelNameCommand(card), _noLabelStaticTextFactory.Value);
                     context.Add(BuildCardTopologyCommand(card), _noLabelStaticTextFactory.Value);
                  }

                  // A new SwitchBlockCardModel for slot i becomes the parameter that
                  // CanChangeDevice and OnChangeDevice query to find the card and the
                  // SwitchBlockSystem.
                  context.Add(CardOwnedDevice.SetParameter(new SwitchBlockCardModel(i, switchBlockSystem)), _noLabelComboBoxFactory.Value);
               }

               // The two buttons are added once, after all slot rows, and each gets its own
               // ButtonFactory.
               context.Add(CombineAll, new ButtonFactory());
               context.Add(SeparateAll, new ButtonFactory());
            }
         }
      }
   }
}
