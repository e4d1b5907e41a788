/*
 * Lowers shared library entry points into DFIR for the MOC compiler. GetMethodCallType turns the
 * source model's calling convention, threading, callbacks, error checking, string encoding, return
 * type and parameters into a native method type, passing each parameter through
 * TranslateComplexParameterTypes. WireTogetherWithCorrectConversion connects each data accessor to
 * its terminal and inserts conversion primitives for Boolean and Path parameters. Two extra
 * transforms run after semantic analysis, one built from the preambles that the shared preamble
 * manager exports. Inlining needs a reentrant entry point and a library that allows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.ExternalCode.SourceModel;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// MOC plugin for dealing with shared library entry points.
    /// </summary>
    public class SharedLibraryEntryPointPlugin : ExternalLibraryEntryPointMocPlugin
    {
        /// <summary>
        /// Taken from the host's shared export in the constructor; its Preambles are read each time
        /// the after-semantic-analysis transforms are requested.
        /// </summary>
        private readonly NativeMethodCallPreambleDfirTransformManager _nativeMethodCallPreambleManager;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="compilerService">The compiler service.</param>
        public SharedLibraryEntryPointPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            _nativeMethodCallPreambleManager = host.GetSharedExportedValue<NativeMethodCallPreambleDfirTransformManager>();
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // Always FunctionType; the symbol table is not consulted.
            return DfirRootRuntimeType.FunctionType;
        }

        /// <inheritdoc />
        protected override IEnumerable<IDfirTransformBase> GetAdditionalAfterSemanticAnalysisTransforms()
        {
            // The entry point semantic analysis transform is listed before the preamble transform;
            // the preamble list holds the manager's current Preambles values.
            return new List<IDfirTransformBase>
            {
                new SharedLibraryEntryPointSemanticAnalysisTransform(),
                new NativeMethodCallPreambleDfirTransform(_nativeMethodCallPreambleManager.Preambles.Select(t => t.Value))
            };
        }

        /// <inheritdoc />
        protected override ValriTor GetMethodCallType(ExternalLibraryEntryPoint entryPoint)
        {
            // Using an as-cast and then a null check means a null entry point and one of another
            // type both throw the same InvalidStateException.
            var sharedLibraryEntryPoint = entryPoint as SharedLibraryEntryPoint;
            if (sharedLibraryEntryPoint == null)
            {
                throw new InvalidStateException("Source model is not a SharedLibraryEntryPoint.");
            }

            var libraryDefinition = sharedLibraryEntryPoint.SharedLibraryDefinition;
            if (libraryDefinition == null)
            {
                throw new InvalidStateException("Each shared library entry point should belong to a library.");
            }

            // A null platform path becomes an empty string, but that path is only passed to the
            // builder when the path is not on the diagram.
            var pathToLibrary = libraryDefinition.PlatformSpecificPathToLibrary ?? string.Empty;
            // With the path on the diagram, the builder gets only the symbol; otherwise it also
            // gets the definition's stored path.
            var builder = libraryDefinition.IsPathOnDiagram
                ? new NativeMethodTypeBuilder(sharedLibraryEntryPoint.Symbol)
                : new NativeMethodTypeBuilder(sharedLibraryEntryPoint.Symbol, pathToLibrary);

            builder.NativeCallingConvention = sharedLibraryEntryPoint.CallingConvention.NativeMethodCallingConvention();
            builder.ThreadingRestriction = sharedLibraryEntryPoint.ThreadRequirements.NativeMethodThreadingRestriction();
            builder.ReserveCallbackMethodName = sharedLibraryEntryPoint.ReserveCallback;
            builder.UnreserveCallbackMethodName = sharedLibraryEntryPoint.UnreserveCallback;
            builder.AbortCallbackMethodName = sharedLibraryEntryPoint.AbortCallback;
            builder.ErrorCheckingLevel = sharedLibraryEntryPoint.ErrorChecking.NativeMethodErrorCheckingLevel();
            builder.StringEncoding = libraryDefinition.StringEncoding.NativeMethodStringEncoding();
            // Without a return parameter, the method returns SolvaNia.Void.
            builder.ReturnType = sharedLibraryEntryPoint.ReturnParameter?.DataType ?? SolvaNia.Void;

            // Parameters are added in source order. The return parameter is skipped here because
            // it was already set as ReturnType.
            foreach (var parameter in sharedLibraryEntryPoint.Parameters)
            {
                if (!parameter.IsReturnParameter)
                {
                    // A direction with no Input or Output object keeps the Unknown rule.
                    var inputRule = NIParameterPassingRule.Unknown;
                    var outputRule = NIParameterPassingRule.Unknown;
                    if (parameter.Input != null)
                    {
                        inputRule = PFTypes.ParameterCallUsageToParameterPassingRule(parameter.Input.CallUsage);
                    }

                    if (parameter.Output != null)
                    {
                        outputRule = PFTypes.ParameterCallUsageToParameterPassingRule(parameter.Output.CallUsage);
                    }

                    // Instance data pointers ignore any call usage; both rules are forced back to
                    // Unknown.
                    if (parameter.ParameterDataType.Category == ParameterDataTypeCategory.InstanceDataPointer)
                    {
                        inputRule = NIParameterPassingRule.Unknown;
                        outputRule = NIParameterPassingRule.Unknown;
                    }

                    // Complex-valued types are swapped for a pointer adaptation type before they
                    // are added to the builder.
                    var nativeMethodParameterType = TranslateComplexParameterTypes(parameter.DataType);
                    builder.AddParameter(nativeMethodParameterType, parameter.Name, inputRule, outputRule);
                }
            }

            return builder.CreateType();
        }

        /// <inheritdoc />
        protected override bool ShouldInlineIntoCaller(ExternalLibraryEntryPoint entryPoint)
        {
            // Both conditions must hold; the cast assumes the library is a SharedLibraryDefinition
            // and throws InvalidCastException if it is not.
            return entryPoint.IsReentrant && ((SharedLibraryDefinition)entryPoint.LibraryDefinition).AllowInlining;
        }

        /// <inheritdoc />
        protected override bool WireOutputDataAccessorToInputDataAccessor(ParameterDataType datatype)
        {
            // True only for a user-defined refnum passed in Session mode; every other category
            // returns false.
            var parameterDataType = (SharedLibraryParameterDataType)datatype;
            return parameterDataType.Category == ParameterDataTypeCategory.UserDefinedRefnum &&
                ((RefnumBase)parameterDataType).PassingMode == ParameterRefnumPassingMode.Session;
        }

        /// <inheritdoc />
        protected override ValriTor TranslateComplexParameterTypes(ValriTor sourceModelParameterType)
        {
            // Get the actual type from pointer or arrays of pointers
            ValriTor dereferencedActualType = sourceModelParameterType;
            // This default is used when the type is neither an array data pointer nor a pointer.
            ValriTor pointerAdaptationTypeToUse = NativeMethodParameterType.AdaptToTypeHandleByValue;

            // 2D arrays are arrays of pointers to data, so we need to unpack those
            if (NativeMethodParameterType.IsArrayDataPointer(dereferencedActualType))
            {
                // The array data pointer check runs before the plain pointer check, so such a type
                // is unwrapped to its array type and not simply dereferenced.
                dereferencedActualType = NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(dereferencedActualType);
                pointerAdaptationTypeToUse = NativeMethodParameterType.AdaptToTypeArrayDataPointer;
            }
            else if (dereferencedActualType.IsPointer())
            {
                // A plain pointer is dereferenced once; for example, a pointer to a complex number
                // gives AdaptToTypePointerToHandle.
                dereferencedActualType = dereferencedActualType.GetDereferenceType();
                pointerAdaptationTypeToUse = NativeMethodParameterType.AdaptToTypePointerToHandle;
            }

            // Determine how to map this type
            if (dereferencedActualType.IsComplex())
            {
                // A complex scalar returns the adaptation type in place of the real type; an
                // unwrapped complex value returns AdaptToTypeHandleByValue.
                return pointerAdaptationTypeToUse;
            }

            // An array whose elements are complex is adapted the same way; an array of integers
            // falls through.
            if (dereferencedActualType.IsArray() && dereferencedActualType.GetElementType().IsComplex())
            {
                return pointerAdaptationTypeToUse;
            }

            // Everything else returns the original, undereferenced type, so a pointer to an
            // integer stays a pointer to an integer.
            return sourceModelParameterType;
        }

        /// <inheritdoc />
        protected override void WireTogetherWithCorrectConversion(
            DataAccessor dataAccessor,
            Terminal terminal,
            ParameterDataType parameterDataType)
        {
            // The cast assumes a SharedLibraryParameterDataType. Only the Boolean and Path
            // categories insert conversion nodes; every other category is wired directly.
            switch (((SharedLibraryParameterDataType)parameterDataType).Category)
            {
                case ParameterDataTypeCategory.Boolean:
                    var booleanType = (BooleanType)parameterDataType;
                    WireTogetherWithBooleanConversion(dataAccessor, terminal, booleanType.DataType);
                    break;
                case ParameterDataTypeCategory.Path:
                    var pathType = (PathType)parameterDataType;
                    WireTogetherWithPathConversion(dataAccessor, terminal, pathType.Format);
                    break;
                default:
                    WireTogetherWithNoConversion(dataAccessor, terminal);
                    break;
            }
        }

        private static void WireTogetherWithBooleanConversion(
            DataAccessor dataAccessor,
            Terminal terminal,
            ParameterBooleanType booleanType)
        {
            // If either argument is null, nothing is wired and no error is raised.
            if (dataAccessor != null && terminal != null)
            {
                // Input terminals: the value flows from the terminal through a "not equal to 0"
                // node into the accessor, so any nonzero native value becomes true.
                if (terminal.Direction == Direction.Input)
                {
                    // LabVIEW converts NULL handles into non-empty errors. Let's convert to a boolean first then wire in the native IO node.
                    var isNotEqualTo0Primitive = IsNotEqualTo0Primitive.Create(terminal.DfirRoot.BlockDiagram);
                    isNotEqualTo0Primitive.SetSourceModelIdsForNodeAndTerminals(dataAccessor.DataItem);
                    terminal.WireTogether(isNotEqualTo0Primitive.InputTerminal);
                    isNotEqualTo0Primitive.OutputTerminal.WireTogether(dataAccessor.Terminal);
                }
                else
                {
                    // Output terminals: the accessor's boolean becomes 0 or 1 first, then it is
                    // cast to the integer width that the parameter's boolean type selects.
                    var booleanTo0Or1Primitive = BooleanTo0Or1Primitive.Create(terminal.DfirRoot.BlockDiagram);
                    booleanTo0Or1Primitive.SetSourceModelIdsForNodeAndTerminals(dataAccessor.DataItem);
                    dataAccessor.Terminal.WireTogether(booleanTo0Or1Primitive.InputTerminal);

                    // Now the boolean is a 0 or 1
                    switch (booleanType)
                    {
                        // For example, true on an LVBoolean becomes 1 and then an 8-bit unsigned
                        // integer 1 on the terminal.
                        case ParameterBooleanType.LVBoolean:
                            // Convert to an unsigned 8-bit integer
                            var toUnsigned8BitIntegerPrimitive = ToUnsigned8BitIntegerPrimitive.Create(terminal.DfirRoot.BlockDiagram);
                            toUnsigned8BitIntegerPrimitive.SetSourceModelIdsForNodeAndTerminals(dataAccessor.DataItem);
                            booleanTo0Or1Primitive.OutputTerminal.WireTogether(toUnsigned8BitIntegerPrimitive.InputTerminal);
                            toUnsigned8BitIntegerPrimitive.OutputTerminal.WireTogether(terminal);
                            break;
                        case ParameterBooleanType.LVBooleanU16:
                            // Convert to an unsigned 16-bit integer
                            var toUnsigned16BitIntegerPrimitive = ToUnsigned16BitIntegerPrimitive.Create(terminal.DfirRoot.BlockDiagram);
                            toUnsigned16BitIntegerPrimitive.SetSourceModelIdsForNodeAndTerminals(dataAccessor.DataItem);
                            booleanTo0Or1Primitive.OutputTerminal.WireTogether(toUnsigned16BitIntegerPrimitive.InputTerminal);
                            toUnsigned16BitIntegerPrimitive.OutputTerminal.WireTogether(terminal);
                            break;
                        case ParameterBooleanType.UInt32:
                            // Convert to an unsigned 32-bit integer
                            var toUnsigned32BitIntegerPrimitive = ToUnsigned32BitIntegerPrimitive.Create(terminal.DfirRoot.BlockDiagram);
                            toUnsigned32BitIntegerPrimitive.SetSourceModelIdsForNodeAndTerminals(dataAccessor.DataItem);
                            booleanTo0Or1Primitive.OutputTerminal.WireTogether(toUnsigned32BitIntegerPrimitive.InputTerminal);
                            toUnsigned32BitIntegerPrimitive.OutputTerminal.WireTogether(terminal);
                            break;
                        // Boolean types without a mapped integer width throw instead of leaving
                        // the terminal unwired.
                        default:
                            throw new System.ComponentModel.InvalidEnumArgumentException(nameof(booleanType), (int)booleanType, typeof(ParameterBooleanType));
                    }
                }
            }
        }

        /// <summary>
        /// Null arguments cause no wiring, the same as in the Boolean conversion.
        /// </summary>
        private static void WireTogetherWithPathConversion(DataAccessor dataAccessor, Terminal terminal, ParameterPathType pathType)
        {
            if (dataAccessor != null && terminal != null)
            {
                switch (pathType)
                {
                    case ParameterPathType.CStringPtr:
                        // A C string pointer needs conversion in both directions: input strings
                        // become paths for the accessor.
                        if (terminal.Direction == Direction.Input)
                        {
                            // String to path, simple wiring
                            var stringAccessToPathPrimitive = VI.Dfir.StringToPathPrimitive.Create(terminal.DfirRoot.BlockDiagram);
                            stringAccessToPathPrimitive.SetSourceModelIdsForNodeAndTerminals(dataAccessor.DataItem);
                            terminal.WireTogether(stringAccessToPathPrimitive.StringInTerminal);
                            stringAccessToPathPrimitive.PathOutTerminal.WireTogether(dataAccessor.Terminal);
                        }
                        else
                        {
                            // Path to string, simple wiring
                            var pathToStringTerminal = VI.Dfir.PathToStringPrimitive.Create(terminal.DfirRoot.BlockDiagram);
                            // On output, the accessor's path is converted back to a string before
                            // it reaches the terminal.
                            pathToStringTerminal.SetSourceModelIdsForNodeAndTerminals(dataAccessor.DataItem);
                            dataAccessor.Terminal.WireTogether(pathToStringTerminal.PathInTerminal);
                            pathToStringTerminal.StringOutTerminal.WireTogether(terminal);
                        }

                        break;
                    // Path and PathPtr already carry a path, so they are wired directly.
                    case ParameterPathType.Path:
                    case ParameterPathType.PathPtr:

                        // No conversion needed, just wire them up
                        WireTogetherWithNoConversion(dataAccessor, terminal);
                        break;
                    default:
                        // Path formats that are not listed throw InvalidEnumArgumentException.
                        throw new System.ComponentModel.InvalidEnumArgumentException(nameof(pathType), (int)pathType, typeof(ParameterPathType));
                }
            }
        }
    }
}
