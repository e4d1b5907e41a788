namespace NationalInstruments.DataComms.VI.Dfir
{
  /// <summary><see cref="TagReadNode"/> represents a Tag.Read graphical node.</summary>
  public class TagReadNode : TagBaseNode
  {
    /// <summary>
    /// Set only during type propagation, so it is false until the node has been propagated once.
    /// Every constructor, including the copy constructor, starts it at false.
    /// </summary>
    private bool _shouldHaveTimestampTerminal = false;

    /// <summary>The "data in" terminal name.</summary>
    public const string DataInTerminalName = "data in";

    /// <summary>The "Data" terminal name for the output element.</summary>
    public const string DataTerminalName = "Data";

    /// <summary>The "State" termianl name for the new state value.</summary>
    public const string StateTerminalName = "State";

    /// <summary>The "Timestamp" terminal name</summary>
    public const string TimestampTerminalName = "Timestamp";

    /// <summary>Represents whether the <see cref="TimestampTerminal"/> exists.</summary>
    ///
    /// <remarks>Values are determined on compile.</remarks>
    public bool HasTimestamp => _shouldHaveTimestampTerminal;

    /// <summary>Represents the Tag data in <see cref="Terminal"/>. Can be used in lieu of the literal input terminal name.</summary>
    public NationalInstruments.Dfir.Terminal DataInTerminal => GetTerminalByName(DataInTerminalName);

    /// <summary>Represents the Tag Data <see cref="Terminal"/>. Can be used in lieu of the literal output terminal name.</summary>
    public NationalInstruments.Dfir.Terminal DataTerminal => GetTerminalByName(DataTerminalName);

    /// <summary>Represents the StateOut <see cref="Terminal"/>. Can be used in lieu of the literal terminal name.</summary>
    public NationalInstruments.Dfir.Terminal StateTerminal => GetTerminalByName(StateTerminalName);

    /// <summary>Represents the Timestamp <see cref="Terminal"/>. Can be used in lieu of the literal terminal name.</summary>
    public NationalInstruments.Dfir.Terminal TimestampTerminal => GetTerminalByName(TimestampTerminalName);

    /// <summary>
    /// Returns the base terminal information for a tag read node. To change this, modify CreateTerminalInfo() instead.
    /// </summary>
    private static System.Collections.Generic.IList<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> BaseTerminalInfo()
    {
      // The order of this list fixes the terminal indices. The timestamp output is always listed
      // here; type propagation removes it when the wired tag has no timestamps interface and
      // nothing is wired to it.
      var terminalInfo = new System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>();
      
      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = ReferenceInTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Input,
        DataType = TagReferenceDataType
      });

      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = DataInTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Input,
        DataType = ElementDataType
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
        Name = DataTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Output,
        DataType = ElementDataType
      });

      // Present on every new node, whatever the tag type. Whether it survives is decided later in
      // DoTypePropagationAsync.
      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = TimestampTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Output,
        DataType = NationalInstruments.DataTypes.PFTypes.Timestamp
      });
      
      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = DataCommsBaseNode.ErrorOutTermName,
        Direction = NationalInstruments.Dfir.Direction.Output,
        DataType = NationalInstruments.DataTypes.PFTypes.Error
      });

      return terminalInfo;
    }
    
    /// <summary>Create new instance of <see cref="TagReadNode"/>.</summary>
    public static TagReadNode Create(
      NationalInstruments.Dfir.Node parentDiagram,
      System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.DfirDependency> dependencies)
    {
      return new TagReadNode(
        parentDiagram,
        new NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo(BaseTerminalInfo()),
        dependencies);
    }

    /// <summary>Create a new instance of <see cref="TagReadNode"/> with state, which is used by EndpointEvents.</summary>
    public static TagReadNode CreateWithStateTerminal(
      NationalInstruments.Dfir.Node parentDiagram,
      System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.DfirDependency> dependencies)
    {
      // The state output comes after error out. A node built here keeps every base index and only
      // gains one trailing terminal.
      var terminalInfo = BaseTerminalInfo();
      terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
      {
        Name = StateTerminalName,
        Direction = NationalInstruments.Dfir.Direction.Output,
        DataType = NationalInstruments.DataTypes.PFTypes.UInt16
      });

      return new TagReadNode(parentDiagram,
        new NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo(terminalInfo),
        dependencies);
    }

    /// <summary>Creates a new instance of <see cref="TagReadNode"/>. To be called from CreatePluginNode.</summary>
    public TagReadNode(
      NationalInstruments.Dfir.Node parentNode,
      NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo,
      System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.DfirDependency> dependencies)
      : base(parentNode, terminalInfo, dependencies)
    {
    }

    /// <summary>Creates a copy of <see cref="TagReadNode"/> for paste operations.</summary>
    /// <param name="parentNode">The <see cref="Node"/> that is the parent of the new copy.</param>
    /// <param name="nodeToCopy">The <see cref="TagReadNode"/> being copied.</param>
    /// <param name="nodeCopyInfo">The <see cref="NodeCopyInfo"/> for the paste operation.</param>
    private TagReadNode(
      NationalInstruments.Dfir.Node parentNode,
      TagReadNode nodeToCopy,
      NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
      : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }

    /// <inheritdoc />
    protected override NationalInstruments.Dfir.Node CopyNodeInto(
      NationalInstruments.Dfir.Node newParentNode,
      NationalInstruments.Dfir.NodeCopyInfo copyInfo)
    {
      return new TagReadNode(newParentNode, this, copyInfo);
    }

    /// <inheritdoc />
    public override System.Threading.Tasks.Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram,
      NationalInstruments.Dfir.DecompositionTerminalAssociator terminalAssociator,
      NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo,
      NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      // May be null, because type propagation can remove the timestamp terminal.
      var timestampTerm = GetTerminalByName(TimestampTerminalName);

      // The endpoint gets a timestamp only when the terminal exists and is wired. A missing or
      // unwired terminal passes false.
      var readEndpointNode = ReadEndpointNode.Create(diagram, timestampTerm?.IsConnected ?? false);
      readEndpointNode.RefIn.DataType = GetTerminalByName(ReferenceInTerminalName).DataType;
      readEndpointNode.RefOut.DataType = GetTerminalByName(ReferenceOutTerminalName).DataType;
      readEndpointNode.Data.DataType = DataTerminal.DataType;
      readEndpointNode.DataInTerminal.DataType = DataInTerminal.DataType;
                  
      terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, readEndpointNode.RefIn);
      terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, readEndpointNode.RefOut);
      terminalAssociator.AssociateTerminalByIdentifier(DataTerminalName, readEndpointNode.Data);
      
      // Only nodes built by CreateWithStateTerminal have this terminal.
      if (GetTerminalByName(StateTerminalName) != null)
      {
        terminalAssociator.AssociateTerminalByIdentifier(StateTerminalName, readEndpointNode.StateTerminal);
      }
      terminalAssociator.AssociateTerminalByIdentifier(DataInTerminalName, readEndpointNode.DataInTerminal);
      // Matches the flag passed to ReadEndpointNode.Create, so an unwired timestamp output is
      // never associated.
      if (timestampTerm?.IsConnected == true)
      {
        terminalAssociator.AssociateTerminalByIdentifier(TimestampTerminalName, readEndpointNode.TimestampTerminal);
      }

      // Script fix for script error Context help navigation
      ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, readEndpointNode.ErrorIn,
        readEndpointNode.ErrorOut, NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources.TagRead_Name);

      return NationalInstruments.Core.AsyncHelpers.CompletedTask;
    }

    /// <summary>
    /// The type must be a tag endpoint. A read interface grants access, and so does the lack of a
    /// write interface. A tag with a write interface and no read interface is the only endpoint
    /// refused.
    /// </summary>
    private bool HasReadPermission(NationalInstruments.DataTypes.ValriTor dataType)
    {
      return NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagEndpoint(dataType) &&
        (NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagReadInterface(dataType) ||
          !NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagWriteInterface(dataType));
    }

    /// <inheritdoc />
    public override async System.Threading.Tasks.Task DoTypePropagationAsync(
      NationalInstruments.Dfir.Node node,
      NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor,
      NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      var dataCommsNode = (TagReadNode)node;

      var refIn = dataCommsNode.ReferenceInTerminal;
      var refOut = dataCommsNode.ReferenceOutTerminal;
      var dataIn = dataCommsNode.DataInTerminal;
      var dataOut = dataCommsNode.DataTerminal;
      var stateTerminal = dataCommsNode.StateTerminal;
      var timestampTerminal = dataCommsNode.TimestampTerminal;

      // An unwired reference is a required-terminal error, while an unwired data in is only
      // reported as recommended.
      NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(refIn);
      NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.PullInputType(refIn);
      NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(dataIn);
      
      // Read after PullInputType so it holds the wired reference type.
      var tagType = refIn.DataType;
      var hasReadPermission = HasReadPermission(tagType);
      if (refIn.IsConnected && hasReadPermission &&
        NationalInstruments.DataComms.DataTypes.TagInterfaces.IsTagEndpointGeneric(tagType))
      {
        // For a readable generic tag, the element type comes from the reference and data in is set
        // to match, whatever is wired there.
        dataOut.DataType = NationalInstruments.DataComms.DataTypes.ReferencesTypeUtilities.GetReferenceElementType(tagType);
        dataIn.DataType = dataOut.DataType;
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
        else if (hasReadPermission == false)
        {
          // The reference is a tag but cannot be read. Report the error and fall back to the
          // default reference type.
          NationalInstruments.Dfir.DfirMessageHelper.SetDfirMessage(
            node,
            NationalInstruments.SourceModel.MessageSeverity.Error,
            NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory.Semantic,
            NationalInstruments.Restricted.DataComms.Compiler.DataCommsErrorMessage.TagIsNotReadable);
          refIn.DataType = TagReferenceDataType;
        }

        // Outside the generic case, the output mirrors whatever data in resolved to.
        dataOut.DataType = dataIn.DataType;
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
        // Recreates the output when the tag has timestamps but an earlier pass removed the
        // terminal.
        if (timestampTerminal == null)
        {
          CreateTerminal(
            NationalInstruments.Dfir.Direction.Output,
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
