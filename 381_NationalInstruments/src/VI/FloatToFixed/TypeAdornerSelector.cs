/*
 * Walks a function definition and sorts output terminals into a configure list and a display list.
 * RunOn builds a fresh selector, passes it to the definition's AcceptVisitor and returns both
 * lists. VisitNode tries ShouldShowTypesFor first and falls back to IsDifferentNumeric only when
 * that fails, so one visit puts a terminal in at most one list. Border nodes only ever feed the
 * display list. IsToConfigure and IsToDisplay apply the same tests to a single connected output
 * terminal outside a walk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Dfir;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using PropertyNode = NationalInstruments.MocCommon.SourceModel.PropertyNode;
using Direction = NationalInstruments.SourceModel.Direction;
using Node = NationalInstruments.SourceModel.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;
using BorderNode = NationalInstruments.SourceModel.BorderNode;

namespace NationalInstruments.VI.FloatToFixed
{
  public class TypeAdornerSelector : FunctionDefinitionVisitor
  {
    /// <summary>
    /// Filled by VisitNode with output terminals that pass ShouldShowTypesFor. Nothing here clears
    /// it, so a selector that walks twice accumulates entries.
    /// </summary>
    public IList<NationalInstruments.SourceModel.Terminal> TerminalsToConfigure { get; private set; }
    /// <summary>
    /// Filled by VisitNode and VisitBorderNode with output terminals whose fixed-point or
    /// floating-point element type is not found among the input source types.
    /// </summary>
    public IList<NationalInstruments.SourceModel.Terminal> TerminalsToDisplay { get; private set; }

    public TypeAdornerSelector()
      : base()
    {
      TerminalsToConfigure = new List<Terminal>();
      TerminalsToDisplay = new List<Terminal>();
    }

    public static void RunOn(FunctionDefinition functionDefinition, out IList<NationalInstruments.SourceModel.Terminal> terminalsToConfigure, out IList<NationalInstruments.SourceModel.Terminal> terminalsToDisplay)
    {
      TypeAdornerSelector selector = new TypeAdornerSelector();
      functionDefinition.AcceptVisitor(selector);

      terminalsToConfigure = selector.TerminalsToConfigure;
      terminalsToDisplay = selector.TerminalsToDisplay;
    }

    private static bool ShouldShowTypesFor(ValriTor dataType)
    {
      return IsNumericArrayOrScalar(dataType);
    }

    /// <summary>
    /// Checks the node's kind in order: data accessor, literal, numeric profile node, then any node
    /// with a configurable terminal. The first kind that matches decides the result, and the
    /// terminal argument is only used in the last case. A data accessor whose bindings give
    /// anything other than Unknown compatibility with the default normalized fixed-point type is
    /// excluded before its type is checked.
    /// </summary>
    private static bool ShouldShowTypesFor(NationalInstruments.SourceModel.Node node, NationalInstruments.SourceModel.Terminal terminal)
    {
      DataAccessor dataAccessor = node as DataAccessor;
      if (dataAccessor != null)
      {
        if (DataItemEditor.IsCompatibleType(NationalInstruments.DataTypes.FixedPointHelperFunctions.DefaultNormalizedType, DataItemHelpers.GetBindings(dataAccessor.DataItem)) != NationalInstruments.CommonModel.PropertyTypeCompatibility.Unknown)
        {
          return false;
        }

        return ShouldShowTypesFor(dataAccessor.DataItem.DataType) && !IsRingNumeric(dataAccessor);
      }
      Literal literal = node as Literal;
      if (literal != null)
      {
        if (IsSpecialConstant(literal))
        {
          return false;
        }

        // A literal qualifies only if it is numeric, FloatToFixedConverter finds no fixed-point
        // coercion at it, and it is not a ring.
        return ShouldShowTypesFor(literal.DataType) &&
               FloatToFixedConverter.GetFixedPointCoercionAt(literal) == null
               && !IsRingNumeric(literal);
      }
      INumericProfileNode numericProfileNode = node as INumericProfileNode;
      if (numericProfileNode != null)
      {
        return ShouldShowTypesFor(numericProfileNode.DataType);
      }
      IConfigurableTerminal configurableTerminal = terminal as IConfigurableTerminal;
      // General case: the terminal must be configurable, numeric, offer at least one type override
      // kind, and not be disabled for its node.
      return configurableTerminal != null
          && ShouldShowTypesFor(terminal.DataType)
          && configurableTerminal.ConfigurableTerminalCapabilities.SupportedTypeOverrideKinds.Any()
          && !DisableForSpecificNode(node);
    }

    /// <summary>
    /// For the listed math node types, the result is true when any input, or the element type of an
    /// array input, is complex. Every other node returns false.
    /// </summary>
    private static bool DisableForSpecificNode(NationalInstruments.SourceModel.Node node)
    {
      if (node is Sine || node is Cosine || node is SineAndCosine
          || node is InverseTangent2 || node is Divide || node is Reciprocal
          || node is SquareRoot)
      {
        return node.InputTerminals.Any(
          term =>
          {
            var type = term.DataType;

            return (type.IsArray() ? type.GetElementType() : type).IsComplex();
          });
      }

      return false;
    }

    /// <summary>
    /// True only when the facade's ToString text equals that exact fully qualified name. A null
    /// facade gives false.
    /// </summary>
    public static bool IsSpecialConstant(Literal literal)
    {
      if (literal.ModelFacade == null)
      {
        return false;
      }
      return literal.ModelFacade.ToString().Equals("NationalInstruments.SourceModel.ModelFacade");
    }

    /// <summary>
    /// Requires a numeric array or scalar whose element type is fixed or floating point. The loop
    /// keeps isNew true only while no input type contains that element type, so an empty input
    /// sequence also returns true.
    /// </summary>
    private static bool IsDifferentNumeric(ValriTor dataType, IEnumerable<ValriTor> inputDataTypes)
    {
      if (!IsNumericArrayOrScalar(dataType))
      {
        return false;
      }
      var elementDataType = dataType.GetElementTypeIfArray();
      if (!elementDataType.IsAnyFixedPoint() && !elementDataType.IsFloatingPoint())
      {
        return false;
      }
      bool isNew = true;
      inputDataTypes.ForEach(type => isNew = isNew && !(SemanticAnalysisTools.ContainsType(type, elementDataType)));
      return isNew;
    }

    /// <summary>
    /// Arrays are judged by their element type, and enumerations are excluded even when IsNumeric
    /// accepts them.
    /// </summary>
    private static bool IsNumericArrayOrScalar(ValriTor dataType)
    {
      var baseType = dataType.IsArray() ? dataType.GetElementType() : dataType;
      return baseType.IsNumeric() && !baseType.IsEnumeration();
    }

    private static bool IsRingNumeric(Literal literal)
    {
      // Matches any kind name containing the substring Ring; string.Contains compares
      // case-sensitively.
      return literal != null && literal.SpecificKind.Contains("Ring");
    }

    private static bool IsRingNumeric(DataAccessor dataAccessor)
    {
      if (dataAccessor != null)
      {
        // The ring test uses the control element bound to the accessor. An accessor without a
        // bound element is not treated as a ring.
        Element ringAssociated = dataAccessor.ItemBindingControlElement;
        if (ringAssociated != null)
        {
          return ringAssociated.SpecificKind.Contains("Ring");
        }
      }
      return false;
    }

    /// <summary>
    /// For a connected input, takes the type of the first input terminal on the Connectable behind
    /// ConnectedTerminal. It falls back to the input's own type when the input is unconnected or
    /// that Connectable has no inputs.
    /// </summary>
    private static ValriTor GetInputTermSourceType(NationalInstruments.SourceModel.Terminal inputTerm)
    {
      ValriTor dataType = inputTerm.DataType;
      if (inputTerm.Connected)
      {
        var connectedInputTerms = inputTerm.ConnectedTerminal.Connectable.InputTerminals.ToArray();
        if (connectedInputTerms.Any())
        {
          dataType = connectedInputTerms.First().DataType;
        }
      }

      return dataType;
    }

    public override void VisitNode(NationalInstruments.SourceModel.Node node)
    {
      // The query is deferred, so GetInputTermSourceType runs again each time IsDifferentNumeric
      // enumerates it for an output terminal.
      var inputDataTypes = from terminal in node.InputTerminals
                           select GetInputTermSourceType(terminal);
      foreach (Terminal outputTerminal in node.OutputTerminals)
      {
        // Configuring takes priority: a terminal goes to the display list only when it fails
        // ShouldShowTypesFor.
        if (ShouldShowTypesFor(node, outputTerminal))
        {
          TerminalsToConfigure.Add(outputTerminal);
        }
        else if (IsDifferentNumeric(outputTerminal.DataType, inputDataTypes))
        {
          TerminalsToDisplay.Add(outputTerminal);
        }
      }
    }

    public override void VisitWire(NationalInstruments.SourceModel.Wire wire)
    {
    }

    public override void VisitMethodCall(MocCommonMethodCall callStatic)
    {
    }

    public override void VisitDataItem(DataItem dataItem)
    {
    }

    /// <summary>
    /// Data accessors are treated as ordinary nodes, so their output terminals go through the same
    /// two tests.
    /// </summary>
    public override void VisitDataAccessor(DataAccessor dataAccessor)
    {
      VisitNode(dataAccessor);
    }

    public override void VisitPropertyNode(PropertyNode propertyNode)
    {
    }

    /// <summary>
    /// Border nodes skip ShouldShowTypesFor and can only be displayed. This override also replaces
    /// the base chain, so border nodes no longer end at VisitElement.
    /// </summary>
    public override void VisitBorderNode(NationalInstruments.SourceModel.BorderNode borderNode)
    {
      var inputDataTypes = from terminal in borderNode.InputTerminals
                           select GetInputTermSourceType(terminal);
      foreach (Terminal terminal in borderNode.OutputTerminals)
      {
        if (IsDifferentNumeric(terminal.DataType, inputDataTypes))
        {
          TerminalsToDisplay.Add(terminal);
        }
      }
    }

    /// <summary>
    /// Only a connected output terminal owned by a Node can qualify. It then gets the same
    /// ShouldShowTypesFor test that VisitNode applies.
    /// </summary>
    public static bool IsToConfigure(NationalInstruments.SourceModel.Terminal terminal)
    {
      if (terminal.Direction != Direction.Output || !terminal.Connected)
      {
        return false;
      }
      if (!(terminal.Owner is Node))
      {
        return false;
      }

      return ShouldShowTypesFor(terminal.Owner as Node, terminal);
    }

    /// <summary>
    /// Requires a connected output terminal owned by a Node or BorderNode. A Node's terminal that
    /// would be configured is rejected first, and the rest get IsDifferentNumeric against the
    /// owner's input source types.
    /// </summary>
    public static bool IsToDisplay(NationalInstruments.SourceModel.Terminal terminal)
    {
      if (terminal.Direction != Direction.Output || !terminal.Connected)
      {
        return false;
      }
      if (!(terminal.Owner is Node) && !(terminal.Owner is BorderNode))
      {
        return false;
      }
      if (terminal.Owner is Node && ShouldShowTypesFor(terminal.Owner as Node, terminal))
      {
        return false;
      }

      var inputDataTypes = (terminal.Owner as Wireable).InputTerminals.Select(inputTerminal => GetInputTermSourceType(inputTerminal));
      return IsDifferentNumeric(terminal.DataType, inputDataTypes);
    }
  }
}
