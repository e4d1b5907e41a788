using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// A DFIR node which corresponds to an LV Create Tag By Proxy function.
    /// </summary>
    public class TagCreateProxyNode : TagBaseNode
    {
        /// <summary>
        /// The copy constructor carries this over so that copied nodes can still resolve the
        /// endpoint class by name during type propagation.
        /// </summary>
        DataCommsRefnumProvider _dataCommsProvider;

        /// <summary>
        /// A name of the read-write access input terminal.
        /// </summary>
        public static readonly string WriteAccessInTerminalName = "rwa";

        /// <summary>
        /// The read-write access input terminal.
        /// </summary>
        public Terminal WriteAccessTerminal { get { return GetTerminalByName(WriteAccessInTerminalName); } }

        /// <summary>
        /// Creates a new TagCreateProxyNode.
        /// </summary>
        public static TagCreateProxyNode Create(Node parentDiagram, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> dependencies)
        {
            // Terminals are looked up by name elsewhere, so these names must match the constants
            // used in propagation and decomposition. The input starts as the generic configuration
            // type and the output as a read reference until propagation narrows them.
            var terminalInfos = new List<CommonPluginNodeTerminalInfo>();
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceInTerminalName,
                Direction = Direction.Input,
                DataType = TagConfigurationGenericDataType,
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = WriteAccessInTerminalName,
                Direction = Direction.Input,
                DataType = NationalInstruments.DataTypes.PFTypes.Boolean,
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorInTermName,
                Direction = Direction.Input,
                DataType = NationalInstruments.DataTypes.PFTypes.Error,
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceOutTerminalName,
                Direction = Direction.Output,
                DataType = ReadTagReferenceDataType,
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorOutTermName,
                Direction = Direction.Output,
                DataType = NationalInstruments.DataTypes.PFTypes.Error,
            });

            return new TagCreateProxyNode(parentDiagram, new PluginNodeTerminalInfo(terminalInfos), dataCommsProvider, dependencies);
        }

        /// <summary>
        /// Constructor for when the node accessor already has the terminal info.
        /// </summary>
        public TagCreateProxyNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
            _dataCommsProvider = dataCommsProvider;
        }

        /// <summary>
        /// Constructor to copy the node into a new parent node.
        /// </summary>
        public TagCreateProxyNode(Node parentNode, TagCreateProxyNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _dataCommsProvider = nodeToCopy._dataCommsProvider;
        }

        /// <summary>
        /// Copies the node into the given parent node.
        /// </summary>
        /// <param name="newParentNode">The node that the new copied node will be parented under.</param>
        /// <param name="copyInfo">Node copy information.</param>
        /// <returns></returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TagCreateProxyNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Decomposition relies on types already settled by type propagation. The output
            // reference type chosen there decides the endpoint's reference type and whether write
            // access is requested.
            var tagRefInTerm = GetTerminalByName(ReferenceInTerminalName);
            var writeAccessInTerm = GetTerminalByName(WriteAccessInTerminalName);
            var tagRefOutTerm = GetTerminalByName(ReferenceOutTerminalName);
            var tagConfigType = tagRefInTerm.DataType;

            // Variant is the fallback element type when the configuration carries no element type,
            // so the initial value constant below always has a type.
            ValriTor tagEndpointDataType = PFTypes.Variant;
            if (tagConfigType.HasReferenceElementType())
            {
                tagEndpointDataType = tagConfigType.GetReferenceElementType();
            }

            var newEndpointNode = CreateEndpointNode.Create(diagram);
            // The endpoint node takes its terminal types from this node instead of inferring them.
            newEndpointNode.ConfigurationInTerminal.DataType = tagConfigType;
            newEndpointNode.RefOutTerminal.DataType = tagRefOutTerm.DataType;
            newEndpointNode.InitialValueTerminal.DataType = tagEndpointDataType;

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, newEndpointNode.ConfigurationInTerminal);

            // Copy initial value element default value into Create Endpoint node's initial value
            WiringHelpers.WireTogether(Constant.Create(diagram, tagEndpointDataType.CreateDefaultValue(), tagEndpointDataType).OutputTerminal,
                                       newEndpointNode.InitialValueTerminal);

            // Write access is requested only when the output reference is a write interface
            WiringHelpers.WireTogether(Constant.Create(diagram, tagRefOutTerm.DataType.IsTagWriteInterface() ? (ushort)2 : (ushort)0, NationalInstruments.DataComms.DataTypes.DataTypesUtilities.AccessDataType).OutputTerminal,
                                       newEndpointNode.AccessTerminal);

            // Tracks the end of the error chain so far; the linking-role setter below continues
            // from it.
            Terminal finalEndpointOutputTerminalToSet = null;
            if (writeAccessInTerm.IsConnected)
            {
                // If the Write Access In terminal is wired, the access mask and the write access request
                // both follow its value, so Write is not activated when only Read access was requested
                var accessMaskSelectNode = SelectPrimitive.Create(diagram);
                // The selector maps the Boolean to an access mask: false gives 0 and true gives 2,
                // the same values used above for read and write interfaces.
                WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)0, NationalInstruments.DataComms.DataTypes.DataTypesUtilities.AccessDataType).OutputTerminal, accessMaskSelectNode.FTerminal);
                WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)2, NationalInstruments.DataComms.DataTypes.DataTypesUtilities.AccessDataType).OutputTerminal, accessMaskSelectNode.TTerminal);
                WiringHelpers.WireTogether(accessMaskSelectNode.SelectTrueOrFalseTerminal, newEndpointNode.AccessTerminal);

                // Sets the write-access request property on the new endpoint from the same
                // Boolean. Its error input follows the endpoint's error output, so the calls run
                // in order.
                var wrappedEndpointSetMaskNode = EndpointSetPropertyPrimitiveWrapper.Create(diagram, EndpointSetPropertyCase.SetBoolean, tagRefOutTerm.DataType);
                WiringHelpers.WireTogether(newEndpointNode.RefOutTerminal, wrappedEndpointSetMaskNode.RefInTerm);
                WiringHelpers.WireTogether(newEndpointNode.ErrorOut, wrappedEndpointSetMaskNode.ErrorInTerm);
                WiringHelpers.WireTogether(Constant.Create(diagram, DataCommsConstants.RequestWriteAccess).OutputTerminal, wrappedEndpointSetMaskNode.PropertyNameInTerm);

                var usageSelectNode = SelectPrimitive.Create(diagram);
                // One wire fans out the write-access Boolean to the mask selector, the usage
                // selector and the setter's value input.
                var writeAccessWire = Wire.Create(diagram, new[] { accessMaskSelectNode.STerminal });
                var writeAccessInBranch = writeAccessWire.CreateBranch();
                // The input-direction branch is where the outer write-access terminal attaches,
                // which makes the outer wire the source for every other branch.
                writeAccessInBranch.Direction = Direction.Input;
                terminalAssociator.AssociateTerminalByIdentifier(WriteAccessInTerminalName, writeAccessInBranch);
                WiringHelpers.WireTogether(writeAccessWire.CreateBranch(), usageSelectNode.STerminal);
                WiringHelpers.WireTogether(writeAccessWire.CreateBranch(), wrappedEndpointSetMaskNode.ValueInTerm);
                // Types are set only after all branches exist, so that every branch becomes
                // Boolean.
                writeAccessWire.SetAllDataTypes(PFTypes.Boolean);
                // Usage is 1 when write access is false and 0 when it is true.
                WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)1).OutputTerminal, usageSelectNode.FTerminal);
                WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)0).OutputTerminal, usageSelectNode.TTerminal);
                WiringHelpers.WireTogether(usageSelectNode.SelectTrueOrFalseTerminal, wrappedEndpointSetMaskNode.PropertyUsageTerm);
                finalEndpointOutputTerminalToSet = wrappedEndpointSetMaskNode.ErrorOutTerm;
            }
            else
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)0, NationalInstruments.DataComms.DataTypes.DataTypesUtilities.AccessDataType).OutputTerminal, newEndpointNode.AccessTerminal);
                // When write access is unwired there is no mask setter, so the chain continues
                // straight from the endpoint's error output.
                finalEndpointOutputTerminalToSet = newEndpointNode.ErrorOut;
            }

            // The linking role is always set on the new endpoint
            var wrappedEndpointSetScopeNode = EndpointSetPropertyPrimitiveWrapper.Create(diagram, EndpointSetPropertyCase.SetInt32, tagRefOutTerm.DataType);
            WiringHelpers.WireTogether(newEndpointNode.RefOutTerminal, wrappedEndpointSetScopeNode.RefInTerm);
            WiringHelpers.WireTogether(finalEndpointOutputTerminalToSet, wrappedEndpointSetScopeNode.ErrorInTerm);
            WiringHelpers.WireTogether(Constant.Create(diagram, DataCommsConstants.LinkingRoleEndpointPropertyName).OutputTerminal, wrappedEndpointSetScopeNode.PropertyNameInTerm);
            // An Int32 constant to match the SetInt32 case; usage is fixed at 1 here.
            WiringHelpers.WireTogether(Constant.Create(diagram, 2).OutputTerminal, wrappedEndpointSetScopeNode.ValueInTerm);
            WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)1).OutputTerminal, wrappedEndpointSetScopeNode.PropertyUsageTerm);

            // The outer error in enters at the endpoint node and the outer error out leaves from
            // the last setter, so every step shares one error chain labelled with this node's
            // name.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, newEndpointNode.ErrorIn, wrappedEndpointSetScopeNode.ErrorOutTerm, ContextHelp_resources.TagCreateProxy_Name);

            // The reference output comes from the newly created Endpoint node
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, newEndpointNode.RefOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var tagNode = (TagCreateProxyNode)node;
            var TagConfigurationRefInTerm = tagNode.GetTerminalByName(ReferenceInTerminalName);
            var WriteAccessInTerm = tagNode.GetTerminalByName(WriteAccessInTerminalName);
            var TagRefOutTerm = tagNode.GetTerminalByName(ReferenceOutTerminalName);

            // Only the configuration is required. Write access is merely recommended, because
            // leaving it unwired keeps both read and write access.
            SemanticAnalysisTools.TestRequiredTerminalConnected(TagConfigurationRefInTerm);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(tagNode.WriteAccessTerminal);
            SemanticAnalysisTools.PullInputType(TagConfigurationRefInTerm);

            if (!TagConfigurationRefInTerm.DataType.IsTagConfiguration())
            {
                // Require supertype only - Tag Create Proxy abstracts all different Tag types from read/write perspective
                TagConfigurationRefInTerm.DataType = TagConfigurationGenericDataType;
            }

            var tagEndpoint = TagRefnumTypes.DefineTagEndpoint();
            // A generic parameter is set only when the configuration carries an element type. The
            // class lookup below checks this to choose between the generic and the plain class.
            if (TagConfigurationRefInTerm.DataType.HasReferenceElementType())
            {
                tagEndpoint.SetRootConstraint(TagInterfaces.TagEndpointGenericType);
                tagEndpoint.SetGenericParameter(TagConfigurationRefInTerm.DataType.GetReferenceElementType());
            }

            // Read is always included since we are making an output for a dataflow terminal
            tagEndpoint.AddReadAccess();

            // Write access is optional since we are using a Create Endpoint node now
            bool? wieringProvidesWriteAccess = DataCommsNodeHelper.TryGetBooleanValueOnSourceConstant(WriteAccessInTerm);
            // Write access is dropped only when the input is fed by a constant false. Unwired or
            // non-constant sources give null and keep write access.
            if (!wieringProvidesWriteAccess.HasValue || wieringProvidesWriteAccess.Value)
                tagEndpoint.AddWriteAccess();

            var tagClass = TagConfigurationRefInTerm.DataType.GetRefnumUdrClass();
            // For example, a class named X_Configuration becomes X_Endpoint, dropping the
            // 14-character suffix. The comparison is ordinal, so it is case-sensitive, and any
            // other class name keeps the root constraint set above.
            if (tagClass.EndsWith("_Configuration", StringComparison.Ordinal))
            {
                // Udr class will now be the endpoint class, based on configuration class
                tagClass = tagClass.Substring(0, tagClass.Length - "_Configuration".Length) + "_Endpoint";
                ValriTor endpointClassType = !tagEndpoint.GenericParameter.IsUnset() ? _dataCommsProvider.GetGenericClass(tagClass) : _dataCommsProvider.GetClass(tagClass);
                // Replaces the generic root constraint set earlier.
                tagEndpoint.SetRootConstraint(endpointClassType);
            }

            // If the Tag Configuration input had at least one of these behaviors selected, include that behavior in the output tag
            // so that anybody consuming the tag can take advantage of the behaviors set on the tag
            if (TagConfigurationRefInTerm.DataType.IsTagConfigurationDeterministicAccessInterface())
                tagEndpoint.AddDeterministicAccess();
            if (TagConfigurationRefInTerm.DataType.IsTagConfigurationTimestampsInterface())
                tagEndpoint.AddTimestamps();

            // Every access and behavior must be added before this call builds the output type.
            TagRefOutTerm.DataType = tagEndpoint.CreateType();

            return AsyncHelpers.CompletedTask;
        }
    }

    /// <summary>
    /// A DFIR node which corresponds to an LV Link Asynchronous function.
    /// </summary>
    public class TagLinkAsynchronousNode : TagBaseNode
    {
        /// <summary>
        /// A name of the proxy input terminal.
        /// </summary>
        public const string ProxyInTerminalName = "proxy in";

        /// <summary>
        /// A name of the proxy output terminal.
        /// </summary>
        public const string ProxyOutTerminalName = "proxy out";

        /// <summary>
        /// A name of the scope terminal.
        /// </summary>
        public const string ScopeTerminalName = "scope";

        /// <summary>
        /// The proxy input terminal.
        /// </summary>
        public Terminal ProxyInTerminal { get { return GetTerminalByName(ProxyInTerminalName); } }

        /// <summary>
        /// The proxy output terminal.
        /// </summary>
        public Terminal ProxyOutTerminal { get { return GetTerminalByName(ProxyOutTerminalName); } }

        /// <summary>
        /// The scope input terminal.
        /// </summary>
        public Terminal ScopeTerminal { get { return GetTerminalByName(ScopeTerminalName); } }

        /// <summary>
        /// Creates a new TagLinkAsynchronousNode.
        /// </summary>
        public static TagLinkAsynchronousNode Create(Node parentDiagram, IEnumerable<DfirDependency> dependencies)
        {
            var terminalInfos = new List<CommonPluginNodeTerminalInfo>();
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceInTerminalName,
                Direction = Direction.Input,
                DataType = NationalInstruments.DataTypes.PFTypes.String,
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ProxyInTerminalName,
                Direction = Direction.Input,
                DataType = TagReferenceGenericDataType,
            });
            // The scope terminal exists only when beta code is allowed, so every other use of it
            // is guarded by the same check.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Beta))
            {
                terminalInfos.Add(new CommonPluginNodeTerminalInfo
                {
                    Name = ScopeTerminalName,
                    Direction = Direction.Input,
                    DataType = NationalInstruments.DataTypes.PFTypes.UInt16,
                });
            }
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorInTermName,
                Direction = Direction.Input,
                DataType = NationalInstruments.DataTypes.PFTypes.Error,
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceOutTerminalName,
                Direction = Direction.Output,
                DataType = NationalInstruments.DataTypes.PFTypes.String,
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ProxyOutTerminalName,
                Direction = Direction.Output,
                DataType = TagReferenceGenericDataType,
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorOutTermName,
                Direction = Direction.Output,
                DataType = NationalInstruments.DataTypes.PFTypes.Error,
            });

            return new TagLinkAsynchronousNode(parentDiagram, new PluginNodeTerminalInfo(terminalInfos), dependencies);
        }

        /// <summary>
        /// Constructor for when the node accessor already has the terminal info.
        /// </summary>
        public TagLinkAsynchronousNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parentNode, terminalInfo, dependencies) { }

        /// <summary>
        /// Constructor to copy the node into a new parent node.
        /// </summary>
        public TagLinkAsynchronousNode(Node parentNode, TagLinkAsynchronousNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Copies the node into the given parent node.
        /// </summary>
        /// <param name="newParentNode">The node that the new copied node will be parented under.</param>
        /// <param name="copyInfo">Node copy information.</param>
        /// <returns></returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TagLinkAsynchronousNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            var linkNode = LinkEndpointNode.Create(diagram);

            // LTP is always equivalent to the input terminal
            linkNode.RefIn.DataType = linkNode.RefOut.DataType = GetTerminalByName(ReferenceInTerminalName).DataType;
            linkNode.OtherRefIn.DataType = linkNode.OtherRefOut.DataType = GetTerminalByName(ProxyInTerminalName).DataType;

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, linkNode.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, linkNode.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(ProxyInTerminalName, linkNode.OtherRefIn);
            terminalAssociator.AssociateTerminalByIdentifier(ProxyOutTerminalName, linkNode.OtherRefOut);

            // No timeout exposed
            WiringHelpers.WireTogether(Constant.Create(diagram, false).OutputTerminal, linkNode.CancelOnTimeout);
            WiringHelpers.WireTogether(Constant.Create(diagram, 0).OutputTerminal, linkNode.Timeout);

            // The readiness check comes first so that the scope terminal is looked up only when it
            // was created.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Beta) && GetTerminalByName(ScopeTerminalName).IsConnected)
                terminalAssociator.AssociateTerminalByIdentifier(ScopeTerminalName, linkNode.Scope);
            else
            {
                // A scope that is unwired or unavailable gets a 0 constant of the scope data type,
                // which has to be fetched asynchronously for this diagram.
                WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)0, await NationalInstruments.DataComms.DataTypes.DataTypesUtilities.GetScopeDataTypeAsync(diagram)).OutputTerminal, linkNode.Scope);
            }

            // Script terminal source information to the any error output wired off the diagram boundary
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, linkNode.ErrorIn, linkNode.ErrorOut, ContextHelp_resources.TagLinkAsynchronous_Name);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var tagNode = (TagLinkAsynchronousNode)node;
            var tagRefInTerm = tagNode.GetTerminalByName(ReferenceInTerminalName);
            var proxyRefInTerm = tagNode.GetTerminalByName(ProxyInTerminalName);
            var tagRefOutTerm = tagNode.GetTerminalByName(ReferenceOutTerminalName);
            var proxyRefOutTerm = tagNode.GetTerminalByName(ProxyOutTerminalName);

            // Both references are required. Each type is pulled from its source before the checks
            // below.
            SemanticAnalysisTools.TestRequiredTerminalConnected(tagRefInTerm);
            SemanticAnalysisTools.PullInputType(tagRefInTerm);
            SemanticAnalysisTools.TestRequiredTerminalConnected(proxyRefInTerm);
            SemanticAnalysisTools.PullInputType(proxyRefInTerm);

            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Beta))
            {
                // Beta behavior
                SemanticAnalysisTools.TestRecommendedTerminalConnected(tagNode.ScopeTerminal);
                // The scope terminal gets its type from the diagram whether or not it is wired.
                tagNode.GetTerminalByName(ScopeTerminalName).DataType = await NationalInstruments.DataComms.DataTypes.DataTypesUtilities.GetScopeDataTypeAsync(node.ParentDiagram);
            }

            var tagRefDataType = tagRefInTerm.DataType;

            // Meant to be interchangeable with Tag Reference in for compatibility with Tag Create Proxy.
            if (!tagRefDataType.IsTagEndpoint() && !tagRefDataType.IsString())
            {
                // Default to generic tag reference if we are not given a type to adopt
                tagRefDataType = TagReferenceGenericDataType;
                tagRefInTerm.DataType = tagRefDataType;
            }
            // The output always mirrors the input type after any defaulting, so a string stays a
            // string.
            tagRefOutTerm.DataType = tagRefDataType;

            var proxyRefInDataType = proxyRefInTerm.DataType;

            // Generic version is meant to be interchangeable with Endpoint wire for compatibility with Tag Create Proxy.
            if (!proxyRefInDataType.IsTagEndpoint() && !proxyRefInDataType.IsString())
            {
                proxyRefInDataType = TagReferenceGenericDataType;
                proxyRefInTerm.DataType = proxyRefInDataType;
            }

            // The proxy follows the same rule: endpoints and strings pass through, and anything
            // else becomes the generic tag reference on both sides.
            proxyRefOutTerm.DataType = proxyRefInDataType;
        }
    }
}
