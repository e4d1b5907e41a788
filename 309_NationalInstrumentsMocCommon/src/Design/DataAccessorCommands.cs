/*
 * Sets up three data type commands for data accessor editors. Each is built around a predicate
 * that decides whether the command is offered and, when it receives a DataTypeCommandParameter,
 * sets which type choices the picker shows. The general command is withheld from selections fed by
 * a type definition and offers fixed point. The enum and ring variants return true in every path
 * and limit numeric choices to fixed lists of SolvaNia entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.MocCommon.Design
{
    public static class DataAccessorCommands
    {
        public static readonly DataTypeCommand DataAccessorDataTypeCommand = new DataTypeCommand(CanSetDataAccessorDataType)
        {
            LabelTitle = LocalizedStrings.DataAccessorCommands_DataType,
            UniqueId = "NI.VIDiagramNodeCommands:DataAccessorDataTypeCommand"
        };

        private static bool CanSetDataAccessorDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Items that are not element view models count as not connected, so only elements can
            // block the command.
            Func<IViewModel, bool> isInTerminal = selectedItem =>
            {
                if (!(selectedItem is IElementViewModel elementVM))
                    return false;

                return elementVM.Element.IsConnectedToTypeDefinition();
            };

            // Do not offer commands when the accessor is fed by a type definition
            if (selection.ToList().Any(isInTerminal)) return false;

            DataTypeCommandParameter dataParameter = parameter as DataTypeCommandParameter;
            // Without a DataTypeCommandParameter there is nothing to configure, so only the type
            // definition check above decides availability.
            if (dataParameter == null) return true;

            // Narrows the selection the command acts on to data accessor editors, ignoring any
            // other selected view models.
            dataParameter.SelectionFilter = vm => vm is DataAccessorEditor;
            dataParameter.ShowFixedPoint = true;
            // Auto is offered if at least one selected accessor writes and has a non-array type.
            // For example, a selection holding only a read accessor or only an array-typed write
            // accessor gets no Auto option.
            dataParameter.ShowAuto = selection.OfType<DataAccessorEditor>().Any(accessor => accessor.IsWrite && !accessor.DataType.IsArray());
            dataParameter.AutoToolTipText = LocalizedStrings.DataAccessorCommands_AdaptToWired_ToolTip;
            dataParameter.ShowOtherTypes = false;
            return true;
        }

        public static readonly DataTypeCommand EnumDataAccessorDataTypeCommand = new DataTypeCommand(CanSetEnumDataAccessorDataType);

        private static bool CanSetEnumDataAccessorDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DataTypeCommandParameter dataParameter = parameter as DataTypeCommandParameter;
            if (dataParameter != null)
            {
                dataParameter.AutoToolTipText = LocalizedStrings.DataAccessorCommands_AdaptToWired_ToolTip;
                dataParameter.SelectionFilter = vm => vm is DataAccessorEditor;
                // Auto here needs a write accessor whose bound control element implements
                // IAdaptToType. The Model is cast directly to DataAccessor before that check.
                dataParameter.ShowAuto = selection.OfType<DataAccessorEditor>().Any(accessor => accessor.IsWrite && ((DataAccessor)accessor.Model).ItemBindingControlElement is IAdaptToType);
                dataParameter.ShowFixedPoint = false;
                dataParameter.ShowNumericTypes = true;
                // Enum accessors are offered only the three unsigned widths UInt8, UInt16 and
                // UInt32, with fixed point hidden.
                dataParameter.CustomNumericTypes = new List<ValriTor>
                {
                    SolvaNia.UInt8,
                    SolvaNia.UInt16,
                    SolvaNia.UInt32
                };
            }

            return true;
        }

        public static readonly DataTypeCommand RingDataAccessorDataTypeCommand = new DataTypeCommand(CanSetRingDataAccessorDataType);

        private static bool CanSetRingDataAccessorDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DataTypeCommandParameter dataParameter = parameter as DataTypeCommandParameter;
            if (dataParameter != null)
            {
                dataParameter.AutoToolTipText = LocalizedStrings.DataAccessorCommands_AdaptToWired_ToolTip;
                dataParameter.SelectionFilter = vm => vm is DataAccessorEditor;
                // Unlike the enum and general commands, any write accessor enables Auto, with no
                // check on its type or bound control.
                dataParameter.ShowAuto = selection.OfType<DataAccessorEditor>().Any(accessor => accessor.IsWrite);
                dataParameter.ShowFixedPoint = false;
                dataParameter.ShowNumericTypes = true;
                // Ring accessors get a wider list than enums: all eight integer widths plus Double
                // and Single.
                dataParameter.CustomNumericTypes = new List<ValriTor>
                {
                    SolvaNia.UInt64,
                    SolvaNia.UInt32,
                    SolvaNia.UInt16,
                    SolvaNia.UInt8,
                    SolvaNia.Int64,
                    SolvaNia.Int32,
                    SolvaNia.Int16,
                    SolvaNia.Int8,
                    SolvaNia.Double,
                    SolvaNia.Single
                };
            }

            // Availability does not depend on the selection here, unlike the general command's
            // type definition check.
            return true;
        }
    }
}
