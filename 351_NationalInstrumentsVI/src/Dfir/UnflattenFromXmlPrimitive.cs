using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Compiler primitive node that unflattens a XML string into the LabVIEW representation of data
    /// </summary>
    public sealed class UnflattenFromXmlPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Order differs from the JSON node: outputs come first. Accessors use indices 0 error out,
        /// 1 value, 2 error in, 3 type, 4 xml string.
        /// </summary>
        static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "value",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = PFTypes.EmptyCluster
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "type",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = PFTypes.EmptyCluster
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "xml string",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.String
            }
        };

        private UnflattenFromXmlPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private UnflattenFromXmlPrimitive(Diagram newParentDiagram, UnflattenFromXmlPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new UnflattenFromXmlPrimitive
        /// </summary>
        public static UnflattenFromXmlPrimitive Create(Diagram diagram)
        {
            return new UnflattenFromXmlPrimitive(diagram);
        }

        /// <summary>
        /// Getter to access the error out terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[0];
            }
        }

        /// <summary>
        /// Getter to access the value out terminal
        /// </summary>
        public Terminal ValueOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Getter to access the error in terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Getter to access the data type input terminal
        /// </summary>
        public Terminal TypeTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// Getter to access the XML string in terminal
        /// </summary>
        public Terminal StringInTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        #region Node Copy

        /// <summary>
        /// Creates a new UnflattenFromXmlPrimitive node as a child of <paramref name="newParentNode"/> that is a copy of this UnflattenFromXmlPrimitive
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new UnflattenFromXmlPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion Node Copy

        #region Semantic Analysis

        /// <summary>
        /// Propagates types for the UnflattenFromXmlPrimitive.
        /// </summary>
        /// <param name="typePropagationAccessor">
        /// A service that a plugin can use to test if types can be resolved.
        /// "Use" in this sense means logically separate on a given wire and any polymorphisms on that wire at the same 
        /// time.
        /// </param>
        /// <param name="cancellationToken">A token to help cancel the long running operation.</param>
        /// <returns>A task that represents the propagation progress.</returns>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs first, then the type input takes the wired type directly, with
            // no supported-type filter as in the JSON node.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.PullInputType(TypeTerminal);

            // Checks nested types as well, so a class buried inside a cluster or array is still
            // reported on the type terminal.
            if (TargetCommonTypes.IsOrContainsUserDefinedClassOrGObject(TypeTerminal.DataType))
            {
                // The error is reported but the pulled type is kept, so the output below still
                // receives it.
                TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(TypeTerminal, TypeTerminal.DataType);
            }

            // Always set the output to the default type so we don't break diagram caller type propagation
            ValueOutTerminal.DataType = TypeTerminal.DataType;
        }
        #endregion Semantic Analysis
    }
}
