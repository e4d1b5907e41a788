using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Dfir.Plugin;
using Diagram = NationalInstruments.Dfir.Diagram;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Terminal = NationalInstruments.Dfir.Terminal;
using WiringHelpers = NationalInstruments.Dfir.WiringHelpers;
using Direction = NationalInstruments.Dfir.Direction;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
  /// <summary>
  /// Dfir node for Open VI Reference VI
  /// </summary>
  public sealed class OpenVIReferenceNode : NationalInstruments.Dfir.Plugin.PluginNode
  {
    /// <summary>
    /// Kept alongside Options because together they build the flags constant in DecomposeAsync, and
    /// both must survive copying.
    /// </summary>
    bool _enableSimultaneousCallsOnReentrantVIs;

    private OpenVIReferenceNodeCallOption Options { get; }

    /// <summary>
    /// The order fixes the indices: outputs error out 0 and vi reference 1, then inputs type
    /// specifier 2, error in 3, vi name 4 and component reference 5.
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
        Name = "vi reference",
        Direction = Direction.Output,
        Usage = TerminalUsage.Optional,
        DataType = DfirTypes.VIReference
      },
      new CommonPluginNodeTerminalInfo()
      {
        Name = "type specifier VI reference",
        Direction = Direction.Input,
        Usage = TerminalUsage.Optional,
        DataType = DfirTypes.VIReference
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
        Name = "vi name",
        Direction = Direction.Input,
        Usage = TerminalUsage.Required,
        DataType = SolvaNia.String
      },
      new CommonPluginNodeTerminalInfo()
      {
        Name = "component reference",
        Direction = Direction.Input,
        Usage = TerminalUsage.Optional,
        DataType = VITypes.ComponentRefnum
      },
    };

    OpenVIReferenceNode(NationalInstruments.Dfir.Diagram diagram, OpenVIReferenceNodeCallOption callOptionsFlag, bool enableSimultaneousCallsFlag) 
      : base(diagram, _terminalData)
    {
      // Both values are fixed at construction; nothing shown here changes them afterwards.
      Options = callOptionsFlag;
      _enableSimultaneousCallsOnReentrantVIs = enableSimultaneousCallsFlag;
    }

    OpenVIReferenceNode(NationalInstruments.Dfir.Diagram newParentDiagram, OpenVIReferenceNode nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
      // Copying carries the call option and the simultaneous flag over explicitly, because the
      // base copy does not know about them.
      Options = nodeToCopy.Options;
      _enableSimultaneousCallsOnReentrantVIs = nodeToCopy._enableSimultaneousCallsOnReentrantVIs;
    }

    /// <summary>
    /// Makes a new instance of the DFIR node 
    /// </summary>
    /// <param name="diagram">Diagram in which the node is to be added</param>
    /// <param name="callOptions">Call option flags (refer to type OpenVIReferenceNodeCallOption)</param>
    /// <param name="enableSimultaneousCalls">Simultaneous call flag (Set the flag if simultaneous call is enable )</param>
    public static OpenVIReferenceNode Create(NationalInstruments.Dfir.Diagram diagram, OpenVIReferenceNodeCallOption callOptions, bool enableSimultaneousCalls)
    {
      return new OpenVIReferenceNode(diagram, callOptions, enableSimultaneousCalls);
    }

    /// <summary>
    /// Creates a new instance of a DFIR node.
    /// </summary>
    /// <param name="diagram">The diagram to add the node to.</param>
    public static OpenVIReferenceNode Create(NationalInstruments.Dfir.Diagram diagram)
    {
      // The default is a synchronous call with simultaneous calls off, which gives a flags value
      // of 0x8.
      return new OpenVIReferenceNode(diagram, OpenVIReferenceNodeCallOption.SynchronousCall, false);
    }

    /// <inheritdoc />
    public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.Api | RuntimeBehaviorFlags.SuspendsExecution; } }

    /// <inheritdoc />
    protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The cast assumes the new parent is a Diagram.
      return new OpenVIReferenceNode((Diagram)newParentNode, this, copyInfo);
    }

    /// <summary>
    /// terminal which contains the error out information
    /// </summary>
    public NationalInstruments.Dfir.Terminal ErrorOutTerminal { get { return Terminals[0]; } }
    
    /// <summary>
    /// terminal which outputs the VI reference
    /// </summary>
    public NationalInstruments.Dfir.Terminal VIReferenceOutTerminal { get { return Terminals[1]; } }

    /// <summary>
    /// terminal which contains the type specified information
    /// </summary>
    public NationalInstruments.Dfir.Terminal TypeTerminal { get { return Terminals[2]; } }

    /// <summary>
    /// terminal which contains the error information
    /// </summary>
    public NationalInstruments.Dfir.Terminal ErrorInTerminal { get { return Terminals[3]; } }

    /// <summary>
    /// terminal which contains the VI name
    /// </summary>
    public NationalInstruments.Dfir.Terminal NameTerminal { get { return Terminals[4]; } }

    /// <summary>
    /// terminal which contains the component refnum
    /// </summary>
    public NationalInstruments.Dfir.Terminal ComponentReferenceInTerminal { get { return Terminals[5]; } }

    /// <inheritdoc />
    public override async Task DoTypePropagationAsync(
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // The base runs first, then the type specifier's input type is pulled so the checks below
      // see the wired type.
      await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

      // An unwired terminal, or one wired to something that is not a VI reference, falls back to
      // the generic VIReference type. The second IsConnected test is redundant but harmless.
      SemanticAnalysisTools.PullInputType(TypeTerminal);
      if (!TypeTerminal.IsConnected || TypeTerminal.IsConnected && !VITypes.IsVIReference(TypeTerminal.DataType))
      {
        TypeTerminal.DataType = DfirTypes.VIReference;
      }

      // The output reference always takes the same type as the type specifier, so a strictly typed
      // input yields a strictly typed output.
      VIReferenceOutTerminal.DataType = TypeTerminal.DataType;
    }

      /// <inheritdoc />
      public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
      {
          // The node is always replaced by its native call form at compile time, whatever the
          // target.
          return DecomposeStrategy.AfterSemanticAnalysis;
      }

    /// <inheritdoc />
    public override Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {

      // call CreateType on NativeMethodTypeBuilder to get the dll method type
      var nativeMethod = new NativeMethodTypeBuilder("NCGOpenVIReferenceFromVIExecution", "LabVIEW")
      {
        ReturnType = SolvaNia.UInt32
      };

      // The parameters are added in this order to match the native signature: typeSpecifier,
      // options, viName, componentReference, error. Reordering them changes the call.
      nativeMethod.AddParameter(SolvaNia.UInt32, "typeSpecifier", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
      nativeMethod.AddParameter(SolvaNia.UInt32, "options", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
      nativeMethod.AddParameter(NativeMethodParameterType.CString, "viName", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
      nativeMethod.AddParameter(SolvaNia.UInt32, "componentReference", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
      // Only the error parameter is allowed an output; the others are input only.
      nativeMethod.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "error", NIParameterPassingRule.Required, NIParameterPassingRule.Optional);

      ValriTor nativeMethodType = nativeMethod.CreateType();

      // create a call immediate for the dll node 
      MethodCall call = MethodCall.CreateWithErrorTerminals(diagram, nativeMethodType, CompilableDefinitionName.Empty);

      // get the terminals from the call
      var viName = call.GetTerminal("viName");
      // These names must match the parameter names given to AddParameter, or GetTerminal will not
      // find them.
      var typeSpecifierTerminal = call.GetTerminal("typeSpecifier");
      var flagsTerminal = call.GetTerminal("options");
      var componentReferenceTerminal = call.GetTerminal("componentReference");
      // "error in" is a terminal that CreateWithErrorTerminals adds, not one of the declared
      // parameters.
      Terminal dllErrorIn = call.GetTerminal("error in");

      // associate name out side terminal with the call
      terminalAssociator.AssociateTerminalByIdentifier(NameTerminal.Identifier, viName);

      // create a constant for the component reference
      var componentReferenceConstant = Constant.Create(diagram, SolvaNia.UInt32.CreateDefaultValue(), SolvaNia.UInt32);
      
      // if the component reference terminal is connected then connect it to typeCast Node
      if(ComponentReferenceInTerminal.IsConnected)
      {
          // typeCast the component reference to uint32
          TypeCastPrimitive typeCast = TypeCastPrimitive.Create(diagram);

          // The default UInt32 constant only serves as the type to cast to; the actual value comes
          // from the component reference wired outside.
          WiringHelpers.WireTogether(componentReferenceConstant.OutputTerminal, typeCast.TypeTerminal);

          terminalAssociator.AssociateTerminalByIdentifier(ComponentReferenceInTerminal.Identifier, typeCast.ValueInTerminal);
          
          // The cast result goes to the native parameter, so a refnum of any type arrives as a
          // UInt32.
          WiringHelpers.WireTogether(typeCast.ValueOutTerminal, componentReferenceTerminal);
      }
      else
      {
          // if not then the the component reference will be -1
          componentReferenceConstant.SetValue(DataServices.ConvertData(-1, SolvaNia.UInt32), SolvaNia.UInt32);
          // The constant now holds -1 converted to UInt32, the all-ones value, which is passed
          // when no component reference is wired.
          WiringHelpers.WireTogether(componentReferenceConstant.OutputTerminal, componentReferenceTerminal);
      }
      // wire the constant error node to dll error node
      WiringHelpers.WireTogether(Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error).OutputTerminal, dllErrorIn);

      // create a mergeErrors node and wire it to the error terminals of the diagram
      var mergeError = MergeErrorsNode.Create(diagram, 2);
      // Both error sources are merged: the call's own error out and the native error parameter's
      // output. The merged result becomes the node's error out.
      WiringHelpers.WireTogether(call.ErrorOutTerminal, mergeError.ErrorInTerminals.First());
      WiringHelpers.WireTogether(call.GetTerminal("error out"), mergeError.ErrorInTerminals.ElementAt(1));
      terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Identifier, mergeError.ErrorOutTerminal);

      // associate the error in terminal
      terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Identifier, call.ErrorInTerminal);

      // if the type identifier terminal is connected then get the runtime type identifier for it
      if (TypeTerminal.IsConnected)
      {
        // Create a GetRuntimeTypeIdentifier node to get back the runtime type identifier value
        GetRuntimeTypeIdentifierNode typeNode = GetRuntimeTypeIdentifierNode.Create(diagram);

        // wire the runtime type identifier node to the typeSpecifier node of dll call
        WiringHelpers.WireTogether(typeNode.RuntimeTypeIdentifierTerminal, typeSpecifierTerminal);

        // associate out side type terminal with the runtime type identifier node
        terminalAssociator.AssociateTerminalByIdentifier(TypeTerminal.Identifier, typeNode.TypeTerminal);
      }
      else
      {
        // if it not connect a ceate a constant and wire it the typeSpecifier terminal 
        WiringHelpers.WireTogether(Constant.Create(diagram, SolvaNia.UInt32.CreateDefaultValue(), SolvaNia.UInt32).OutputTerminal, typeSpecifierTerminal);
      }

      // find the constant value based on different flag
      var flagValue = 0x0U;

      // The flags are combined with OR. For example, simultaneous calls plus an asynchronous call
      // without wait gives 0x40 | 0x80 = 0xC0.
      if (_enableSimultaneousCallsOnReentrantVIs)
      {
        flagValue = flagValue | (uint)0x40;
      }

      // An option value not listed here adds no call bit and leaves only the 0x40 bit, if that was
      // set.
      switch(this.Options)
      {
        case OpenVIReferenceNodeCallOption.SynchronousCall:
          flagValue = flagValue | 0x8;
          break;
        case OpenVIReferenceNodeCallOption.AsynchronousCallWithoutWait:
          flagValue = flagValue | 0x80;
          break;
        case OpenVIReferenceNodeCallOption.AsynchronousCallWithWait:
          flagValue = flagValue | 0x100;
          break;
      }

      // create a uint32 constant and wire it to the flags terminal on the dll
      WiringHelpers.WireTogether(Constant.Create(diagram, flagValue, SolvaNia.UInt32).OutputTerminal, flagsTerminal);

      // if the vi reference out terminal is connected then do the type cast
      if (VIReferenceOutTerminal.IsConnected)
      {
        // The cast is built only when the output is wired; otherwise the returned UInt32 is left
        // unused.
        TypeCastPrimitive vitypeCast = TypeCastPrimitive.Create(diagram);
        WiringHelpers.WireTogether(call.GetTerminal("return"), vitypeCast.ValueInTerminal);

        // set the datatype of type cast manually 
        vitypeCast.ValueOutTerminal.DataType = VIReferenceOutTerminal.DataType;

        // The type input of the cast is a default constant of the output reference type, so the
        // UInt32 result is reinterpreted as that typed reference.
        WiringHelpers.WireTogether(Constant.Create(diagram, VIReferenceOutTerminal.DataType.CreateDefaultValue(), VIReferenceOutTerminal.DataType).OutputTerminal, vitypeCast.TypeTerminal);

        // associate the type cast node with the VIReferenceOutTerminal
        terminalAssociator.AssociateTerminalByIdentifier(VIReferenceOutTerminal.Identifier, vitypeCast.ValueOutTerminal);
      }

      // All the work is synchronous graph building, so a task that has already completed is
      // returned.
      return AsyncHelpers.CompletedTask;
    }
  }

}
