/*
 * Describes the List Folder primitive as a plugin node with eight terminals defined by a shared
 * static table and one shared descriptor. Type propagation first awaits the base implementation,
 * then pulls input types and checks terminal usage. After that it types the datalog type input
 * from whatever is wired to it, or as Int32 when it is unwired, the same type its table entry
 * declares. Compilation replaces the node with a legacy primitive built from the table, descriptor
 * and resource ID.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Plugin.PrimitiveLibrary;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using System.Collections.Generic;

namespace NationalInstruments.VI.Dfir
{
    public sealed class ListFolderPrimitive : PluginNode
    {
        /// <summary>
        /// Same value as the fourth constructor argument of _primitiveData; both are handed on at
        /// decomposition, so they must agree.
        /// </summary>
        public static readonly int StaticResourceId = 8083;

        /// <summary>
        /// The accessor indices below assume this order, so reordering or inserting entries shifts
        /// them. The same list builds the terminals and is passed at decomposition.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out",0,6,false,true,false,false,false,false,false,PFTypes.Error),
            new TypeSpecificTerminalData("folder names",1,0,false,true,false,false,false,false,false,PFTypes.StringArray1D),
            new TypeSpecificTerminalData("file names",2,0,false,true,false,false,false,false,false,PFTypes.StringArray1D),
            new TypeSpecificTerminalData("path out",3,7,false,true,false,false,false,false,false,PFTypes.Path),
            new TypeSpecificTerminalData("datalog type",5,0,true,false,false,false,false,false,false,PFTypes.Int32),
            new TypeSpecificTerminalData("pattern",6,0,true,false,false,false,false,false,false,PFTypes.String),
            new TypeSpecificTerminalData("error in",8,0,true,true,false,false,false,true,false,PFTypes.Error),
            new TypeSpecificTerminalData("path",11,0,true,false,true,false,false,false,false,PFTypes.Path)
        };

        /// <summary>
        /// Kept after _terminalData because static initializers run in textual order; declared
        /// earlier it would capture a null list.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.GenericPrimitive, 144, "List Folder", 8083, 8, 4, 4, 4815, 15, 0, false, _terminalData, false, true, false);

        /// <summary>
        /// Builds the terminals from the shared table; outside the class this is reached only
        /// through Create.
        /// </summary>
        private ListFolderPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {

        }

        private ListFolderPrimitive(Diagram newParentDiagram, ListFolderPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base((Node)newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Constructors are private, so this factory and CopyNodeInto are the only ways to get a
        /// node.
        /// </summary>
        public static ListFolderPrimitive Create(Diagram diagram)
        {
            return new ListFolderPrimitive(diagram);
        }
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.AdditionalAnalysis;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, or the cast throws InvalidCastException.
            return new ListFolderPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Indices follow list positions: outputs at 0 to 3, then the inputs datalog type, pattern,
        /// error in and path at 4 to 7.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        public Terminal FolderNamesTerminal => Terminals[1];

        public Terminal FileNamesTerminal => Terminals[2];

        public Terminal PathOutTerminal => Terminals[3];

        /// <summary>
        /// The only terminal whose type DoTypePropagationAsync assigns in this class.
        /// </summary>
        public Terminal DatalogTypeTerminal => Terminals[4];

        public Terminal PatternTerminal => Terminals[5];

        public Terminal ErrorInTerminal => Terminals[6];

        public Terminal PathTerminal => Terminals[7];

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // targetInfo is ignored, so decomposition happens during compilation on every target.
            return DecomposeStrategy.DuringCompilation;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // All instances pass the same static descriptor, terminal table and resource ID, so
            // they decompose identically.
            this.CreateLegacyPrimitiveFromPluginPrimitive(
              diagram,
              terminalAssociator,
              TypeSpecificData,
              _terminalData,
              ResourceId);
            // The call above is synchronous, so a completed task is returned and cancellationToken
            // is not checked.
            return AsyncHelpers.CompletedTask;
        }

        #region Primitive Communication

        /// <summary>
        /// Gets the primitive resource ID.
        /// </summary>
        /// <value>The resource ID.</value>
        public int ResourceId
        {
            // Instance view of the static ID, read by DecomposeAsync.
            get { return StaticResourceId; }
        }

        /// <summary>
        /// Get the type specific primitive data.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// Get the type specific primitive data.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData
        {
            // Forwards to the static descriptor, so every instance returns the same object.
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Get the static type specific terminal data.
        /// </summary>
        /// <param name="index">index.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // With eight table entries, valid indices are 0 to 7; index is checked before the list
            // is read.
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Get the type specific terminal data.
        /// </summary>
        /// <param name="index">index.</param>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            // Forwards to the static lookup, so the result does not depend on the instance.
            return GetStaticTypeSpecificTerminalData(index);
        }
        #endregion

        #region Type Propagation

        /// <summary>
        /// This method is invoked after the compilation step has determined what the instance type of the primitive 
        /// node should be.
        /// </summary>
        /// <param name="node">This primitive.</param>
        /// <param name="typePropagationAccessor">The atomic closure type propagation accessor.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited first, so the base work has finished before this override changes any
            // terminal type.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Runs after the base call and before the usage test and the datalog check, so those
            // steps see the input types it pulls.
            node.PullInputTypes();
            this.TestTerminalUsage();

            // ConnectedTerminal is dereferenced only inside this branch, where IsConnected is
            // true.
            if (DatalogTypeTerminal.IsConnected)
            {
                // The wired type is accepted with no check. Example: wiring a string gives the
                // datalog type terminal the string type.
                DatalogTypeTerminal.DataType = DatalogTypeTerminal.ConnectedTerminal.DataType;
            }
            else
            {
                // When unwired, the terminal is reset to Int32, matching its table entry, even if
                // an earlier propagation pass had given it another type.
                DatalogTypeTerminal.DataType = PFTypes.Int32;
            }

        }

        #endregion
    }
}
