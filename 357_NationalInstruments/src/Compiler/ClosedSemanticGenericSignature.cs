/*
 * Holds the outcome of closing a generic signature as one immutable object: a method type, a
 * recursion-cycle flag, the closing name and the node messages. The constructor sets each value
 * once, and matching properties only read it back.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Compiler
{
  [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Members should be read-only.")]
  public sealed class ClosedSemanticGenericSignature
  {
    private readonly ValriTor _methodType;
    private readonly bool _breaksRecursiveCycle; // Whether or not this signature breaks the chain of a recursive cycle.
    private readonly CompilableDefinitionName _qualifiedName; // The fully qualified name of the Clump that closed the signature.
    /// <summary>
    /// Kept as the reference passed in and never enumerated here, so a lazy sequence is evaluated
    /// anew each time a caller enumerates AllNodeUserMessages.
    /// </summary>
    private readonly IEnumerable<DfirNodeMessagePair> _allNodeUserMessages;

    /// <summary>
    /// No argument is checked, so a null passes straight through to its property.
    /// </summary>
    public ClosedSemanticGenericSignature(ValriTor methodType, bool breaksRecursiveCycle, CompilableDefinitionName qualifiedName, IEnumerable<DfirNodeMessagePair> allNodeUserMessages)
    {
      _methodType = methodType;
      _breaksRecursiveCycle = breaksRecursiveCycle;
      _qualifiedName = qualifiedName;
      _allNodeUserMessages = allNodeUserMessages;
    }

    public ValriTor MethodType => _methodType;

    public bool BreaksRecursiveCycle => _breaksRecursiveCycle;

    public CompilableDefinitionName QualifiedName => _qualifiedName;

    public IEnumerable<DfirNodeMessagePair> AllNodeUserMessages => _allNodeUserMessages;
  }
}
