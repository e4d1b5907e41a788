/*
 * Implements an abstract diagram node that compares a waveform input against another input and
 * produces a Boolean or Boolean-array result. Terminal types are fixed in two stages:
 * `InitializeTerminalData` sets the terminal order and default types, then
 * `DoTypePropagationAsync` coerces the X, Y and result types from what is wired. `DecomposeAsync`
 * replaces the node before semantic analysis with primitive code that the subclass builds through
 * `ScriptPrimitiveCode`. Around that primitive it adds a property node that reads the waveform's
 * "Y" array, plus an optional AND reduction. `CompareAggregates` is shared state that drives both
 * stages, and decomposition clears it temporarily while the primitive is scripted.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Dfir
{
    public abstract class WaveformBinaryComparisonPluginNode : PluginNode
    {
        /// <summary>
        /// Set by subclass constructors; `GetSideIndexFromTerminal` and `DecomposeAsync` use it to
        /// find the result terminal by name.
        /// </summary>
        private readonly string _resultTerminalIdentifier;
        private bool _compareAggregates;
        #region Constants
        public string ResultTerminalIdentifier
        {
            get { return _resultTerminalIdentifier; }
        }
        static public string XTerminalIdentifier { get { return "x"; } }
        static public string YTerminalIdentifier { get { return "y"; } }
        #endregion

        protected WaveformBinaryComparisonPluginNode(Diagram diagram, PluginNodeTerminalInfo terminals, string resultTerminalIdentifier)
            : base(diagram, terminals)
        {
            _resultTerminalIdentifier = resultTerminalIdentifier;
        }
        protected WaveformBinaryComparisonPluginNode(Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo, string resultTerminalIdentifier)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _resultTerminalIdentifier = resultTerminalIdentifier;
        }
        /// <summary>
        /// The list order fixes the terminal indices: result is 0, y is 1 and x is 2, which
        /// `ResultTerminal`, `YTerminal` and `XTerminal` read. Reordering the list would swap those
        /// properties. The defaults are a Boolean result, a Double Y and a Double analog waveform
        /// X.
        /// </summary>
        protected static void InitializeTerminalData(string resultTerminalName, out PluginNodeTerminalInfo terminalData)
        {
            List<CommonPluginNodeTerminalInfo> pluginNodeTerminals = new List<CommonPluginNodeTerminalInfo>()
            {
                new CommonPluginNodeTerminalInfo() { Name = resultTerminalName, Direction = Direction.Output, DataType = PFTypes.Boolean},
                new CommonPluginNodeTerminalInfo() { Name = YTerminalIdentifier, Direction = Direction.Input, DataType = PFTypes.Double},
                new CommonPluginNodeTerminalInfo() { Name = XTerminalIdentifier, Direction = Direction.Input, DataType = PFTypes.DoubleAnalogWaveform},
            };
            terminalData = new PluginNodeTerminalInfo(pluginNodeTerminals);
        }
        /// <summary>
        /// Subclasses create the comparison primitive on `diagram` and hand back its terminals;
        /// `DecomposeAsync` then wires and associates them.
        /// </summary>
        protected abstract void ScriptPrimitiveCode(Diagram diagram, out Terminal primitiveXTerminal, out Terminal primitiveYTerminal, out Terminal primitiveResultTerminal);
        #region Properties
        public Terminal ResultTerminal
        {
            get { return Terminals[0]; }
        }
        public Terminal YTerminal
        {
            get { return Terminals[1]; }
        }
        public Terminal XTerminal
        {
            get { return Terminals[2]; }
        }
        /// <summary>
        /// When true, `DecomposeAsync` maps the primitive's terminals straight to the node's
        /// terminals and adds no waveform field extraction.
        /// </summary>
        protected bool IsEQorNEInputTerminalsDataTypesAreSame
        {
            get;
            set;
        }

        public bool CompareAggregates
        {
            get { return _compareAggregates; }
            set {
                // The equality guard means a notification is raised only on a real change;
                // `DecomposeAsync` toggles this property, so it can notify during decomposition.
                if (_compareAggregates != value)
                {
                    _compareAggregates = value;
                    NotifyPropertyChange("CompareAggregates");
                }
            }
        }
        #endregion
        /// <summary>
        /// Places x and y on the top side at positions 0 and 1 and the result on the bottom; any
        /// other terminal name throws.
        /// </summary>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            if (XTerminalIdentifier == terminal.Name) return new SideIndex(TerminalSide.Top, 0);
            if (YTerminalIdentifier == terminal.Name) return new SideIndex(TerminalSide.Top, 1);
            if (ResultTerminalIdentifier == terminal.Name) return new SideIndex(TerminalSide.Bottom, 0);
            throw new InvalidOperationException("Unknown terminal with name " + terminal.Name);
        }
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Wired source types are pulled in first so that the connection and type tests below
            // see the actual input types.
            SemanticAnalysisTools.PullInputTypes(this);

            SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);

            // By default, complex numerics and complex waveforms are rejected;
            // `WaveformIsEqualIsNotEqualPluginNode` swaps in predicates that accept them.
            Predicate<ValriTor> isNumericTypePredicate = IsRealNumeric;
            Predicate<ValriTor> isAnalogWaveformTypePredicate = IsRealAnalogWaveform;

            if (node is WaveformIsEqualIsNotEqualPluginNode)
            {
                isNumericTypePredicate = ValriTorExtensions.IsNumeric;
                isAnalogWaveformTypePredicate = ValriTorExtensions.IsAnalogWaveform;
            }

            // For an unwired X, a wired waveform on Y makes X default to Double so that one side
            // stays numeric; otherwise X defaults to a Double waveform.
            if (!XTerminal.IsConnected && YTerminal.IsConnected && isAnalogWaveformTypePredicate(YTerminal.DataType))
            {
                XTerminal.DataType = PFTypes.Double;
            }
            else if (!XTerminal.IsConnected)
            {
                XTerminal.DataType = PFTypes.DoubleAnalogWaveform;
            }

            // The equality node's Y default mirrors X's current type, e.g. Double waveform after
            // the step above; the other nodes use Double.
            ValriTor yInputTerminalType = node is WaveformIsEqualIsNotEqualPluginNode ? XTerminal.DataType : PFTypes.Double;

            if (!YTerminal.IsConnected)
            {
                YTerminal.DataType = yInputTerminalType;
            }

            ValriTor resultTerminalType;
            // With aggregates on, the result is a single Boolean. For the equality node it is a
            // Boolean array of the rank `GetRankIfArray` reports for X, and otherwise a 1D Boolean
            // array.
            if (CompareAggregates)
            {
                resultTerminalType = PFTypes.Boolean;
            }
            else if (node is WaveformIsEqualIsNotEqualPluginNode)
            {
                resultTerminalType = PFTypes.Boolean.MakeArray(XTerminal.DataType.GetRankIfArray());
            }
            else
            {
                resultTerminalType = PFTypes.BooleanArray1D;
            }

            // With both inputs unwired, X and Y keep the defaults chosen above and only the result
            // type is set.
            if (!XTerminal.IsConnected && !YTerminal.IsConnected)
            {
                ResultTerminal.DataType = resultTerminalType;
            }
            else
            {
                // This branch is taken when the inputs are not one waveform and one non-waveform,
                // e.g. two wired Doubles. X is then forced to a Double waveform, and Y and the
                // result revert to their defaults.
                if (isAnalogWaveformTypePredicate(XTerminal.DataType) && isAnalogWaveformTypePredicate(YTerminal.DataType) ||
                    !isAnalogWaveformTypePredicate(XTerminal.DataType) && !isAnalogWaveformTypePredicate(YTerminal.DataType))
                {
                    if ((node is WaveformIsEqualIsNotEqualPluginNode))
                    {
                        // The equality node tests the element type, so an array of waveforms on X
                        // is left unchanged.
                        if (!isAnalogWaveformTypePredicate(XTerminal.DataType.GetElementTypeIfArray()))
                        {
                            XTerminal.DataType = PFTypes.DoubleAnalogWaveform;
                        }
                    }
                    else
                    {
                        if (!isAnalogWaveformTypePredicate(XTerminal.DataType))
                        {
                            XTerminal.DataType = PFTypes.DoubleAnalogWaveform;
                        }
                    }

                    YTerminal.DataType = yInputTerminalType;
                    ResultTerminal.DataType = resultTerminalType;
                }
                else
                {
                    // Exactly one side is a waveform here; if X holds an array of waveforms in any
                    // number of dimensions, it is replaced by Double.
                    if (XTerminal.DataType.IsArrayOfTypeAnyDimensions(isAnalogWaveformTypePredicate))
                    {
                        XTerminal.DataType = PFTypes.Double;
                    }

                    // The numeric side is whichever input the waveform predicate rejects.
                    Terminal numericTerminal = !isAnalogWaveformTypePredicate(XTerminal.DataType) ? XTerminal : YTerminal;
                    // In aggregate mode the result is one Boolean, and a non-numeric numeric side
                    // resets Y to its default.
                    if (CompareAggregates)
                    {
                        if (!isNumericTypePredicate(numericTerminal.DataType))
                        {
                            YTerminal.DataType = yInputTerminalType;
                        }
                        ResultTerminal.DataType = PFTypes.Boolean;
                    }
                    else if (!isNumericTypePredicate(numericTerminal.DataType) && !numericTerminal.DataType.IsArrayOfType(isNumericTypePredicate, 1))
                    {
                        YTerminal.DataType = yInputTerminalType;
                        ResultTerminal.DataType = resultTerminalType;
                    }
                    else
                    {
                        // A numeric scalar or 1D numeric array gives an element-wise 1D Boolean
                        // result.
                        ResultTerminal.DataType = PFTypes.BooleanArray1D;
                    }
                }
            }
            return AsyncHelpers.CompletedTask;
        }
        private static bool IsRealNumeric(ValriTor type)
        {
            return type.IsNumeric() && !type.IsComplex();
        }
        private static bool IsRealAnalogWaveform(ValriTor type)
        {
            return type.IsAnalogWaveform() && !type.IsComplexAnalogWaveform();
        }
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // If the result is unwired, nothing is scripted and no terminals are associated.
            if (!ResultTerminal.IsConnected)
            {
                return AsyncHelpers.CompletedTask;
            }
            bool performEarlyDecompose = false;
            // With a scalar input, aggregates are switched off while `ScriptPrimitiveCode` runs so
            // that the primitive is scripted in non-aggregate form. The flag is restored right
            // after scripting, so each change raises a property notification.
            if (PFTypes.IsScalar(XTerminal.DataType) || PFTypes.IsScalar(YTerminal.DataType))
            {
                if (CompareAggregates)
                {
                    CompareAggregates = false;
                    performEarlyDecompose = true;
                }
            }
            Terminal primitiveXTerminal, primitiveYTerminal, primitiveResultTerminal;
            ScriptPrimitiveCode(diagram, out primitiveXTerminal, out primitiveYTerminal, out primitiveResultTerminal);
            if (performEarlyDecompose) CompareAggregates = true;

            if (IsEQorNEInputTerminalsDataTypesAreSame)
            {
                terminalAssociator.AssociateTerminalByIdentifier(XTerminalIdentifier, primitiveXTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(YTerminalIdentifier, primitiveYTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(ResultTerminalIdentifier, primitiveResultTerminal);
                return AsyncHelpers.CompletedTask;
            }

            // The property node reads the "Y" field (a Double 1D array) out of the waveform; its
            // instance type follows whatever waveform is wired to it.
            PropertyNode cluster = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform, false);
            cluster.PullInstanceTypeFromConnectedTerminal = true;
            cluster.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.DoubleArray1D, new string[] { "Y" });
            Terminal outTerminal = cluster.PropertyItems[0].Terminal;
            Terminal logicalANDOutTerminal = primitiveResultTerminal;
            // Whichever side carries the waveform gets its data array fed into the matching
            // primitive input, and that node terminal is associated with the property node's
            // instance input.
            if (XTerminal.DataType.IsAnalogWaveform())
            {
                WiringHelpers.WireTogether(outTerminal, primitiveXTerminal, SourceModelIdSource.NoSourceModelId);

                // In aggregate mode, the primitive's Boolean array is reduced by AND to one
                // Boolean, which becomes the result source.
                if (CompareAggregates)
                {
                    AndArrayElementsPrimitive andArrayElements = AndArrayElementsPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(primitiveResultTerminal, andArrayElements.InputTerminal, SourceModelIdSource.NoSourceModelId);
                    logicalANDOutTerminal = andArrayElements.OutputTerminal;
                }

                terminalAssociator.AssociateTerminalByIdentifier(XTerminalIdentifier, cluster.InstanceInTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(YTerminalIdentifier, primitiveYTerminal);
            }
            else
            {
                WiringHelpers.WireTogether(outTerminal, primitiveYTerminal, SourceModelIdSource.NoSourceModelId);

                if (CompareAggregates)
                {
                    AndArrayElementsPrimitive andArrayElements = AndArrayElementsPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(primitiveResultTerminal, andArrayElements.InputTerminal, SourceModelIdSource.NoSourceModelId);
                    logicalANDOutTerminal = andArrayElements.OutputTerminal;
                }

                terminalAssociator.AssociateTerminalByIdentifier(XTerminalIdentifier, primitiveXTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(YTerminalIdentifier, cluster.InstanceInTerminal);
            }

            // The result maps to the primitive's output or to the AND reduction's output,
            // whichever was chosen above.
            terminalAssociator.AssociateTerminalByIdentifier(ResultTerminalIdentifier, logicalANDOutTerminal);
            return AsyncHelpers.CompletedTask;
        }
    }
}
