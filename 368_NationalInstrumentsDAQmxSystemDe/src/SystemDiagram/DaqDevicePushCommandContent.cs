/*
 * Adds an accessory options group, holding a CJC sensor checkbox, to the configuration pane when
 * exactly one DAQmx accessory is selected. Both presentation entry points funnel into AddCommands,
 * which stops on a multi-selection or when the selection resolves to no process.
 * AddCommandsForRightRail then keeps only accessory kinds and adds the checkbox only if the
 * accessory reports a CJC sensor. The can-execute handler copies the stored enabled flag into the
 * checkbox, and the execute handler writes the user's choice back without awaiting the write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// DAQmx Device property page content that appears in the push command area.
    /// </summary>
    [ExportPushCommandContent]
    public class DaqDevicePushCommandContent : PushCommandContent
    {
        #region Commands
        /// <summary>
        /// Has no handlers; it only supplies the title and identity of the group the checkbox sits
        /// in.
        /// </summary>
        internal static readonly ICommandEx AccessoryGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.AccessoryOptions,
            UniqueId = "NI.DAQmx.SystemDesigner.AccessoryGroup"
        };

        /// <summary>
        /// The handlers are static methods, so this field can be initialized before any instance
        /// exists; the checkBox UI type is what makes the parameter a CheckableCommandParameter.
        /// </summary>
        internal static readonly ICommandEx CjcCheckBoxCommand = new ShellSelectionRelayCommand(CjcCheckboxExecuteHandler, CjcCheckboxCanExecuteHandler)
        {
            UIType = "checkBox",
            LabelTitle = LocalizedStrings.CjcCheckbox,
            UniqueId = "NI.DAQmx.SystemDesigner.CjcCheckbox",
            Weight = .5,
        };
        #endregion
        #region Public Methods
        /// <summary>
        /// Creates the presentation for this command when the command specifies that
        /// content is to be presented for the selected object.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            // The base content is created first, and the accessory commands follow it.
            base.CreateCommandContentForElement(context);
            AddCommands(context);
        }

        /// <summary>
        /// Creates the presentation for this command when the command specifies that
        /// content is to be presented for the current selection.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);
            AddCommands(context);
        }

        #endregion
        #region Private Methods
        private static void AddCommands(ICommandPresentationContext context)
        {
            // A zero-item selection also ends here in effect, because FindSingleSelectedContent
            // returns null when nothing is selected and no parameter is given.
            if (context.Selection.Count() > 1)
                return;
            IProcess content = FindSingleSelectedContent(null, context.Selection);
            if (content == null)
                return;
            AddCommandsForRightRail(context, content);
        }

        private static void AddCommandsForRightRail(ICommandPresentationContext context, IProcess process)
        {
            if (!process.IsKind<DAQAccessoryKind>())
            {
                return;
            }

            // The nested using blocks open the pane and then the group, so the checkbox added
            // inside lands in that group, and disposal closes each scope in reverse order.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(AccessoryGroupCommand))
                {
                    // Accessories without a CJC sensor still get the empty group, just without the
                    // checkbox.
                    if (process.CheckValueIsTrue(DAQmxSymbols.AccessoryHasCJCSensor))
                    {
                        context.Add(CjcCheckBoxCommand);
                    }
                }
            }
        }

        private static void CjcCheckboxExecuteHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Each guard below returns silently: no process, content that is not an Element, a
            // non-checkable parameter, or an indeterminate (null) check state leaves the model
            // unchanged.
            IProcess content = FindSingleSelectedContent(parameter.Parameter, selection);
            if (content == null)
                return;
            if (!(content is Element))
                return;
            CheckableCommandParameter cmdParam = parameter as CheckableCommandParameter;
            if (cmdParam == null)
                return;
            if (!cmdParam.IsChecked.HasValue)
                return;
            // The returned task is not awaited, so the handler returns before the value has been
            // stored.
            SystemDiagramCommandHelpers.SetValueOnContentAsync(content, DAQmxSymbols.AccessoryCJCSensorEnabled, cmdParam.IsChecked.Value, site).IgnoreAwait();
        }

        private static bool CjcCheckboxCanExecuteHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (selection.Count() > 1)
            {
                // Multi-selection hides the checkbox as well as disabling it; with no resolvable
                // content it stays disabled but its visibility is left as it was.
                parameter.Visible = false;
                return false;
            }
            IProcess content = FindSingleSelectedContent(parameter.Parameter, selection);
            if (content == null)
                return false;
            parameter.Visible = true;
            if (!(parameter is CheckableCommandParameter))
            {
                return false;
            }
            bool value;
            // The lookup's boolean result is not checked, so the checkbox shows whatever value the
            // call writes out.
            content.TryGetValue(DAQmxSymbols.AccessoryCJCSensorEnabled, out value);
            CheckableCommandParameter.SetChecked(parameter, value);
            return true;
        }

        /// <summary>
        /// Same resolution order as the shared helper in CommandContentServiceUtilities: the
        /// parameter first, then the first selected item's process content.
        /// </summary>
        private static IProcess FindSingleSelectedContent(object commandParameter,
            IEnumerable<IViewModel> selection)
        {
            IProcess contentAsProcess = commandParameter as IProcess;
            if (contentAsProcess != null)
            {
                return contentAsProcess;
            }
            var selected = selection.FirstOrDefault() as IProvideSystemDocumentContent;
            if (selected == null)
            {
                return null;
            }
            contentAsProcess = selected.SystemModelContent as IProcess;
            if (contentAsProcess == null)
            {
                return null;
            }
            return contentAsProcess;
        }
        #endregion
    }
}
