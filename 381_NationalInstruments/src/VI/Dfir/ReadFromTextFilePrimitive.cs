/*
 * Defines a diagram node for reading text from a file, and describes its eight terminals through
 * one static table. The table feeds both the base constructor and the primitive descriptor, and
 * its order fixes which index each terminal accessor returns. Two options, reading by lines and
 * converting line endings, live in fields with change notification and survive copying. Type
 * propagation sets the file, refnum and text terminal types from those options and from which
 * inputs are wired. Decomposition then always swaps the node for a legacy primitive that carries
 * both options as attributes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DataTypes;



namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Defines the Read from Text File plug-in primitive.
    /// </summary>
    public sealed class ReadFromTextFilePrimitive : PluginNode
    {
        /// <summary>
        /// Both the descriptor and decomposition use this id, so it must stay equal to the literal
        /// primitive resource id passed into _primitiveData.
        /// </summary>
        public static readonly int StaticResourceId = 8070;

        #region Constructors

        /// <summary>
        /// The terminals come from _terminalData, so Terminals[i] is the terminal described by
        /// entry i of that list.
        /// </summary>
        private ReadFromTextFilePrimitive(Diagram diagram) 
            : base(diagram, 
            PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
            Initialize(diagram);
        }

        /// <summary>
        /// Initialize is not called on this path, so both option fields start at false before
        /// CopyNode assigns them. Each copied value of true therefore goes through a setter and
        /// raises a change notification.
        /// </summary>
        private ReadFromTextFilePrimitive(Diagram newParentDiagram, ReadFromTextFilePrimitive nodeToCopy, NodeCopyInfo copyInfo)
           : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            CopyNode(newParentDiagram, nodeToCopy, copyInfo);
        }

        /// <summary>
        /// Create is the only public way to build a fresh node; the constructors are private and
        /// CopyNodeInto is the path for copies.
        /// </summary>
        public static ReadFromTextFilePrimitive Create(Diagram diagram)
        {
            var instance = new ReadFromTextFilePrimitive(diagram);
            return instance;
        }

        /// <summary>
        /// Sets the defaults directly on the fields, so a new node raises no property change. It
        /// reads whole text, not lines, and converts line endings.
        /// </summary>
        private void Initialize(Diagram diagram)
        {
            _readLines = false;
            _convertEndOfLine = true;
        }

        private void CopyNode(Diagram newParentDiagram, ReadFromTextFilePrimitive nodeToCopy, NodeCopyInfo copyInfo)
        {
            ReadLines = nodeToCopy.ReadLines;
            ConvertEndOfLine = nodeToCopy.ConvertEndOfLine;
        }

        #endregion

        #region Primitive Overrides
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                return RuntimeBehaviorFlags.ContainsDebuggingInformation
                    | RuntimeBehaviorFlags.CausesRuntimeErrorPrompts;
            }
        }

        /// <summary>
        /// The new parent is cast to Diagram, so copying into a node that is not a Diagram throws
        /// InvalidCastException.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ReadFromTextFilePrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            // Indices 0 to 7 follow the order of _terminalData; reordering or inserting entries in
            // that list shifts every accessor below.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the cancelled terminal.
        /// </summary>
        public Terminal CancelledTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the text terminal.
        /// </summary>
        public Terminal TextTerminal
        {
            get { return Terminals[2]; }
        }

        public Terminal RefnumOutTerminal
        {
            get { return Terminals[3]; }
        }

        public Terminal PromptTerminal
        {
            get { return Terminals[4]; }
        }

        public Terminal ErrorInTerminal
        {
            get { return Terminals[5]; }
        }

        public Terminal CountTerminal
        {
            get { return Terminals[6]; }
        }

        public Terminal FileTerminal
        {
            get { return Terminals[7]; }
        }

        #endregion

        #region Primitive Data

        /// <summary>
        /// Gets the resource id for this primitive.
        /// </summary>
        public int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// List order, not the second constructor argument, decides the Terminals index. Outputs
        /// come first (0 to 3), then inputs (4 to 7).
        /// </summary>
        static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            // error out
            new TypeSpecificTerminalData("error out", 0, 5, false, true, false, false, false, false, false, PFTypes.Error),
            //cancelled
            new TypeSpecificTerminalData("cancelled", 1, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
            // text
            new TypeSpecificTerminalData("text", 2, 0, false, true, false, false, false, false, false, PFTypes.String),
             //refnum out
            new TypeSpecificTerminalData("refnum out", 3, 0, false, true, false, false, false, false, false, PFTypes.Void),
            // prompt (Open Existing File)
            new TypeSpecificTerminalData("prompt (Open existing file)", 7, 0, true, true, false, false, false, false, false, PFTypes.String),
            //error in
            new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
             //count
            new TypeSpecificTerminalData("count", 10, 0, true, true, false, false, false, false, false, PFTypes.Int32),
            //file
            new TypeSpecificTerminalData("file (use dialog)", 11, 0, true, true, false, false, false, false, false, PFTypes.Path)
        };

        /// <summary>
        /// The terminal count of 8 must match the number of entries in _terminalData; the same list
        /// is passed in as the terminal list.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.UserProc,     //node type
            149,                        //string resource id
            "Read from Text File",      //description
            8070,                       //primitive resource id
            8,                          //num terminals
            4,                          //num typeterminals
            4,                          //interface source
            4815,                       // number of optional terminals
            15,                         //branch (ABCD)
            0,
            false,                      //privilege settable
            _terminalData,              // list of terminals
            false,                      //reentrant settable
            true,                       // is graph mergeable
            false);                     //has run-time state;

        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        public TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Rejects an index outside 0 to 7 before the list lookup, so a bad index fails at the
            // argument check.
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");

            return _terminalData[index];
        }

        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
        #endregion

        #region Properties

        bool _readLines;
        public bool ReadLines
        {
            get
            {
                return _readLines;
            }
            set
            {
                // Notifies only on a real change, so setting the current value again raises
                // nothing.
                if (_readLines != value)
                {
                    _readLines = value;
                    NotifyPropertyChange("ReadLines");
                }
            }
        }

        bool _convertEndOfLine;
        public bool ConvertEndOfLine
        {
            get
            {
                return _convertEndOfLine;
            }
            set
            {
                if (_convertEndOfLine != value)
                {
                    _convertEndOfLine = value;
                    NotifyPropertyChange("ConvertEOL");
                }
            }
        }
        #endregion

        #region Type Analysis
        /// <summary>
        /// Does the type analysis.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="typePropagationAccessor">The type analysis.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The file terminal's type is pulled from its wired source first; when wired, it is
            // then overwritten with the byte-stream refnum or path type the target supports.
            SemanticAnalysisTools.PullInputType(FileTerminal);
            if (FileTerminal.IsConnected)
            {
                // Always support path overload.
                Utilities.SetTerminalToByteStreamFileRefnumOrPath(FileTerminal, typePropagationAccessor.Target);
            }
            // The refnum output gets this type whether or not a file is wired.
            RefnumOutTerminal.DataType = VITypes.ByteStreamFileRefnum;

            // Only the mix of ReadLines true and a wired count gives a string array. For example,
            // ReadLines true with count unwired gives String, and ReadLines false gives String
            // whatever count holds.
            if (ReadLines)
            {
                if (CountTerminal.IsConnected)
                {
                    // read as a string array until count is reached
                    TextTerminal.DataType = PFTypes.StringArray1D;
                }
                else
                {
                    TextTerminal.DataType = PFTypes.String;
                }
            }
            else
            {
                TextTerminal.DataType = PFTypes.String;
            }            
        }
        #endregion

        #region Decomposition
        /// <summary>
        /// Returning Always means every target sends this node through DecomposeAsync instead of
        /// compiling it directly.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.Always;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The legacy primitive is built from the same descriptor, terminal table and resource
            // id as this node, so its terminals line up through the associator.
            LegacyPrimitive primitive = LegacyPrimitiveNodeExtensions.CreateLegacyPrimitiveFromPluginPrimitive(this, diagram, terminalAssociator, _primitiveData, _terminalData, StaticResourceId);
            // The two options reach the legacy primitive only as these attributes, under the keys
            // "rl" for ReadLines and "eol" for ConvertEndOfLine.
            primitive.Attributes.Add(new KeyValuePair<string, object>("rl", ReadLines));
            primitive.Attributes.Add(new KeyValuePair<string, object>("eol", ConvertEndOfLine));
            // All the work is synchronous, so a task that has already completed is returned.
            return AsyncHelpers.CompletedTask;

        }

        #endregion
    }
}
