using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.FloatToFixed;
using NationalInstruments.VI.SourceModel;
using Literal = NationalInstruments.MocCommon.SourceModel.Literal;

namespace NationalInstruments.VI.Design
{
  public class FixedPointConversionHintsSelector
  {
    // used to identify the messages that these hints add for Convert to Fixed Point
    internal const string ConvertToFixedPointCategory = "ConvertToFixedPoint";

    /// <summary>
    /// Run Fixed Point Conversion Hints on given function definition
    /// Replaces messages on the terminals
    /// </summary>
    public void RunHints(FunctionDefinition functionDefinition)
    {
      var terminalList = GetTerminalList(functionDefinition);
      // Old hints are cleared before new ones are added, so running this again replaces the
      // messages rather than duplicating them.
      ClearMessages(functionDefinition);
      foreach (var terminal in terminalList)
      {
        AddFixedPointMessage(terminal);
      }
    }

    public static IList<Terminal> GetTerminalList(FunctionDefinition functionDefinition)
    {
      List<Terminal> terminalList = new List<Terminal>();
      IList<Terminal> inputTerminals;
      IList<Terminal> outputTerminals;
      TypeAdornerSelector.RunOn(functionDefinition, out inputTerminals, out outputTerminals);

      // Output terminals are kept only on literals that are special constants or have a
      // fixed-point coercion, while every input terminal is kept and filtered later in
      // ShouldAddMessage.
      foreach (var outputTerm in outputTerminals)
      {
        if (outputTerm.Owner is Literal)
        {
          if (TypeAdornerSelector.IsSpecialConstant(outputTerm.Owner as Literal) ||
              FloatToFixedConverter.GetFixedPointCoercionAt(outputTerm.Owner as Literal) != null)
          {
            terminalList.Add(outputTerm);
          }
        }
      }

      foreach (var inputTerm in inputTerminals)
      {
        terminalList.Add(inputTerm);
      }

      return terminalList;
    }

    /// <summary>
    /// Adds 'Convert to Fixed Point' message on <paramref name="sourceTerminal"/> if it is connected.
    /// </summary>
    private void AddFixedPointMessage(Terminal sourceTerminal)
    {
      if (!ShouldAddMessage(sourceTerminal))
      {
        return;
      }

      var messages = sourceTerminal.GetMessages();
      var messageList = messages as IList<IMessage> ?? (messages != null ? messages.ToList() : null);

      if (messages != null)
      {
        // Each terminal gets at most one message of this category.
        if (!messageList.Where(x => x.Category == ConvertToFixedPointCategory).Any())
        {
          // sourceTerminal has no Convert to Fixed Point message yet, so add one
          sourceTerminal.ReportMessage(MessageSeverity.Info, ConvertToFixedPointCategory, sourceTerminal, MessageDescriptor.Empty);
        }
      }
    }

    private bool ShouldAddMessage(Terminal terminal)
    {
      // No message for disconnected terminal
      if (!terminal.Connected)
      {
        return false;
      }
      // no message for casting nodes or reinterpret nodes
      if (terminal.Owner is NationalInstruments.VI.SourceModel.ToFixedPoint || terminal.Owner is NationalInstruments.VI.SourceModel.ToComplexFixedPoint || terminal.Owner is NationalInstruments.VI.SourceModel.ReinterpretNumber)
      {
        return false;
      }
      
      var valriTor = terminal.DataType;
      // use the element type for arrays
      valriTor = valriTor.IsArray() ? valriTor.GetElementType() : valriTor;

      // don't add messages for non-numeric types
      if (!valriTor.IsAnyFixedPoint() && !valriTor.IsFloatingPoint())
      {
        return false;
      }

      return true;
    }

    public void ClearMessages(FunctionDefinition functionDefinition)
    {
      // Only messages of this category are removed, and they are removed across the whole
      // function's message scope.
      functionDefinition.MessageScope.AllMessages.ClearBy(m => m.Category == ConvertToFixedPointCategory);
    }

  }
}
