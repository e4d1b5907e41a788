using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Dfir
{
    /// <summary>
    /// DFIR node that represents invoking a method on a reference.
    /// </summary>
    public sealed class ControlMethodNode : ControlMethodNodeBase
    {
        /// <summary>
        /// Creates a new instance of a <see cref="ControlMethodNode"/>.
        /// </summary>
        /// <param name="diagram">The diagram to create the node in.</param>
        /// <param name="proxyType">The type of the proxy object used at runtime to load and call the method.</param>
        /// <param name="methodName">The name of the method to call on the proxy.</param>
        /// <param name="terminalInfo">The collection of <see cref="ControlMethodNode"/> terminal info records.</param>
        public static ControlMethodNode Create(Diagram diagram, Type proxyType, string methodName, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
        {
            // The proxy type and method name are set after the base constructor, so the base
            // constructor cannot depend on them.
            return new ControlMethodNode(diagram, terminalInfo)
            {
                ControlProxyType = proxyType,
                MethodName = methodName
            };
        }

        /// <summary>
        /// Creates terminal info records suitable for passing into the Create method which are compatible with the given data type.
        /// </summary>
        /// <param name="referenceType">Type of the control reference terminals.</param>
        /// <returns>List of terminal info records.</returns>
        public static List<CommonPluginNodeTerminalInfo> CreateBasicTerminalInfo(ValriTor referenceType)
        {
            // The returned list's order fixes terminal indexes: reference in, reference out, error
            // in, error out.
            return CreateTerminalInfoCore(referenceType);
        }

        #region Private Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentNode">Parent DFIR node.</param>
        /// <param name="terminalInfo">The collection of <see cref="ControlMethodNode"/> terminal info records.</param>
        private ControlMethodNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private ControlMethodNode(Node parentNode, ControlMethodNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // The copy shares the same Type instance and method name string, so the copy resolves
            // the same method at runtime.
            ControlProxyType = nodeToCopy.ControlProxyType;
            MethodName = nodeToCopy.MethodName;
        }

        #endregion

        #region Semantic Analysis

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs first, then the reference terminals are typed from the proxy
            // type.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // ControlProxyType must be set, as Create does; a null proxy type fails during
            // propagation.
            DoTypePropagationForReferenceTerminals(ControlProxyType);
        }

        #endregion

        #region DFIR Graph Methods

        /// <summary>
        /// Copies the node into the given DFIR graph, using the terminal translation map
        /// and cloning helper in the passed in copy info object to hook up the newly copied node.
        /// </summary>
        /// <param name="newParentNode">The new parent to use when creating the copy.</param>
        /// <param name="copyInfo">the copy info to use for creating the copy. This object has
        /// information about what node is being copy, and the dfir root in which it is being copied.</param>
        /// <returns>A copy of this node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor carries the proxy type and method name, which the base copy
            // does not know about.
            return new ControlMethodNode(newParentNode, this, copyInfo);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The type of the proxy object used at runtime to load and call the method. This must be a subtype
        /// of the type of the control reference input, which is used at compile time to retrieve the method information.
        /// </summary>
        public Type ControlProxyType { get; private set; }

        /// <summary>
        /// The name of the method to call, as represented in the method information retrieved from the control reference type.
        /// </summary>
        public string MethodName { get; private set; }

        #endregion
    }
}
