using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIRTransforms;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using CaseStructure = NationalInstruments.LabVIEW.DFIR.CaseStructure;
using Constant = NationalInstruments.LabVIEW.DFIR.Constant;
using ConverterUtilities = NationalInstruments.SourceModel.Modeling.Parsing.ConverterUtilities;
using Diagram = NationalInstruments.LabVIEW.DFIR.Diagram;
using Direction = NationalInstruments.SourceModel.Modeling.Direction;
using MethodCall = NationalInstruments.LabVIEW.VI.SourceModel.MethodCall;
using Node = NationalInstruments.LabVIEW.DFIR.Node;
using Terminal = NationalInstruments.SourceModel.Modeling.Terminal;
using WhileLoop = NationalInstruments.LabVIEW.DFIR.WhileLoop;
using Wire = NationalInstruments.LabVIEW.DFIR.Wire;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
  public partial class DFIRBuilder : IVirtualInstrumentVisitor, IElementVisitor
  {
    #region Visitors

    /// <summary>
    /// Creates a main or vi library static method node and connects it to the proper inputs / outputs
    /// </summary>
    /// <param name="callStatic">A reference to a statically called method</param>
    public void VisitMethodCall(MethodCall callStatic)
    {
      // List of overloads with non-null values
      var validOverloads = (from o in callStatic.PossibleMethods where o != null select o).ToList();

      var callStaticDFIR = DFIR.MethodCall.Create(_currentDiagram, validOverloads, callStatic.Terminals.Count, callStatic.Target);
      MapNode(callStatic, callStaticDFIR);

      var selectedMethod = callStatic.SelectedMethod;
      int selectedMethodPos;
      if (validOverloads.Count == 1)
      {
        // If there's only one overload, we don't need to search for it in the list.
        callStaticDFIR.ResolvedOverload = 0;
      }
      else if (selectedMethod != null)
      {
        // Find which overload is resolved to set the resolved overload
        selectedMethodPos = validOverloads.IndexOf(selectedMethod);

        if (selectedMethodPos != -1)
        {
          callStaticDFIR.ResolvedOverload = selectedMethodPos;
        }
      }

      // Still -1 when several overloads exist and the selected method is null or not among them.
      // Terminals are then paired by position only.
      if (callStaticDFIR.ResolvedOverload == -1)
      {
        MapMethodCallTerminalsDirectly(callStatic, callStaticDFIR);
        return;
      }

      var mapSuccess = true;
      var terminalMappingTemp = new Dictionary<Terminal, DFIR.Terminal>();
      var dfirMethodTerminalOffset = 0;
      // The DFIR terminals are consumed in a fixed order: "this in", "this out", then each
      // parameter (in/out pairs for two-terminal parameters), then the return value.
      // dfirMethodTerminalOffset must advance in that same order.
      var callStaticOverload = callStaticDFIR.Overloads[callStaticDFIR.ResolvedOverload];

      // Non-static method calls have an in and out "this" terminal.
      // Constructors do not take "this" in, so it is not present on model
      if (!callStaticOverload.IsStatic)
      {
        var parameterName = MethodCall.ThisPointerName;
        Terminal terminal;
        // A constructor creates the instance, so only "this out" exists on the model, and no DFIR
        // slot is consumed for "this in".
        if (selectedMethod == null || !selectedMethod.IsConstructor)
        {
          if ((terminal = callStatic.FindTerminal(parameterName + " in")) == null)
          {
            mapSuccess = false;
          }
          else
          {
            var dfirTerminal = callStaticDFIR.Terminals[dfirMethodTerminalOffset++];
            terminalMappingTemp.Add(terminal, dfirTerminal);
          }
        }

        if ((terminal = callStatic.FindTerminal(parameterName + " out")) == null)
        {
          mapSuccess = false;
        }
        else
        {
          var dfirTerminal = callStaticDFIR.Terminals[dfirMethodTerminalOffset++];
          terminalMappingTemp.Add(terminal, dfirTerminal);
        }
      }

      // A break on the first missing terminal stops consuming DFIR slots. The offset check below
      // then also fails, and the fallback takes over.
      foreach (var p in callStaticDFIR.Overloads[callStaticDFIR.ResolvedOverload].GetParameters())
      {
        var parameterName = p.Name;
        
        // Parameters that need two terminals have an in and out terminal.
        if (DFIR.MethodCall.ParameterNeedsTwoTerminals(p))
        {
          Terminal terminal;
          if ((terminal = callStatic.FindTerminal(parameterName + " in")) == null)
          {
            mapSuccess = false;
            break;
          }

          var dfirTerminal = callStaticDFIR.Terminals[dfirMethodTerminalOffset++];
          terminalMappingTemp.Add(terminal, dfirTerminal);
          if ((terminal = callStatic.FindTerminal(parameterName + " out")) == null)
          {
            mapSuccess = false;
            break;
          }

          dfirTerminal = callStaticDFIR.Terminals[dfirMethodTerminalOffset++];
          terminalMappingTemp.Add(terminal, dfirTerminal);
        }
        else
        {
          // simple input / output only needs 1 terminal
          Terminal terminal;
          if ((terminal = callStatic.FindTerminal(parameterName)) == null)
          {
            mapSuccess = false;
            break;
          }

          var dfirTerminal = callStaticDFIR.Terminals[dfirMethodTerminalOffset++];
          terminalMappingTemp.Add(terminal, dfirTerminal);
        }
      }

      var callStaticOverloadInfo = callStaticDFIR.Overloads[callStaticDFIR.ResolvedOverload] as IMethodInfo;
      var returnParameter = callStaticOverloadInfo == null ? null : callStaticOverloadInfo.ReturnParameter;
      if (returnParameter != null && returnParameter.ParameterType != BuiltinDataType.Void)
      {
        Terminal terminal;
        if ((terminal = callStatic.FindTerminal(returnParameter.Name)) == null)
        {
          mapSuccess = false;
        }
        else
        {
          var dfirTerminal = callStaticDFIR.Terminals[dfirMethodTerminalOffset++];
          terminalMappingTemp.Add(terminal, dfirTerminal);
        }
      }

      // Every model terminal must be consumed exactly once. A count mismatch means the model's
      // terminals do not line up with the resolved overload's signature, so the name-based mapping
      // is abandoned.
      if (dfirMethodTerminalOffset != callStatic.Terminals.Count)
      {
        mapSuccess = false;
      }

      // Resetting ResolvedOverload before the direct mapping keeps the node unresolved, consistent
      // with the index-based pairing.
      if (!mapSuccess)
      {
        // Fall back to mapping the terminals by index.
        callStaticDFIR.ResolvedOverload = -1;
        MapMethodCallTerminalsDirectly(callStatic, callStaticDFIR);
        return;
      }

      // Update terminal counts
      callStaticDFIR.UpdateTerminals();

      // Terminals are committed to the map only after the whole mapping has succeeded, so a
      // partial name-based mapping never reaches _map.
      foreach (var modelTerminal in terminalMappingTemp.Keys)
      {
        _map.MapTerminal(modelTerminal, terminalMappingTemp[modelTerminal]);
      }
    }

    /// <summary>
    /// Build a "represented wire" in place of the configurable.
    /// </summary>
    /// <param name="callStatic">Method call static to build a DFIR representation from.</param>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
    public void VisitConfigurableMethodCall(ConfigurableMethodCall callStatic)
    {
      // Each specialized builder reports whether it produced the DFIR itself. When none did, the
      // node is built as an ordinary method call below.
      var builtConstOrCommentReplacement = false;
      var blockInfoForDFIR = callStatic.BlockInfoForDFIR;
      if (callStatic.SelectedMethod != null)
      {
        if (callStatic.IsMathEquation)
        {
          // NOTE this if statement is split off to a separate function since it has lot of pieces and thus complexities
          builtConstOrCommentReplacement = DFIRBuildConfigurableEquation(callStatic, blockInfoForDFIR);
        }
        else if (callStatic.IsDatalog)
        {
          builtConstOrCommentReplacement = DFIRBuildConfigurableDataLog(callStatic);
        }
        else if (callStatic.IsDatalogStop)
        {
          builtConstOrCommentReplacement = DFIRBuildConfigurableDataLogStop(callStatic);
        }
        else if (callStatic.IsGlobal)
        {
          builtConstOrCommentReplacement = DFIRBuildConfigurableGlobal(callStatic, blockInfoForDFIR);
        }
        else
        {
          var callStaticDFIR = CreateDFIRMethodCallForConfigurableMethodCall(callStatic, _currentDiagram);

          // Relies on the DFIR node having at least as many terminals as the model, in the same
          // order, since they are paired purely by index.
          int dfirNodeTerminalOffset = 0;
          foreach (var modelTerminal in callStatic.Terminals)
          {
            var dfirTerminal = callStaticDFIR.Terminals[dfirNodeTerminalOffset++];
            // Unwired configurable terminals get constants, wires or attributes from the helper.
            // Everything else is mapped directly.
            if (!modelTerminal.Connected && modelTerminal is ConfigurableMethodTerminal)
            {
              ConfigurableMethodCallNotConnectedTerminalHelper(
                _currentDiagram, 
                null, 
                modelTerminal, 
                dfirTerminal, 
                blockInfoForDFIR);
            }
            else
            {
              MapTerminalAndType(modelTerminal, dfirTerminal);            
            }
          }

          builtConstOrCommentReplacement = true;
        }
      }

      if (!builtConstOrCommentReplacement)
      {
        VisitMethodCall(callStatic);
      }

      // Mapped nodes of any kind, whether specialized or plain, get the execution-highlighting
      // flag. The lookup returns null when a builder mapped no node.
      var dfirNode = Map.TryGetDFIRNode(callStatic);
      if (dfirNode != null)
        {
          var executionHighlightingToken = _currentDiagram.VI.GetOrCreateNamedSparseAttributeToken<bool>("HasExecutionHighlighting");
          dfirNode.SetAttribute(executionHighlightingToken, true);
        }

      // Built-in configurable calls are skipped for the sequence markers.
      if (!(callStatic is BuiltInConfigurableMethodCall))
        {
          MarkUnwiredSequenceTerminals(callStatic);
        }
      }

    public void MarkUnwiredSequenceTerminals(Connectable connectable)
    {
      var dfirNodeForCallStatic = _map.TryGetDFIRNode(connectable);
      if (dfirNodeForCallStatic != null)
      {
        // Mark terminals where wired sequence statement would help optimization
        var unwiredSeqOut = _currentDiagram.VI.GetOrCreateNamedSparseAttributeToken<bool>("X3UnwiredSequenceOut");
        var unwiredSeqIn = _currentDiagram.VI.GetOrCreateNamedSparseAttributeToken<bool>("X3UnwiredSequenceIn");
        
        // Only terminals carrying the sequence wire type count. A node with no such terminals
        // still gets the "out" marker, because zero connected outputs passes the check below.
        var sequenceTerminals = connectable.Terminals.Where((t => t.DataType == X3SequenceWireDataType.DataType));

        // If no sequence wire out is connected, set the optimization marker
        if (sequenceTerminals.Count(t => (t.Direction == Direction.Output) && t.Connected) == 0)
          {
            dfirNodeForCallStatic.SetAttribute(unwiredSeqOut, true);
          }

        // If there is a sequence wire in, but unconnected, set the optimization marker
        if (sequenceTerminals.Count(t => (t.Direction == Direction.Input) && !t.Connected) > 0)
          {
            dfirNodeForCallStatic.SetAttribute(unwiredSeqIn, true);
        }
      }
    }

    public void VisitSequenceNode(SequenceNode sequenceNode)
    {
      //NOTE: Sequence nodes are removed during translation, there's no direct map to Dfir
    }

    /// <summary>
    /// Build a "wire" in place of the configurable.
    /// </summary>
    /// <param name="pairedConfigurableMethodCall">Method call static to build a DFIR representation from.</param>
    [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
    public void VisitPairedConfigurableMethodCall(PairedConfigurableMethodCall pairedConfigurableMethodCall)
    {
      // The call must be visited first so that its DFIR node exists when the order connection to
      // the case structure is made.
      VisitConfigurableMethodCall(pairedConfigurableMethodCall);
      ConnectPairedWireIfPossible(pairedConfigurableMethodCall, pairedConfigurableMethodCall.PairedStructure);
    }

    private void ConnectPairedWireIfPossible(PairedConfigurableMethodCall pairedConfigurableMethodCall, ConfigurableCaseStructure configurableCaseStructure)
    {
      var pairedConfigurableMethodCallDfir = Map.TryGetDFIRNode(pairedConfigurableMethodCall);
      var configurableCaseStructureDfir = Map.TryGetDFIRNode(configurableCaseStructure) as CaseStructure;
      if (pairedConfigurableMethodCallDfir != null && configurableCaseStructureDfir != null)
      {
        // CaseTerminal can be null when the VI's mode is changed and elements are not moved - do not wire in this case
        if (pairedConfigurableMethodCall.CaseTerminal == null)
        {
          NationalInstruments.X3.Shared.X3Log.DebugLog.WriteLine("CaseTerminal is null in ConnectPairedWireIfPossible - expected on mode change");
          return;
        }

        var caseStructurePairedTerminal = Map.GetDFIRTerminal(pairedConfigurableMethodCall.CaseTerminal);
        Wire.Create(configurableCaseStructureDfir.ParentDiagram, 
          new[] 
          {
            configurableCaseStructureDfir.Selector.GetOuterTerminal(0),
            caseStructurePairedTerminal
          });

        // Forces the paired call to run before the case structure, in addition to the selector
        // wire.
        Node.CreateOrderConnection(pairedConfigurableMethodCallDfir, configurableCaseStructureDfir);
      }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Work in progress")]
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
    private void ConfigurableMethodCallNotConnectedTerminalHelper(
      Diagram currentDiagram, 
      WhileLoop dfirLoop, 
      Terminal modelTerminal, 
      DFIR.Terminal dfirTerminal, 
      BlockInfoForDFIR blockInfoForDFIR)
    {
      if (modelTerminal is ConfigurableMethodTerminal configurableMethodModelTerminal)
      {
        bool terminalCouldBeLoopInCounter = false;
        bool terminalCouldBeLoopOutCounter = false;

        var configurableMethodCall = configurableMethodModelTerminal.Node as BuiltInConfigurableMethodCall;
        // Loop-index terminals on loop counter calls are left unwired, so no constant is generated
        // for them. For all other calls both flags stay false.
        if (configurableMethodCall != null && blockInfoForDFIR.TerminalHasDirective(configurableMethodModelTerminal.Name, X3TerminalCompilerDirective.LoopIndex))
        {
          terminalCouldBeLoopInCounter = configurableMethodCall.CallType == BuiltInConfigurableMethodCallType.LoopIndex;
          terminalCouldBeLoopOutCounter = configurableMethodCall.CallType == BuiltInConfigurableMethodCallType.StopCondition;
        }

        // If it's one of the special cases, we should leave the terminal disconnected
        if (!terminalCouldBeLoopInCounter && !terminalCouldBeLoopOutCounter)
        {
          // Only inputs with a configured value get a source. Unwired inputs whose ConfiguredValue
          // is null are mapped without any constant.
          if (modelTerminal.Direction == Direction.Input && configurableMethodModelTerminal.ConfiguredValue != null)
          {
            // Input terminals for specialized configurable nodes will either not result in a constant being generated or emit something other than a constant
            if (blockInfoForDFIR.TerminalHasDirective(modelTerminal.Name, X3TerminalCompilerDirective.PeriodicLoopCounter) && dfirLoop != null)
            {
              Wire.Create(currentDiagram, new[] { dfirLoop.LoopIndex.Terminals[0], dfirTerminal });
            }
            else if (blockInfoForDFIR.TerminalHasDirective(modelTerminal.Name, X3TerminalCompilerDirective.Interrupt))
            {
              var dfirAttrib = currentDiagram.VI.GetOrCreateNamedSparseAttributeToken<bool>("InterruptTerminal");
              dfirTerminal.SetAttribute(dfirAttrib, true);
            }
            else if (blockInfoForDFIR.TerminalHasDirective(modelTerminal.Name, X3TerminalCompilerDirective.InterruptName))
            {
              var dfirAttrib = currentDiagram.VI.GetOrCreateNamedSparseAttributeToken<object>("X3LoopInterruptName");

              // The constant carries only a placeholder 0. The actual interrupt name travels in
              // the X3LoopInterruptName attribute.
              const int defaultValue = 0;

              // Create a constant with the embedded interrupt name
              var dfirConstantForInterruptName = Constant.Create(currentDiagram, defaultValue, configurableMethodModelTerminal.DataType);

              // First() throws if no terminal has the SpecializedMode directive, so such a node
              // must always have one.
              var loopControlMethod =
                configurableMethodModelTerminal.ConfigurableMethodCall.ConfigurableMethodTerminals.Where(t =>
                  blockInfoForDFIR.TerminalHasDirective(t.Name, X3TerminalCompilerDirective.SpecializedMode)).First();

              dfirConstantForInterruptName.SetAttribute(dfirAttrib, loopControlMethod.InMemoryStringConfiguredValue);
              // Wire it up to the find interrupt
              Wire.Create(currentDiagram, new[] { dfirConstantForInterruptName.Terminals[0], dfirTerminal });
            }
            else if (blockInfoForDFIR.TerminalHasDirective(modelTerminal.Name, X3TerminalCompilerDirective.Mailbox))
            {
              var dfirAttrib = currentDiagram.VI.GetOrCreateNamedSparseAttributeToken<object>("X3UserMailboxName");

              const int defaultValue = 0;

              // Create a constant with the embedded mailbox name
              var dfirConstantForMailboxName = Constant.Create(currentDiagram, defaultValue, configurableMethodModelTerminal.DataType);

              // Both lookups use First() and throw if the node lacks a MailboxDataType or
              // MailboxName terminal. The attribute pairs the name string with the data type.
              var mailboxAction = configurableMethodModelTerminal.ConfigurableMethodCall.Terminals.
                Where(t => blockInfoForDFIR.TerminalHasDirective(t.Name, X3TerminalCompilerDirective.MailboxDataType))
                .First().DataType;

              var mailboxNameTerminal =
                configurableMethodModelTerminal.ConfigurableMethodCall.ConfigurableMethodTerminals.Where(t =>
                  blockInfoForDFIR.TerminalHasDirective(t.Name, X3TerminalCompilerDirective.MailboxName)).First();

              dfirConstantForMailboxName.SetAttribute(dfirAttrib, new Tuple<string, IDataType>(mailboxNameTerminal.InMemoryStringConfiguredValue, mailboxAction));

              // Wire it up to the user mailbox
              Wire.Create(currentDiagram, new[] { dfirConstantForMailboxName.Terminals[0], dfirTerminal });
            }

            // ****************************************
            // Embedded Data Inputs
            // ****************************************
            else if (blockInfoForDFIR.TerminalHasDirective(modelTerminal.Name, X3TerminalCompilerDirective.MultiMotorPort))
            {
              // And then create a constant which represents the string
              var configuredValue = MultiMotorPortStringToValue(configurableMethodModelTerminal.ConfiguredValue);
              var dfirConstantForMotorPort = Constant.Create(currentDiagram, configuredValue, configurableMethodModelTerminal.DataType);

              Wire.Create(currentDiagram, new[] { dfirConstantForMotorPort.Terminals[0], dfirTerminal });
            }
            else if (blockInfoForDFIR.TerminalHasDirective(modelTerminal.Name, X3TerminalCompilerDirective.MotorPort))
            {
              // And then create a constant which represents the motor port string "full name"
              var configuredValue = MotorPortStringToValue(configurableMethodModelTerminal.ConfiguredValue);
              var dfirConstantForMotorPort = Constant.Create(currentDiagram, configuredValue, configurableMethodModelTerminal.DataType);

              Wire.Create(currentDiagram, new[] { dfirConstantForMotorPort.Terminals[0], dfirTerminal });
            }
            else if (blockInfoForDFIR.TerminalHasDirective(modelTerminal.Name, X3TerminalCompilerDirective.InputPort))
            {
              // And then create a constant which represents the string
              var configuredValue = InputPortStringToValue(configurableMethodModelTerminal.ConfiguredValue);
              var dfirConstantForInputPort = Constant.Create(currentDiagram, configuredValue, configurableMethodModelTerminal.DataType);

              Wire.Create(currentDiagram, new[] { dfirConstantForInputPort.Terminals[0], dfirTerminal });
            }
            else
            {
              // WiredValue.Singleton marks a value that expects a wire. Since this terminal is
              // unconnected, the type's default value is used instead.
              var inMemoryConfiguredValue = configurableMethodModelTerminal.InMemoryConfiguredValue;

              // Use the default value if the terminal is wired
              if (inMemoryConfiguredValue == WiredValue.Singleton)
              {
                inMemoryConfiguredValue = configurableMethodModelTerminal.DataType.CreateDefaultValue();
              }

              // Assert we got a value to create the constant from
              LogicException.Assert(inMemoryConfiguredValue != null, "Invalid string");

              // Create a constant representing the data and wire it up.
              var dfirConstantForInput = Constant.Create(currentDiagram, inMemoryConfiguredValue, configurableMethodModelTerminal.DataType);
              Wire.Create(currentDiagram, new[] { dfirConstantForInput.Terminals[0], dfirTerminal });
            }
          }
          else if (modelTerminal.Direction == Direction.Output)
          {
            // conditional terminal cannot just be disconnected
            if (blockInfoForDFIR.TerminalHasDirective(modelTerminal.Name, X3TerminalCompilerDirective.ConditionalLoop) && dfirLoop != null)
            {
              Wire.Create(currentDiagram, new[] { dfirTerminal, dfirLoop.LoopCondition.Terminals[0] });
            }
          }
        }
      }

      // Every path ends here, so the model terminal is always mapped, even when no constant or
      // wire was created for it.
      MapTerminalAndType(modelTerminal, dfirTerminal);
    }

    /// <summary>
    /// Convert the string value from the port (no hex!) to the embedded numeric value
    /// 1.2 -> 102
    /// </summary>
    /// <param name="stringValue"> value to convert</param>
    private static float InputPortStringToValue(string stringValue)
    {
      float configuredValueN = 0;

      // Accepts only the exact forms "N.M" and "M": "1.2" gives 100*1 + 2 = 102, "3" gives 100 + 3
      // = 103, and any other length falls back to 100 + 1 = 101. The split assumes a dot at index
      // 1, so a three-character string without one leaves only sep[0].
      if (stringValue.Length == 3)
      {
        string[] sep = stringValue.Split('.');
        configuredValueN += 100 * (float)ConverterUtilities.ToData(sep[0], BuiltinDataType.Single);
        configuredValueN += (float)ConverterUtilities.ToData(sep[1], BuiltinDataType.Single);
      }
      else if (stringValue.Length == 1)
      {
        configuredValueN = 100f + (float)ConverterUtilities.ToData(stringValue, BuiltinDataType.Single);
      }
      else
      {
        configuredValueN = 100f + (float)ConverterUtilities.ToData("1", BuiltinDataType.Single);
      }

      return configuredValueN;
    }

    /// <summary>
    /// Convert the string value from the port (no hex!) to the embedded numeric value
    /// 1.B -> 102
    /// </summary>
    /// <param name="stringValue"> value to convert</param>
    private static float MotorPortStringToValue(string stringValue)
    {
      float configuredValueN = 0;

      // Layer digit times 100 plus the port letter's value: "1.B" gives 100 + 2 = 102, "C" alone
      // gives 100 + 3 = 103, and any other length defaults to port A, 101.
      if (stringValue.Length == 3)
      {
        string[] sep = stringValue.Split(new char[] { '.' });
        configuredValueN += 100 * (float)ConverterUtilities.ToData(sep[0], BuiltinDataType.Single);
        configuredValueN += PortStringToValueHelper(sep[1]);
      }
      else if (stringValue.Length == 1)
      {
        configuredValueN += 100 + PortStringToValueHelper(stringValue);
      }
      else
      {
        configuredValueN += 100 + PortStringToValueHelper("A");
      }

      return configuredValueN;
    }

    private static float PortStringToValueHelper(string portString)
    {
      // Letters other than A to D, including lowercase, map to 0, so an unknown port letter
      // contributes nothing to the encoded value.
      float configuredValueN = 0;
      switch (portString)
      {
        case "A":
          configuredValueN = 1;
          break;
        case "B":
          configuredValueN = 2;
          break;
        case "C":
          configuredValueN = 3;
          break;
        case "D":
          configuredValueN = 4;
          break;
      }

      return configuredValueN;
    }

    /// <summary>
    /// Encode a multi motor port in a user friendly way.
    /// First digit comes from the number before the dot.
    /// Second digit defines the leading port.
    /// Third digit defines the following port.
    /// </summary>
    /// <param name="stringValue"> value to convert</param>
    private static float MultiMotorPortStringToValue(string stringValue)
    {
      float configuredValueN = 0;

      // Five characters means "N.X+Y": "2.A+D" gives 200 + 10*1 + 4 = 214. Three characters means
      // "X+Y" on layer 1: "B+C" gives 100 + 20 + 3 = 123. Anything else falls back to A+B, 112.
      if (stringValue.Length == 5)
      {
        var portArray = new[] { '.', '+' };
        string[] sep = stringValue.Split(portArray);
        configuredValueN += 100 * (float)ConverterUtilities.ToData(sep[0], BuiltinDataType.Single);
        configuredValueN += 10 * PortStringToValueHelper(sep[1]);
        configuredValueN += PortStringToValueHelper(sep[2]);
      }
      else if (stringValue.Length == 3)
      {
        var portArray = new[] { '.', '+' };
        string[] sep = stringValue.Split(portArray);
        configuredValueN += 100;
        configuredValueN += 10 * PortStringToValueHelper(sep[0]);
        configuredValueN += PortStringToValueHelper(sep[1]);
      }
      else
      {
        configuredValueN += 100;
        configuredValueN += 10 * PortStringToValueHelper("A");
        configuredValueN += PortStringToValueHelper("B");
      }

      return configuredValueN;
    }

    #endregion
  }
}
