using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;
using System.ComponentModel;
using System.Data;
using NationalInstruments.DynamicProperties;

#pragma warning disable 1591
namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Updater Action to take in order to update a shared library from the specified
    /// file definition and header.
    /// </summary>
    internal class SharedLibraryBuilder
    {
        #region Constructors

        /// <summary>
        /// Function to create the builder that updates a shared library definition, by
        /// importing functions etc.
        /// </summary>
        public SharedLibraryBuilder(Func<string, string> mangleName, string reserveCallback, string unreserveCallback, string abortCallback)
        {
            this._mangleName = mangleName;
            this._abortCallback = abortCallback;
            this._reserveCallback = reserveCallback;
            this._unreserveCallback = unreserveCallback;
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Updates the specified shared library definition with the provided function exports.
        /// </summary>
        /// <param name="sharedLibraryDefinition">The shared library to update.</param>
        /// <param name="filePath">The path to the shared library.</param>
        /// <param name="exports">The function exports in the shared library.</param>
        public void Update(SharedLibraryDefinition sharedLibraryDefinition, string filePath, IEnumerable<FunctionExport> exports)
        {
            // All of the changes below share one transaction, so a single undo reverts the whole
            // import. Leaving without Commit, for example when an export throws, abandons the
            // partial update.
            using (IActiveTransaction transaction = sharedLibraryDefinition.TransactionManager.BeginTransaction(
                "Add shared library entry points",
                TransactionPurpose.User))
            {
                /* Clean Out Library */
                sharedLibraryDefinition.ClearAllEntryPoints();

                /* Update Source File Reference */
                sharedLibraryDefinition.PathType = SharedLibraryPathType.Absolute;
                // The path setter leaves the path null when filePath is empty or holds invalid
                // characters. FullyResolvedPath still stores the raw string.
                sharedLibraryDefinition.PlatformSpecificPathToLibrary = filePath;
                sharedLibraryDefinition.FullyResolvedPath = filePath;

                /* We are using the standard UI item which does not currently
                 * allow user control of the calling convention so we are forcing
                 * the default for this library to Cdecl.  
                 */
                sharedLibraryDefinition.CallingConvention = CallingConvention.Cdecl;

                // These defaults overwrite whatever the library had, so settings chosen by the
                // user are lost on each update.
                sharedLibraryDefinition.ErrorChecking = ErrorCheckingLevel.Default;
                sharedLibraryDefinition.ThreadRequirements = ThreadingRestriction.AnyThread;
                sharedLibraryDefinition.IsReentrant = false;
                sharedLibraryDefinition.IsPathOnDiagram = false;

                // Add some function definitions

                exports.ForEach(export => AddEntryPointToShared(sharedLibraryDefinition, export));
                // Commit runs only after every export has been added successfully.
                transaction.Commit();
            }
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Function to add an entry point to a shared library given a definition exported from parsing the library with the 
        /// name given.
        /// </summary>
        /// <param name="sharedLibraryDefinition">The shared library in which to add the entry point.</param>
        /// <param name="export">The definition of the entry point parsed from the library.</param>
        private void AddEntryPointToShared(SharedLibraryDefinition sharedLibraryDefinition, FunctionExport export)
        {
            // The envoy is resolved back to its entry point so that its properties can be set
            // directly.
            SharedLibraryEntryPoint ep = sharedLibraryDefinition.AddEntryPoint(export.Name).GetEntryPointFromEnvoy();

            // The symbol is the mangled form of the export name, while the entry point keeps the
            // unmangled export name.
            ep.Symbol = this._mangleName(export.Name);
            ep.ExecutionSetting = ExecutionSetting.Default;

            /* Typically we assume the default, while we could theoretically try to discern these from the source as well. */
            ep.AbortCallback = this._abortCallback;
            ep.ReserveCallback = this._reserveCallback;
            ep.UnreserveCallback = this._unreserveCallback;

            /* Add Return */
            string label = string.IsNullOrEmpty(export.ReturnLabel) ? string.Empty : export.ReturnLabel;
            // The return value is added first and flagged true, ahead of any parameters. A missing
            // label becomes an empty string, never null.
            ep.AddParameter(label, GetParameterType(export.ReturnType, ParameterDirection.ReturnValue), true);

            /* Add Parameters */
            foreach (Parameter parameter in export.Parameters)
            {
                // An output parameter maps to InputOutput, never Output, and every other parameter
                // is Input.
                ParameterDirection direction = parameter.IsOutput ? ParameterDirection.InputOutput : ParameterDirection.Input;
                ep.AddParameter(parameter.Name, this.GetParameterType(parameter.DataType, direction), false);
            }
        }

        /// <summary>
        /// Gets the parameter data type that describes the specified type.
        /// </summary>
        /// <param name="type">The type to translate into a parameter data type.</param>
        /// <param name="direction">The direction of the parameter.</param>
        /// <returns>The parameter data type.</returns>
        private ParameterDataType GetParameterType(ValriTor type, ParameterDirection direction)
        {            
            // The checks run in order, so a string is matched before the array and pointer checks
            // are tried.
            if(type.IsString())
            {
                return StringType.Create(ParameterStringType.StringHandle,null,false);
            }
			
            if (type.IsNumeric())
            {
                return NumericType.Create(GetNumericType(type),ParameterNumericPassingMode.Value,false);
            }
			
            if (type.IsArray())
            {
                // An array of strings becomes the ArrayOfStrings typedef passed as handles by
                // value. Any other element type must be numeric, or GetNumericType throws.
                ValriTor elementType = type.GetElementType();
                if(elementType.IsString())
                {
                    return CustomType.Create(new QualifiedName(_arrayOfStringsType.GetTypedefName()),ParameterAdaptToTypeFormat.HandlesByValue,false,false);
                }
                else
                {
                    return ArrayType.Create(GetNumericType(elementType), 
                        (uint)type.GetRank(),ParameterArrayFormat.ArrayHandle,null,false);
                }
            }
			
            if (type.IsPointer())
            {
                // can't call recursively because could have, for example, a void* dereferenced to a void*
                // which is an error below
                return NumericType.Create(GetNumericType(type.GetDereferenceType()), 
                    ParameterNumericPassingMode.PointerToValue,false);
            }

            // An incorrect type falls back to a pointer to Int8 instead of failing the import.
            if (type.IsIncorrect())
            {
                return NumericType.Create(ParameterNumericType.Int8, ParameterNumericPassingMode.PointerToValue, false);
            }

            if (type.IsVoid())
            {
                return VoidType.CreateDefault(ElementCreateInfo.ForNew);
            }
            
            // Any kind not handled above makes the whole Update fail inside its transaction.
            throw new InvalidEnumArgumentException("type", (int)type.GetKind(), typeof (ValriTorKind));
        }

        /// <summary>
        /// Gets the ParameterNumericType for the specified ValriTor numeric type.
        /// </summary>
        /// <param name="type">The type to get the corresponding ParameterNumericType for.</param>
        /// <returns>The ParameterNumericType corresponding to the provided ValriTor.</returns>
        private ParameterNumericType GetNumericType(ValriTor type)
        {
            ValriTorKind kind = type.GetKind();
            switch (kind)
            {
                case ValriTorKind.Int8: return ParameterNumericType.Int8;
                case ValriTorKind.Int16: return ParameterNumericType.Int16;
                case ValriTorKind.Int32: return ParameterNumericType.Int32;
                case ValriTorKind.Int64: return ParameterNumericType.Int64;
                case ValriTorKind.UInt8: return ParameterNumericType.UInt8;
                case ValriTorKind.UInt16: return ParameterNumericType.UInt16;
                case ValriTorKind.UInt32: return ParameterNumericType.UInt32;
                case ValriTorKind.UInt64: return ParameterNumericType.UInt64;
                case ValriTorKind.Single: return ParameterNumericType.Single;
                case ValriTorKind.Double: return ParameterNumericType.Double;
                case ValriTorKind.ComplexSingle: return ParameterNumericType.ComplexSingle;
                case ValriTorKind.ComplexDouble: return ParameterNumericType.ComplexDouble;
                case ValriTorKind.ComplexExtended: return ParameterNumericType.ComplexExtended;
                case ValriTorKind.PointerSizedInt: return ParameterNumericType.PointerSizedInt;
                case ValriTorKind.UnsignedPointerSizedInt: return ParameterNumericType.UnsignedPointerSizedInt;
                // Non-numeric kinds throw here, including a void pointee of a pointer parameter.
                default: throw new InvalidEnumArgumentException("type", (int)type.GetKind(), typeof(ValriTorKind));
            }
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// The typedef name is taken from the ArrayOfStringsTypeName constant, and the static field
        /// is initialized when the class is first used.
        /// </summary>
        private static ValriTor _arrayOfStringsType = SolvaNia.StringArray1D.MakeTypedef(ArrayOfStringsTypeName);

        /// <summary>
        /// This function is used to convert the function's source name into the final object file
        /// representation, for the environment. We store the 'mangled name' in the definition,
        /// it is not recalculated without the source changing so we hardcode the order of host
        /// function to the passed in function.
        /// </summary>
        private readonly Func<string, string> _mangleName;
        #endregion

        #region Constants
            
        /// <summary>
        /// The string used to represent ArrayOfStrings assigned when creating pseudo datatypes
        /// for extern code model definitions. Relevant only for the time when these external
        /// code models will show up in project related links etc.
        /// </summary>
        public const string ArrayOfStringsTypeName = "ArrayOfStrings";

        private readonly string _abortCallback;

        private readonly string _reserveCallback;

        private readonly string _unreserveCallback;

        #endregion
    }
}
