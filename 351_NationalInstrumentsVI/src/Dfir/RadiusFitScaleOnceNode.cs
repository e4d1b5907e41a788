using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Node backing the FitScaleOnceNode plugin.
    /// </summary>
    public sealed class RadiusFitScaleOnceNode : ControlMethodNodeBase, IOverloadGroup
    {
        #region Expose To Other Assemblies

        /// <summary>
        /// The type's fit option terminal name.
        /// </summary>
        internal const string FitOptionTerminalName = "fit option";
        /// <summary>
        /// Default fit type used by <see cref="FitScaleOnceNode"/>.
        /// </summary>
        public static readonly CondensedFitType DefaultFitType;

        #endregion
        #region Factory Methods

        /// <summary>
        /// Creates a FitScaleOnceNode on the given diagram.
        /// </summary>
        /// <param name="diagram">Diagram that will hold the FitScaleOnceNode.</param>
        /// <param name="controlReferenceType">The type of reference to use on the new node.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="diagram"/> is <c>null</c>.</exception>
        /// <returns>Newly created FitScaleOnceNode.</returns>
        public static RadiusFitScaleOnceNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            // The control reference type picks the reference terminal types produced by
            // CreateTerminalInfoCore.
            return new RadiusFitScaleOnceNode(diagram, controlReferenceType);
        }

        private RadiusFitScaleOnceNode(Node parentNode,
            RadiusFitScaleOnceNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        private RadiusFitScaleOnceNode(Node parentNode, ValriTor controlReferenceType)
            : base(parentNode, CreateTerminalInfo(controlReferenceType))
        {
        }
        /// <summary>
        /// Gets the runtime behavior of this node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RuntimeBehaviorAgnostic;

        #endregion
        #region TypePropagation

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(
            ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Reference terminals are typed against the polar radius axis proxy, which ties this
            // node to that axis.
            DoTypePropagationForReferenceTerminals(typeof(PolarRadiusAxisProxy));
        }

        #endregion
        #region Copy/Paste
        /// <summary>
        /// Factory method to the "Copy" facility.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RadiusFitScaleOnceNode(newParentNode, this, copyInfo);
        }

        #endregion

        #region Terminal Information Creation

        /// <remarks>
        /// The factory method sets up <see cref="CommonPluginNodeTerminalInfo"/> for this node.
        /// </remarks>
        /// <param name="controlReferenceType">
        /// The type of reference for this <see cref="RadiusFitScaleOnceNode"/>.
        /// </param>		
        ///
        /// <returns>A list of common terminals to help setup this nodes terminals.</returns>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor
            controlReferenceType)
        {
            // Get base class terms
            var terms = CreateTerminalInfoCore(controlReferenceType);

            // Append unique terms for this derived class
            terms.Add(
                new CommonPluginNodeTerminalInfo
                {
                    DataType = VI.VITypes.FitTypeEnum,
                    Direction = Direction.Input,
                    Name = FitOptionTerminalName
                });
            // The fit option is appended after the base terminals, so FitOptionTerminal reads
            // index 4; a change to the base list's length breaks that index.
            return terms;
        }

        #endregion

        #region Terminals

        /// <summary>
        /// Gets the fit option terminal.
        /// </summary>
        /// <value>The fit option terminal.</value>
        public Terminal FitOptionTerminal => Terminals[4];

        #endregion

        #region IOverloadGroup Members

        /// <inheritdoc/>
        public string OverloadGroup => "NI:FitScaleOnceNode";

        /// <inheritdoc/>
        public string OverloadGroupSubId => GetType().ToString();

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }

        /// <inheritdoc/>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            // An explicit implementation forwards the overload lookup to the base class's terminal
            // side lookup.
            return GetSideIndexFromTerminal(terminal);
        }

        #endregion
    }
}
