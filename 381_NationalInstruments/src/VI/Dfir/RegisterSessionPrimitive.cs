/*
 * Describes the Register Session primitive as a plugin node with seven terminals from a shared
 * static table and one shared descriptor. The table declares both the refnum input and the
 * duplicate refnum output as Void. Type propagation requires the session input to be wired and
 * verifies the refnum input. It then gives the duplicate refnum output the refnum input's type, so
 * the output mirrors whatever refnum type the input holds. Compilation replaces the node with a
 * legacy primitive built from the table, descriptor and resource ID.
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
    public sealed class RegisterSessionPrimitive : PluginNode
    {
        /// <summary>
        /// Same value as the fourth constructor argument of _primitiveData; both are handed on at
        /// decomposition, so keep them equal.
        /// </summary>
        public static readonly int StaticResourceId = 2319;

        /// <summary>
        /// The accessor indices below follow this order. Both Void entries act as refnum
        /// placeholders, and DoTypePropagationAsync overwrites the duplicate refnum output's type.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out",0,3,false,true,false,false,false,false,false,PFTypes.Error),
            new TypeSpecificTerminalData("duplicate refnum",3,0,false,true,false,false,false,false,false,PFTypes.Void),
            new TypeSpecificTerminalData("cleanup mode (default to class = 0)",7,0,true,true,false,false,false,false,false,PFTypes.Int32),
            new TypeSpecificTerminalData("error in (no error)",8,0,true,true,false,false,false,true,false,PFTypes.Error),
            new TypeSpecificTerminalData("session",9,0,true,false,true,false,false,false,false,PFTypes.UInt64),
            new TypeSpecificTerminalData("resource name",10,0,true,true,false,false,false,false,false,PFTypes.String),
            new TypeSpecificTerminalData("refnum",11,0,true,false,true,false,false,false,false,PFTypes.Void)
        };

        /// <summary>
        /// Must stay after _terminalData because static initializers run in textual order; declared
        /// earlier it would capture null.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.GenericPrimitive, 133, "Register Session", 2319, 7, 5, 2, 4815, 15, 0, false, _terminalData, false, false, false);

        /// <summary>
        /// Builds the terminals from the shared table; outside the class this is reached only
        /// through Create.
        /// </summary>
        private RegisterSessionPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {

        }

        private RegisterSessionPrimitive(Diagram newParentDiagram, RegisterSessionPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base((Node)newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Constructors are private, so new nodes come from this factory and copies come from
        /// CopyNodeInto.
        /// </summary>
        public static RegisterSessionPrimitive Create(Diagram diagram)
        {
            return new RegisterSessionPrimitive(diagram);
        }
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new RegisterSessionPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Indices match list positions: outputs at 0 and 1, then cleanup mode, error in, session,
        /// resource name and refnum at 2 to 6.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        public Terminal DuplicateRefnumTerminal => Terminals[1];

        public Terminal CleanupModeTerminal => Terminals[2];

        public Terminal ErrorInTerminal => Terminals[3];

        /// <summary>
        /// Typed UInt64 by the table. DoTypePropagationAsync tests that it is wired but does not
        /// set its type.
        /// </summary>
        public Terminal SessionTerminal => Terminals[4];

        public Terminal ResourceNameTerminal => Terminals[5];

        public Terminal RefnumTerminal => Terminals[6];

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // targetInfo is not read, so decomposition happens during compilation on every target.
            return DecomposeStrategy.DuringCompilation;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Every instance passes the same static descriptor, table and resource ID, so all
            // decompose identically.
            this.CreateLegacyPrimitiveFromPluginPrimitive(
              diagram,
              terminalAssociator,
              TypeSpecificData,
              _terminalData,
              ResourceId);
            // Synchronous work, so a completed task is returned and cancellationToken is never
            // checked.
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
            // The table has seven entries, so valid indices are 0 to 6; index is checked before
            // the list is read.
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
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            //verify session is connected
            SessionTerminal.TestRequiredTerminalConnected();
            // Runs after the session check and before the type copy, so the refnum input is
            // verified before its type is passed on.
            this.VerifyRefnumInTerminal(RefnumTerminal);
            // Copies whatever type the refnum input holds at this point over the output's declared
            // Void, so both terminals end up with the same type.
            DuplicateRefnumTerminal.DataType = RefnumTerminal.DataType;

            // Nothing here is awaited, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        #endregion
    }
}
