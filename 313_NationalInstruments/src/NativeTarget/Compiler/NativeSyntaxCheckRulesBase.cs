using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.NativeTarget.Runtime;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Provides a base implementation of ISyntaxCheckRules that can be used to implement most syntax checks for targets that can include the
    /// native target type system as a dependency.
    /// </summary>
    public abstract class NativeSyntaxCheckRulesBase : ISyntaxCheckRules
    {
        /// <summary>
        /// Remembers every method signature already checked for loadability, so each distinct
        /// signature is loaded at most once per rules instance. Access is guarded by a lock on this
        /// set.
        /// </summary>
        private readonly HashSet<ValriTor> _checkedNativeMethodTypes = new HashSet<ValriTor>();

        /// <summary>
        /// Function names from the runtime engine library that are flagged on this target. The
        /// match is exact and case-sensitive against the last segment of the method's source name.
        /// </summary>
        static readonly HashSet<string> _unsupportedFunctionsFromRuntimeEngine = new HashSet<string>
        {
            "TraceToolConfigure_UIThread",
            "TraceToolEnableLogging",
            "EventLoggingClearLog",
            "TraceToolEnableDetailedLogging",
            "EventLoggingEnumLogEntry",
            "TraceToolConfigure_AnyThread",
            "EventLoggingLogUserEvent"
        };

        /// <summary>
        /// Keys are library file names without extension. A null value flags every function in that
        /// library, and a non-null set flags only the functions it lists. Lookups are
        /// case-sensitive because the dictionary uses the default string comparer.
        /// </summary>
        static readonly Dictionary<string, HashSet<string>> _unsupportedFunctionsOnPCTarget = new Dictionary<string, HashSet<string>>
        {
            { "LabVIEW", _unsupportedFunctionsFromRuntimeEngine },
            // Since currently we are excluding all "ni_emb" functions we are listing it with null null value in the dictionary
            // in case we need to add specifics functions in the future
            { "ni_emb", null },
            // Since currently we are excluding all "niwd4c" functions we are listing it with null null value in the dictionary
            // in case we need to add specifics functions in the future
             { "niwd4c", null }
        };

        /// <summary>
        /// The result of caling targetName.GetType().Name.
        /// </summary>
        /// <example>
        /// GHO returns RealTimeSyntaxCheckRules.
        /// </example>
        protected NativeSyntaxCheckRulesBase(string targetName)
        {
            // Stored as given. It is not checked against the deriving class name.
            TargetKind = targetName;
        }

        /// <summary>
        /// The result of caling GetType().Name from the class deriving from NativeSyntaxCheckRulesBase.
        /// </summary>
        /// <remarks>
        /// Example: RealTimeSyntaxCheckRules or WindowsSyntaxCheckRules.
        /// </remarks>
        public string TargetKind { get; }

        /// <summary>
        /// Returns true is the type is valid for any target built on the native target infrastructure.
        /// </summary>
        /// <param name="type">The type to be validated.</param>
        public bool IsValidType(ValriTor type)
        {
            // The top-level type is checked first, so a top-level nested array is rejected here
            // before the walker ever runs.
            if (!IsValidTypeCore(type))
            {
                return false;
            }

            // The walker applies the same rule to every field, array element and constraint, at
            // any depth.
            if (!ValidateFieldsAndConstraintsWalker.WalkIt(type, IsValidTypeCore))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Derived targets can replace this table. Returning null from the override would throw on
        /// the first call check.
        /// </summary>
        protected virtual IReadOnlyDictionary<string, HashSet<string>> UnsupportedFunctionsOnCurrentTarget => _unsupportedFunctionsOnPCTarget;

        /// <summary>
        /// Walks a type tree and records whether any element type, field type or constraint type
        /// fails the delegate. Once a failure is seen, dispatching stops descending, so the result
        /// is sticky false.
        /// </summary>
        private class ValidateFieldsAndConstraintsWalker : RecursiveTypeSafeWalker
        {
            private bool _isValid = true;
            private readonly Func<ValriTor, bool> _isValidDelegate;

            private ValidateFieldsAndConstraintsWalker(Func<ValriTor, bool> isValidDelegate)
            {
                _isValidDelegate = isValidDelegate;
            }

            public static bool WalkIt(ValriTor type, Func<ValriTor, bool> isValidDelegate)
            {
                var walker = new ValidateFieldsAndConstraintsWalker(isValidDelegate);
                walker.DispatchToType(new VisitedValriTor(type));
                return walker._isValid;
            }

            protected override void DispatchToType(VisitedValriTor type)
            {
                // Skips the rest of the tree after the first invalid type. The result cannot
                // change once it is false.
                if (_isValid)
                {
                    base.DispatchToType(type);
                }
            }

            public override void VisitComposite(VisitedValriTor type)
            {
                ValriTor t = type.VisitedType;
                // Only classes and clusters have their fields checked. Other composites are only
                // descended into.
                if (PFTypes.IsUserDefinedClass(t) || t.IsCluster())
                {
                    ValidateFields(t);
                }
                base.VisitComposite(type);
            }

            public override void VisitConstraintsProperty(IReadOnlyCollection<ValriTor> type)
            {
                ValidateConstraints(type);
                base.VisitConstraintsProperty(type);
            }

            public override void VisitVariableArray(VisitedValriTor type)
            {
                VisitArray(type);
                base.VisitVariableArray(type);
            }

            public override void VisitSizedArray(VisitedValriTor type)
            {
                VisitArray(type);
                base.VisitSizedArray(type);
            }

            private void VisitArray(VisitedValriTor type)
            {
                // A nested array is rejected only at the top level. Here the element type goes
                // through the same delegate, so an array of arrays passes as a field element when
                // the inner array is itself not nested.
                UpdateValidityForType(type.VisitedType.GetElementType());
            }

            private void ValidateFields(ValriTor type)
            {
                foreach (var field in type.GetFields())
                {
                    UpdateValidityForType(field.GetDataType());
                }
            }

            private void UpdateValidity(bool latestValidity)
            {
                // Never flips back to true. One failing type makes the whole walk fail.
                _isValid = _isValid && latestValidity;
            }

            private bool IsSupportedType(ValriTor type)
            {
                return _isValidDelegate(type);
            }

            private void ValidateConstraints(IReadOnlyCollection<ValriTor> type)
            {
                foreach (var constraint in type)
                {
                    UpdateValidityForType(constraint);
                }
            }

            private void UpdateValidityForType(ValriTor typeToCheck)
            {
                UpdateValidity(IsSupportedType(typeToCheck));
            }
        }

        /// <summary>
        /// This method verifies that the passed in parameter is supported by every target that uses the native target compiler.
        /// </summary>
        /// <param name="type">The type to verify.</param>
        protected virtual bool IsValidTypeCore(ValriTor type)
        {
            // Non-extended numerics are accepted at once, while extended precision falls through
            // to the list below. Any type matching none of the listed kinds is rejected.
            if (!type.IsNumeric() || type.IsExtended())
            {
                if (!type.IsString()
                    && !type.IsBoolean()
                    && !type.IsAnalogWaveform()
                    && !type.IsDigitalTable()
                    && !type.IsDigitalWaveform()
                    && !type.IsTimestamp()
                    && !type.IsIntPointer()
                    && !type.IsUIntPointer()
                    && !type.IsError()
                    && !SolvaNia.IsPath(type)
                    && !type.IsVariant()
                    && !type.IsEvent()
                    && (!type.IsArray() || IsNestedArrayType(type))
                    && !type.IsUserDefinedClassOrGObject()
                    && !type.IsCluster()
                    && !IsGeneric(type)
                    && !type.IsValueType())
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsGeneric(ValriTor type)
        {
            if (type.IsTypedef())
            {
                // A typedef's genericity is taken from its underlying type, not from the typedef
                // wrapper.
                return type.GetUnderlyingType().IsGeneric();
            }

            return type.IsGeneric();
        }

        /// <summary>
        /// Nested arrays are not supported for the top-level method signature, but they are supported for fields.
        /// </summary>
        private bool IsNestedArrayType(ValriTor type)
        {
            return type.IsArray() && type.GetElementType().IsArray();
        }

        /// <summary>
        /// Check whether the MethodCall refers to a function or library that cannot safely be called or should not be allowed to set a breakpoint (in Dev)
        /// </summary>
        /// <param name="methodCall">MethodCall to check</param>
        /// <returns>True if the MethodCall refers to unsupported library/function; otherwise, false.</returns>
        protected bool CheckUnsupportedFunctionsOnCurrentTarget(MethodCall methodCall)
        {
            ValriTor methodSignature = methodCall.MethodSignature;
            // Wildcards are resolved before the extension is stripped, so the lookup key is the
            // bare library name.
            var libraryNameWithoutExtension = LongPath.GetFileNameWithoutExtension(NativeMethodType.GetLibraryPathWithWildcardsResolved(methodSignature));
            if (UnsupportedFunctionsOnCurrentTarget.ContainsKey(libraryNameWithoutExtension))
            {
                string functionName = methodSignature.CreateCompilableDefinitionNameForExternalCodeMethodType().SourceName.Last;
                var unsupportedFunctions = UnsupportedFunctionsOnCurrentTarget[libraryNameWithoutExtension];
                // A null entry means the whole library is unsupported. The warning names only the
                // library.
                if (unsupportedFunctions == null)
                {
                    var message = new DfirMessage(_unsupportedLibraryError, "LibraryName", libraryNameWithoutExtension);
                    DfirMessageHelper.SetDfirMessage(methodCall, message);
                    return true;
                }
                else if (unsupportedFunctions.Contains(functionName))
                {
                    var message = new DfirMessage(_unsupportedFunctionError, "LibraryName", libraryNameWithoutExtension);
                    message.AddAttribute("FunctionName", functionName);
                    DfirMessageHelper.SetDfirMessage(methodCall, message);
                    return true;
                }
            }

            return false;
        }

        private static readonly DfirMessage _unsupportedLibraryError
            = new DfirMessage(MessageSeverity.Warning, BuiltInMessageCategory.Semantic, NativeTargetCompilerErrorMessage.UnsupportedLibrary);

        private static readonly DfirMessage _unsupportedFunctionError
            = new DfirMessage(MessageSeverity.Warning, BuiltInMessageCategory.Semantic, NativeTargetCompilerErrorMessage.UnsupportedFunction);

        /// <summary>
        /// Check whether the library including the MethodCall node can be loaded. If not, mark it with an error.
        /// </summary>
        /// <param name="methodCall">MethodCall node to check</param>
        public virtual void CheckMethodCallLibraryLoadable(MethodCall methodCall)
        {
            // Fails early when the signature is unset, before any library lookup.
            ValriTorVerifier.VerifyTypeValueIsNotUnset(methodCall.MethodSignature, nameof(methodCall.MethodSignature));
            // An unsupported library or function gets only its warning. No load attempt is made
            // for it.
            if (!CheckUnsupportedFunctionsOnCurrentTarget(methodCall))
            {
                if (NativeMethodType.IsAppLibraryMethod(methodCall.MethodSignature))
                {
                    CheckIfAppLibraryFunctionLoadable(methodCall);
                }
                else
                {
                    CheckIfLibraryAndFunctionLoadable(methodCall);
                }
            }
        }

        private void CheckIfLibraryAndFunctionLoadable(MethodCall methodCall)
        {
            ValriTor methodSignature = methodCall.MethodSignature;
            string methodLibraryPath = NativeMethodType.GetLibraryPath(methodSignature);
            // Rooted paths are tested for existence directly. Signatures carrying the mock
            // compiler attribute skip the file-existence check.
            if (LongPath.IsPathRooted(methodLibraryPath))
            {
                if (methodSignature.DoesNotImplementMocCompilerAttribute() &&
                    !LongPathFile.Exists(NativeMethodType.GetLibraryPathWithWildcardsResolved(methodSignature)))
                {
                    DfirMessageHelper.SetDfirMessage(methodCall, MethodCallSpecificUserMessages.InvalidSharedLibraryPath(methodLibraryPath));
                }
            }
            else
            {
                //The runtime engine is loadable because we are in DLL even though we cannot access it through NcgLibrary.
                //We perform the caching on the runtimeEngineLibraryPath rather than dllName because we want to catch the
                //case when multiple copies of the runtime engine are present. If we don't do this we would fail to catch
                //invalid lib name overrides (i.e. naming TestLabVIEW rather than LabVIEW when calling from LV).
                string runtimeEngineLibraryPath = NcgLibrary.GetRuntimeLibraryPath(NcgLibraryKind.Execution);
                // A relative library found beside the runtime engine is treated as loadable and
                // needs no load attempt.
                if (!string.IsNullOrEmpty(runtimeEngineLibraryPath))
                {
                    string libraryName = NativeMethodType.GetLibraryPathWithWildcardsResolved(methodSignature);
                    if (LongPathFile.Exists(LongPath.Combine(LongPath.GetDirectoryName(runtimeEngineLibraryPath), libraryName)))
                    {
                        return;
                    }
                }
            }

            // Both calls run on purpose, with no short-circuit, so the signature is added to the
            // cache even when the node itself has not been checked.
            bool shouldCheckIsLoadableAndIsFunctionLoadable = ShouldCheckIsLoadable(methodSignature);
            bool shouldCheckIsLoadable = ShouldCheckIsLoadable(methodCall);
            // Loads when either this signature is new to the cache or this node has not been
            // checked yet.
            if (shouldCheckIsLoadableAndIsFunctionLoadable || shouldCheckIsLoadable)
            {
                // The directory of the runtime engine is passed as the search location for
                // relative libraries.
                methodCall.LibraryIsLoadable(methodSignature, LongPathDirectory.GetParent(NcgLibrary.GetRuntimeLibraryPath(NcgLibraryKind.Execution)));
            }
        }

        private bool ShouldCheckIsLoadable(ValriTor nativeMethodType)
        {
            lock (_checkedNativeMethodTypes)
            {
                if (_checkedNativeMethodTypes.Contains(nativeMethodType))
                {
                    return false;
                }
                else
                {
                    _checkedNativeMethodTypes.Add(nativeMethodType);
                    return true;
                }
            }
        }

        private bool ShouldCheckIsLoadable(MethodCall nativeMethod)
        {
            // If we've already checked it skip it.
            return !nativeMethod.IsLoadableChecked;
        }

        private void CheckIfAppLibraryFunctionLoadable(MethodCall methodCall)
        {
            string methodName = methodCall.MethodSignature.GetName();
            var functionAddress = NativeRuntimeExecutionLibrary.Instance.NativeInstance.ObtainFunctionAddress(methodName);
            // A zero address means the application library does not export this name.
            if (functionAddress == IntPtr.Zero)
            {
                DfirMessageHelper.SetDfirMessage(methodCall, MethodCallSpecificUserMessages.SpecifiedDllNotLoadableFunction);
            }
        }

        public virtual void AdditionalCheck(Node node)
        {
        }
    }
}
