/*
 * Builds a small configuration-pane group that shows an orange warning icon beside wrapped text
 * about GPIB real-time support. AddContentsForGpibRtSupport adds one group with a two-column
 * layout and places an icon command and a text command inside it. None of the three commands has
 * an execute action. Each canExecute callback only fills the command parameter with what is
 * displayed (visibility, image data or text) and returns true, so the items stay enabled whatever
 * the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Gpib.Resources;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// Commands related to GPIB real-time support.
    /// </summary>
    public static class GpibRtSupportCommands
    {
        /// <summary>
        /// Lazy, so the image resource is loaded on first use and the same ImageSource is reused by
        /// every later icon update.
        /// </summary>
        private static readonly Lazy<ImageSource> WarningIcon = new Lazy<ImageSource>(() =>
        {
            return (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/warning_orange_16x16.png");
        });

        // GpibRtSupport -- subgroup

        private static readonly ICommandEx GpibRtSupportSubgroup = new ShellSelectionRelayCommand(execute: null, canExecute: UpdateGpibRtSupportSubgroup)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("DriverDetailsCommands", "GpibRtSupportSubgroup"),
            Weight = 0.01 // Near the end
        };

        /// <summary>
        /// The icon column is sized to its content and the text column takes all remaining width,
        /// with 5 units between them.
        /// </summary>
        private static readonly NColumnLayoutFactory GpibRtSupportLayoutFactory = new NColumnLayoutFactory()
        {
            ColumnDefinitions = new List<ColumnDefinition>()
            {
                new ColumnDefinition()
                { // Icon
                    Width = GridLength.Auto
                },
                new ColumnDefinition()
                { // Rest of the string
                    Width = new GridLength(1.0, GridUnitType.Star)
                },
            },
            ColumnSpacing = 5
        };

        private static readonly ICommandEx GpibRtSupportIcon = new ShellSelectionRelayCommand(execute: null, canExecute: UpdateGpibRtSupportIcon)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("DriverDetailsCommands", "GpibRtSupportIcon"),
            SupportsMultipleSelection = false
        };

        private static readonly ICommandEx GpibRtSupportText = new ShellSelectionRelayCommand(execute: null, canExecute: UpdateGpibRtSupportText)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("IdentityCommands", "GpibRtSupportText"),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Adds GPIB command presentation elements for real-time support warning
        /// </summary>
        /// <param name="context">The current context.</param>
        public static void AddContentsForGpibRtSupport(ICommandPresentationContext context)
        {
            // Items added inside the using block are placed in this group, and disposing the
            // returned scope ends the group.
            using (context.AddGroup(GpibRtSupportSubgroup, GpibRtSupportLayoutFactory))
            {
                // The icon command is rendered by the configuration-pane image factory, which
                // displays the nine-grid data set in UpdateGpibRtSupportIcon.
                context.Add(GpibRtSupportIcon, ImageFactory.ForConfigurationPane);
                // The label is suppressed and wrapping is on, so the warning can span several
                // lines in a narrow pane.
                context.Add(GpibRtSupportText, new StaticTextFactory()
                {
                    CreateLabel = false,
                    TextWrapping = TextWrapping.Wrap
                });
            }
        }

        /// <summary>
        /// Marks the group visible and returns true without looking at the selection, so the
        /// warning group is shown for any selection that reaches it.
        /// </summary>
        private static bool UpdateGpibRtSupportSubgroup(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            parameter.Visible = true;
            return true;
        }

        private static bool UpdateGpibRtSupportIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The warning image is drawn through a stretch nine-grid, which is wrapped in a
            // RenderDataCollection before it is attached to the parameter.
            NineGridData nGridData = NineGridData.CreateStretchNineGrid();
            nGridData.ImageSource = WarningIcon.Value;
            NineGridCommandParameter.SetData(parameter, new RenderDataCollection(nGridData));
            return true;
        }

        private static bool UpdateGpibRtSupportText(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The text is a fixed localized resource rather than anything read from the selection,
            // so it is the same for every selected item.
            TextCommandParameter.SetText(parameter, LocalizedStrings.GpibMessage_RtSupportWarning);
            return true;
        }

    }
}
