/*
 * Shared helpers for the data-comms commands: prefixed command identifiers, reading and writing
 * the data type behind a view model, opening user transactions on its element, and deriving
 * toggled types. GetDataType and SetDataType switch on the same three model kinds (DataAccessor,
 * Literal, IONameControlModel). A command can therefore read a type, transform it and write it
 * back through matching paths, usually between ExecuteUserTransaction and Commit.
 */
using System;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers
{
    internal static class DataCommsCommandHelper
    {
        /// <summary>
        /// Prefix that FormatUniqueId puts in front of every identifier it returns.
        /// </summary>
        public static readonly string DomainName = LocalizationHelpers.NotLocalized("NI.DataComms:");

        public static string FormatUniqueId(string className, string commandName)
        {
            // Passes an empty group, which the three-part overload skips, so the result is
            // DomainName + className + "." + commandName.
            return FormatUniqueId(className, string.Empty, commandName);
        }

        /// <summary>
        /// Joins the non-empty parts with dots and adds a dot only when something already precedes
        /// the part. Example: ("A", "", "B") gives DomainName + "A.B", ("", "G", "B") gives
        /// DomainName + "G.B", and all-empty input gives DomainName alone.
        /// </summary>
        public static string FormatUniqueId(string className, string groupName, string commandName)
        {
            var uniqueId = className;

            if (!string.IsNullOrEmpty(groupName))
            {
                if (!string.IsNullOrEmpty(uniqueId))
                {
                    uniqueId += ".";
                }
                uniqueId += groupName;
            }

            if (!string.IsNullOrEmpty(commandName))
            {
                if (!string.IsNullOrEmpty(uniqueId))
                {
                    uniqueId += ".";
                }
                uniqueId += commandName;
            }

            return DomainName + uniqueId;
        }

        /// <summary>
        /// Gets the reference element type and unwraps array one time so the shape selection
        /// behaves the same for references or non-references.
        /// </summary>
        public static ValriTor GetReferenceElementTypeUsedWithShapeCommand(this ValriTor dataType)
        {
            // Only one array level is removed, and only for a non-typedef array: a typedef array
            // is returned as is, and an array of arrays yields an array.
            var elementType = dataType.GetReferenceElementType();
            if (!elementType.IsTypedef() && elementType.IsArray())
            {
                elementType = elementType.GetElementType();
            }
            return elementType;
        }

        /// <summary>
        /// Gets data type from a data accessor or literal control (operates on views)
        /// </summary>
        public static ValriTor GetDataType(this IViewModel viewModel)
        {
            // A model of any other kind, or a DataAccessor with no data item, yields ValriTor.Unset.
            var model = viewModel.Model;
            var type = ValriTor.Unset;

            if (model is DataAccessor dataAccessor)
            {
                var dataItem = dataAccessor.DataItem;
                if (dataItem != null)
                {
                    type = dataItem.DataType;
                }
            }
            else if (model is Literal literal)
            {
                type = literal.DataType;
            }
            else if (model is IONameControlModel ioNameControl)
            {
                type = ioNameControl.DataType;
            }

            return type;
        }

        /// <summary>
        /// Sets data type on a data accessor or literal control (operates on views)
        /// </summary>
        public static void SetDataType(this IViewModel viewModel,
            ValriTor dataType)
        {
            var model = viewModel.Model;
            // Other model kinds, and a DataAccessor without a data item, are left unchanged, which
            // matches the cases where GetDataType yields Unset.
            if (model is DataAccessor dataAccessor)
            {
                if (dataAccessor.DataItem != null)
                {
                    dataAccessor.DataItem.DataType = dataType;
                }
            }
            else if (model is Literal literal)
            {
                literal.DataType = dataType;
            }
            else if (model is IONameControlModel ioNameControl)
            {
                ioNameControl.DataType = dataType;
            }
        }

        public static ITransactionManager GetTransactionManager(IViewModel viewModel)
        {
            // The cast throws InvalidCastException if the model is not an Element.
            var element = (Element)viewModel.Model;
            return element.TransactionManager;
        }

        public static IActiveTransaction ExecuteUserTransaction(this IViewModel viewModel, string description)
        {
            var element = (Element)viewModel.Model;
            // The caller owns the returned transaction; the commands here wrap it in using and
            // call Commit after SetDataType.
            return element.TransactionManager.BeginTransaction(description, TransactionPurpose.User);
        }

        public static object GetInstanceDataDictionaryProperty(this Literal nameConstant, string propertyName)

        {
            // Takes the first InstanceDataEntryModel component whose Key equals propertyName; when
            // there is no match, null is returned instead of a value.
            var dataEntries = ((Element)nameConstant).Components.OfType<InstanceDataEntryModel>().FirstOrDefault(comp => comp.Key == propertyName);

            return dataEntries?.Value;
        }

        //if interface present in data type remove the interface else if it not present add that interface
        public static ValriTor GetDataTypeWithInterfaceToggleFromViewModel(this IViewModel viewModel,
            Func<ValriTor, bool> isInterface,
            Func<DataCommsTypeBuilderBase,DataCommsTypeBuilderBase> addInterfaceFunction)
        {
            var oldDataType = GetDataType(viewModel);

            var newDataType = oldDataType;
            // When the whole type matches isInterface, the first constraint that also matches is
            // removed. First requires at least one such constraint to exist.
            if (isInterface(oldDataType))
            {
                var oldInterface = oldDataType.GetConstraints().Where(isInterface).First();
                newDataType = oldDataType.GetDataCommsTypeBuilder().RemoveConstraint(oldInterface).CreateType();
            }
            else
            {
                // Otherwise the caller's function adds the interface to a builder seeded with the
                // old type, and a new type is created from that builder.
                newDataType = addInterfaceFunction(oldDataType.GetDataCommsTypeBuilder()).CreateType();
            }
            return newDataType;
        }

    }
}
