/*
 * Holds the fixed choices for generating a field accessor: the field, read or write, dynamic
 * dispatch, error terminals and property exposure. AccessorName builds the accessor's display name
 * from the operation and the field.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    public class TypeDefinitionAccessorCreateOptions
    {
        public enum DataOperation
        {
            Read = 0,
            Write = 1
        }

        public string FieldToAccess { get; }
        public bool MakeDynamicDispatch { get; }
        public DataOperation Operation { get; }
        public bool ExposeAsProperty { get; }
        public bool AddErrorTerminals { get; }
        public string AccessorName
        {
            get
            {
                // Any operation other than Read, including an undefined enum value, selects the
                // write format string.
                string format = Operation == DataOperation.Read ? LocalizedStrings.TypeDefinitionDataAccessorNameFormatString_Read : LocalizedStrings.TypeDefinitionDataAccessorNameFormatString_Write;
                // Characters that are invalid in file names are replaced in the field name before
                // it is formatted with the current culture.
                return string.Format(CultureInfo.CurrentCulture, format, TypeDefinitionHelpers.ReplaceInvalidFileNameCharacters(FieldToAccess));
            }
        }

        /// <summary>
        /// Values are set only here, because every property is get-only.
        /// </summary>
        public TypeDefinitionAccessorCreateOptions(string fieldToAccess, DataOperation operation, bool makeDynamicDispatch, bool addErrorTerminals, bool exposeAsProperty)
        {
            this.FieldToAccess = fieldToAccess;
            this.Operation = operation;
            this.MakeDynamicDispatch = makeDynamicDispatch;
            this.AddErrorTerminals = addErrorTerminals;
            this.ExposeAsProperty = exposeAsProperty;
        }
    }
}
