/*
 * Supplies a radio group with True and False buttons that set the boolean initial value of one
 * selected resource. The group and both buttons show only when the resource's data type is
 * boolean, and each button's checked state mirrors the resource's current initial value. Clicking
 * a button writes a constant true or false through the shared initial-value setter.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;

using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
    /// <summary>
    /// Contains the commands used to set a boolean initial value of the selected resource
    /// </summary>
    internal static class ResourceBooleanInitialValueCommand
    {
        /// <summary>
        /// Gets the group command for a bool initial value
        /// </summary>
        public static readonly ICommandEx GroupCommand;

        /// <summary>
        /// Gets the 'True' command for a bool initial value
        /// </summary>
        public static readonly ICommandEx TrueCommand;

        /// <summary>
        /// Gets the 'False' command for a bool initial value
        /// </summary>
        public static readonly ICommandEx FalseCommand;

        static ResourceBooleanInitialValueCommand()
        {
            // The group has no execute handler; its can-execute check only toggles visibility.
            GroupCommand = new ShellSelectionRelayCommand(null, CanHandleBoolean)
            {
                LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_InitialValueDisplayName,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("ResourceBooleanInitialValueCommand"),
                UIType = "radioGroup",
                SupportsMultipleSelection = false
            };

            // Both buttons reuse the group's UniqueId, so all three commands share one help id.
            TrueCommand = new ShellSelectionRelayCommand(HandleTrue, CanHandleTrue)
            {
                LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_TrueValueDisplayName,
                UniqueId = GroupCommand.UniqueId,
                UIType = "radioButton",
                SupportsMultipleSelection = false
            };

            FalseCommand = new ShellSelectionRelayCommand(HandleFalse, CanHandleFalse)
            {
                LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_FalseValueDisplayName,
                UniqueId = GroupCommand.UniqueId,
                UIType = "radioButton",
                SupportsMultipleSelection = false
            };
        }

        /// <summary>
        /// Visibility of the whole group follows whether the selected resource's type is boolean.
        /// </summary>
        private static bool CanHandleBoolean(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var modelContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
            var type = DataCommsResourceCommands.GetSystemContentDataType(modelContent);
            var boolCheck = type.IsBoolean();
            parameter.Visible = boolCheck;

            return boolCheck;
        }

        private static bool CanHandleTrue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanHandle(parameter, selection, b => b != null && b.Value == true);
        }

        private static bool CanHandleFalse(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // An unset (null) initial value checks False, so the two predicates are complementary
            // and exactly one button is checked for a boolean resource.
            return CanHandle(parameter, selection, b => b == null || b.Value == false);
        }

        /// <summary>
        /// Shared check for both buttons: returns whether the resource is boolean and, only then,
        /// sets IsChecked by applying func to the current initial value when the parameter is
        /// checkable.
        /// </summary>
        private static bool CanHandle(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<bool?, bool> func)
        {
            var modelContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
            var type = DataCommsResourceCommands.GetSystemContentDataType(modelContent);
            var boolCheck = type.IsBoolean();
            if (boolCheck)
            {
                var checkableCommandParameter = parameter as ICheckableCommandParameter;
                // A stored value that is not a bool becomes null through the as-cast and so counts
                // as False.
                var boolVal = DataCommsResourceCommands.GetSystemContentInitialValue(modelContent) as bool?;
                if (checkableCommandParameter != null)
                {
                    checkableCommandParameter.IsChecked = func(boolVal);
                }
            }

            // Non-boolean resources return false with IsChecked left untouched.
            return boolCheck;
        }

        private static void HandleTrue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The lambda ignores its argument and always supplies true; HandleFalse does the same
            // with false.
            DataCommsResourceCommands.SetResourceInitialValue(selection, parameter, (commandParameter) => true);
        }

        private static void HandleFalse(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DataCommsResourceCommands.SetResourceInitialValue(selection, parameter, (commandParameter) => false);
        }
    }
}
