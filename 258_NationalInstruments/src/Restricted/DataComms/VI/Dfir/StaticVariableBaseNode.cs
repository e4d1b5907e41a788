/*
 * Base node for reading or writing a DataComms variable on a diagram, driven entirely by its
 * VariableNodeConfiguration. Type propagation runs first and gives the data terminal its type.
 * DecomposeWhen asks for decomposition only after semantic analysis, so DecomposeAsync can read
 * that type. DecomposeAsync then builds a single LegacyNode whose terminal count and order depend
 * on Write, BlockOnData and ShowTimestamp. It links each new terminal back to this node's terminal
 * by name and copies the configuration into string-keyed attributes. The read and write subclasses
 * differ only in copying and, for writes, in where the data type comes from.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// The Base abstract class for regular and mapped DataComms runtime variables .
    /// </summary>
    internal abstract class StaticVariableBaseNode : PluginNode
    {
        #region Constants

        /// <summary>
        /// Resource key and node name passed to LegacyNode.Create when the node is decomposed.
        /// </summary>
        protected const string StaticResourceString = "staticVariable";
        private const string Name = "StaticVariable";

        //Inputs
        internal static string TimeOutTerminalName { get { return "Time Out"; } }


        //Outputs
        internal static string TimedOutTerminalName { get { return "Timed Out?"; } }
        /// <summary>
        /// These names have two uses. GetTerminalByName finds this node's own terminals by them,
        /// and AssociateTerminalByIdentifier uses them to link each decomposed terminal to the
        /// original terminal of the same name.
        /// </summary>
        internal static string TimestampTerminalName { get { return "Timestamp"; } }
        internal static string ErrorInTerminalName { get { return "Error In"; } }
        internal static string ErrorOutTerminalName { get { return "Error Out"; } }

        // Common Data In/Out
        internal static string DataInTerminalName { get { return "Data In"; } }
        internal static string DataOutTerminalName { get { return "Data Out"; } }

        #endregion

        #region Private Data Members

        /// <summary>
        /// Drives type propagation, the terminal layout built during decomposition and every
        /// attribute on the resulting legacy node.
        /// </summary>
        private VariableNodeConfiguration _variableNodeConfiguration;

        #endregion

        #region Public Properties 

        internal VariableNodeConfiguration VariableNodeConfiguration { get { return _variableNodeConfiguration; } }

        #endregion
        
        #region Constructors

        protected StaticVariableBaseNode(Node parent, PluginNodeTerminalInfo terminalInfo, VariableNodeConfiguration configuration)
            : base(parent, terminalInfo)
        {
            _variableNodeConfiguration = configuration;
        }

        protected StaticVariableBaseNode(Node parentNode, StaticVariableBaseNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // Copies share the source node's configuration instance rather than getting a new
            // VariableNodeConfiguration, so a change to its members shows on both nodes.
            _variableNodeConfiguration = nodeToCopy.VariableNodeConfiguration;
        }

        #endregion

        #region Semantic Analysis

        /// <summary>
        /// Read behaviour: gives the terminal at index 1 the configured data type. The write
        /// subclass overrides this and takes the type from the wire instead.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            //Changing the Data Type results in the Data In/Data Out Terminal to change
            var dataInTerminal = node.Terminals.ElementAt(1);
            dataInTerminal.DataType = VariableNodeConfiguration.DataType;

            return AsyncHelpers.CompletedTask;
        }

        #endregion

        #region Decomposition

        /// <summary>
        /// Decomposing after semantic analysis means type propagation has already typed the data
        /// terminal, which DecomposeAsync reads for writes.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Terminal count from the configuration. A write always has 3. A read with both
            // BlockOnData and ShowTimestamp has 3 + 2 + 1 = 6; a read with neither has 3.
            var sizeOfTermArray = 3; // error in, error out, data

            // Timeout and timestamp terminals exist only for reads. For writes these flags still
            // go into the attributes but add no terminals.
            if (!VariableNodeConfiguration.Write)
            {
                sizeOfTermArray += VariableNodeConfiguration.BlockOnData ? 2 : 0; // time out, timed out?
                sizeOfTermArray += VariableNodeConfiguration.ShowTimestamp ? 1 : 0; // timestamp
            }

            // The count passed here must cover every index used below: 0 error in, 1 error out, 2
            // data, then the optional timeout pair and timestamp.
            var staticVar = LegacyNode.Create(diagram, Name, StaticResourceString, RuntimeBehaviorFlagsHelper.IsFunctional(RuntimeBehavior), true, sizeOfTermArray);

            //error in
            var errorInTerm = staticVar.Terminals.ElementAt(0);
            errorInTerm.Direction = Direction.Output;
            errorInTerm.DataType = PFTypes.Error;
            // Ties this legacy terminal to the original node's terminal named Error In.
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, errorInTerm);

            //error out
            var errorOutTerm = staticVar.Terminals.ElementAt(1);
            errorOutTerm.Direction = Direction.Input;
            errorOutTerm.DataType = PFTypes.Error;
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, errorOutTerm);


            if (VariableNodeConfiguration.Write)
            {
                var dataInTerm = staticVar.Terminals.ElementAt(2);
                dataInTerm.Direction = Direction.Output;
                // Uses the type the write node pulled from its wired input during propagation, not
                // the configured DataType.
                dataInTerm.DataType = GetTerminalByName(DataInTerminalName).DataType;
                terminalAssociator.AssociateTerminalByIdentifier(DataInTerminalName, dataInTerm);
            }
            else
            {
                //SV Data Type
                var dataOutTerm = staticVar.Terminals.ElementAt(2);
                dataOutTerm.Direction = Direction.Input;
                // Reads use the configured DataType, the same type base propagation gave the
                // node's own terminal.
                dataOutTerm.DataType = VariableNodeConfiguration.DataType;
                terminalAssociator.AssociateTerminalByIdentifier(DataOutTerminalName, dataOutTerm);

                // Time Out is typed Int32 and Timed Out? Boolean, at indexes 3 and 4.
                if (VariableNodeConfiguration.BlockOnData)
                {
                    // time out
                    var timeOutTerm = staticVar.Terminals.ElementAt(3);
                    timeOutTerm.Direction = Direction.Output;
                    timeOutTerm.DataType = PFTypes.Int32;
                    terminalAssociator.AssociateTerminalByIdentifier(TimeOutTerminalName, timeOutTerm);

                    //timed out
                    var timedOutTerm = staticVar.Terminals.ElementAt(4);
                    timedOutTerm.Direction = Direction.Input;
                    timedOutTerm.DataType = PFTypes.Boolean;
                    terminalAssociator.AssociateTerminalByIdentifier(TimedOutTerminalName, timedOutTerm);
                }

                // Timestamp comes after the timeout pair when that pair exists. It sits at index 5
                // if BlockOnData is set, otherwise at 3, matching the counts of 6 or 4 computed
                // above.
                if (VariableNodeConfiguration.ShowTimestamp)
                {
                    //timestamp

                    var index = VariableNodeConfiguration.BlockOnData ? 5 : 3;
                    var timestampTerm = staticVar.Terminals.ElementAt(index);
                    timestampTerm.Direction = Direction.Input;
                    timestampTerm.DataType = PFTypes.Timestamp;
                    terminalAssociator.AssociateTerminalByIdentifier(TimestampTerminalName, timestampTerm);
                }
            }


            // set all significant properties       
            staticVar.Attributes.Add(@"url", VariableNodeConfiguration.Name.Replace(@"\", @":"));
            // The attributes mirror the configuration. The url attribute is Name with each
            // backslash turned into a colon, e.g. "a\b" becomes "a:b", so Name must be non-null.
            staticVar.Attributes.Add(@"isRelative", VariableNodeConfiguration.IsRelative);
            staticVar.Attributes.Add(@"write", VariableNodeConfiguration.Write);
            staticVar.Attributes.Add(@"showTimestamp", VariableNodeConfiguration.ShowTimestamp); // read only
            staticVar.Attributes.Add(@"blockOnData", VariableNodeConfiguration.BlockOnData); // read only
            // A null CustomRule is written as an empty string, matching Equals, which treats null
            // and empty alike.
            staticVar.Attributes.Add(@"customRule", VariableNodeConfiguration.CustomRule ?? string.Empty);
            staticVar.Attributes.Add(@"isSingleProcess", VariableNodeConfiguration.IsSingleProcess);

            // Only one of the global or network groups is written. The network branch dereferences
            // NetworkConfiguration, so it must be set whenever IsSingleProcess is false.
            if (VariableNodeConfiguration.IsSingleProcess)
            {
                // global
                staticVar.Attributes.Add(@"global:enableTimestamp", VariableNodeConfiguration.AllowTimestamp);
            }
            else
            {
                // network
                staticVar.Attributes.Add(@"network:useBuffering", VariableNodeConfiguration.NetworkConfiguration.UseBuffering);
                staticVar.Attributes.Add(@"network:buffSize", VariableNodeConfiguration.NetworkConfiguration.BuffSize);
                staticVar.Attributes.Add(@"network:elemSize", VariableNodeConfiguration.NetworkConfiguration.ElementSize);
                staticVar.Attributes.Add(@"network:accessType", VariableNodeConfiguration.NetworkConfiguration.Access);
                staticVar.Attributes.Add(@"network:singleWriter", VariableNodeConfiguration.NetworkConfiguration.SingleWriter);
                staticVar.Attributes.Add(@"network:pointsPerWaveform", VariableNodeConfiguration.NetworkConfiguration.PointsPerWaveform);
            }

            // Real-time settings are optional, but hasRealTimeBehavior is written in both
            // branches, so that attribute is always present.
            if (VariableNodeConfiguration.RealTimeConfiguration != null)
            {
                // real-time
                staticVar.Attributes.Add(@"hasRealTimeBehavior", true);
                staticVar.Attributes.Add(@"rt:useBuffering", VariableNodeConfiguration.RealTimeConfiguration.UseBuffer);
                staticVar.Attributes.Add(@"rt:fifoElements", VariableNodeConfiguration.RealTimeConfiguration.FifoElements);
                staticVar.Attributes.Add(@"rt:arrayElements", VariableNodeConfiguration.RealTimeConfiguration.ArrayElements);
                staticVar.Attributes.Add(@"rt:pointsPerWaveform", VariableNodeConfiguration.RealTimeConfiguration.PointsPerWaveforms);
            }
            else
            {
                staticVar.Attributes.Add(@"hasRealTimeBehavior", false);
            }

            // All work here is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        #endregion
    }
}
