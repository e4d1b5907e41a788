using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.DFIR
{
  /// <summary>
  /// A non-terminal DFIR node that implements a .NET method call
  /// </summary>
  public sealed class MethodCall : Node
  {
    private List<IMethodBase> _overloads;
    private int _resolvedOverload;
    /// <summary>
    /// Maps each terminal index to a parameter Position, or to -1 for the instance terminals. Its
    /// length must match the terminal count.
    /// </summary>
    private int[] _callIndexByTerminalIndex;

    #region Boilerplate

    /// <summary>
    /// Private constructor reserved for use by the Create function
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="overloads">Collection of overloaded methods for node to potentially match up with</param>
    /// <param name="numTerminals">Number of terminals</param>
    /// <param name="targetName">The name of the function being called</param>
    private MethodCall(Diagram parentDiagram, IList<IMethodBase> overloads, int numTerminals, QualifiedName targetName)
      : base(parentDiagram)
    {
      Verifier.VerifyArgumentIsNotNull(overloads, "overloads");
      foreach (var method in overloads)
      {
        Verifier.VerifyArgumentIsNotNull(method, "overloads' member");
      }

      Verifier.Verify(numTerminals, numTerminals >=0, ExceptionGenerator.Argument, "numTerminals");

      this.TargetName = targetName;

      _overloads = new List<IMethodBase>(overloads);
      // -1 means no overload is resolved yet. UpdateTerminals does nothing until one is.
      this.ResolvedOverload = -1;
      for (int i = 0; i < numTerminals; i++)
      {
        // Direction and type stay unknown until UpdateTerminals applies a resolved overload.
        this.CreateTerminal(Direction.Unknown);
      }
      _callIndexByTerminalIndex = new int[numTerminals];
    }
    
    /// <summary>
    /// Private constructor used by the CopyNodeInto function to create a copy of an existing node in a new
    /// parent
    /// </summary>
    /// <param name="newParentDiagram">New parent diagram</param>
    /// <param name="nodeToCopy">Original node to be copied</param>
    /// <param name="copyInfo">NodeCopyInfo with mappings for objects copied in a group copy operation</param>
    private MethodCall(Diagram newParentDiagram, MethodCall nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
      this.TargetName = nodeToCopy.TargetName;

      _overloads = new List<IMethodBase>(nodeToCopy.Overloads);
      this.ResolvedOverload = nodeToCopy.ResolvedOverload;
      // The array is cloned so that a later UpdateTerminals on either node does not change the
      // other.
      _callIndexByTerminalIndex = (int[])nodeToCopy._callIndexByTerminalIndex.Clone();
    }
    #endregion

    #region Copy Constructor

    /// <summary>
    /// Function<see cref="Node.CopyNodeInto" />
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new MethodCall((Diagram)newParentNode, this, copyInfo);
    }
    #endregion

    #region Properties
    
    /// <summary>
    /// <see cref="Node.CausesRuntimeSideEffects"/>
    /// </summary>
    public override bool CausesRuntimeSideEffects
    { get { return true; } }
    /// <summary>
    /// <see cref="Node.CausesVIInvariantSideEffects"/>
    /// </summary>
    public override bool CausesVIInvariantSideEffects
    { get { return true; } }

    /// <summary>
    /// The name of the targeted method
    /// </summary>
    public QualifiedName TargetName { get; private set; }

    /// <summary>
    /// <see cref="Node.IsYielding"/>
    /// </summary>
    public override bool IsYielding
    { get { return true; } }

    /// <summary>
    /// <see cref="Node.ReliesOnRuntimeState"/>
    /// </summary>
    public override bool ReliesOnRuntimeState
    { get { return true; } }

    /// <summary>
    /// <see cref="Node.ReliesOnVIInvariantState"/>
    /// </summary>
    public override bool ReliesOnVIInvariantState
    { get { return true; } }
    #endregion

    #region Methods

    /// <summary>
    /// Gets the call index in the function corresponding to the specified terminal.
    /// </summary>
    /// <param name="terminal">The terminal whose call index is requested</param>
    /// <returns>Call index of the terminal</returns>
    public int GetCallIndexFromTerminal(Terminal terminal)
    {
      return _callIndexByTerminalIndex[terminal.Index];
    }

    /// <summary>
    /// The index of the resolved overload
    /// </summary>
    public int ResolvedOverload
    {
      get { return _resolvedOverload; }
      set
      {
        // -1 is allowed to clear the resolution. Any other value must index into _overloads.
        Verifier.Verify(value, value >= -1 && value < _overloads.Count, ExceptionGenerator.ArgumentOutOfRange, "value");
        _resolvedOverload = value;
      }
    }

    /// <summary>
    /// The collection of available overloads.
    /// </summary>
    public ReadOnlyCollection<IMethodBase> Overloads
    { get { return _overloads.AsReadOnly(); } }

    /// <summary>
    /// Creates a new MethodCall node instance.
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="overloads">List of overloaded methods to create node off of</param>
    /// <param name="numTerminals">Number of terminals</param>
    /// <param name="targetName">The name of the function to be called</param>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
    public static MethodCall Create(Diagram parentDiagram, IList<IMethodBase> overloads, int numTerminals, QualifiedName targetName)
    {
      Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
      return new MethodCall(parentDiagram, overloads, numTerminals, targetName);
    }

    /// <summary>
    /// <see cref="Node.AcceptVisitor" />
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
      visitor.VisitMethodCall(this);
    }

    [SuppressMessage( "Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO" )]
    public void UpdateTerminals()
    {
      if (ResolvedOverload >= 0) //make sure one is actually being used
      {
        IMethodBase overload = Overloads[ResolvedOverload];
        var overloadParameters = overload.GetParameters();

        // Count: one per parameter, plus instance in/out for non-static methods (constructors only
        // out), plus an extra output per parameter that needs two terminals, plus the return
        // value. An instance method with one by-ref parameter and a non-void return needs 1 + 2 +
        // 1 + 1 = 5.
        int newTerminalCount = overloadParameters.Length;
        if (!overload.IsStatic)
        {
          ++newTerminalCount;
          if (!overload.IsConstructor)
          {
            ++newTerminalCount;
          }
        }
        newTerminalCount += overloadParameters.Count(pi => ParameterNeedsTwoTerminals(pi));

        var returnParameter = (overload is IMethodInfo) ? ((IMethodInfo)overload).ReturnParameter : null;
        bool hasReturnValue = returnParameter != null  && returnParameter.ParameterType != BuiltinDataType.Void;
        if (hasReturnValue)
        {
          ++newTerminalCount;
        }
        SetNumberOfTerminals(newTerminalCount);
        // The map is rebuilt to the new length so it stays aligned with Terminals.
        _callIndexByTerminalIndex = new int[newTerminalCount];
        int currentTerminalIndex = 0;

        Terminal terminal;
        // A constructor has no incoming instance, only the produced instance as an output. Other
        // instance methods take the instance in and pass it out.
        if (!overload.IsStatic)
        {
          terminal = null;
          if (!overload.IsConstructor)
          {
            _callIndexByTerminalIndex[currentTerminalIndex] = -1;
            terminal = Terminals[currentTerminalIndex++];
            terminal.Direction = Direction.Input;
            terminal.DataType = overload.DeclaringType;
          }
          _callIndexByTerminalIndex[currentTerminalIndex] = -1;
          terminal = Terminals[currentTerminalIndex++];
          terminal.Direction = Direction.Output;
          terminal.DataType = overload.DeclaringType;
        }
        foreach (IParameterInfo parameter in overloadParameters)
        {
          // Both terminals of a two-terminal parameter map to the same call position. The input
          // comes first and the output follows immediately.
          _callIndexByTerminalIndex[currentTerminalIndex] = parameter.Position;
          terminal = Terminals[currentTerminalIndex++];
          terminal.Direction = parameter.IsOut ? Direction.Output : Direction.Input;
          // By-ref parameters are wired with their element type, not the reference type.
          IDataType parameterType = parameter.ParameterType.IsByRef ? parameter.ParameterType.GetElementType() : parameter.ParameterType;
          terminal.DataType = parameterType;
          
          if (ParameterNeedsTwoTerminals(parameter))
          {
            _callIndexByTerminalIndex[currentTerminalIndex] = parameter.Position;
            terminal = Terminals[currentTerminalIndex++];
            terminal.Direction = Direction.Output;
            terminal.DataType = parameterType;
          }
        }
        if (hasReturnValue)
        {
          // The return value takes the last terminal, which the count above reserved.
          Terminal returnValueTerminal = Terminals[currentTerminalIndex];
          _callIndexByTerminalIndex[currentTerminalIndex] = returnParameter.Position;
          returnValueTerminal.Direction = Direction.Output;
          returnValueTerminal.DataType = returnParameter.ParameterType;
        }
      }
    }

    public static bool ParameterNeedsTwoTerminals(IParameterInfo parameter)
    {
      Verifier.VerifyArgumentIsNotNull(parameter, "parameter");
      // A parameter needs an extra output terminal when it is neither in-only nor out-only and is
      // either passed by reference or of a type a call could change in place, that is, anything
      // other than a value type or string.
      return (!parameter.IsOut && !parameter.IsIn) && (parameter.ParameterType.IsByRef || !IsValueOrImmutableClass(parameter.ParameterType));
    }

    private static bool IsValueOrImmutableClass(IDataType iDataType)
    {
      Verifier.VerifyArgumentIsNotNull(iDataType, "iDataType");
      // String is treated like a value type because it is immutable.
      return iDataType.IsValueType || iDataType == BuiltinDataType.String;
    }
    #endregion
  }
}
