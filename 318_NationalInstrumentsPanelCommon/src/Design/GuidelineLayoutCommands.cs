using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part of this generation; the VI panel's (351, 381) and the web panels' (219, 235)
    // configuration pane content names these groups in this namespace): the groups of a panel's tab in the configuration
    // pane, and the unique id prefix of the panel window commands grouped in them; and the content that 351's type
    // definition control and 381's mixed panel selection add for controls on a resizable panel: which of the panel's
    // guidelines each side of the selected controls attaches to (405's VisualModel side guidelines).

    /// <summary>
    /// The configuration pane groups of a panel's canvas and layout.
    /// </summary>
    public static class GuidelineLayoutCommands
    {
        /// <summary>The prefix of the unique ids of the panel layout and window commands.</summary>
        public const string CommandsUniqueIdPrefix = "NI.GuidelineLayoutCommands:";

        /// <summary>The group of a panel's canvas settings (its background).</summary>
        public static readonly ICommandEx CanvasGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GuidelineLayoutCommands_CanvasGroupCommandLabel,
            UniqueId = CommandsUniqueIdPrefix + "CanvasGroupCommand"
        };

        /// <summary>The group of a panel's layout settings (its controls' tab order).</summary>
        public static readonly ICommandEx PanelLayoutGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GuidelineLayoutCommands_PanelLayoutGroupCommandLabel,
            UniqueId = CommandsUniqueIdPrefix + "PanelLayoutGroupCommand"
        };

        /// <summary>The group of a panel's canvas size settings.</summary>
        public static readonly ICommandEx CanvasSizeGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GuidelineLayoutCommands_CanvasSizeGroupCommandLabel,
            UniqueId = CommandsUniqueIdPrefix + "CanvasSizeGroupCommand"
        };

        /// <summary>Attaches the left side of the selected controls to one of their resizable panel's guidelines.</summary>
        public static readonly ICommandEx LeftGuidelineCommand = CreateSideGuidelineCommand("Left", true, VisualModel.GetLeftGuideline, VisualModel.SetLeftGuideline);

        /// <summary>Attaches the top side of the selected controls to one of their resizable panel's guidelines.</summary>
        public static readonly ICommandEx TopGuidelineCommand = CreateSideGuidelineCommand("Top", false, VisualModel.GetTopGuideline, VisualModel.SetTopGuideline);

        /// <summary>Attaches the right side of the selected controls to one of their resizable panel's guidelines.</summary>
        public static readonly ICommandEx RightGuidelineCommand = CreateSideGuidelineCommand("Right", true, VisualModel.GetRightGuideline, VisualModel.SetRightGuideline);

        /// <summary>Attaches the bottom side of the selected controls to one of their resizable panel's guidelines.</summary>
        public static readonly ICommandEx BottomGuidelineCommand = CreateSideGuidelineCommand("Bottom", false, VisualModel.GetBottomGuideline, VisualModel.SetBottomGuideline);

        /// <summary>
        /// Adds, when every selected control stands on a resizable guideline panel, the guideline each of their sides
        /// attaches to, as a choice among the panel's guidelines of that side's axis or none.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public static void AddResizablePanelControlConfigurationContent(ICommandPresentationContext context)
        {
            if (GetResizablePanel(context.Selection) == null)
            {
                return;
            }
            foreach (var command in new[] { LeftGuidelineCommand, TopGuidelineCommand, RightGuidelineCommand, BottomGuidelineCommand })
            {
                context.Add(new ShellCommandInstance(command, new ChoiceCommandParameter()), GalleryFactory.ForConfigurationPane);
            }
        }

        /// <summary>Gets the resizable guideline panel that holds every selected control, or null.</summary>
        private static GuidelinePanelModel GetResizablePanel(IEnumerable<IViewModel> selection)
        {
            var owners = (selection ?? Enumerable.Empty<IViewModel>()).Select(viewModel => (viewModel?.Model as VisualModel)?.Owner).Distinct().ToList();
            return owners.Count == 1 && owners[0] is GuidelinePanelModel panel && panel.ResizablePanel ? panel : null;
        }

        private static ICommandEx CreateSideGuidelineCommand(string side, bool isHorizontal, Func<VisualModel, string> getGuideline, Action<VisualModel, string> setGuideline)
        {
            return new ShellSelectionRelayCommand(
                (parameter, selection, host, site) =>
                {
                    var id = ChoiceCommandParameter.GetChosen(parameter) as string;
                    var panel = GetResizablePanel(selection);
                    selection.GetSelectedModels<VisualModel>().TransactOnElements("Attach " + side.ToLowerInvariant() + " side to guideline", model =>
                    {
                        // The guidelines' lists of attached controls follow, as the control panel's replacement keeps them.
                        panel?.GetGuideline(getGuideline(model), isHorizontal)?.RemoveAttachedControl(model);
                        setGuideline(model, id);
                        panel?.GetGuideline(id, isHorizontal)?.AddAttachedControl(model);
                    });
                },
                (parameter, selection, host, site) =>
                {
                    var panel = GetResizablePanel(selection);
                    if (panel == null)
                    {
                        return false;
                    }
                    var choiceParameter = parameter as ChoiceCommandParameter;
                    if (choiceParameter != null)
                    {
                        var guidelines = isHorizontal ? panel.HorizontalGuidelines : panel.VerticalGuidelines;
                        choiceParameter.Choices = new[] { new ChoiceCommandParameterChoice(string.Empty, "None") }
                            .Concat(guidelines.Select(guideline => new ChoiceCommandParameterChoice(guideline.Id, guideline.Id))).ToArray();
                        var attached = selection.GetSelectedModels<VisualModel>().Select(getGuideline).Distinct().ToList();
                        if (attached.Count == 1)
                        {
                            choiceParameter.Chosen = attached[0];
                        }
                    }
                    return true;
                })
            {
                LabelTitle = side + " Guideline",
                UniqueId = CommandsUniqueIdPrefix + side + "GuidelineCommand"
            };
        }
    }
}
