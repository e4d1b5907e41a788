namespace NationalInstruments.Dfir
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.CommonModel;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DataValues;

    /// <summary>
    /// Contains various helpers related to error handling.
    /// </summary>
    public static class ErrorHelpers
    {
        /// <summary>
        /// Creates a property node with an input of type Error and containing a status property, that when
        /// evaluated, provides the boolean error status of that error cluster.
        /// </summary>
        /// <param name="diagram">Diagram.</param>
        /// <param name="errorClusterTerminal">Returns a terminal for the error cluster</param>
        /// <param name="errorStatusTerminal">Returns a terminal for the error status</param>
        /// <returns>The property node created.</returns>
        public static PropertyNode CreateErrorClusterToErrorStatusNode(
            Diagram diagram,
            out Terminal errorClusterTerminal,
            out Terminal errorStatusTerminal)
        {
            // The property node reads fields from an Error instance; only the status field is
            // exposed here.
            var propertyNode = PropertyNode.Create(diagram, SolvaNia.Error);
            // A Get item gives an output terminal carrying the boolean status read from the
            // incoming cluster.
            errorStatusTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Get, SolvaNia.Boolean, ErrorClusterFieldNames.StatusFieldName).Terminal;
            errorClusterTerminal = propertyNode.InstanceInTerminal;
            return propertyNode;
        }

        /// <summary>
        /// Creates a property node with an input of type Error and containing a code property, that when
        /// evaluated, provides the int32 error code of that error cluster.
        /// </summary>
        /// <param name="diagram">Diagram.</param>
        /// <param name="errorClusterTerminal">Returns a terminal for the error cluster</param>
        /// <param name="errorCodeTerminal">Returns a terminal for the error code</param>
        /// <returns>The property node created.</returns>
        public static PropertyNode CreateErrorClusterToErrorCodeNode(Diagram diagram,
            out Terminal errorClusterTerminal,
            out Terminal errorCodeTerminal)
        {
            // Same shape as the status reader, but exposes the Int32 code field instead.
            var propertyNode = PropertyNode.Create(diagram, SolvaNia.Error);
            errorCodeTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Get, SolvaNia.Int32, ErrorClusterFieldNames.CodeFieldName).Terminal;
            errorClusterTerminal = propertyNode.InstanceInTerminal;
            return propertyNode;
        }

        /// <summary>
        /// Creates a property node with an input terminal of type Error and containing an output terminal for each field of an error cluster.
        ///  The terminal side is the a cluster out.
        /// </summary>
        /// <param name="diagram">The diagram where an unbundle node will be created.</param>
        /// <param name="errorClusterTerminal">Returns a terminal for the output cluster.</param>
        /// <param name="errorStatusTerminal">Returns a terminal for the output status terminal.</param>
        /// <param name="errorCodeTerminal">Returns a terminal for the output code termianl.</param>
        /// <param name="errorSourceTerminal">Returns a terminal for the output source terminal.</param>
        public static void UnbundleErrorCluster(
            Diagram diagram,
            out Terminal errorClusterTerminal,
            out Terminal errorStatusTerminal,
            out Terminal errorCodeTerminal,
            out Terminal errorSourceTerminal)
        {
            // Discards the instance-out terminal for callers that only read fields.
            ErrorHelpers.UnbundleErrorCluster(
                diagram, 
                out errorClusterTerminal,
                out errorStatusTerminal,
                out errorCodeTerminal,
                out errorSourceTerminal,
                out _);
        }

        /// <summary>
        /// Creates a property node with an input terminal of type Error and containing an output terminal for each field of an error cluster.
        ///  The terminal side is the a cluster out.
        /// </summary>
        /// <param name="diagram">The diagram where an unbundle node will be created.</param>
        /// <param name="errorClusterTerminal">Returns a terminal for the output cluster.</param>
        /// <param name="errorStatusTerminal">Returns a terminal for the output status terminal.</param>
        /// <param name="errorCodeTerminal">Returns a terminal for the output code termianl.</param>
        /// <param name="errorSourceTerminal">Returns a terminal for the output source terminal.</param>
        /// <param name="clusterInstanceOut">Returns a terminal used for affecting the cluster. This is NOT usable for getting individual field values.</param>
        public static void UnbundleErrorCluster(
            Diagram diagram,
            out Terminal errorClusterTerminal,
            out Terminal errorStatusTerminal,
            out Terminal errorCodeTerminal,
            out Terminal errorSourceTerminal,
            out Terminal clusterInstanceOut)
        {
            var propertyNode = PropertyNode.Create(diagram, SolvaNia.Error);
            // Keeps the node typed as the standard Error cluster even if the wired source carries
            // a different cluster type.
            propertyNode.PullInstanceTypeFromConnectedTerminal = false;
            errorStatusTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Get, SolvaNia.Boolean, ErrorClusterFieldNames.StatusFieldName).Terminal;
            errorCodeTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Get, SolvaNia.Int32, ErrorClusterFieldNames.CodeFieldName).Terminal;
            errorSourceTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Get, SolvaNia.String, ErrorClusterFieldNames.SourceFieldName).Terminal;
            errorClusterTerminal = propertyNode.InstanceInTerminal;
            // The instance-out terminal passes the whole cluster on and cannot be used to read
            // single fields.
            clusterInstanceOut = propertyNode.InstanceOutTerminal;
        }

        /// <summary>
        /// Creates a property node with an output terminal of type Error.
        /// The status, code and properties of the error cluster are wired in with constants.
        /// </summary>
        /// <param name="diagram">Diagram</param>
        /// <param name="status">Status of the error cluster</param>
        /// <param name="code">Code of the error cluster</param>
        /// <param name="source">Source of the error cluster</param>
        /// <returns>Error Out terminal</returns>
        public static Terminal CreateErrorClusterConstant(Diagram diagram, bool status, int code, string source)
        {
            var propertyNode = PropertyNode.Create(diagram, SolvaNia.Error);
            var statusTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.Boolean, ErrorClusterFieldNames.StatusFieldName).Terminal;
            var codeTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.Int32, ErrorClusterFieldNames.CodeFieldName).Terminal;
            var sourceTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.String, ErrorClusterFieldNames.SourceFieldName).Terminal;
            
            // A default Error constant gives the setters a base instance; without it the instance
            // input is unwired and there is nothing to set fields on.
            WiringHelpers.WireTogether(Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error).OutputTerminal, propertyNode.InstanceInTerminal, SourceModelIdSource.SourceParentNode);
            // Status, code and source are baked in as constants, so the resulting cluster is fixed
            // at compile time.
            WiringHelpers.WireTogether(Constant.Create(diagram, status, SolvaNia.Boolean).OutputTerminal, statusTerminal, SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(Constant.Create(diagram, code, SolvaNia.Int32).OutputTerminal, codeTerminal, SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(Constant.Create(diagram, source, SolvaNia.String).OutputTerminal, sourceTerminal, SourceModelIdSource.SourceParentNode);
            return propertyNode.InstanceOutTerminal;
        }

        /// <summary>
        /// Creates a property node with an output terminal of type Error.
        /// The status, code and source of the error cluster are not defaulted.
        /// </summary>
        /// <param name="diagram">The diagram where node will be created.</param>
        /// <param name="errorStatusTerminal">An terminal of type boolean.</param>
        /// <param name="errorCodeTerminal">An terminal of type int32.</param>
        /// <param name="errorSourceTerminal">An terminal of type string.</param>
        /// <returns>The output terminal of type Error.</returns>
        public static Terminal BundleErrorCluster(Diagram diagram, Terminal errorStatusTerminal, Terminal errorCodeTerminal, Terminal errorSourceTerminal)
        {
            var propertyNode = PropertyNode.Create(diagram, SolvaNia.Error);
            var statusTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.Boolean, ErrorClusterFieldNames.StatusFieldName).Terminal;
            var codeTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.Int32, ErrorClusterFieldNames.CodeFieldName).Terminal;
            var sourceTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.String, ErrorClusterFieldNames.SourceFieldName).Terminal;
            
            // Starts from a default Error value so that only the three wired fields decide the
            // result.
            WiringHelpers.WireTogether(Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error).OutputTerminal, propertyNode.InstanceInTerminal, SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(errorStatusTerminal, statusTerminal, SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(errorCodeTerminal, codeTerminal, SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(errorSourceTerminal, sourceTerminal, SourceModelIdSource.SourceParentNode);
            return propertyNode.InstanceOutTerminal;
        }

        /// <summary>
        /// Creates a node that takes an int32 error code and converts it together with a status of false
        /// and an empty string whenever the code is not "NoError" or FGV null reference (value == 0) and
        /// "" otherwise (same as buildErrorCluster.vi.
        /// </summary>
        /// <param name="diagram">Diagram.</param>
        /// <param name="errorCodeTerminal">Returns a terminal for the error code</param>
        /// <param name="errorClusterTerminal">Returns a terminal for the error cluster</param>
        public static void CreateErrorCodeToErrorClusterNode(
            Diagram diagram,
            out Terminal errorCodeTerminal,
            out Terminal errorClusterTerminal)
        {
            // Passes an empty source, so a nonzero code yields a cluster whose source is empty.
            CreateErrorCodeToErrorClusterNode(diagram, out errorCodeTerminal, out errorClusterTerminal, string.Empty);
        }
        
        /// <summary>
        /// Creates a node that takes an int32 error code and converts it together with a status of false
        /// and an the error source specified by errorSource whenever the code is not "NoError" or
        /// FGV null reference (value == 0) and "" otherwise.
        /// </summary>
        /// <param name="diagram">Diagram.</param>
        /// <param name="errorCodeTerminal">Returns a terminal for the error code.</param>
        /// <param name="errorClusterTerminal">Returns a terminal for the error cluster.</param>
        /// <param name="errorSource">The source of the error.</param>
        public static void CreateErrorCodeToErrorClusterNode(
            Diagram diagram,
            out Terminal errorCodeTerminal,
            out Terminal errorClusterTerminal,
            string errorSource)
        {
            CreateErrorCodeToErrorClusterNode(
                diagram,
                out errorCodeTerminal,
                out errorClusterTerminal,
                out var errorSourceTerminal);
            // A null source is replaced by an empty string so the string constant always has a
            // value.
            WiringHelpers.WireTogether(Constant.Create(diagram, errorSource ?? string.Empty, SolvaNia.String).OutputTerminal, errorSourceTerminal, SourceModelIdSource.SourceParentNode);
        }

        /// <summary>
        /// Creates a node that takes an int32 error code and converts it together with a status of false
        /// and an the error source specified by errorSource whenever the code is not "NoError" or
        /// FGV null reference (value == 0) and "" otherwise.
        /// </summary>
        /// <param name="diagram">Diagram.</param>
        /// <param name="errorCodeTerminal">Returns a terminal for the error code</param>
        /// <param name="errorClusterTerminal">Returns a terminal for the error cluster</param>
        /// <param name="errorSourceTerminal">Returns the terminal for the default error source</param>
        public static void CreateErrorCodeToErrorClusterNode(
            Diagram diagram,
            out Terminal errorCodeTerminal,
            out Terminal errorClusterTerminal,
            out Terminal errorSourceTerminal)
        {
            // code != 0 and code != postive (user error/ warning codes)
            var isLessThanZero = IsLessThan0Primitive.Create(diagram);
            // Primitive terminal types are set by hand because the shared code wire is typed only
            // after all branches exist.
            isLessThanZero.InputTerminal.DataType = SolvaNia.Int32;
            isLessThanZero.OutputTerminal.DataType = SolvaNia.Boolean;

            var isNotEqualToZero = IsNotEqualTo0Primitive.Create(diagram);
            isNotEqualToZero.InputTerminal.DataType = SolvaNia.Int32;
            isNotEqualToZero.OutputTerminal.DataType = SolvaNia.Boolean;

            // One wire fans the code out to both tests; the caller's code terminal and the code
            // field are further branches of it.
            var wire = Wire.Create(diagram, new Terminal[] { isLessThanZero.InputTerminal, isNotEqualToZero.InputTerminal });
            errorCodeTerminal = wire.CreateBranch();
            // The branch is made an input so callers can wire their code source onto it.
            errorCodeTerminal.Direction = Direction.Input;

            // Create bundle node
            var propertyNode = PropertyNode.Create(diagram, SolvaNia.Error);
            var statusTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.Boolean, ErrorClusterFieldNames.StatusFieldName).Terminal;
            var codeTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.Int32, ErrorClusterFieldNames.CodeFieldName).Terminal;
            var sourceTerminal = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.String, ErrorClusterFieldNames.SourceFieldName).Terminal;
            WiringHelpers.WireTogether(Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error).OutputTerminal, propertyNode.InstanceInTerminal, SourceModelIdSource.SourceTerminal);
            // Status is true only for negative codes, so positive codes give a cluster whose
            // status is false with the code still kept.
            WiringHelpers.WireTogether(isLessThanZero.OutputTerminal, statusTerminal, SourceModelIdSource.SourceTerminal);
            WiringHelpers.WireTogether(wire.CreateBranch(), codeTerminal, SourceModelIdSource.SourceTerminal);

            // Create logic to hack out the 2 conditions:
            // 1. User visible error/warning codes < 0
            // 2. FGV null reference codes == 0
            var resultOfLogicOperationsTerminal = SelectPrimitive.Create(diagram);

            // Any nonzero code selects the caller's source; zero selects the empty string, so a
            // zero code always leaves the source empty.
            WiringHelpers.WireTogether(isNotEqualToZero.OutputTerminal, resultOfLogicOperationsTerminal.SelectTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(Constant.Create(diagram, string.Empty, SolvaNia.String).OutputTerminal, resultOfLogicOperationsTerminal.FalseValueTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(resultOfLogicOperationsTerminal.OutputTerminal, sourceTerminal, SourceModelIdSource.NoSourceModelId);

            // Typing the whole wire after all branches exist gives every branch Int32, including
            // the returned code terminal.
            wire.SetAllDataTypes(SolvaNia.Int32);

            errorClusterTerminal = propertyNode.InstanceOutTerminal;
            // The select's true input is handed back unwired; the caller must supply the source
            // string for nonzero codes.
            errorSourceTerminal = resultOfLogicOperationsTerminal.TrueValueTerminal;
        }

        /// <summary>
        /// Merges an error cluster with an error code by creating an error cluster from the
        /// error code and merging the newly created cluster with a previous cluster.
        /// </summary>
        /// <param name="diagram">The diagram where the node will be created.</param>
        /// <param name="errorCluster">An input terminal for an error cluster.</param>
        /// <param name="errorCode">An input terminal for an error code.</param>
        /// <returns>A merged error cluster.</returns>
        public static Terminal MergeErrorClusterAndErrorCode(Diagram diagram, Terminal errorCluster, Terminal errorCode)
        {
            return MergeErrorClusterAndErrorCode(diagram, errorCluster, errorCode, string.Empty);
        }

        /// <summary>
        /// Merges an error cluster with an error code by creating an error cluster from the
        /// error code and merging the newly created cluster with a previous cluster.
        /// </summary>
        /// <param name="diagram">The diagram where the node will be created.</param>
        /// <param name="errorCluster">An input terminal for an error cluster.</param>
        /// <param name="errorCode">An input terminal for an error code.</param>
        /// <param name="errorSource">The source of the error</param>
        /// <returns>A merged error cluster.</returns>
        public static Terminal MergeErrorClusterAndErrorCode(Diagram diagram, Terminal errorCluster, Terminal errorCode, string errorSource)
        {
            // The code is first turned into its own cluster, so a zero code contributes an empty,
            // non-error cluster to the merge.
            CreateErrorCodeToErrorClusterNode(diagram, out var errorCodeTerminal, out var errorClusterFromCode, errorSource);
            WiringHelpers.WireTogether(errorCode, errorCodeTerminal, SourceModelIdSource.SourceParentNode);

            var mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
            // The existing cluster goes in first so it takes precedence in the merge over the one
            // built from the code.
            WiringHelpers.WireTogether(errorCluster, mergeErrorsNode.InputTerminals[0], SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(errorClusterFromCode, mergeErrorsNode.InputTerminals[1], SourceModelIdSource.SourceParentNode);
            return mergeErrorsNode.OutputTerminals[0];
        }

        /// <summary>
        /// Adds an error source to an error cluster if no error source has been set.
        /// </summary>
        /// <param name="errorCluster">Error cluster.</param>
        /// <param name="errorSource">The source of the error.</param>
        /// <returns>Return terminal.</returns>
        public static Terminal AddErrorSourceToErrorCluster(Terminal errorCluster, string errorSource)
        {
            var parentDiagram = errorCluster.ParentDiagram;
            // Despite its name this node reads only the code field.
            var getStatusAndCodeOfError = PropertyNode.Create(parentDiagram, SolvaNia.Error);
            var errorCodeOut = getStatusAndCodeOfError.AddPropertyItem(NIFieldAccessPolicies.Get, SolvaNia.Int32, ErrorClusterFieldNames.CodeFieldName).Terminal;
            WiringHelpers.WireTogether(errorCluster, getStatusAndCodeOfError.InstanceInTerminal, SourceModelIdSource.SourceParentNode);
            // From here the cluster flows on through the reader's instance-out, so the source
            // setter below acts on the same value.
            errorCluster = getStatusAndCodeOfError.InstanceOutTerminal;

            var errorCodeIsNotZero = IsNotEqualTo0Primitive.Create(parentDiagram);
            WiringHelpers.WireTogether(errorCodeOut, errorCodeIsNotZero.InputTerminal, SourceModelIdSource.SourceParentNode);

            // Create error source based on error code
            var errorSourceOut = SelectPrimitive.Create(parentDiagram);
            WiringHelpers.WireTogether(errorCodeIsNotZero.OutputTerminal, errorSourceOut.SelectTerminal, SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(Constant.Create(parentDiagram, errorSource, SolvaNia.String).OutputTerminal, errorSourceOut.TrueValueTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(Constant.Create(parentDiagram, string.Empty, SolvaNia.String).OutputTerminal, errorSourceOut.FalseValueTerminal, SourceModelIdSource.NoSourceModelId);
            
            // A second property node, this time a setter, writes the chosen source into the
            // cluster.
            getStatusAndCodeOfError = PropertyNode.Create(parentDiagram, SolvaNia.Error);
            var errorOut = getStatusAndCodeOfError.AddPropertyItem(NIFieldAccessPolicies.Set, SolvaNia.String, ErrorClusterFieldNames.SourceFieldName).Terminal;
            WiringHelpers.WireTogether(errorCluster, getStatusAndCodeOfError.InstanceInTerminal, SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(errorSourceOut.OutputTerminal, errorOut, SourceModelIdSource.NoSourceModelId);
            return getStatusAndCodeOfError.InstanceOutTerminal;
        }
        
        /// <summary>
        /// Checks whether the error is coming from a constant, if not, then we can't deduce its status.
        /// </summary>
        /// <param name="errorInTerminal">Error terminal that we'll check.</param>
        /// <param name="status">Resulting status if the error is coming from a constant.</param>
        /// <returns>True if the status info is populated, otherwise False</returns>
        public static bool TryGetStatusFromConnectedErrorConstant(Terminal errorInTerminal, out bool status)
        {
            // Only Error terminals are accepted; anything else is a caller mistake and throws
            // instead of returning false.
            if (!errorInTerminal.DataType.IsError())
            {
                throw new ArgumentException("Provided terminal's data type is not Error!");
            }
            // Status defaults to false so it is defined on every false return.
            status = false;
            
            // Check whether we have a constant connected to this input.
            if (!errorInTerminal.IsConnected)
            {
                return false;
            }

            // Follows the wire past pass-through nodes to the real source; any non-constant source
            // means the status is only known at run time.
            var constantNode = WiringHelpers.GetUltimateSourceTerminal(errorInTerminal).ParentNode as Constant;
            if (constantNode == null)
            {
                return false;
            }

            // Make sure data type is right before we can extract its value by field name.
            if (!constantNode.DataType.IsError())
            {
                // A constant of the wrong type on an Error input is treated as an inconsistent
                // graph, not as "unknown".
                throw new ArgumentException("There is a Constant connected, but its data type is not Error!");
            }

            // A value that is not a cluster, or lacks a status field, cannot be read, so the
            // status counts as unknown.
            if (!(constantNode.Value is ICluster errorCluster) || !errorCluster.Names.Contains(ErrorClusterFieldNames.StatusFieldName))
            {
                return false;
            }

            // The field is looked up by name rather than position; a non-boolean value gives null
            // and so false is returned.
            var statusValue = errorCluster[errorCluster.Names.IndexOf(ErrorClusterFieldNames.StatusFieldName)] as bool?;
            if (statusValue.HasValue)
            {
                status = statusValue.Value;
            }
            return statusValue.HasValue;
        }

        /// <summary>
        /// Moves a node in a diagram into a dataflow structure, wiring up all of its terminals with a
        /// tunnel in the specified execution diagram in the target dataflow structure.
        /// </summary>
        /// <param name="node">Node to move (must be in a diagram)</param>
        /// <param name="caseStructure">Dataflow structure to move the node into</param>
        /// <param name="executionDiagramIndex">Diagram to execute the node in</param>
        public static void MoveInsideGuardingCaseStructure(Node node, CaseStructure caseStructure, int executionDiagramIndex)
        {
            MoveInsideGuardingCaseStructure(node, caseStructure, executionDiagramIndex, out _);
        }
        
        /// <summary>
        /// Moves a node in a diagram into a dataflow structure, wiring up all of its terminals with a
        /// tunnel in the specified execution diagram in the target dataflow structure.
        /// </summary>
        /// <param name="node">Node to move (must be in a diagram)</param>
        /// <param name="caseStructure">Dataflow structure to move the node into</param>
        /// <param name="executionDiagramIndex">Diagram to execute the node in</param>
        /// <param name="nodeToCaseStructureMap">A map from the terminals of the original node to the created tunnels</param>
        public static void MoveInsideGuardingCaseStructure(Node node, CaseStructure caseStructure, int executionDiagramIndex, 
            out Dictionary<Terminal, Tunnel> nodeToCaseStructureMap)
        {
            // Only connected terminals get a tunnel; unconnected ones are moved with the node and
            // left unwired.
            nodeToCaseStructureMap = new Dictionary<Terminal, Tunnel>();
            foreach (var terminal in node.Terminals)
            {
                if (!terminal.IsConnected) continue;
                
                // Note: we used to create simple tunnels here, but broke wiring to the condition terminal 
                // of the case structure.  Wiring to the conditional terminal is not allowed when the tunnel 
                // is in simple mode, but working correctly when in non-simple mode.  
                // "Staring into the Abyss is not for the weak-hearted" would have certainly applied here if we had
                // to wire to the condition terminal while the tunnel was in simple mode.
                var tunnel = caseStructure.CreateTunnel(terminal.Direction, TunnelMode.LastValue, terminal.DataType, terminal.DataType);
                nodeToCaseStructureMap.Add(terminal, tunnel);
                // The outer terminal takes the node terminal's source model ids so errors still
                // point at the original node.
                tunnel.GetOuterTerminal().SetSourceModelIds(terminal);
            }
            foreach (var pair in nodeToCaseStructureMap)
            {
                // Outer connections are made before the node moves, while each terminal's
                // connected terminal still points outside the structure.
                pair.Key.ConnectedTerminal.ConnectTo(pair.Value.GetOuterTerminal());
            }
            // Order connections move from the node to the case structure; ToList copies the set
            // because it is changed in the loop.
            foreach (var node1 in node.OrderDownstreamNodes.ToList())
            {
                Node.RemoveOrderConnection(node, node1);
                Node.CreateOrderConnection(caseStructure, node1);
            }
            foreach (var node1 in node.OrderUpstreamNodes.ToList())
            {
                Node.RemoveOrderConnection(node1, node);
                Node.CreateOrderConnection(node1, caseStructure);
            }
            
            // Disconnect before move: the old wires were already rerouted to the tunnels above, so
            // nothing is lost.
            caseStructure.Diagrams[executionDiagramIndex].DisconnectAndMove(node);
                
            foreach (var pair in nodeToCaseStructureMap)
            {
                // Each terminal is rewired to its tunnel's inner terminal in the chosen diagram
                // only; other diagrams leave those tunnels unwired.
                WiringHelpers.WireTogether(pair.Key, pair.Value.GetInnerTerminal(executionDiagramIndex), pair.Key.SourceModelIds);
            }
        }

        /// <summary>
        /// Creates a boolean case structure that selects on the status of an error cluster, with an error tunnel in and out.
        /// </summary>
        /// <param name="parentDiagram">The diagram where the case structure is created.</param>
        /// <param name="noErrorDiagramIndex">The index of the diagram that runs when there is no error.</param>
        /// <param name="errorDiagramIndex">The index of the diagram that runs when there is an error.</param>
        /// <param name="errorInTerminal">The terminal that accepts the error cluster.</param>
        /// <param name="errorInTunnel">The error input tunnel.</param>
        /// <param name="errorOutTunnel">The error output tunnel.</param>
        /// <returns>The case structure.</returns>
        public static CaseStructure CreateErrorCaseStructure(
            this Diagram parentDiagram,
            out int noErrorDiagramIndex,
            out int errorDiagramIndex,
            out Terminal errorInTerminal,
            out Tunnel errorInTunnel,
            out Tunnel errorOutTunnel)
        {
            var snippet = ErrorCaseStructureSnippet.Create(parentDiagram);
            noErrorDiagramIndex = ErrorCaseStructureSnippet.NoErrorDiagramIndex;
            errorDiagramIndex = ErrorCaseStructureSnippet.ErrorDiagramIndex;
            errorInTerminal = snippet.ErrorInTerminal;
            errorInTunnel = snippet.ErrorInTunnel;
            errorOutTunnel = snippet.ErrorOutTunnel;
            return snippet.CaseStructure;
        }
    }
}
