/*
 * Describes the File/Directory Info primitive as a plugin dataflow node. A static table of nine
 * terminal entries, each with a name, numbers, flags and a data type, builds the node's terminals
 * when it is constructed and is passed again when the node is decomposed. Named accessors reach
 * the terminals by position. Instance members forward to static data, so every node shares one
 * table, one primitive descriptor and one resource ID. During compilation the node is replaced by
 * a legacy primitive built from that shared data.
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
    public sealed class FileOrDirectoryInfoPrimitive : PluginNode
    {
        /// <summary>
        /// Same value as the fourth constructor argument of _primitiveData, and both reach the
        /// legacy primitive at decomposition, so a change to one needs the same change to the
        /// other.
        /// </summary>
        public static readonly int StaticResourceId = 8082;

        /// <summary>
        /// The accessors below assume Terminals follows this list's order, so reordering or
        /// inserting an entry shifts every accessor index. The same list goes to GetTerminalInfo at
        /// construction and to CreateLegacyPrimitiveFromPluginPrimitive at decomposition.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out",0,7,false,true,false,false,false,false,false,PFTypes.Error),
            new TypeSpecificTerminalData("last mod",1,0,false,true,false,false,false,false,false,PFTypes.Timestamp),
            new TypeSpecificTerminalData("size",2,0,false,true,false,false,false,false,false,PFTypes.Int64),
            new TypeSpecificTerminalData("path out",3,8,false,true,false,false,false,false,false,PFTypes.Path),
            new TypeSpecificTerminalData("resolved path",4,0,false,true,false,false,false,false,false,PFTypes.Path),
            new TypeSpecificTerminalData("directory",5,0,false,true,false,false,false,false,false,PFTypes.Boolean),
            new TypeSpecificTerminalData("shortcut",6,0,false,true,false,false,false,false,false,PFTypes.Boolean),
            new TypeSpecificTerminalData("error in",8,0,true,true,false,false,false,true,false,PFTypes.Error),
            new TypeSpecificTerminalData("path",11,0,true,false,true,false,false,false,false,PFTypes.Path)
        };

        /// <summary>
        /// Must stay declared after _terminalData: static field initializers run in textual order,
        /// and declared earlier it would capture a null terminal list.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.GenericPrimitive, 143, "File/Directory Info", 8082, 9, 2, 7, 4815, 15, 0, false, _terminalData, false, true, false);

        /// <summary>
        /// Builds the terminals from the shared table; outside the class this is reached only
        /// through Create.
        /// </summary>
        private FileOrDirectoryInfoPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {

        }

        /// <summary>
        /// Used only by CopyNodeInto; the base constructor does the copying with copyInfo.
        /// </summary>
        private FileOrDirectoryInfoPrimitive(Diagram newParentDiagram, FileOrDirectoryInfoPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base((Node)newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Constructors are private, so new nodes come from this factory and copies come from
        /// CopyNodeInto.
        /// </summary>
        public static FileOrDirectoryInfoPrimitive Create(Diagram diagram)
        {
            return new FileOrDirectoryInfoPrimitive(diagram);
        }
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.AdditionalAnalysis;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram; any other Node type makes this cast throw
            // InvalidCastException.
            return new FileOrDirectoryInfoPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Accessor indices follow list positions: outputs at 0 to 6, then "error in" at 7 and
        /// "path" at 8.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        public Terminal LastModTerminal => Terminals[1];

        public Terminal SizeTerminal => Terminals[2];

        public Terminal PathOutTerminal => Terminals[3];

        public Terminal ResolvedPathTerminal => Terminals[4];

        public Terminal DirectoryTerminal => Terminals[5];

        public Terminal ShortcutTerminal => Terminals[6];

        /// <summary>
        /// Index 7 is this entry's position in _terminalData, not the second number in its table
        /// entry, which is 8.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[7];

        public Terminal PathTerminal => Terminals[8];

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // targetInfo is not read, so every target decomposes during compilation.
            return DecomposeStrategy.DuringCompilation;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Every instance passes the same static descriptor, terminal table and resource ID, so
            // all nodes of this kind decompose the same way; terminalAssociator is passed through
            // unchanged.
            this.CreateLegacyPrimitiveFromPluginPrimitive(
              diagram,
              terminalAssociator,
              TypeSpecificData,
              _terminalData,
              ResourceId);
            // The work above is synchronous, so a completed task is returned and cancellationToken
            // is never checked.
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
            // Index is checked against the nine-entry table before it is used, so valid values run
            // from 0 to 8.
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
    }
}
