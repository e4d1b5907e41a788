/*
 * Drives type propagation over a dataflow root and defines the small helper types it uses, plus a
 * static set of method-call error messages. VisitAsync clears old messages and visits every data
 * item in the first-iteration phase. It then re-visits the structure in a loop until no pass asks
 * for another one, or until a cap based on the number of diagram-adapting data items is passed.
 * After the loop it runs a structure-done pass over the data items, validates the class method,
 * runs the target's node check and marks terminal conversion errors. This order matters, because
 * the later steps can change data items or depend on types being settled. The accessor class hands
 * the visitor's phase, repeat flag, target and cancellation token to other code, and the comparer
 * orders case selector ranges by their low bound, then their high bound.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection.PortableExecutable;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.Resources;

#pragma warning disable 612, 618

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// This class is the overall handler for type propagation, which includes compatibility checks. 
    /// </summary>
    public partial class InternalTypePropagationVisitor : NationalInstruments.Dfir.NodeVisitor
    {
        /// <summary>
        /// Immutable holder of an event's ValriTor type, name and two flags; every value is fixed
        /// by the constructor and has only a getter.
        /// </summary>
        private sealed class SelectedEvent
        {
            public SelectedEvent(
                ValriTor type, 
                string name,
                bool isUserEvent, 
                bool mustRegisterEvent
            )
            {
                Type = type;
                Name = name;
                IsUserEvent = isUserEvent;
                MustRegisterEvent = mustRegisterEvent;
            }

            public ValriTor Type { 
                get;
            }

            public string Name {
                get;
            }

            public bool IsUserEvent {
                get;
            }

            public bool MustRegisterEvent {
                get;
            }
        }

        /// <summary>
        /// Holds one event parameter's ValriTor type, name, input and output passing rules and
        /// attributes; Type is the only member that can be reassigned after construction.
        /// </summary>
        private sealed class EventParameterInfo
        {
            public EventParameterInfo(
                ValriTor type, 
                string name, 
                NIParameterPassingRule inputRule, 
                NIParameterPassingRule outputRule, 
                IEnumerable<AttributeValue> attributes
            )
            {
                Type = type;
                Name = name;
                InputRule = inputRule;
                OutputRule = outputRule;
                // ToArray takes a snapshot, so later changes to the caller's sequence do not show
                // up here; a null sequence makes ToArray throw ArgumentNullException.
                Attributes = attributes.ToArray();
            }

            public ValriTor Type {
                get;
                set;
            }

            public string Name {
                get;
            }

            public NIParameterPassingRule InputRule {
                get;
            }

            public NIParameterPassingRule OutputRule {
                get;
            }

            public AttributeValue[] Attributes {
                get;
            }
        }

        /// <summary>
        /// Orders case selector ranges by low bound, then high bound, with open-ended bounds at the
        /// extremes. Instances are built only through the two factory methods, and each one picks
        /// its value comparison once, at construction.
        /// </summary>
        internal sealed class CaseSelectorRangeComparer : IComparer<CaseSelectorRange>
        {
            /// <summary>
            /// Compares two bound values; it is numeric, ordinal, or ordinal ignoring case,
            /// depending on which constructor ran.
            /// </summary>
            private readonly Func<object, object, int> _comparerDelegate;
            private CaseSelectorRangeComparer() {
                _comparerDelegate = NumericComparer; 
            }
            private CaseSelectorRangeComparer(bool caseSensitive) {
                // The cast gives the conditional operator a delegate type, since two method groups
                // alone have no common type.
                _comparerDelegate = caseSensitive ? (Func<object, object, int>)StringCaseSensitiveComparer : StringCaseInsensitiveComparer; 
            }

            internal static CaseSelectorRangeComparer CreateStringCaseSelectorRangeComparer(bool caseSensitive)
            {
                return new CaseSelectorRangeComparer(caseSensitive);
            }

            internal static CaseSelectorRangeComparer CreateNumericCaseSelectorRangeComparer()
            {
                return new CaseSelectorRangeComparer();
            }

            /// <summary>
            /// Needs data1 to implement IComparable, or the cast throws; for built-in types,
            /// CompareTo also expects data2 to be of the same type.
            /// </summary>
            internal static int NumericComparer(object data1, object data2)
            {
                return ((IComparable) data1).CompareTo(data2);
            }

            internal static int StringCaseSensitiveComparer(object data1, object data2)
            {
                // Ordinal compares UTF-16 code units, so "B" (66) sorts before "a" (97) and the
                // result does not depend on culture.
                return string.Compare((string) data1, (string) data2, StringComparison.Ordinal);
            }

            internal static int StringCaseInsensitiveComparer(object data1, object data2)
            {
                // With OrdinalIgnoreCase, "ABC" and "abc" compare equal, so two such selectors
                // count as the same bound.
                return string.Compare((string) data1, (string) data2, StringComparison.OrdinalIgnoreCase);
            }
               
            /// <summary>
            /// Low bounds decide first: a range open to negative infinity sorts before any other,
            /// and otherwise the value comparer ranks the lows. Only when the lows are the same
            /// does the high bound decide, with a range open to positive infinity sorting last.
            /// Example with the numeric comparer: for 1..5 and 1..9 the lows tie, 5 against 9 is
            /// negative, and 1..5 comes first.
            /// </summary>
            public int Compare(CaseSelectorRange range1, CaseSelectorRange range2)
            {
                if (range1.Range.LowValue != range2.Range.LowValue)
                {
                    if (range1.Range.IsRangeToNegativeInfinity)
                        return -1;
                    if (range2.Range.IsRangeToNegativeInfinity)
                        return 1;

                    var result = _comparerDelegate(range1.Range.LowValue, range2.Range.LowValue);
                    // A zero result means the lows are equal in value, so control falls through to
                    // the high-bound comparison instead of returning.
                    if (result != 0) return result;
                }

                if (range1.Range.HighValue != range2.Range.HighValue)
                {
                    if (range1.Range.IsRangeToPositiveInfinity)
                        return 1;
                    if (range2.Range.IsRangeToPositiveInfinity)
                        return -1;

                    var result = _comparerDelegate(range1.Range.HighValue, range2.Range.HighValue);
                    return result;
                }

                // Both bounds match, so the two ranges have the same sort position.
                return 0;
            }
        }

        /// <summary>
        /// Links a qualified control name and an initial property with its binding behavior to an
        /// entangled property name. As a struct with public fields, it is copied on assignment, so
        /// changing a copy leaves the original as it was.
        /// </summary>
        internal struct QualifiedEntangledPropertyBinding
        {
            public Core.QualifiedName ControlName;
            public string InitialPropertyName;
            public PropertyBindingBehavior InitialPropertyType;
            public string EntangledPropertyName;

            public QualifiedEntangledPropertyBinding(QualifiedName controlName, string initialPropertyName, PropertyBindingBehavior initialPropertyType, string entangledPropertyName)
            {
                ControlName = controlName;
                InitialPropertyName = initialPropertyName;
                InitialPropertyType = initialPropertyType;
                EntangledPropertyName = entangledPropertyName;
            }
        }

        /// <summary>
        /// Gives other code a narrow view of the visitor; every member forwards to the visitor held
        /// in TypePropVisitor, so that reference must be set before any call.
        /// </summary>
        internal sealed class TypePropagationAccessor : ITypePropagationAccessor
        {
            public TypePropagationAccessor(InternalTypePropagationVisitor typePropVisitor)
            {
                TypePropVisitor = typePropVisitor;
            }
            internal InternalTypePropagationVisitor TypePropVisitor { get; set; }

            public TypePropPhase GetStructureTypePropPhase(BorderNode borderNode)
            {
                return TypePropVisitor.GetStructureTypePropPhase(borderNode);
            }

            public void SetRepeatStructureToken(BorderNode borderNode)
            {
                // Forwards to the visitor's SetRepeatStructureFlag for the given border node.
                TypePropVisitor.SetRepeatStructureFlag(borderNode);
            }

            public void MarkOnlyThisNodeNeedsTypeProp(Node node)
            {
                // Goes to the calling semantic analyzer rather than to the visitor itself, and
                // marks only the given node as needing type propagation.
                TypePropVisitor.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(node);
            }

            public ISemanticAnalysisTargetInfo Target
            {
                get { return TypePropVisitor.Target; }
            }

            public CompileCancellationToken CancellationToken
            {
                get { return TypePropVisitor.CancellationToken; }
            }
        }

        public async Task VisitAsync(DfirRoot dfir)
        {
            // The rest of the method works on the root held by CallingSemanticAnalyzer, including
            // the structure visit inside the loop.
            var dfirRoot = CallingSemanticAnalyzer.DfirRoot;

            // Clear out all created messages.  This includes an attempt to find messages
            // in user messages.
            DfirMessageHelper.ClearDfirMessages(dfirRoot,_transformCategoriesAffected);
            
            // Counts the data items that adapt to the diagram type; this count raises the repeat
            // cap and decides whether the iteration-end pass runs.
            int numOfDataItemsConsideredInFirstIterationXferBasedTypePropagation = 0;
            foreach (var dataItem in dfirRoot.DataItems)
            {
                VisitDataItem(dataItem, TypePropPhase.FirstIteration);
                if (dataItem.AdaptToDiagramType)
                {
                    ++numOfDataItemsConsideredInFirstIterationXferBasedTypePropagation;
                }
            }

            // Example: with 3 adapting data items the cap is 5. The check below fires only when
            // the count is greater than 5, so at most 6 passes run. With none, the cap is 2 and at
            // most 3 passes run.
            const int repeatConvergenceBuffer = 2;
            int allowedConvergenceRepeats = repeatConvergenceBuffer + 
                numOfDataItemsConsideredInFirstIterationXferBasedTypePropagation;

            int typePropRepeatCount = 0;
            // Set before the loop so that it runs at least once; each pass clears the flag first,
            // so the loop repeats only if something during that pass sets it again.
            RepeatTypePropagation = true;
            while (RepeatTypePropagation)
            {
                RepeatTypePropagation = false;
                typePropRepeatCount++;

                // ConfigureAwait(false) lets the rest of the loop resume on any thread, without
                // going back to the caller's context.
                await VisitStructureAsync(CallingSemanticAnalyzer.DfirRoot).ConfigureAwait(false); //Visit children.

                // This check runs on every pass, since the root's settings are read again after
                // each structure visit.
                if (dfirRoot.InlineIntoCaller && dfirRoot.Reentrancy == Reentrancy.None)
                {
                    DfirMessageHelper.SetDfirMessage(dfirRoot, MethodCallSpecificUserMessages.InlineIntoCallerIncompatibleWithReentrancy);
                }

                //After the first iteration, data items that depend on each other in a cycle
                //can sometimes go wrong.  This final iteration has a chance to correct non-opaque
                //data item types, but it will leave opaque types unaltered. 
                if (numOfDataItemsConsideredInFirstIterationXferBasedTypePropagation > 0)
                {
                    foreach (var dataItem in dfirRoot.DataItems)
                    {
                        VisitDataItem(dataItem, TypePropPhase.IterationEnd);
                    }
                }

                // Check for potentially bad case somewhere in graph,
                // places threshold on how many times we let the type propagation repeat.
                // It repeats to resolve the ordering issues due to loops and cycles.
                // Internal code should be loop free but user defined code does not behave
                // the same and we need some limit on the number of repeats.
                if (RepeatTypePropagation && typePropRepeatCount > allowedConvergenceRepeats)
                {
                    // Clearing the flag ends the loop even though the types have not settled; the
                    // problem is reported as a message on the root instead of being thrown.
                    RepeatTypePropagation = false;
                    DfirMessageHelper.SetDfirMessage(
                        dfirRoot,
                        AllModelsOfComputationUserMessages.TypePropCouldNotConverge
                    );
                }
            }
            //Done with type prop loop, do structure validation.
            foreach (var dataItem in dfirRoot.DataItems)
            {
                // Runs only once the repeat loop has ended, so each data item sees the final types
                // from the last pass.
                VisitDataItem(dataItem, TypePropPhase.StructureDone);
            }
            
            // Validate the class method after type propagation.
            // Note that this has to be done after type propagation,
            // since validating a member variable interface access will cause
            // the variable to evaluate its type and may be skipped because of
            // a client type being unknown, otherwise.
            ValidateClassMethod(dfirRoot);
            
            // Cannot be run before the type propagation iteration loop terminates
            // since connecting terminals may cause data items to change and require
            // additional type propagation.
            await CallingSemanticAnalyzer.Target.TargetCheckNodeAsync(dfirRoot).ConfigureAwait(false);
            
            // Mark errors on terminals that failed to convert
            foreach (var node in dfirRoot.GetAllNodesIncludingSelf())
            {
                // Covers every node returned by GetAllNodesIncludingSelf, including the root;
                // conversion errors are marked first so that the removal below can act on them.
                MarkTerminalConversionErrors(node);
                
                // If we added Extraneous terminals to MethodCall, remove related terminal errors
                if (node is MethodCall && (node as MethodCall).HasExtraneousTerminalAdded)
                    RemoveTerminalErrorsOnExtraneousTerminals(node as MethodCall);
            }
            
            // Checked at the very end, after the target check and the error marking, which could
            // otherwise change the root's mode.
            dfirRoot.AssertNotInNoDependencyMode();
        }
    }

    /// <summary>
    /// Supplies method-call error messages. The methods build a new message on each call, with
    /// details taken from their arguments, while the static fields are single instances created
    /// once and shared by every user.
    /// </summary>
    public static class MethodCallSpecificUserMessages
    {
        public static DfirMessage InvalidSharedLibraryPath(string libraryPath)
        {
            return new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidSharedLibraryPath, "LibraryPath", libraryPath);
        }

        static public DfirMessage CreateNoValidMethodCallTargetError(CompilableDefinitionName targetName, ResolveFailedHint resolveFailedHint, string transformCategory)
        {
            // Throws at once for a null hint, before any message is built.
            Verifier.VerifyArgumentIsNotNull(resolveFailedHint, nameof(resolveFailedHint));
            DfirMessage message = new DfirMessage(MessageSeverity.Error, transformCategory, AllModelsOfComputationErrorMessages.NoValidMethodCallTarget);
            string attributeValue = string.Empty;
            
            if (resolveFailedHint.TargetBelongsToPackageReference)
            {
                // For a package reference, the hint's location is used when it is non-empty, and
                // the target's display name otherwise; for example, an empty Location shows the
                // display name.
                string pathToPackageReference = string.IsNullOrEmpty(resolveFailedHint.Location) ? targetName.ToNameDisplayString() : resolveFailedHint.Location;
                attributeValue = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.MethodCallErrorInfo_MissingPackageReferenceAttributeValue, pathToPackageReference);
            }
            else
            {
                // For a local file, both the display name and the location are put into the
                // attribute text.
                attributeValue = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.MethodCallErrorInfo_MissingLocalFileAttributeValue, targetName.ToNameDisplayString(), resolveFailedHint.Location);
            }
            
            message.AddAttribute(LocalizedStrings.MethodCallErrorInfo_ResolveFailedHintAttributeTitle, attributeValue);
            
            return message;
        }

        static public DfirMessage CreateNoValidCallParentMethodTargetError(CompilableDefinitionName targetName)
        {
            return new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.NoValidCallParentMethodTarget);
        }

        static public DfirMessage CreateTooManyTerminalsError(int numberOfTerminals, int maxNumberOfMethodCallTerminals, CompilableDefinitionName targetName)
        {
            // Example: 12 terminals against a maximum of 10 gives 2, which selects the plural
            // terminal string; 11 gives 1 and the singular string.
            var numberTooManyTerminals = numberOfTerminals - maxNumberOfMethodCallTerminals;
            return new DfirMessage(new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.MethodCallHasTooManyTerminals,
                ErrorReflectionCommonStrings.MessageDetailsIdentifier,
                string.Format(CultureInfo.CurrentCulture, ErrorReflectionCommonStrings.MethodCallTooManyTerminalsDetails,
                    numberTooManyTerminals, (numberTooManyTerminals == 1) ? ErrorReflectionCommonStrings.TerminalStringSingular : ErrorReflectionCommonStrings.TerminalStringPlural,
                    targetName.SourceName.Last)));
        }
        
        /// <summary>
        /// This message is also used for scripting functions which are called "overrides" internally.
        /// </summary>
        static public DfirMessage CreateOverrideDoesNotHaveExactlyOneCallParent(int numberOfCallParentMethods)
        {
            // The count is attached under a named attribute, so the message shows how many
            // call-parent methods were found.
            return new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.OverrideHasWrongNumberOfCallParent, "Number Of CallParentMethods", numberOfCallParentMethods);
        }

        /// <summary>
        /// Each of these fields is built once, when the class is initialized, and the same instance
        /// is returned to every caller.
        /// </summary>
        public static readonly DfirMessage SpecifiedDllNotLoadable = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CannotLoadDllGeneral);
        public static readonly DfirMessage SpecifiedDllNotLoadableBitSize = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CannotLoadDllBitSize);
        public static readonly DfirMessage SpecifiedDllNotLoadableFunction = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CannotLoadDllFunction);
        public static readonly DfirMessage SpecifiedDllNotLoadableFunctionAbort = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CannotLoadDllFunctionAbort);
        public static readonly DfirMessage SpecifiedDllNotLoadableFunctionReserve = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CannotLoadDllFunctionReserve);
        public static readonly DfirMessage InvalidDllFunctionNoName = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidDllFunctionNoName);
        public static readonly DfirMessage SpecifiedDllNotLoadableFunctionUnreserve = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.CannotLoadDllFunctionUnreserve);

        public static readonly DfirMessage InvalidGenericType = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidGenericType);
        public static readonly DfirMessage MethodCallSignatureMismatch = new DfirMessage(MessageSeverity.Error ,BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.MethodCallSignatureMismatch);
        /// <summary>
        /// Unlike the other shared messages, which are semantic, this one is in the wire-breaking
        /// category.
        /// </summary>
        public static readonly DfirMessage NonexistentMethodCallTerminal = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.NonexistentTerminalOnMethodCall);
        public static readonly DfirMessage MethodCallInaccessible = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.MethodCallInaccessible);
        public static readonly DfirMessage InlineIntoCallerIncompatibleWithReentrancy = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InlineIntoCallerIncompatibleWithReentrancy);
        public static readonly DfirMessage InvalidPrivateAccessToTarget = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidPrivateAccess);
        public static readonly DfirMessage InvalidProtectedAccessToTarget = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidProtectedAccess);
        public static readonly DfirMessage InvalidCommunityAccessToTarget = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidCommunityAccess);
        public static readonly DfirMessage InvalidInternalAccessToTarget = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.InvalidInternalAccess);
        public static readonly DfirMessage TargetHasUnknownAccessScope = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.MethodCallHasUnknownAccessScope);
        public static readonly DfirMessage OverrideMustUnconditionallyCallParent = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.OverrideDoesNotUnconditionallyCallParent);
        public static readonly DfirMessage OverrideMustThrallCorrectlyToCallParent = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.OverrideHasIncorrectThrallingToCallParent);
    }
}
