using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part; 318's string table holds its ArrayViewerCommands_* names): the layout commands of an
    // array's configuration pane, on the selected arrays' view models (IArrayViewerViewModel: 309's array constant and the
    // array control's view model). 309's ArrayConstantViewModel adds them.
    /// <summary>
    /// The commands that set how an array shows its elements: its orientation, visible rows and columns and the width of
    /// its index editor, and the section that shows its dimensions.
    /// </summary>
    public static class ArrayViewerCommands
    {
        /// <summary>The choices of <see cref="SetOrientationTypeCommand"/>.</summary>
        private static readonly ICommandParameter OrientationCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
            {
                new ChoiceCommandParameterChoice(SMOrientation.Horizontal, null, LocalizedStrings.ArrayViewerCommand_HorizontalOrientationCommandParameterName),
                new ChoiceCommandParameterChoice(SMOrientation.Vertical, null, LocalizedStrings.ArrayViewerCommand_VerticalOrientationCommandParameterName),
            },
        };

        /// <summary>Sets the orientation of the selected arrays (a choice of horizontal or vertical).</summary>
        public static readonly ICommandEx SetOrientationTypeCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(
                (parameter, selection, host, site) => SetValue(selection, "Set array orientation", array => array.Orientation = (SMOrientation)((ChoiceCommandParameter)parameter).Chosen),
                (parameter, selection, host, site) => CanSetValue(selection, array => ((ChoiceCommandParameter)parameter).Chosen = array.Orientation))
            {
                LabelTitle = LocalizedStrings.ArrayViewerCommand_OrientationCommand,
                UniqueId = "NI.ArrayViewerCommands:SetOrientationTypeCommand"
            },
            OrientationCommandParameter);

        /// <summary>Sets how many rows the selected arrays show.</summary>
        public static readonly ICommandEx VisibleRowsCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetValue(selection, "Set visible rows", array => array.VisibleRows = GetInt32(parameter)),
            (parameter, selection, host, site) => CanSetValue(selection, array => ValueCommandParameter.SetValue(parameter, array.VisibleRows)))
        {
            LabelTitle = LocalizedStrings.ArrayViewerCommands_Rows,
            UniqueId = "NI.ArrayViewerCommands:VisibleRowsCommand"
        };

        /// <summary>Sets how many columns the selected arrays show.</summary>
        public static readonly ICommandEx VisibleColumnsCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetValue(selection, "Set visible columns", array => array.VisibleColumns = GetInt32(parameter)),
            (parameter, selection, host, site) => CanSetValue(selection, array => ValueCommandParameter.SetValue(parameter, array.VisibleColumns)))
        {
            LabelTitle = LocalizedStrings.ArrayViewerCommands_Columns,
            UniqueId = "NI.ArrayViewerCommands:VisibleColumnsCommand"
        };

        /// <summary>Sets the width of the selected arrays' index editor.</summary>
        public static readonly ICommandEx SetArrayIndexEditorWidthCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetValue(selection, "Set index editor width",
                array => array.IndexEditorWidth = Convert.ToDouble(ValueCommandParameter.GetValue(parameter), CultureInfo.InvariantCulture)),
            (parameter, selection, host, site) => CanSetValue(selection, array => ValueCommandParameter.SetValue(parameter, array.IndexEditorWidth)))
        {
            LabelTitle = LocalizedStrings.ArrayViewerCommands_IndexEditorWidth,
            UniqueId = "NI.ArrayViewerCommands:SetArrayIndexEditorWidthCommand"
        };

        /// <summary>
        /// The entry of an array's size type (fixed or variable size). The array control of this generation keeps no fixed
        /// size in its model, so no pane adds it; the HTML array takes it out of its pane.
        /// </summary>
        public static readonly ICommandEx SetArraySizeTypeCommand = new ShellRelayCommand
        {
            UniqueId = "NI.ArrayViewerCommands:SetArraySizeTypeCommand"
        };

        /// <summary>
        /// The entry of a fixed-size array's number of elements (238's data initialization offers it for array data). As
        /// with <see cref="SetArraySizeTypeCommand"/>, the array of this generation keeps no fixed size in its model.
        /// </summary>
        public static readonly ICommandEx SetArrayElementsCommand = new ShellRelayCommand
        {
            UniqueId = "NI.ArrayViewerCommands:SetArrayElementsCommand"
        };

        /// <summary>The group of the dimensions and size section.</summary>
        public static readonly ICommandEx DimensionsAndSizeGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ArrayViewerCommands_DimensionsAndSizeCommandName,
            UniqueId = "NI.ArrayViewerCommands:DimensionsAndSizeGroupCommand"
        };

        /// <summary>Shows the number of dimensions of the selected array (the array's data type sets it).</summary>
        public static readonly ICommandEx DimensionsCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => { },
            (parameter, selection, host, site) => CanSetValue(selection, array => ValueCommandParameter.SetValue(parameter, array.ArrayRank)))
        {
            LabelTitle = LocalizedStrings.ArrayViewerCommands_Dimensions,
            UniqueId = "NI.ArrayViewerCommands:DimensionsCommand"
        };

        /// <summary>
        /// Adds the section that shows the dimensions of the selected array.
        /// </summary>
        /// <param name="context">The configuration pane's context.</param>
        public static void AddDimensionsAndSizeSection(ICommandPresentationContext context)
        {
            using (context.AddGroup(DimensionsAndSizeGroupCommand))
            {
                context.Add(DimensionsCommand, new TextBoxFactory { IsReadOnly = true });
            }
        }

        private static int GetInt32(ICommandParameter parameter)
        {
            return Convert.ToInt32(ValueCommandParameter.GetValue(parameter), CultureInfo.InvariantCulture);
        }

        private static bool CanSetValue(IEnumerable<IViewModel> selection, Action<IArrayViewerViewModel> showValue)
        {
            var arrays = (selection ?? Enumerable.Empty<IViewModel>()).OfType<IArrayViewerViewModel>().ToList();
            if (arrays.Count == 0)
            {
                return false;
            }
            // The editor shows the first selected array's value.
            showValue(arrays[0]);
            return true;
        }

        private static void SetValue(IEnumerable<IViewModel> selection, string transactionName, Action<IArrayViewerViewModel> setValue)
        {
            var arrays = (selection ?? Enumerable.Empty<IViewModel>()).OfType<IArrayViewerViewModel>().ToList();
            var transactionManager = arrays.OfType<IViewModel>().Select(viewModel => (viewModel.Model as Element)?.TransactionManager).FirstOrDefault(manager => manager != null);
            if (transactionManager == null)
            {
                return;
            }
            using (var transaction = transactionManager.BeginTransaction(transactionName, TransactionPurpose.User))
            {
                arrays.ForEach(setValue);
                transaction.Commit();
            }
        }
    }
}
