using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments;
using NationalInstruments.Annotations;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.DataTypes;
using Direction = NationalInstruments.Dfir.Direction;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Wire = NationalInstruments.Dfir.Wire;
using Tunnel = NationalInstruments.Dfir.Tunnel;
using MethodCall = NationalInstruments.Dfir.MethodCall;
namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Class for semantic analysis helper functions for the DFIR graph only.
    /// </summary>
    public static class SemanticAnalysisTools
    {
        //Converts data for use in constants. This is only permitted to be called from semantic analysis. 
        public static object ConvertDataForDfirGraph(ValriTor sourceType, object source, ValriTor destinationType)
        {
            // Types that are malformed are tolerated during semantic analysis, so no value is
            // produced for them and the caller gets null instead of a converted constant.
            if (destinationType.IsAllowableTemporaryInvalidType())
            {
                return null;
            }

            // Falls back to the destination type's default value when the conversion cannot be
            // performed, so a constant always receives a value of the destination type.
            return DataServices.TryConvertDataOrDefaultValue(sourceType, source, destinationType);
        }

        //Verifies the value for an ValriTor by executing the current validators. This is only permitted to be called from semantic analysis.
        public static void VerifyValueForValriTorForDfirGraph(ValriTor type, object value)
        {
            // Validators are skipped for malformed types because their value layout is not defined
            // yet and validation would fail on a type that is allowed to be temporarily invalid.
            if (!type.IsAllowableTemporaryInvalidType())
            {
                DataServices.VerifyValueForValriTor(value, type);
            }
        }

        //Returns whether an ValriTor is allowed to exist as a terminal's type during semantic analysis
        public static bool IsAllowableTemporaryInvalidType(this ValriTor type)
        {
            // The only type currently tolerated as temporarily invalid is a malformed type;
            // widening this rule also changes what ConvertDataForDfirGraph and
            // VerifyValueForValriTorForDfirGraph skip.
            return type.IsMalformedType();
        }

        /// <summary>
        /// Converts a CopyCompareResult to a terminal error message.
        /// </summary>
        /// <param name="compareResult">The result of a CompareTypesForCopy call.</param>
        /// <param name="wiredType">Type of wired, used for error message.</param>
        /// <param name="terminalType">Type of terminal, used for error message.</param>
        /// <returns>The equivalent TerminalError for the passed-in CopyCompareResult.</returns>
        public static DfirMessage CopyCompareResultToTerminalError(this CopyCompareResult compareResult, ValriTor wiredType, ValriTor terminalType)
        {
            // A null return means no message is attached to the terminal; every warning-level
            // coercion maps to the same coercion-dot message regardless of which conversion kind
            // produced it.
            switch (compareResult)
            {
                case CopyCompareResult.NonWideningIntegerConversion:
                case CopyCompareResult.NonWideningNumericConversion:
                case CopyCompareResult.NonWideningFixedPointConversion:
                case CopyCompareResult.FloatingPointConversion:
                case CopyCompareResult.ImplicitWidening:
                    return TerminalUserMessages.CreateTypeCoercionMessage(wiredType, terminalType);
                case CopyCompareResult.Incompatible:
                    return TerminalUserMessages.CreateClassConflictMessage(wiredType, terminalType);
                case CopyCompareResult.TypeMismatch:
                    return TerminalUserMessages.CreateTypeConflictMessage(wiredType, terminalType);
                case CopyCompareResult.DimensionMismatch:
                    return TerminalUserMessages.CreateDimensionConflictMessage(wiredType, terminalType);
                case CopyCompareResult.SizeMismatch:
                    return TerminalUserMessages.CreateFixedSizeConflictMessage(wiredType, terminalType);
                case CopyCompareResult.ScalarToArray:
                    return TerminalUserMessages.CreateScalarToArrayConflictMessage(wiredType, terminalType);
                case CopyCompareResult.ClusterTypesConflict:
                    // Cluster conflicts are resolved field by field so the message names the first
                    // offending element instead of the whole cluster.
                    return SetClusterTypesError(wiredType, terminalType);
                case CopyCompareResult.EnumConflict:
                    return TerminalUserMessages.EnumerationConflict;
                //Copyability errors, types are incompatible for other reasons
                case CopyCompareResult.ErrorClusterConflict:
                case CopyCompareResult.GenericConflict:
                case CopyCompareResult.MultipleWarnings:
                    // These results have no terminal message, so any caller that can produce them
                    // must handle them before calling this method or the exception will reach
                    // semantic analysis.
                    throw new NotImplementedException("No TerminalUserMessages for CopyCompareResult: " + compareResult.ToString());
                // No error
                case CopyCompareResult.Equal:
                case CopyCompareResult.ImplicitClassWidening:
                    // Equal types and widening to a base class need no coercion indicator, so no
                    // message is set.
                    return null;
                // Handle other cases which should not end up here
                case CopyCompareResult.WidenedAndRequestNarrowing:
                case CopyCompareResult.BroadenedAndRequestNarrowing:
                case CopyCompareResult.RequestNarrowing:
                case CopyCompareResult.NotOriented:
                case CopyCompareResult.ClusterSizeMismatch:
                case CopyCompareResult.NamingConflict:
                default:
                    // Narrowing requests and the remaining results are not expected here; they are
                    // treated as producing no message instead of throwing.
                    return null;
            }
        }

        /// <summary>
        /// Processes cluster element types using CopyCompareResultToTerminalError.
        /// </summary>
        /// <param name="wiredType">Type of wired, used for error message.</param>
        /// <param name="terminalType">Type of terminal, used for error message.</param>
        /// <returns>The cluster or array of clusters centric message.</returns>
        private static DfirMessage SetClusterTypesError(ValriTor wiredType, ValriTor terminalType)
        {
            // Both types are unwrapped to their first cluster so that arrays or queues of clusters
            // compare field lists rather than container types.
            FindClusterWithinType(ref wiredType);
            FindClusterWithinType(ref terminalType);

            //Get the data types of the cluster fields
            ValriTor[] wiredFields = wiredType.GetFields().Select(x => x.GetDataType()).ToArray();
            ValriTor[] terminalFields = terminalType.GetFields().Select(x => x.GetDataType()).ToArray();

            // A field count mismatch is reported before any per-field comparison, since fields are
            // paired by index below and unequal lengths would leave fields unpaired.
            if (wiredFields.Length != terminalFields.Length)
            {
                return TerminalUserMessages.CreateClusterSizeConflictMessage(wiredType, terminalType);
            }
            else
            {
                // Starts at Equal so that, when no field produces a warning, the recursive call
                // below returns null and no message is set.
                var highestCompareCheckResult = CopyCompareResult.Equal;
                for (int i = 0; i < terminalFields.Length; i++)
                {
                    CopyCompareResult individualResult = CompareDataTypes.CompareTypesForCopy(wiredFields[i], terminalFields[i]);
                    if (individualResult.IsError())
                    {
                        // The first field that is an error ends the scan; later fields are not
                        // examined and only this pair of field types is named in the message.
                        return TerminalUserMessages.CreateClusterElementsConflictMessage(wiredFields[i], terminalFields[i]);
                    }
                    else if (individualResult.IsWarning())
                    {
                        // Warnings are accumulated so that the most severe warning among all
                        // fields decides the final message.
                        highestCompareCheckResult = highestCompareCheckResult.SelectHighestSeverity(individualResult);
                    }
                }
                // Recursing with the highest warning gives a coercion message for the cluster as a
                // whole; highestCompareCheckResult is never ClusterTypesConflict here, so this
                // does not loop back into this method.
                return CopyCompareResultToTerminalError(highestCompareCheckResult, wiredType, terminalType);
            }
        }

        /// <summary>
        /// This function unwinds a type until it gets to the top level cluster.
        /// For example, if a queue<array<clusterA>> is passed in, it would be modified to clusterA.
        /// </summary>
        private static void FindClusterWithinType(ref ValriTor typeThatContainsCluster)
        {
            //Step down into the types until we get to a cluster
            while (!typeThatContainsCluster.IsCluster())
            {
                //If the type is an array, then step down to the element type.
                if (typeThatContainsCluster.IsArray())
                {
                    // The ephemeral-aware accessor keeps the ephemeral marker on the element type,
                    // unlike the queue branch below.
                    typeThatContainsCluster = typeThatContainsCluster.GetElementTypeUsingEphemeral();
                }
                //If the type is a deque (queue), then step down to the queue's element type
                else if (typeThatContainsCluster.IsQueue())
                {
                    typeThatContainsCluster = typeThatContainsCluster.GetElementType();
                }
                //Already checked cluster and there is no way to "unwrap" this type further than a cluster
                else
                {
                    // A type that is neither cluster, array nor queue cannot reach a cluster; if
                    // this call does not throw, the loop would repeat on the unchanged type
                    // without end.
                    ExceptionGenerator.ArgumentMessage(nameof(typeThatContainsCluster), "The ValriTor passed in must contain a cluster.");
                }
            }
        }

        //Pulls source type of the connected terminal for the given terminal
        public static bool PullInputType(this Terminal terminal)
        {
            if (terminal.IsConnected)
            {
                // The terminal's type is overwritten with the connected terminal's type, including
                // any typedef or other modifiers it carries.
                terminal.DataType = terminal.ConnectedTerminal.DataType;
                return true;
            }
            return false;
        }

        //Pulls source type of the connected terminal for the given terminal if it passes the type filter
        public static bool PullCompatibleInputType(this Terminal terminal, IsSpecificType typeFilter)
        {
            // The filter is only invoked on the connected type when the terminal is connected, so
            // it never sees the type of an unconnected terminal.
            if (terminal.IsConnected && typeFilter(terminal.ConnectedTerminal.DataType))
            {
                terminal.DataType = terminal.ConnectedTerminal.DataType;
                return true;
            }
            return false;
        }

        //Pulls the type of a downstream sink terminal for the given output terminal if it passes the type filter
        public static bool PullCompatibleDownstreamType(this Terminal outputTerminal, IsSpecificType typeFilter)
        {
            // Only connected output terminals can have downstream sinks to take a type from;
            // inputs and unconnected outputs always return false.
            if (outputTerminal.IsConnected && outputTerminal.Direction == Direction.Output)
            {
                // Only sinks on data accessors whose data item does not adapt to the diagram type
                // are considered, since an adapting item would take its type from this output
                // instead of supplying one; the first sink passing the filter wins.
                var downStreamTerminal = outputTerminal.GetImmediateSinkTerminals()
                    .Where((t) => t.ParentNode is DataAccessor && !((DataAccessor)t.ParentNode).DataItem.AdaptToDiagramType)
                    .FirstOrDefault(t => typeFilter.Invoke(t.DataType));
                if (downStreamTerminal != null)
                {
                    outputTerminal.DataType = downStreamTerminal.DataType;
                    return true;
                }
            }
            return false;
        }
        //Pulls source type of the connected terminal for all inputs on the node
        public static bool PullInputTypes(this Node node)
        {
            // The result is true if at least one input took a type; unconnected inputs are skipped
            // and leave their types unchanged.
            bool pulledInputType = false;
            foreach (var terminal in node.InputTerminals)
            {
                if (terminal.IsConnected)
                {
                    pulledInputType |= terminal.PullInputType();
                }
            }
            return pulledInputType;
        }

        /// <summary>
        /// Sets a new type on a terminal, except when an input would lose its typedef because the
        /// new type is the same underlying type without the typedef.
        /// </summary>
        public static void UpdateTypeRespectingTypedef(this Terminal terminal, ValriTor newType)
        {
            //if the node has a typedef type and the input's new type is also a typedef, then don't strip the typedef off to just the underlying type.
            if (!terminal.IsInput || newType.IsTypedef() || !terminal.DataType.IsTypedef() || !newType.EqualsWithoutModifiers(terminal.DataType))
            {
                // Outputs are always updated; inputs are updated unless their current type is a
                // typedef, the new type is not, and both match when modifiers are ignored.
                terminal.DataType = newType;
            }
        }

        /// <summary>
        /// Gives an output terminal the typedef type of an input whose underlying type matches, so
        /// the typedef propagates through the node.
        /// </summary>
        public static void UpdateOutputRespectingTypedef(this Terminal outputTerminal, IEnumerable<Terminal> inputTerminals)
        {
            //if the node has a typedef type, then don't strip the typedef off to just the underlying type
            ValriTor terminalType = outputTerminal.DataType;
            // An output that already has a typedef keeps it and is never replaced by an input's
            // typedef.
            if (terminalType.IsTypedef())
            {
                return;
            }

            // The first matching typedef input wins when several inputs carry typedefs of the same
            // underlying type.
            foreach (var terminal in inputTerminals)
            {
                if (terminal.DataType.IsTypedef() && terminal.DataType.EqualsWithoutModifiers(terminalType))
                {
                    outputTerminal.DataType = terminal.DataType;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets unconnected messages only for terminals whose usage is Required or DynamicDispatch;
        /// Recommended and Optional terminals get no message here.
        /// </summary>
        public static void SetMessagesOnUnconnectedTerminalsIfNecessary(this Node node)
        {
            foreach (var terminal in node.Terminals)
            {
                if (!terminal.IsConnected)
                {

                    // The usage must already have been assigned, for example by the
                    // Test...Connected methods, for this check to set any message.
                    if (terminal.Usage == TerminalUsage.Required)
                    {
                        terminal.SetRequiredTerminalUnconnectedMessage();
                    }
                    else if (terminal.Usage == TerminalUsage.DynamicDispatch)
                    {
                        terminal.SetDynamicDispatchTerminalUnconnectedMessage();
                    }
                }
            }
        }

        /// <summary>
        /// Marks the terminal as dynamic dispatch before testing, so a later
        /// SetMessagesOnUnconnectedTerminalsIfNecessary sees the same usage.
        /// </summary>
        public static bool TestDynamicDispatchTerminalConnected(this Terminal terminal)
        {
            terminal.Usage = TerminalUsage.DynamicDispatch;
            if (!terminal.IsConnected)
            {
                terminal.SetDynamicDispatchTerminalUnconnectedMessage();
                return false;
            }
            return true;
        }


        private static void SetDynamicDispatchTerminalUnconnectedMessage(this Terminal terminal)
        {
            // An unconnected dynamic dispatch input is an error like a required input, while an
            // unconnected dynamic dispatch output only gets the recommended-terminal message.
            terminal.SetDfirMessage(terminal.IsInput ?
                TerminalUserMessages.RequiredTerminalUnconnected :
                TerminalUserMessages.CreateRecommendedTerminalUnconnectedMessage(terminal.Direction));
        }

        /// <summary>
        /// Marks the terminal as required even when it is connected, so the usage stays recorded
        /// for later passes.
        /// </summary>
        public static bool TestRequiredTerminalConnected(this Terminal terminal)
        {
            terminal.Usage = TerminalUsage.Required;
            if (!terminal.IsConnected)
            {
                terminal.SetRequiredTerminalUnconnectedMessage();
                return false;
            }
            return true;
        }

        private static void SetRequiredTerminalUnconnectedMessage(this Terminal terminal)
        {
            terminal.SetDfirMessage(TerminalUserMessages.RequiredTerminalUnconnected);
        }
        /// <summary>
        /// Every terminal in the list is marked and checked; the loop does not stop at the first
        /// unconnected terminal, so each one receives its own message.
        /// </summary>
        public static bool TestRequiredTerminalsConnected(this IEnumerable<Terminal> terminalList)
        {
            //returning false if it's NOT connected is important because for say a pulse then goto we don't want the diagram to fail further linking
            var isFalse = false;
            foreach (var terminal in terminalList)
            {
                terminal.Usage = TerminalUsage.Required;
                if (!terminal.IsConnected)
                {
                    terminal.SetDfirMessage(TerminalUserMessages.RequiredTerminalUnconnected);
                    isFalse = true;
                }
            }
            // Returns true for an empty list since no terminal is unconnected.
            return !isFalse;
        }

        /// <summary>
        /// Recommended terminals only record their usage; being unconnected sets no message, and
        /// the connection state is returned to the caller.
        /// </summary>
        public static bool TestRecommendedTerminalConnected(this Terminal terminal)
        {
            terminal.Usage = TerminalUsage.Recommended;
            return terminal.IsConnected;
        }

        //A convenience call that tests a terminal's connection according to its NIParameterPassingRule.
        public static void TestTerminalConnectedUsingParameterPassingRule(this Terminal terminal, NIParameterPassingRule rule)
        {
            // Each rule maps to its Test...Connected method so usage and messages stay consistent
            // with calling those methods directly.
            switch (rule)
            {
                case NIParameterPassingRule.Required:
                    terminal.TestRequiredTerminalConnected();
                    break;
                case NIParameterPassingRule.Recommended:
                    terminal.TestRecommendedTerminalConnected();
                    break;
                case NIParameterPassingRule.DynamicDispatch:
                    terminal.TestDynamicDispatchTerminalConnected();
                    break;
                case NIParameterPassingRule.Optional:
                    // Optional terminals never get a message, so only their usage is recorded.
                    terminal.Usage = TerminalUsage.Optional;
                    break;
                default:
                    // A rule value outside the four handled ones is rejected instead of leaving
                    // the terminal's usage unchanged.
                    throw new ArgumentException("Invalid terminal usage");
            }
        }

        //A convenience extension method to check if a node's terminal is wired with a sourced wire
        public static bool IsWiredWithSourcedWire(this Terminal nodeTerminal)
        {
            if (!nodeTerminal.IsConnected)
            {
                return false;
            }
            
            // Assumes the connected terminal of a node terminal belongs to a wire; the cast throws
            // if the terminal is connected directly to a non-wire node.
            return ((Wire)(nodeTerminal.ConnectedTerminal.ParentNode)).GetAllWireSources().Any();
        }

        public static IEnumerable<Terminal> GetConnectedTerminalsOnUpstreamNode(this Terminal nodeTerminal)
        {
            // The terminal must be connected, since ConnectedTerminal is dereferenced directly;
            // the result holds the far ends of every output of the upstream node, not only this
            // terminal's.
            return nodeTerminal.ConnectedTerminal.ParentNode.OutputTerminals.Select(terminal => terminal.ConnectedTerminal);
        }


        /// <summary>
        /// Walks the type structure and returns true if the predicate matches an array or a
        /// non-interface composite anywhere in it.
        /// </summary>
        public static bool ContainsConcreteType(this ValriTor type, Func<ValriTor, bool> isSpecifiedType)
        {
            return ContainsConcreteTypeTypeWalker.Check(type, isSpecifiedType);
        }
        /// <summary>
        /// Reports the first duplicate field name found as a dotted path and whether any cluster
        /// field has an empty name.
        /// </summary>
        public static void ClusterContainsDuplicateOrEmptyNames(this ValriTor type, out string duplicateName, out bool containsEmptyName)
        {
            ClusterContainsEmptyOrDuplicateNamesTypeWalker.Check(type, out duplicateName, out containsEmptyName);
        }

        #region Semantic Analysis type coercion helpers

        /// <summary>
        /// Compares the type of a terminal with the type of its connected terminal for semantic analysis type checking and coercion.
        /// Implicit conversions valid only in DFIR and error inputs treated as booleans are reported as implicit widening.
        /// </summary>
        /// <param name="target">Target information used to compare the types.</param>
        /// <param name="terminal">Terminal whose type is compared with the type of terminal.ConnectedTerminal.</param>
        public static CopyCompareResult CompareTypesOfTerminalAndConnectedTerminal(ISemanticAnalysisTargetInfo target, Terminal terminal)
        {
            CopyCompareResult copyCompareResult;
            // DFIR-only implicit conversions are checked first and bypass the target's comparison,
            // because the target would otherwise report them as conflicts.
            if (IsValidImplicitConversion(terminal))
            {
                copyCompareResult = CopyCompareResult.ImplicitWidening;
            }
            else if (TreatsErrorsAsBooleans(terminal))
            {
                // Error types in the source are converted to boolean before comparing, so an error
                // wired into a boolean input compares as boolean.
                var convertedType = TypeConversion.RecursiveConvert(terminal.ConnectedTerminal.DataType, new TypeConverter(type => type), TypeConversion.ErrorsToBoolean);
                copyCompareResult = target.CompareTypesForCopy(convertedType, terminal.DataType);
                // An Equal result caused only by converting errors to booleans is downgraded to
                // ImplicitWidening so the terminal still shows a coercion.
                if (copyCompareResult == CopyCompareResult.Equal && !convertedType.Equals(terminal.ConnectedTerminal.DataType))
                {
                    copyCompareResult = CopyCompareResult.ImplicitWidening;
                }
            }
            else
            {
                copyCompareResult = target.CompareTypesForCopy(terminal.ConnectedTerminal.DataType, terminal.DataType);
            }

            return copyCompareResult;
        }

        #endregion

        #region SemanticAnalysis Type Conversion
        /// <summary>
        /// The order matters: ConvertToInteger tries these in sequence and takes the first that the
        /// source converts to, so signed narrow types are preferred.
        /// </summary>
        internal static readonly ValriTor[] IntegerTypes =
        {
            SolvaNia.Int8, SolvaNia.UInt8, SolvaNia.Int16, SolvaNia.UInt16, SolvaNia.Int32, SolvaNia.UInt32, SolvaNia.Int64, SolvaNia.UInt64,
        };

        /// <summary>
        /// Same order as IntegerTypes followed by the real floating types; complex types are left
        /// out so ConvertToRealNumeric never picks one.
        /// </summary>
        private static readonly ValriTor[] _realNumericTypes =
        {
            SolvaNia.Int8, SolvaNia.UInt8, SolvaNia.Int16, SolvaNia.UInt16, SolvaNia.Int32, SolvaNia.UInt32, SolvaNia.Int64, SolvaNia.UInt64, SolvaNia.Single, SolvaNia.Double,
        };

        /// <summary>
        /// Real types come first so that a convertible source picks a real type before any complex
        /// one.
        /// </summary>
        private static readonly ValriTor[] _numericTypes =
        {
            SolvaNia.Int8, SolvaNia.UInt8, SolvaNia.Int16, SolvaNia.UInt16, SolvaNia.Int32, SolvaNia.UInt32, SolvaNia.Int64, SolvaNia.UInt64, SolvaNia.Single, SolvaNia.Double,
            SolvaNia.ComplexDouble, SolvaNia.ComplexSingle, SolvaNia.ComplexExtended,
        };

        /// <summary>
        /// A shared ephemeral void type, created once.
        /// </summary>
        public static readonly ValriTor EphemeralVoid = SolvaNia.Void.MakeEphemeral();

        /// <summary>
        /// True for equal types, implicit widenings and numeric, fixed point or floating point
        /// conversions that are coerced with a warning; every other compare result counts as not
        /// convertible.
        /// </summary>
        public static bool CanConvertTo(ISemanticAnalysisTargetInfo target, ValriTor sourceType, ValriTor targetType)
        {
            CopyCompareResult checkResult = target.CompareTypesForCopy(sourceType, targetType);
            switch (checkResult)
            {
                case CopyCompareResult.Equal:
                case CopyCompareResult.ImplicitWidening:
                case CopyCompareResult.ImplicitClassWidening:
                case CopyCompareResult.NonWideningNumericConversion:
                case CopyCompareResult.NonWideningFixedPointConversion:
                case CopyCompareResult.FloatingPointConversion:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// On success the source type is replaced by the target type, keeping the source's
        /// ephemeral marker; on failure it is left unchanged.
        /// </summary>
        public static bool ConvertTo(this ISemanticAnalysisTargetInfo target, ref ValriTor sourceType, ValriTor targetType)
        {
            bool hasEphemeral = sourceType.IsEphemeral();
            ValriTor typeToCompare = sourceType;
            if (hasEphemeral)
            {
                // The ephemeral marker is removed before comparing so that it does not affect the
                // copy comparison.
                typeToCompare = sourceType.RemoveEphemeralIfIsEphemeral();
            }
            if (CanConvertTo(target, typeToCompare, targetType))
            {
                // The source is only replaced if the types differ beyond modifiers, or if the
                // target is a typedef so that the typedef is taken over.
                if (!sourceType.EqualsWithoutModifiers(targetType) || targetType.IsTypedef())
                {
                    sourceType = hasEphemeral ? targetType.MakeEphemeral() : targetType;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the enum's underlying integral type via GetDataType.
        /// </summary>
        public static ValriTor GetUnderlyingIntegralTypeFromEnum(this ValriTor type)
        {
            var relatedType = type;
            return relatedType.GetDataType();
        }

        public static bool ConvertToInteger(this ISemanticAnalysisTargetInfo target, ref ValriTor sourceType)
        {
            // Integer types are accepted unchanged.
            if (sourceType.IsInteger())
            {
                return true;
            }
            // Complex numbers are rejected instead of being narrowed to an integer.
            if (sourceType.IsComplex())
            {
                return false;
            }
            if (sourceType.IsNumeric())
            {
                if (sourceType.IsEnumeration())
                {
                    // Enums become their underlying integral type instead of Int32, so the integer
                    // size is kept.
                    sourceType = sourceType.GetUnderlyingIntegralTypeFromEnum();
                    return true;
                }
                // Any other real numeric type, such as a floating or fixed point type, is replaced
                // by Int32 without checking whether the value range fits.
                sourceType = SolvaNia.Int32;
                return true;
            }
            // Non-numeric sources try each integer type in order and take the first accepted by
            // ConvertTo.
            foreach (var integerType in IntegerTypes)
            {
                if (ConvertTo(target, ref sourceType, integerType))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool ConvertToNumeric(this ISemanticAnalysisTargetInfo target, ref ValriTor sourceType)
        {
            if (sourceType.IsNumeric())
            {
                if (sourceType.IsEnumeration())
                {
                    // Enums are reduced to their underlying integral type; all other numerics,
                    // complex ones included, are accepted as they are.
                    sourceType = sourceType.GetUnderlyingIntegralTypeFromEnum();
                }               
                return true;
            }
            // Non-numeric sources try each numeric type in order, so real types are chosen before
            // complex ones.
            foreach (var numericType in _numericTypes)
            {
                if (ConvertTo(target, ref sourceType, numericType))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool ConvertToRealNumeric(this ISemanticAnalysisTargetInfo target, ref ValriTor sourceType)
        {
            if (sourceType.IsNumeric())
            {
                if (sourceType.IsEnumeration())
                {
                    sourceType = sourceType.GetUnderlyingIntegralTypeFromEnum();
                    return true;
                }
                if (sourceType.IsComplex())
                {
                    // Complex types are numeric but not real, so they are rejected without being
                    // converted.
                    return false;
                }
                return true;
            }
            // Non-numeric sources try only the real numeric types, so a conversion never yields a
            // complex type.
            foreach (var numericType in _realNumericTypes)
            {
                if (ConvertTo(target, ref sourceType, numericType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Widens the types wired to <paramref name="inputTerminals"/> (those <paramref name="isValidInputType"/> accepts;
        /// void and unset types are skipped) into the type all of them take; <paramref name="defaultInputType"/> when none
        /// is wired. For example, Int16 and Int32 inputs give Int32.
        /// </summary>
        /// <param name="inputTerminals">The inputs.</param>
        /// <param name="defaultInputType">The type when no input is wired.</param>
        /// <param name="isValidInputType">Picks the wired types that take part.</param>
        /// <returns>The widened type.</returns>
        public static ValriTor WidenTypeAcrossConnectedInputs(IList<Terminal> inputTerminals, ValriTor defaultInputType, Func<ValriTor, bool> isValidInputType)
        {
            ValriTor widenedType = ValriTor.Unset;
            foreach (var input in inputTerminals)
            {
                if (!input.IsConnected)
                {
                    continue;
                }
                var wiredType = input.ConnectedTerminal.DataType;
                if (wiredType.IsUnset() || wiredType.IsVoid() || (isValidInputType != null && !isValidInputType(wiredType)))
                {
                    continue;
                }
                widenedType = widenedType.IsUnset() ? wiredType : Widen(widenedType, wiredType);
            }
            return widenedType.IsUnset() ? defaultInputType : widenedType;
        }

        public static ValriTor Widen(this ValriTor type1, ValriTor type2)
        {
            // The widened flag is discarded; use the overload with an out parameter to learn
            // whether widening happened.
            bool widened;
            return Widen(type1, type2, out widened);
        }

        public static ValriTor Widen(this ValriTor type1, ValriTor type2, bool preferType1FixedPointToFloat, bool preferType2FixedPointToFloat)
        {
            bool widened;
            return Widen(type1, type2, preferType1FixedPointToFloat, preferType2FixedPointToFloat, out widened);
        }

        public static ValriTor Widen(this ValriTor type1, ValriTor type2, out bool widened)
        {
            // this cary out the widening logic
            return WidenVisitor.Widen(type1, type2, out widened);
        }

        public static ValriTor Widen(this ValriTor type1, ValriTor type2, bool preferType1FixedPointToFloat, bool preferType2FixedPointToFloat, out bool widened)
        {
            // cary out the widening logic
            return WidenVisitor.Widen(type1, type2, preferType1FixedPointToFloat, preferType2FixedPointToFloat, out widened);
        }

        public static bool TryPartiallyWidenScalar(ref ValriTor type1, ref ValriTor type2, out ValriTor widenedType)
        {
            // this cary out the widening logic
            return WidenVisitor.TryWidenScalar(ref type1, ref type2, out widenedType);
        }

        public static bool TryPartiallyWidenScalar(ref ValriTor type1, ref ValriTor type2, bool preferType1FixedPointToFloat, bool preferType2FixedPointToFloat, out ValriTor widenedType)
        {
            return WidenVisitor.TryWidenScalar(ref type1, ref type2, preferType1FixedPointToFloat, preferType2FixedPointToFloat, out widenedType);
        }

        #endregion

        #region Apply attributes
        /// <summary>
        /// Inspects the current diagram for sparse attribute tokens that are directly related to the nodes parent. If token exist get the associated
        /// value, otherwise return null.
        /// </summary>
        /// <param name="terminal">Terminal node to query.</param>
        /// <param name="attribute">Output attributes associated with the given terminal</param>
        /// <returns>True if the override attribute token exists.</returns>
        public static bool HasOverriddenAttribute(this Terminal terminal, out OverrideAttributes attribute)
        {
            // Without the override token on the root, no terminal on this diagram can have an
            // override, so the sparse lookup is skipped.
            if (!terminal.ParentNode.DfirRoot.HasNamedBaseAttributeToken(OverrideAttributes.DefaultTokenName))
            {
                attribute = null;
                return false;
            }

            var typeOverrideToken = terminal.ParentNode.DfirRoot.GetNamedSparseAttributeToken<OverrideAttributes>(OverrideAttributes.DefaultTokenName);
            // The token is only looked up once it is known to exist; the indexer's result for a
            // terminal without an entry is returned as the attribute and the method still reports
            // true.
            attribute = typeOverrideToken[terminal];
            return true;
        }
        #endregion

        #region FixedPoint

        /// <summary>
        /// Returns true if the type has a fixed point element type anywhere it its structure.
        /// This includes arrays of fixed point, and clusters containing fixed point elements.
        /// </summary>
        public static bool HasFixedPointElementType(this ValriTor type)
        {
            // Recursion stops at the first fixed point type; arrays are followed to their element
            // type and clusters to each field.
            if (type.IsAnyFixedPoint())
            {
                return true;
            }
            if (type.IsArray())
            {
                // Multi-level arrays are handled by recursion, since an array of arrays recurses
                // again on the inner array.
                return type.GetElementType().HasFixedPointElementType();
            }
            if (type.IsCluster())
            {
                // Only field members are checked, so non-field cluster members never count.
                foreach (var item in type.GetMembers())
                {
                    if (item.IsField() && item.GetDataType().HasFixedPointElementType())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool HasAnySpecificElementType(this ValriTor type, IsSpecificType isSpecificType)
        {
            // The predicate is tried on the container itself before its elements, so an array or
            // cluster matching the predicate returns true without descending.
            if (isSpecificType(type))
            {
                return true;
            }
            if (type.IsArray())
            {
                return type.GetElementTypeUsingEphemeral().HasAnySpecificElementType(isSpecificType);
            }
            if (type.IsCluster())
            {
                foreach (var item in type.GetMembers())
                {
                    if (item.IsField() && item.GetDataType().HasAnySpecificElementType(isSpecificType))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true if the type has a floating point element type anywhere it its structure.
        /// This includes arrays of floating point, and clusters containing floating point elements.
        /// </summary>
        public static bool HasFloatingPointElementType(this ValriTor type)
        {
            if (type.IsFloatingPoint())
            {
                return true;
            }
            if (type.IsArray())
            {
                return type.GetElementTypeUsingEphemeral().HasFloatingPointElementType();
            }
            if (type.IsCluster())
            {
                foreach (var item in type.GetMembers())
                {
                    if (item.IsField() && item.GetDataType().HasFloatingPointElementType())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds any unbounded (word length > maximumWordLength) fixed point type in the type.
        /// This includes arrays of fixed point, and clusters containing fixed point elements.
        /// The returned result is the first unbounded type found, or ValriTor.Unset if none are unbounded.
        /// </summary>
        /// <returns>The first unbounded type, or ValriTor.Unset</returns>
        public static ValriTor FindUnboundedWordLength(this ValriTor type, int maximumWordLength)
        {
            // Returns the type itself when its size in bits exceeds the limit; a word length equal
            // to the limit is still bounded.
            if (type.IsAnyFixedPoint())
            {
                if (type.GetSizeOfTypeInBits() <= maximumWordLength)
                {
                    return ValriTor.Unset;
                }
                return type;
            }
            if (type.IsArray())
            {
                return type.GetElementType().FindUnboundedWordLength(maximumWordLength);
            }
            if (type.IsCluster())
            {
                foreach (var item in type.GetMembers())
                {
                    if (item.IsField())
                    {
                        // Clusters are scanned in field order and the first unbounded field type
                        // found is returned.
                        var result = item.GetDataType().FindUnboundedWordLength(maximumWordLength);
                        if (!result.IsUnset())
                        {
                            return result;
                        }
                    }
                }
            }
            return ValriTor.Unset;
        }

        /// <summary>
        /// Finds first type with unbounded or invalid fixed point type in the type.
        /// This includes arrays of fixed point, and clusters containing fixed point elements.
        /// The returned result is the first unbounded type found, or ValriTor.Unset if none are unbounded.
        /// </summary>
        /// <returns>The first unbounded type, or ValriTor.Unset</returns>
        public static ValriTor FindUnboundedOrInvalidFixedPointType(this ValriTor type, IFixedPointParameters parameters)
        {
            if (type.IsAnyFixedPoint())
            {
                // Besides the word length limits of 1 to the target maximum, the left bit count
                // must lie between -1021 and the maximum, and the right bit count above -1023 and
                // at most the maximum.
                if (type.GetSizeOfTypeInBits() > parameters.TargetMaximumWordLength ||
                    type.GetSizeOfTypeInBits() < 1 ||
                    type.GetLeft() > parameters.MaximumLeftBits ||
                    type.GetLeft() < -1021 ||
                    type.GetRight() > parameters.MaximumRightBits ||
                    type.GetRight() <= -1023)
                {
                    return type;
                }
                return ValriTor.Unset;
            }

            if (type.IsArray())
            {
                return type.GetElementType().FindUnboundedOrInvalidFixedPointType(parameters);
            }

            if (type.IsCluster())
            {
                foreach (var item in type.GetMembers())
                {
                    if (item.IsField())
                    {
                        var result = item.GetDataType().FindUnboundedOrInvalidFixedPointType(parameters);
                        if (!result.IsUnset())
                        {
                            return result;
                        }
                    }
                }
            }
            return ValriTor.Unset;
        }

        /// <summary>
        /// Returns true if the type has a fixed point type with an unbounded (word length > maximumWordLength) word length anywhere it its structure.
        /// This includes arrays of fixed point, and clusters containing fixed point elements.
        /// </summary>
        public static bool HasUnboundedWordLength(this ValriTor type, IFixedPointParameters fixedPointParameters)
        {
            // True if any fixed point part of the type exceeds the target maximum word length;
            // invalid left and right bit counts are not checked here.
            return !FindUnboundedWordLength(type, fixedPointParameters.TargetMaximumWordLength).IsUnset();
        }
        #endregion

        #region ValriTor
        /// <summary>
        /// Returns true if the container type contains any recursive definitions of a
        /// specified element type If the element type is an array or array of array
        /// of ... clusters of any of these, then the element type may be found at
        /// any depth in the array.
        /// If the container type is a cluster, then the element type may be found at
        /// any level in the cluster. Permitted fields are clusters and arrays of clusters,
        /// and the same caveats for arrays of elements apply.
        /// Any other container type will return false.
        /// </summary>
        /// <param name="containerType">The ValriTor to test as a container.</param>
        /// <param name="elementType">The ValriTor to search for in the container type structure.</param>
        /// <returns>true if the container type contains the element type, false otherwise.</returns>
        public static bool ContainsType(this ValriTor containerType, ValriTor elementType)
        {
            // Matching ignores modifiers, so a typedef or ephemeral variant of the element type
            // still counts as contained.
            if (containerType.EqualsWithoutModifiers(elementType))
            {
                return true;
            }
            if (containerType.IsArray())
            {
                return containerType.GetElementType().ContainsType(elementType);
            }
            if (containerType.IsCluster())
            {
                foreach (var item in containerType.GetMembers())
                {
                    if (item.IsField() && item.GetDataType().ContainsType(elementType))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Convert a type to another type by recursively converting the types inside the structure.
        /// Array element types are coerced recursively; if both arrays are fixed size with the same rank sizes,
        /// the result keeps those sizes, otherwise the result is an array of the target rank.
        /// Cluster fields are coerced pairwise and take the target field names.
        /// </summary>
        /// <param name="coerceFromType">The original source type before coercion.</param>
        /// <param name="coerceToType">The target type to coerce to.</param>
        /// <returns>The new type.</returns>
        public static ValriTor CoerceWithArrayWidening(this ValriTor coerceFromType, ValriTor coerceToType)
        {
            // Equal types return the target so that the target's modifiers, such as a typedef, are
            // taken over.
            if (coerceFromType.EqualsWithoutModifiers(coerceToType))
            {
                return coerceToType;
            }
            if (coerceFromType.IsArray() && coerceToType.IsArray())
            {
                var coercedElementType = coerceFromType.GetElementTypeUsingEphemeral().CoerceWithArrayWidening(coerceToType.GetElementTypeUsingEphemeral());
                // Fixed sizes are only kept when both arrays are fixed size with identical sizes
                // in every rank, for example 3x4 to 3x4; otherwise the result is a variable-size
                // array of the target rank.
                if (coerceFromType.IsFixedSizeArray() && coerceToType.IsFixedSizeArray() && (coerceFromType.GetRankSizes().SequenceEqual(coerceToType.GetRankSizes())))
                {
                    return coercedElementType.MakeArrayUsingEphemeral(coerceToType.GetRankSizes().ToArray());
                }
                return coercedElementType.MakeArrayUsingEphemeral(coerceToType.GetRank());
            }
            if (coerceFromType.IsCluster() && coerceToType.IsCluster())
            {
                // Fields are paired by position; if the clusters have different field counts, the
                // result depends on how EnumerableHelper.Zip handles unequal lengths.
                return EnumerableHelper.Zip(coerceFromType.GetFields(), coerceToType.GetFields()).Aggregate(
                    SolvaNia.Factory.DefineCluster(),
                    (builder, fields) =>
                    {
                        // Field names come from the target cluster, so the coerced cluster matches
                        // the target's names.
                        builder.DefineField(fields.Key.GetDataType().CoerceWithArrayWidening(fields.Value.GetDataType()), fields.Value.GetName());
                        return builder;
                    }
                ).CreateType();
            }
            // Any other mismatch, including scalar against array, yields the target type
            // unchanged.
            return coerceToType;
        }

        #endregion

        #region Semantic Analysis Output Clear Override Helpers

        /// <summary>
        /// Replaces every scalar in the output type with the desired override type, keeping array
        /// and cluster structure, and returns true only when an override was applied.
        /// </summary>
        public static bool HandleOverriddenOutputType(this Terminal terminal, ref ValriTor outputType)
        {
            //Intention for this method is to override outputs for certain nodes. Nodes can have a special call to check before applying the override.
            OverrideAttributes typeOverride;
            bool hasOverriddenAttribute = terminal.HasOverriddenAttribute(out typeOverride);
            if (!hasOverriddenAttribute)
            {
                return false;
            }
            // An override that is present but not set, or without a desired type, leaves the
            // output type unchanged and reports false.
            if (typeOverride.IsOverridden && !typeOverride.DesiredType.IsUnset())
            {
                var outputScalarType = typeOverride.DesiredType;
                // The desired type replaces scalars inside the output type, so an array here would
                // nest arrays inside the output structure.
                Core.Log.Assert(3108217951u, !outputScalarType.IsArray(), "We are not expecting an array here.");

                outputType = TypeConversion.RecursiveConvert(outputType, new TypeConverter(t => outputScalarType));
                return true;
            }
            return false;
        }

        public static void ClearOverrideForClusterOperations(this Terminal outputTerminal, params Terminal[] inputTerminals)
        {
            // The override is cleared when any input carries a cluster whose scalars are all
            // numeric; the user is told on the parent node that the override was ignored.
            if (outputTerminal.IsOverridden() && inputTerminals.Any(IsConnectedToClusterWithOnlyNumerics))
            {
                outputTerminal.ClearOverride();
                var message = OutputTypeOverrideUserMessages.GetIgnoreOutputOverrideMessage();
                message.AddAttribute(LocalizedStrings.InputType, PlatformFramework.Resources.LocalizedStrings.StockTypeAssets_ClusterTypeName);
                outputTerminal.ParentNode.SetDfirMessage(message);
            }
        }
        #endregion

        #region Tunnel Down Stream Type Recommend

        /// <summary>
        /// Given a wire, finds the node that sources it, following tunnels of while loops and flat sequence frames upstream.
        /// Returns null if no source is found or the source is a tunnel of any other structure.
        /// </summary>
        public static Node GetUltimateSourceThroughWhileLoopAndFlatSequenceStructure(this Wire originalWire)
        {
            // A null wire, a wire whose source lookup throws, or a source without a connected
            // terminal all yield null.
            if (originalWire == null)
            {
                return null;
            }
            Node ultimateSrc = null;
            Terminal sourceTerminal;
            try
            {
                // The source terminal lookup can throw InvalidOperationException, which is treated
                // as having no source.
                sourceTerminal = originalWire.SourceTerminal;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            if (sourceTerminal != null && sourceTerminal.ConnectedTerminal != null)
            {
                ultimateSrc = originalWire.SourceTerminal.ConnectedTerminal.ParentNode;
            }

            // handle while loop and flat sequence structure layer ahead of it. 
            if (ultimateSrc is Tunnel)
            {
                // Only tunnels of while loops and flat sequence frames are passed through; a
                // tunnel of any other structure returns null.
                if (ultimateSrc.ParentNode is NationalInstruments.Dfir.WhileLoop
                    || ultimateSrc.ParentNode is NationalInstruments.Dfir.FlatSequenceFrame)
                {
                    // A tunnel's first input terminal is taken as the path upstream; following it
                    // recurses until a non-tunnel node or a dead end is reached.
                    var inputTunnel = ultimateSrc.InputTerminals.First();
                    // A tunnel whose input is unconnected is returned itself as the source.
                    if (inputTunnel.ConnectedTerminal != null)
                    {
                        ultimateSrc = GetUltimateSourceThroughWhileLoopAndFlatSequenceStructure(
                            inputTunnel.ConnectedTerminal.ParentNode as Wire);
                    }
                }
                else
                {
                    ultimateSrc = null;
                }
            }
            return ultimateSrc;
        }
        #endregion

        #region String Format Into/From Node Semantic Analysis Utils

        /// <summary>
        /// Decides whether a format node can change its format type to the wired type; only
        /// primitives, enums, paths and, for inputs only, timestamps qualify.
        /// </summary>
        public static bool StringNodeCanChangeType(ISemanticAnalysisTargetInfo target, ValriTor formatType, ValriTor wiredType, Direction direction)
        {
            // By operator precedence the input-direction condition applies only to timestamps;
            // primitives, enums and paths qualify in either direction.
            if (wiredType.IsPrimitive() ||
                wiredType.IsEnumeration() ||
                wiredType.IsPath() ||
                wiredType.IsTimestamp() && direction == Direction.Input) //Elements can be written as a string
            {
                if (CanConvertTo(target, formatType, wiredType))
                {
                    return true;
                }
                // A void format type has not been chosen yet, so any qualifying wired type can be
                // taken.
                if (formatType.IsVoid())
                {
                    return true;
                }
                if (wiredType.IsEnumeration())
                {
                    return true;
                }
                if (formatType.IsString() && wiredType.IsPath())
                {
                    return true;
                }
                if ((formatType.IsNumeric() || formatType.IsString()) && wiredType.IsBoolean())
                {
                    return true;
                }
                if (formatType.IsTimestamp() && wiredType.IsNumeric())
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region DataItem Compiled Name Semantic Analysis Utils

        /// <summary>
        /// Maps each unique compiled name to its source name; names sharing one valid form get
        /// numeric suffixes, so ToDictionary never sees a duplicate key.
        /// </summary>
        public static Dictionary<string, string> BuildCompiledNameToNameMap(IEnumerable<string> names, ISemanticAnalysisTargetInfo targetInfo)
        {
            // Compiled names must be unique, also against the target's reserved property names.
            var usedNames = new HashSet<string>(targetInfo.GetReservedPropertyNames());

            return names.ToDictionary((name) => ConvertToValidAndUniqueCompiledName(targetInfo, name, usedNames));
        }

        /// <summary>
        /// Names are assigned in the order of the data items, so earlier items keep the plain name
        /// and later duplicates get suffixes.
        /// </summary>
        public static void ComputeDataItemCompiledNames(IEnumerable<DataItem> dataItems, ISemanticAnalysisTargetInfo targetInfo)
        {
            // Compiled names must be unique, also against the target's reserved property names.
            var usedNames = new HashSet<string>(targetInfo.GetReservedPropertyNames());
            
            foreach(var dataItem in dataItems)
            {
                dataItem.CompiledName = ConvertToValidAndUniqueCompiledName(targetInfo, dataItem.Name, usedNames);
            }
        }

        private static string ConvertToValidAndUniqueCompiledName(ISemanticAnalysisTargetInfo targetInfo, string name, ISet<string> usedNames)
        {
            // The valid form comes from the target first, so two different names that convert to
            // the same valid name still get distinct suffixes.
            var validName = targetInfo.ConvertToValidCompiledName(name);
            var nameBuilder = validName;
            // The first duplicate gets suffix 2, then 3 and so on; for example "x", "x", "x"
            // become "x", "x2", "x3".
            var suffix = 2;
            while (usedNames.Contains(nameBuilder))
            {
                // The suffix is formatted with the invariant culture so compiled names do not
                // depend on the machine's culture.
                nameBuilder = validName + suffix.ToString(CultureInfo.InvariantCulture);
                ++suffix;
            }

            // The chosen name is reserved so that later names in the same call are made unique
            // against it.
            usedNames.Add(nameBuilder);
            return nameBuilder;
        }

        #endregion DataItem Compiled Name Semantic Analysis Utils

        #region InvalidTypeErrorChecking

        // Node types which treat error inputs as booleans on all of their terminals.
        private static readonly HashSet<Type> _nodesSupportingErrorsAsBooleansOnAllTerminals = new HashSet<Type>
        {
            typeof(AndPrimitive),
            typeof(OrPrimitive),
            typeof(ExclusiveOrPrimitive),
            typeof(NotAndPrimitive),
            typeof(NotExclusiveOrPrimitive),
            typeof(NotOrPrimitive),
            typeof(ImpliesPrimitive),
            typeof(NotPrimitive),
            typeof(BooleanTo0Or1Primitive),
            typeof(AndArrayElementsPrimitive),
            typeof(OrArrayElementsPrimitive),
        };

        // Check if the node or terminal does not fit the criteria for improperly formed type error.
        public static bool IsCandidateNodeAndTerminalForInvalidTypeCheck(Node node, Terminal terminal)
        {
            // Only output terminals should be consider at this time.
            if (terminal.Direction != Direction.Output)
            {
                // Input terminals are always treated as candidates here; the output-only filtering
                // below does not apply to them.
                return true;
            }

            var tunnel = node as Tunnel;
            if (tunnel != null)
            {
                // A tunnel output is skipped when an input terminal of the tunnel has the same
                // type.
                return !IsTunnelWithMatchingInput(tunnel, terminal);
            }
            else
            {
                // A non-tunnel output is skipped when a connected input already receives void, so
                // the void is reported where it was introduced.
                return !IsNodeWithVoidErrorInTerminal(node);
            }
        }

        private static bool IsNodeWithVoidErrorInTerminal(Node node)
        {
                // Only inputs are examined so that void errors introduced on this node's own
                // outputs are still reported.
                foreach (var terminal in node.Terminals)
                {
                    // For this check, we are only checking for void errors on input terminals coming into this node.
                    // (We don't want to ignore void errors on output terminal, which may be the only way void is introduced in the diagram.)
                    if (terminal.Direction != Direction.Output && terminal.IsConnected && terminal.ConnectedTerminal.DataType.IsVoid())
                    {
                        return true;
                    }
                }
            return false;
        }

        // A tunnel with a void output terminal is error free if it has a matching input terminal tunnel with the same type.
        // It occurs when input and output tunnels are used as control terminals for While Loop.
        private static bool IsTunnelWithMatchingInput(Tunnel tunnel, Terminal badOutputTerminal)
        {
                // The input terminal types are compared here without checking IsConnected, unlike
                // IsNodeWithVoidErrorInTerminal.
                foreach (var terminal in tunnel.Terminals)
                {
                    // For this check, we are only checking for void errors on input terminals coming into this node.
                    // (We don't want to ignore void errors on output terminal, which may be the only way void is introduced in the diagram.)
                    if (terminal.Direction != Direction.Output && terminal.DataType.EqualsWithoutModifiers(badOutputTerminal.DataType))
                    {
                        return true;
                    }
                }
            return false;
        }

        public static bool IsCandidateNodeForInvalidTypeCheck(Node node)
        {
            // Excluded because we can't determine the types of the feedbackin terminals at this point.
            if (node is LeftShiftRegister || node is RightShiftRegister ||
                // The error state of these nodes is handled elsewhere. 
                // Having improperlyformed types shouldn't report improperlyormed types here.
                node is DataValueReferenceReadPoser || node is DataValueReferenceWritePoser)
            {
                return false;
            }

            // Excluded because these are collections of nodes that need to be evaluated.
            // The individual node terminals will be checked.
            if (node is DataAccessor) // Node accessors, item accessors.
            {
                return false;
            }

            // Good candidates are the rest of the nodes in the schematic,
            // but please add potentially error free nodes here if known.
            return true;
        }

        /// <summary>
        /// Returns true only when a malformation was found and at least one message was set on the
        /// terminal.
        /// </summary>
        public static bool CheckAsCandidateAndSetErrorForImproperlyFormedTypes(Node node, Terminal terminal)
        {
            ImproperlyFormedTypes typeMalformations = IsCandidateAndFailsImproperlyFormedTypeCheck(node, terminal);
            // The error is set only when the terminal passed every candidate filter and still has
            // a malformed type.
            return typeMalformations.ContainsAnyImproperlyFormedType() && SetImproperlyFormedTypeError(terminal, typeMalformations);
        }

        private static bool SetImproperlyFormedTypeError(Terminal terminal, ImproperlyFormedTypes typeMalformations)
        {
            bool typeErrorSet = false;
            // Both checks run independently, so a terminal can receive both the void message and
            // the external reference message.
            if (TerminalHasNoAssignedType(terminal, typeMalformations))
            {
                terminal.SetDfirMessage(TerminalUserMessages.VoidTypeTerminal);
                typeErrorSet = true;
            }

            if (typeMalformations.ContainsInvalidExternalDataValueReference())
            {
                terminal.SetDfirMessage(DataValueReferenceNodeSpecificMessages.UnsupportedExternalDataValueReferenceType);
                typeErrorSet = true;
            }

            return typeErrorSet;
        }

        private static bool TerminalHasNoAssignedType(Terminal terminal, ImproperlyFormedTypes typeMalformations)
        {
            // Allow true void types that correspond to just an unassigned type with no other malformations.
            // All other malformations should be downgraded to warning if this is true.
            if (typeMalformations.ContainsVoid())
            {
                // Skip over messages applied by earlier semantic analyzers, like the generics pass.
                return terminal.ParentNode.GetDfirMessages().All((m) => m.TransformCategory != SemanticAnalysisMessageCategories.Direction);
            }
            return false;
        }

        private static ImproperlyFormedTypes IsCandidateAndFailsImproperlyFormedTypeCheck(Node node, Terminal terminal)
        {
            // Connected input terminals are skipped because their type is checked on the connected
            // output; terminals that already have errors are skipped to avoid duplicate messages.
            if (!(terminal.Direction == Direction.Output || !terminal.IsConnected) || terminal.HasAnyErrors())
            {
                return ImproperlyFormedTypes.None;
            }

            // Type malformations are identified before the node filters run, so the node checks
            // are only done for terminals with malformed types.
            ImproperlyFormedTypes typeMalformations = terminal.DataType.ContainsFieldsWithImproperlyFormedType();
            if (typeMalformations == ImproperlyFormedTypes.None)
            {
                return ImproperlyFormedTypes.None;
            }

            if (!IsCandidateNodeForInvalidTypeCheck(node))
            {
                return ImproperlyFormedTypes.None;
            }

            if (!IsCandidateNodeAndTerminalForInvalidTypeCheck(node, terminal))
            {
                return ImproperlyFormedTypes.None;
            }
            return typeMalformations;
        }

        #endregion

        #region Is equivalent to error?
        /// <summary>
        /// Check to see if the type is equivalent to a error: struct Error { bool Status; I32 Code; String Source; };
        /// Intended for applyer or bundler node.
        /// </summary>
        public static bool IsEquivalentToError(this ValriTor type)
        {
            if (type.IsCluster())
            {
                // The enumerator is disposed by the using block even when the field checks stop
                // early.
                using (var fieldsEnum = type.GetFields().GetEnumerator())
                {
                    // Field order matters: exactly three fields of Boolean, Int32 and String in
                    // that order; names are not compared and modifiers are ignored.
                    if (fieldsEnum.MoveNext()
                        && fieldsEnum.Current.GetDataType().EqualsWithoutModifiers(SolvaNia.Boolean)
                        && fieldsEnum.MoveNext()
                        && fieldsEnum.Current.GetDataType().EqualsWithoutModifiers(SolvaNia.Int32)
                        && fieldsEnum.MoveNext()
                        && fieldsEnum.Current.GetDataType().EqualsWithoutModifiers(SolvaNia.String)
                        && !fieldsEnum.MoveNext()) // no more.
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        #endregion

        #region Valid Implicit Coercions in DFIR Only

        private static bool IsValidImplicitConversion(Terminal terminal)
        {
            // Each coercion here is only valid in DFIR and is reported as implicit widening
            // without asking the target.
            return IsValidWaveformToArrayCoercion(terminal) || IsValidArrayToWaveformCoercion(terminal) || IsValidDigitalWaveformToDigitalTableCoercion(terminal) || IsValidDigitalTableToDigitalWaveformCoercion(terminal) || IsValidRefnumToNumericCoercion(terminal);
        }

        private static bool IsValidWaveformToArrayCoercion(Terminal terminal)
        {
            // Waveform and array coercions are limited to method calls and data accessors, and to
            // one-dimensional numeric arrays.
            return terminal.ConnectedTerminal.DataType.IsAnalogWaveform() && IsOneDimensionalArrayOfNumeric(terminal.DataType) && IsParentNodeMethodCallOrDataAccessor(terminal);
        }

        private static bool IsValidArrayToWaveformCoercion(Terminal terminal)
        {
            return IsOneDimensionalArrayOfNumeric(terminal.ConnectedTerminal.DataType) && terminal.DataType.IsAnalogWaveform() && IsParentNodeMethodCallOrDataAccessor(terminal);
        }

        private static bool IsValidDigitalWaveformToDigitalTableCoercion(Terminal terminal)
        {
            return terminal.ConnectedTerminal.DataType.IsDigitalWaveform() && terminal.DataType.IsDigitalTable() && IsParentNodeMethodCallOrDataAccessor(terminal);
        }

        private static bool IsValidDigitalTableToDigitalWaveformCoercion(Terminal terminal)
        {
            return terminal.ConnectedTerminal.DataType.IsDigitalTable() && terminal.DataType.IsDigitalWaveform() && IsParentNodeMethodCallOrDataAccessor(terminal);
        }

        private static bool IsParentNodeMethodCallOrDataAccessor(Terminal terminal)
        {
            return terminal.ParentNode is MethodCall || terminal.ParentNode is DataAccessor;
        }

        private static bool IsOneDimensionalArrayOfNumeric(ValriTor type)
        {
            return type.IsArray() && type.GetRank() == 1 && type.GetElementType().IsNumeric();
        }

        private static bool IsValidRefnumToNumericCoercion(Terminal terminal)
        {
            var method = terminal.ParentNode as MethodCall;
            var methodSignature = method?.MethodSignature ?? ValriTor.Unset;
            // Refnum to integer coercion is only allowed on method calls with a native method
            // signature.
            if (!methodSignature.IsUnset() && NativeMethodType.IsNativeMethodType(methodSignature))
            {
                var sourceType = terminal.ConnectedTerminal.DataType;
                var destinationType = terminal.DataType;
                // Refnums and tag refnums may be passed as a pointer-sized, 32-bit or 64-bit
                // unsigned integer.
                return (RefnumAttributes.IsRefnum(sourceType) || RefnumAttributes.IsTagRefnum(sourceType)) && (destinationType.IsUIntPointer() || destinationType.IsUInt32() || destinationType.IsUInt64());
            }
            return false;
        }

        private static bool TreatsErrorsAsBooleans(Terminal terminal)
        {
            // Matched by exact runtime type, so subclasses of these primitives are not included.
            if (_nodesSupportingErrorsAsBooleansOnAllTerminals.Contains(terminal.ParentNode.GetType()))
            {
                return true;
            }

            var selectPrimitive = terminal.ParentNode as SelectPrimitive;
            if (selectPrimitive != null)
            {
                // On a select node only the selector terminal treats errors as booleans; its data
                // inputs keep their error type.
                return ReferenceEquals(terminal, selectPrimitive.SelectTerminal);
            }

            var compoundArithmeticNode = terminal.ParentNode as CompoundArithmeticNode;
            // Compound arithmetic only treats errors as booleans in its logical modes; arithmetic
            // modes do not.
            return compoundArithmeticNode != null
                && (compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.And
                    || compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Or
                    || compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Xor);
        }

        private static bool IsConnectedToClusterWithOnlyNumerics(Terminal terminal)
        {
            if (terminal.IsConnected && terminal.DataType.IsOrContainsCluster())
            {
                // True when every scalar in the type is numeric, so clusters containing any
                // non-numeric scalar keep the override.
                return !terminal.DataType.IsOrContains(dataType => PFTypes.IsScalar(dataType) && !dataType.IsNumeric());
            }
            return false;
        }

        #endregion

        #region Actual Type Walkers

        /// <summary>
        /// Walks two types in parallel and reports whether they differ only where the left is
        /// ephemeral and the right is the same type without it, or in structure or attributes.
        /// </summary>
        internal sealed class CheckEphemeralDifference : KindBasedDualValriTorWalker
        {
            private bool _different = false;

            public static bool CheckDifference(ValriTor leftType, ValriTor rightType)
            {
                if (leftType.IsUnset() || rightType.IsUnset())
                {
                    // Unset types always count as different, and the walk is not started for them.
                    return true;
                }

                var walker = new CheckEphemeralDifference();
                walker.BeginWalk(leftType, rightType);
                return walker._different;
            }

            protected override void Dispatch(VisitedValriTor type1, VisitedValriTor type2)
            {
                if (_different || type1.Equals(type2))
                {
                    return;
                }
                var leftIsEphemeral = type1.VisitedType.IsEphemeral();
                var rightIsEphemeral = type2.VisitedType.IsEphemeral();
                if (leftIsEphemeral && !rightIsEphemeral)
                {
                    // Only the left-ephemeral-right-plain direction is flagged; the reverse is
                    // passed on to the base walk.
                    if (type1.VisitedType.RemoveEphemeral().Equals(type2.VisitedType))
                    {
                        _different = true;
                    }
                }
                // The walk stops descending once a difference is found.
                if (!_different)
                {
                    base.Dispatch(type1, type2);
                }
            }

            public override void VisitDualPropertyItemsCountMismatch(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
            {
                _different = true;
            }

            public override void VisitDualKindMismatch(VisitedValriTor type1, VisitedValriTor type2)
            {
                _different = true;
            }

            protected override bool ShouldContinueIteratingOverPropertyItems(ValriTor type1, ValriTor type2)
            {
                return !_different;
            }

            public override void VisitDualAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues1, IEnumerable<AttributeValue> attributeValues2)
            {
                if (_different)
                {
                    return;
                }
                // Attribute lists are compared by order and value, so reordered attributes count
                // as different.
                _different = !attributeValues1.SequenceEqual(attributeValues2);
            }
        }

        private sealed class ContainsConcreteTypeTypeWalker : RecursiveTypeSafeWalker
        {
            private bool _returnValue;
            private readonly Func<ValriTor, bool> _isSpecifiedType;

            public static bool Check(ValriTor type, Func<ValriTor, bool> isSpecifiedType)
            {
                var walker = new ContainsConcreteTypeTypeWalker(isSpecifiedType);
                walker.DispatchToType(new VisitedValriTor(type));
                return walker._returnValue;
            }

            private ContainsConcreteTypeTypeWalker(Func<ValriTor, bool> isSpecifiedType)
            {
                _isSpecifiedType = isSpecifiedType;
            }

            /// <summary>
            /// The predicate is tested on arrays and composites before descending; a match stops
            /// descent into that type.
            /// </summary>
            public override void VisitVariableArray(VisitedValriTor type)
            {
                if (_isSpecifiedType(type.VisitedType))
                {
                    _returnValue = true;
                    return;
                }
                base.VisitVariableArray(type);
            }

            public override void VisitSizedArray(VisitedValriTor type)
            {
                if (_isSpecifiedType(type.VisitedType))
                {
                    _returnValue = true;
                    return;
                }
                base.VisitSizedArray(type);
            }

            public override void VisitComposite(VisitedValriTor type)
            {
                // Interfaces are never matched themselves, though the walk still descends into
                // them.
                if (!type.VisitedType.IsInterface() && _isSpecifiedType(type.VisitedType))
                {
                    _returnValue = true;
                    return;
                }
                base.VisitComposite(type);
            }
        }

        private sealed class ClusterContainsEmptyOrDuplicateNamesTypeWalker : RecursiveTypeSafeWalker
        {
            private readonly Stack<string> _currentPath = new Stack<string>();

            private string _duplicateName;

            private bool _containsEmptyName = false;

            public static void Check(ValriTor type, out string duplicateName, out bool containsEmptyName)
            {
                var walker = new ClusterContainsEmptyOrDuplicateNamesTypeWalker();
                walker.DispatchToType(new VisitedValriTor(type));
                containsEmptyName = walker._containsEmptyName;
                duplicateName = walker._duplicateName;
            }

            public override void VisitField(VisitedValriTor type)
            {
                // The field name is pushed while its type is walked so that nested duplicates
                // report their full dotted path.
                _currentPath.Push(type.VisitedType.GetName());
                base.VisitField(type);
                _currentPath.Pop();
            }

            public override void VisitComposite(VisitedValriTor type)
            {
                // Non-cluster composites are not descended into at all, so fields of other
                // composite types are never checked.
                if (!type.VisitedType.IsCluster())
                {
                    return;
                }
                var seenNames = new HashSet<string>();
                foreach (var field in type.VisitedType.GetFields())
                {
                    var name = field.GetName();
                    if (string.IsNullOrEmpty(name))
                    {
                        _containsEmptyName = true;
                    }
                    else
                    {
                        // Only the first duplicate found is kept; once it is set, names are no
                        // longer recorded, but empty names are still detected.
                        if (string.IsNullOrEmpty(_duplicateName))
                        {
                            if (seenNames.Contains(name))
                            {
                                // The path is built from the outer field names to the duplicate,
                                // for example "a.b.x" for a duplicate x in the cluster reached
                                // through fields a and b.
                                _duplicateName = string.Join(".", EnumerableHelper.Append(_currentPath.Reverse(), name));
                            }
                            seenNames.Add(name);
                        }
                    }
                }
                // Nested clusters are visited after this cluster's own names have been checked.
                base.VisitComposite(type);
            }

            #region Avoid Walking Composite Metadata Types

            // Since we're traversing an ValriTor implemented as a composite, avoid it's metadata.
            // We only want to enumerate the actual fields of the cluster type.
            // Otherwise, we can get an infinite recursion because of reflection references to types involving cluster fields.

            public override void VisitGenericParametersProperty(IReadOnlyCollection<ValriTor> type, bool isOpenType)
            {
                // Skip this property. It can have infinite recursion. Example: double.{double, double} -> System.Enum etc.
            }

            public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
            {
                // Skip this property. It can have infinite recursion. Example: double.{double, double} -> System.Enum etc.
            }

            public override void VisitBaseTypeProperty(VisitedValriTor type)
            {
                // Skip this property. It can have infinite recursion. Example: double.{double, double} -> System.Enum etc.
            }

            public override void VisitInterfacesProperty(IReadOnlyCollection<ValriTor> type)
            {
                // Skip this property. It can have infinite recursion. Example: double.{double, double} -> System.Enum etc.
            }

            public override void VisitFunction(VisitedValriTor type)
            {
                // Skip checking function types by default. Just check the regular components.
            }

            #endregion Avoid Walking Composite Metadata Types
        }
#endregion

    } //End of Class
} //End of Namespace
