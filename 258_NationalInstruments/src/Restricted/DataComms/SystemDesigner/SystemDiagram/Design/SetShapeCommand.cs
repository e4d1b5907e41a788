/*
 * Provides the dimensions radio group for system-model elements: a group command plus Scalar and
 * 1D Array buttons. Each button's can-execute check marks it checked based on the selected
 * element's data type. The handlers rewrite the DataType symbol of the selected IProcess contents
 * in one transaction. Switching to scalar first saves the current array length in
 * ContextStatesParameter.DimensionLastArraySize, and switching back to array reads that value, so
 * the element returns to the same bounded or unbounded shape. SetArraySizeCommand also calls
 * SetElementShapeToArray directly with the length the user types.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using SystemModel = NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
    internal static class SetShapeCommand
    {
        public static readonly ICommandEx GroupCommand;
        public static readonly ICommandEx ScalarShapeCommand;
        public static readonly ICommandEx ArrayShapeCommand;


        static SetShapeCommand()
        {
            // The group has no execute handler; it only decides whether the radio buttons are
            // shown, hiding them when the content's data type is a typedef.
            GroupCommand = new ShellSelectionRelayCommand(null, CanHandleShape)
            {
                LabelTitle = LocalizedStrings.DimensionsCommandLabel,
                UIType = "radioGroup",
                UniqueId = "NI.ArrayCommands:SetShapeCommand"
            };
            ScalarShapeCommand = new ShellSelectionRelayCommand(OnSetScalarShape, CanSetScalarShape)
            {
                LabelTitle = SystemDiagramConstants.ScalarLabel,
                UniqueId = "NI.ArrayCommands:SetScalarShapeCommand",
                UIType = "radioButton"
            };
            ArrayShapeCommand = new ShellSelectionRelayCommand(OnSetArrayShape, CanSetArrayShape)
            {
                LabelTitle = SystemDiagramConstants.Array1DLabel,
                UniqueId = "NI.ArrayCommands:Set1DArrayShapeCommand",
                UIType = "radioButton"
            };
        }

        private static bool CanHandleShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ValriTor dataType = DataCommsResourceCommands.GetSystemContentDataType(DataCommsResourceCommands.GetSelectionModelContent(selection));
            bool shown = !dataType.IsTypedef();
            parameter.Visible = shown;
            return shown;
        }

        private static bool CanSetScalarShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ValriTor dataType = DataCommsResourceCommands.GetElementDataType(selection);
            // Checked and enabled states are separate: an unset type is neither checked nor
            // enabled, while an array type leaves Scalar enabled but unchecked so it can be
            // chosen.
            parameter.SetChecked(!dataType.IsUnset() && !dataType.IsArray());
            return !dataType.IsUnset() && DataCommsResourceCommands.IsElementSectionEnabled(selection);
        }

        private static void OnSetScalarShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var parm = (ContextStatesParameter)parameter.Parameter;
            ValriTor dataType = DataCommsResourceCommands.GetElementDataType(selection);

            // remember the array size selected when in array mode, so it can be used again if the user selects array mode again.
            if (parm != null && dataType.IsArray())
            {
                // For an array this yields the fixed length, or 0 for an unbounded array, so a
                // later switch back to array recreates an unbounded one.
                uint dims = SetArraySizeCommand.GetElementArraySize(dataType);
                if (dims != UInt32.MaxValue)
                {
                    parm.DimensionLastArraySize = dims;
                }
            }

            SetElementShapeToScalar(selection);
        }

        private static bool SetElementShapeToScalar(IEnumerable<IViewModel> selection)
        {
            // Only IProcess contents are changed and other selected items are ignored; with no
            // process, nothing happens and false is returned.
            var processes = selection.GetSelectedSystemModelContents().OfType<IProcess>().ToList();
            if (!processes.Any())
            {
                return false;
            }

            // The facade of the first process is used for the whole batch, so all changes land in
            // its transaction.
            var facade = processes.First().FindSystemModelFacade();
            var dtSymbol = NationalInstruments.SystemModel.Symbols.DataType;
            var elementsToChange = new List<Tuple<IProcess, ValriTor>>();

            foreach (var element in processes)
            {
                ValriTor dataType = element.GetValue(dtSymbol);
                // Non-array elements are already scalar and are left out, so the transaction only
                // holds real changes.
                if (dataType.IsArray())
                {
                    dataType = dataType.GetElementType();
                    elementsToChange.Add(Tuple.Create(element, dataType));
                }
            }

            // Reports whether any element changed; no transaction is opened when nothing needs to
            // change.
            bool result = elementsToChange.Any();

            if (result)
            {
                using (var transaction = facade.TransactionManager.BeginTransaction("Update shape"))
                {
                    foreach (var item in elementsToChange)
                    {
                        var process = item.Item1;
                        var dataType = item.Item2;
                        facade.SetValue(process, dtSymbol, dataType);
                    }
                    transaction.Commit();
                }
            }

            return result;
        }

        private static bool CanSetArrayShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ValriTor dataType = DataCommsResourceCommands.GetElementDataType(selection);
            parameter.SetChecked(!dataType.IsUnset() && dataType.IsArray());
            return !dataType.IsUnset() && DataCommsResourceCommands.IsElementSectionEnabled(selection);
        }

        private static void OnSetArrayShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            uint arraySize = ((ContextStatesParameter)parameter.Parameter).DimensionLastArraySize;
            // Refreshes only when a shape changed, so command states such as the checked radio
            // buttons are recomputed.
            if (SetElementShapeToArray(selection, arraySize) && site != null)
            {
                site.RefreshCommandContent(RefreshCommandOption.Default);
            }
        }

        // The actual value being set to the arraySize parameter is the array number that is next to the array shape radio button;
        // if arraySize is UInt32.MaxValue, it implies that the array number setting is invalid, and the array shape will be set to 1D unbounded.
        internal static bool SetElementShapeToArray(IEnumerable<IViewModel> selection, uint arraySize)
        {
            var processes = selection.GetSelectedSystemModelContents().OfType<IProcess>().ToList();
            if (!processes.Any())
            {
                return false;
            }

            var dtSymbol = NationalInstruments.SystemModel.Symbols.DataType;
            var elementsToChange = new List<Tuple<IProcess, ValriTor>>();

            foreach (var element in processes)
            {
                // This flag is true only for arraySize 0, the value that requests an unbounded
                // array.
                bool allocateFixedSizeArray = arraySize == 0;
                ValriTor dataType = element.GetValue(dtSymbol);
                // Skips elements already in the requested shape. Example: a fixed array of length
                // 8 with arraySize 8 is skipped, as is an unbounded array with arraySize 0. A
                // fixed array of length 8 with arraySize 5 or 0 is rebuilt.
                if (dataType.IsArray() && !(dataType.IsFixedSizeArray() == allocateFixedSizeArray) &&
                    !(dataType.IsFixedSizeArray() && arraySize != dataType.GetOneDimFixedSize()))
                {
                    continue;
                }

                // An existing array is unwrapped to its element type first, so the new shape
                // replaces the old one instead of nesting arrays.
                if (dataType.IsArray())
                {
                    dataType = dataType.GetElementType();
                }

                // Any other size, such as 5, makes a fixed-size array of that length; 0 and
                // UInt32.MaxValue both make an unbounded 1D array.
                if (!allocateFixedSizeArray && arraySize != uint.MaxValue)
                {
                    dataType = dataType.MakeFixedSizeArray(arraySize);
                }
                else
                {
                    dataType = dataType.MakeArray();
                }

                elementsToChange.Add(Tuple.Create(element, dataType));
            }

            bool result = elementsToChange.Any();

            if (result)
            {
                using (var transaction = processes.First().FindSystemModelFacade().TransactionManager.BeginTransaction("Update shape"))
                {
                    foreach (var item in elementsToChange)
                    {
                        var process = item.Item1;
                        var dataType = item.Item2;
                        process.SetValue(dtSymbol, dataType);
                    }
                    transaction.Commit();
                }
            }

            // OnSetArrayShape uses a true result to refresh command content.
            return result;
        }
    }
}
