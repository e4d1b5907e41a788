namespace NationalInstruments.DataComms.VI.Dfir
{
  /// <summary><see cref="TagWriteNode"/> represents a Tag.write graphical node.</summary>
  public class TagWriteNode : TagBaseNode
  {
    /// <summary>
    /// Set only during type propagation, so it is false until the node has been propagated once.
    /// Every constructor, including the copy constructor, starts it at false.
    /// </summary>
    private bool _shouldHaveTimestampTerminal = false;

    /// <summary>The "data" terminal name.</summary>
    public const string DataTerminalName = "Data";

    /// <summary>The "Timestamp" terminal name</summary>
    public const string TimestampTerminalName = "Timestamp";

    /// <summary>The "State" terminal name.</summary>
    public const string StateTerminalName = "State";

    /// <summary>Represents whether the <see cref="TimestampTerminal"/> exists.</summary>
    ///
    /// <remarks>Values are determined on compile.</remarks>
    public bool HasTimestamp => _shouldHaveTimestampTerminal;

    /// <summary>Represents the Tag Data <see cref="Terminal"/>. Can be used in lieu of the literal input terminal name.</summary>
    public NationalInstruments.Dfir.Terminal DataTerminal => GetTerminalByName(DataTerminalName);

    /// <summary>Represents the StateOut <see cref="Terminal"/>. Can be used in lieu of the literal terminal name.</summary>
    public NationalInstruments.Dfir.Terminal StateTerminal => GetTerminalByName(StateTerminalName);

    /// <summary>Represents the Timestamp <see cref="Terminal"/>. Can be used in lieu of the literal terminal name.</summary>
    public NationalInstruments.Dfir.Terminal TimestampTerminal => GetTerminalByName(TimestampTerminalName);

    /// <summary>
    /// Returns the base terminal information for a tag write node. To change this, modify CreateTerminalInfo() instead.
    /// </summary>
    private static System.Collections.Generic.IList<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> BaseTerminalInfo()
    {
      // The order of this list fixes the terminal indices. The timestamp input is always listed
      // here; type propagation removes it when the tag has no timestamps interface and nothing is
      // wired to it.
      var terminalInfo = new System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>();
      
      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = ReferenceInTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Input,
        DataType = TagReferenceDataType
      });

      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = DataTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Input,
        DataType = ElementDataType
      });

      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = TimestampTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Input,
        DataType = NationalInstruments.DataTypes.PFTypes.Timestamp
      });

      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = DataCommsBaseNode.ErrorInTermName,
        Direction = NationalInstruments.Dfir.Direction.Input,
        DataType = NationalInstruments.DataTypes.PFTypes.Error
      });

      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = ReferenceOutTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Output,
        DataType = TagReferenceDataType
      });

      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = DataCommsBaseNode.ErrorOutTermName,
        Direction = NationalInstruments.Dfir.Direction.Output,
        DataType = NationalInstruments.DataTypes.PFTypes.Error
      });

      return terminalInfo;
      
    }

    /// <summary>Create new instance of <see cref="TagWriteNode"/>.</summary>
    public static TagWriteNode Create(
      NationalInstruments.Dfir.Node parentDiagram,
      System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.DfirDependency> dependencies)
    {
      return new TagWriteNode(
        parentDiagram,
        new NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo(BaseTerminalInfo()),
        dependencies);
    }

    /// <summary>Create a new instance of <see cref="TagWriteNode"/> with state, which is used by the EndpointEvent Nodes.</summary>
    public static TagWriteNode CreateWithStateTerminal(
      NationalInstruments.Dfir.Node parentDiagram,
      System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.DfirDependency> dependencies)
    {
      // The state output comes after error out, so the base indices stay unchanged.
      var terminalInfo = BaseTerminalInfo();
      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = StateTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Output,
        DataType = NationalInstruments.DataTypes.PFTypes.UInt16
      });

      return new TagWriteNode(parentDiagram,
        new NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo(terminalInfo),
        dependencies);
    }

    /// <summary>Creates a new instance of <see cref="TagWriteNode"/>. To be called from CreatePluginNode.</summary>
    public TagWriteNode(
      NationalInstruments.Dfir.Node parentNode,
      NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo,
      System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.DfirDependency> dependencies)
      : base(parentNode, terminalInfo, dependencies)
    {
    }

    /// <summary>Creates a copy of <see cref="TagWriteNode"/> for paste operations.</summary>
    /// <param name="parentNode">The <see cref="Node"/> that is the parent of the new copy.</param>
    /// <param name="nodeToCopy">The <see cref="TagWriteNode"/> being copied.</param>
    /// <param name="nodeCopyInfo">The <see cref="NodeCopyInfo"/> for the paste operation.</param>
    public TagWriteNode(
      NationalInstruments.Dfir.Node parentNode,
      TagWriteNode nodeToCopy,
      NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
      : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }

    /// <inheritdoc />
    protected override NationalInstruments.Dfir.Node CopyNodeInto(
      NationalInstruments.Dfir.Node newParentNode,
      NationalInstruments.Dfir.NodeCopyInfo copyInfo)
    {
      return new TagWriteNode(newParentNode, this, copyInfo);
    }

    /// <inheritdoc />
    public override System.Threading.Tasks.Task DecomposeAsync(
      NationalInstruments.Dfir.Diagram diagram,
      NationalInstruments.Dfir.DecompositionTerminalAssociator terminalAssociator,
      NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo,
      NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      // May be null, because type propagation can remove the timestamp terminal.
      var timestampTerm = GetTerminalByName(TimestampTerminalName);

      // Unlike the read node, this passes true whenever the timestamp input exists, wired or not.
      var writeEndpointNode = WriteEndpointNode.Create(diagram, timestampTerm != null);
      writeEndpointNode.RefIn.DataType = GetTerminalByName(ReferenceInTerminalName).DataType;
      writeEndpointNode.RefOut.DataType = GetTerminalByName(ReferenceOutTerminalName).DataType;
      writeEndpointNode.Data.DataType = DataTerminal.DataType;

      terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, writeEndpointNode.RefIn);
      terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, writeEndpointNode.RefOut);
      terminalAssociator.AssociateTerminalByIdentifier(DataTerminalName, writeEndpointNode.Data);

      // Only nodes built by CreateWithStateTerminal have this terminal.
      if (GetTerminalByName(StateTerminalName) != null)
      {
        terminalAssociator.AssociateTerminalByIdentifier(StateTerminalName, writeEndpointNode.StateOut);
      }
      // Associated whenever the terminal exists, matching the flag given to
      // WriteEndpointNode.Create.
      if (timestampTerm != null)
      {
        terminalAssociator.AssociateTerminalByIdentifier(TimestampTerminalName, writeEndpointNode.Timestamp);
      }

      // Script fix for script error navigation.
      ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, writeEndpointNode.ErrorIn,
        writeEndpointNode.ErrorOut, NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources.TagWrite_Name);

      return NationalInstruments.Core.AsyncHelpers.CompletedTask;
    }

    /// <summary>
    /// The type must be a tag endpoint. A write interface grants access, and so does the lack of a
    /// read interface. A tag with a read interface and no write interface is the only endpoint
    /// refused.
    /// </summary>
    private bool HasWritePermission(NationalInstruments.DataTypes.ValriTor dataType)
    {
      return NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagEndpoint(dataType) &&
        (NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagWriteInterface(dataType) ||
          !NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagReadInterface(dataType));
    }

    /// <inheritdoc />
    public override async System.Threading.Tasks.Task DoTypePropagationAsync(
     NationalInstruments.Dfir.Node node,
     NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor,
     NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      var dataCommsNode = (TagWriteNode)node;

      var refIn = dataCommsNode.ReferenceInTerminal;
      var refOut = dataCommsNode.ReferenceOutTerminal;
      var dataIn = dataCommsNode.DataTerminal;
      var stateTerminal = dataCommsNode.StateTerminal;
      var timestampTerminal = dataCommsNode.TimestampTerminal;
      
      NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(refIn);
      // Unlike the read node, unwired data is an error here, because the value to write is
      // mandatory.
      NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(dataIn);
      NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.PullInputType(refIn);
      
      var tagType = refIn.DataType;
      var hasWritePermission = HasWritePermission(tagType);
      if (refIn.IsConnected && hasWritePermission &&
        NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagEndpointGeneric(tagType))
      {
        // For a writable generic tag, the data input takes the reference's element type. There is
        // no data output to keep in step.
        dataIn.DataType =
          NationalInstruments.DataComms.DataTypes.ReferencesTypeUtilities.GetReferenceElementType(tagType);
      }
      else
      {
        // If connected but wrong type, or not connected and you know its unsafe, just set it to DBL
        NationalInstruments.Restricted.DataComms.VI.Dfir.DataCommsNodeHelper.PullInputTypeOrSetDefaultIfWrongTypeOrNotConnected(
          dataIn,
          NationalInstruments.DataComms.DataTypes.DataTypesUtilities.IsSupportedTagPrimitiveType,
          ElementDataType);

        // Setting reference to nit if not Tag Reference
        if (NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagEndpoint(tagType) == false)
        {
          refIn.DataType = TagReferenceDataType;
        }
        else if (hasWritePermission == false)
        {
          // The reference is a tag but cannot be written. Report the error and fall back to the
          // default reference type.
          NationalInstruments.Dfir.DfirMessageHelper.SetDfirMessage(
            node,
            NationalInstruments.SourceModel.MessageSeverity.Error,
            NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory.Semantic,
            NationalInstruments.Restricted.DataComms.Compiler.DataCommsErrorMessage.TagIsNotWritable);
          refIn.DataType = TagReferenceDataType;
        }
      }

      // Tested on refIn after any reset above, not on the original tagType.
      _shouldHaveTimestampTerminal = NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagTimestampsInterface(refIn.DataType);
      if (_shouldHaveTimestampTerminal == false && timestampTerminal != null)
      {
        // Is timestamp termial connected, if it is throw a syntax error
        if (timestampTerminal.IsConnected)
        {
          // A wired timestamp is kept even though the tag has no timestamps, so the wire stays
          // attached. The flag stays true to report that the terminal still exists, and the node
          // carries the error.
          _shouldHaveTimestampTerminal = true;
          var message = new NationalInstruments.Dfir.DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory.Semantic, NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.TerminalMustBeDisconnected);
          NationalInstruments.Dfir.DfirMessageHelper.SetDfirMessage(dataCommsNode, message);
        }
        else
        {
          // Add/remove timestamp terminal information based on type. Terminal must be disconnected, no propagate
          // since DFIR doesn't support bidirectional propagation in a node
          RemoveTerminalAtIndex(Terminals.IndexOf(timestampTerminal));
        }
      }
      if (_shouldHaveTimestampTerminal)
      {
        // Recreates the timestamp as an input when the tag has timestamps but an earlier pass
        // removed the terminal.
        if (timestampTerminal == null)
        {
          CreateTerminal(
            NationalInstruments.Dfir.Direction.Input,
            NationalInstruments.DataTypes.PFTypes.Timestamp,
            TimestampTerminalName);
        }
      }

      if (stateTerminal != null)
      {
        var stateTerminalLocal = stateTerminal;
        // The state type depends on the parent diagram and is fetched asynchronously. The
        // reference output is typed only after this returns.
        var endpointState = await
          NationalInstruments.DataComms.DataTypes.DataTypesUtilities.GetEndpointStateDataTypeAsync(node.ParentDiagram);
        stateTerminalLocal.DataType = endpointState;
      }

      // Set last so the output carries any reset made to refIn above.
      refOut.DataType = refIn.DataType;
    }
  } // class
} // namespace
