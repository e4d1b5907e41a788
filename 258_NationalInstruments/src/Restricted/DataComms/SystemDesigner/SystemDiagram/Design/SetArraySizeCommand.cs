/*
 * Provides the text-box command that shows and edits the fixed length of a one-dimensional array
 * element. CanSetArraySize derives the length from the selected element's data type through
 * GetElementArraySize, which returns InvalidArraySize for non-arrays and 0 for unbounded arrays.
 * The box is shown for any array but enabled only for fixed-size ones. OnSetArraySize passes the
 * typed value to SetShapeCommand.SetElementShapeToArray and saves it in the context state, so a
 * later switch back to array shape reuses it.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Shell;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
    internal static class SetArraySizeCommand
    {
        public static readonly ICommandEx Command;

        /// <summary>
        /// All bits are set, so this equals UInt32.MaxValue; SetShapeCommand compares against that
        /// constant directly, so the two must stay the same value.
        /// </summary>
        internal const uint InvalidArraySize = unchecked((uint)-1);

        static SetArraySizeCommand()
        {
            Command = new ShellSelectionRelayCommand(OnSetArraySize, CanSetArraySize)
            {
                LabelTitle = SystemDiagramConstants.ArraySizeLabel,
                UniqueId = DataCommsCommandHelper.FormatUniqueId(nameof(SetArraySizeCommand), "Command"),
                UIType = "textBox"
            };
        }

        private static bool CanSetArraySize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            uint arraySize = GetElementArraySize(DataCommsResourceCommands.GetElementDataType(selection));
            bool arraySizeSet = arraySize != InvalidArraySize;

            parameter.Visible = arraySizeSet;
            if (arraySizeSet)
            {
                ValueCommandParameter.SetValue(parameter, arraySize);
            }
            // Example: an unbounded array gives 0, so the box is visible and shows 0 but stays
            // disabled.
            return arraySize != 0 && arraySizeSet &&
                   DataCommsResourceCommands.IsElementSectionEnabled(selection);
        }

        private static void OnSetArraySize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IValueCommandParameter valueParameter = parameter as IValueCommandParameter;
            // A missing value parameter maps to InvalidArraySize, which the check below turns into
            // a no-op.
            uint arraySize = valueParameter == null ? InvalidArraySize : (uint)valueParameter.Value;

            if (arraySize != InvalidArraySize)
            {
                SetShapeCommand.SetElementShapeToArray(selection, arraySize);
                // remember the array size set by the user, so it can be used for next array mode selection
                ((ContextStatesParameter)parameter.Parameter).DimensionLastArraySize = arraySize;
            }
        }

        // Returns InvalidArraySize if not an array
        internal static uint GetElementArraySize(ValriTor dataType)
        {
            if (!dataType.IsArray())
            {
                return InvalidArraySize;
            }

            if (!dataType.IsFixedSizeArray())
            {
                return 0;
            }

            return dataType.GetOneDimFixedSize();
        }
    }
}
