/*
 * Describes the Open VI Reference primitive as a node on a diagram. A static terminal table and a
 * primitive descriptor, shared by every instance, define its eight terminals, and the named
 * properties read those terminals back by their position in that table. Type propagation then
 * gives each terminal its type. The VI path takes String when its wired type converts to one, and
 * the output reference copies its type from a strictly typed specifier when one is wired. It ends
 * by flagging the required, recommended and disallowed terminals.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using System.Collections.Generic;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI;
using NationalInstruments.NativeTarget.DataTypes;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    /// <summary>
    /// Open VI Reference
    /// </summary>
    internal class OpenInteropVIReferenceNode : PluginPrimitiveNode
    {
        /// <summary>
        /// Resource Id
        /// </summary>
        public static readonly int StaticResourceId = 8010;

        /// <summary>
        /// Entries are listed in the same order as the node's Terminals collection, and the
        /// properties below read Terminals[0] through Terminals[7] by that order. Reordering or
        /// inserting entries here changes which terminal each property returns.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out",0,4, false, true, false, false, false, false, false, PFTypes.Error),
            new TypeSpecificTerminalData("vi reference",3,0, false, true, false, false, false, false, false, DfirTypes.VIReference),
            new TypeSpecificTerminalData("password (\")",6,0, true, true, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("type specifier VI Refnum (for type only)",7,0, true, true, false, false, false, false, false, DfirTypes.VIReference),
            new TypeSpecificTerminalData("error in (no error)",8,0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("options",9,0, true, false, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("vi path",10,0, true, false, true, false, false, false, false, PFTypes.Path),
            new TypeSpecificTerminalData("application reference",11,0, true, true, false, false, false, false, false, NativeTypes.InteropApplicationRefnum),
        };

        /// <summary>
        /// Built from _terminalData, so it must stay declared after that list. Static field
        /// initializers run in textual order, and moving this line above the list would pass a null
        /// list.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 0x5a, "Open VI Reference", OpenInteropVIReferenceNode.StaticResourceId, 8, 6, 2, 0x12cf, 15, 0, false, _terminalData, false, true, false);

        /// <summary>
        /// Builds the terminals from the shared table, so a new node starts with the eight
        /// terminals in table order.
        /// </summary>
        private OpenInteropVIReferenceNode(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData))
        {
        }
        /// <summary>
        /// Copy constructor used by CopyNodeInto; it hands the source node and copy info to the
        /// base class.
        /// </summary>
        private OpenInteropVIReferenceNode(Diagram newParentDiagram, OpenInteropVIReferenceNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        ///     Factory method that creates a Open VI Reference Frame and puts it on the passed <see cref="Diagram"/>
        /// </summary>
        /// <param name="diagram">Diagram get built</param>
        public static OpenInteropVIReferenceNode Create(Diagram diagram)
        {
            return new OpenInteropVIReferenceNode(diagram);
        }      

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Executable | RuntimeBehaviorFlags.ReliesOnDfirRootInvariantState;
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent is cast to Diagram, so copying into a parent that is not a diagram
            // throws InvalidCastException.
            return new OpenInteropVIReferenceNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// error out terminal
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// vi reference terminal
        /// </summary>
        public Terminal VIReferenceTerminal => Terminals[1];

        /// <summary>
        /// password (") terminal
        /// </summary>
        public Terminal PasswordTerminal => Terminals[2];

        /// <summary>
        /// type specifier VI Refnum (for type only) terminal
        /// </summary>
        public Terminal TypeSpecifierVIRefnumTerminal => Terminals[3];

        /// <summary>
        /// error in (no error) terminal
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[4];

        /// <summary>
        /// options terminal
        /// </summary>
        public Terminal OptionsTerminal => Terminals[5];

        /// <summary>
        /// vi path terminal
        /// </summary>
        public Terminal VIPathTerminal => Terminals[6];

        /// <summary>
        /// application reference terminal
        /// </summary>
        public Terminal ApplicationReferenceTerminal => Terminals[7];

        /// <summary>
        ///     Public access to the type-specific data.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <summary>
        ///     Returns the primitive data.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <inheritdoc />
        public override int ResourceId => StaticResourceId;

        /// <summary>
        /// Propagate types through node.
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="typePropagationAccessor">accessor for getting at objects important to type propagation</param>
        /// <param name="cancellationToken">Cancellation token that reports if the compile has been cancelled.</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The path terminal is reset to Path before the wired type is pulled in, so the check
            // below sees either that default or the wired source's type.
            VIPathTerminal.DataType = PFTypes.Path;
            VIPathTerminal.PullInputType();
            // For example, a wired string converts to String and the terminal becomes String,
            // while a wired type that cannot convert is forced back to Path.
            bool convertVIPathToString = SemanticAnalysisTools.CanConvertTo(typePropagationAccessor.Target, VIPathTerminal.DataType, PFTypes.String);
            VIPathTerminal.DataType = convertVIPathToString ? PFTypes.String : PFTypes.Path;

            // These inputs get fixed types whatever is wired to them.
            ApplicationReferenceTerminal.DataType = NativeTypes.InteropApplicationRefnum;
            PasswordTerminal.DataType = PFTypes.String;
            ErrorInTerminal.DataType = PFTypes.Error;
            OptionsTerminal.DataType = PFTypes.Int32;
            
            // A wired specifier only shapes the output when it is a strict VI refnum. An unwired
            // or non-strict specifier leaves the output as the generic VIReference type.
            if (TypeSpecifierVIRefnumTerminal.IsConnected && TypeSpecifierVIRefnumTerminal.DataType.IsStrictVIRefnum())
            {
                VIReferenceTerminal.DataType = TypeSpecifierVIRefnumTerminal.DataType;
            }
            else
            {
                VIReferenceTerminal.DataType = DfirTypes.VIReference;
            }
            
            ErrorOutTerminal.DataType = PFTypes.Error;

            // Runs after every terminal has its type. Application reference and VI path are
            // required, while the error terminals below are only recommended.
            ApplicationReferenceTerminal.TestRequiredTerminalConnected();
            VIPathTerminal.TestRequiredTerminalConnected();

            // The password input stays in the terminal table but is marked as not allowed on this
            // node.
            PasswordTerminal.Usage = TerminalUsage.NotAllowed;
            ErrorInTerminal.TestRecommendedTerminalConnected();
            ErrorOutTerminal.TestRecommendedTerminalConnected();
            // All the work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
