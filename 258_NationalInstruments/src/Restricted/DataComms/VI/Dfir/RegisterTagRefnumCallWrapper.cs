/*
 * Places a RegisterTagRefnum method call on the given diagram and exposes its session,
 * reference-object and error terminals for callers to wire. The error output does not come
 * straight from the call: it goes through an error-handling helper that takes both the call's
 * return value and its error out. Instances can only be made through Create.
 */
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Linq;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
  /// <summary>
  /// Used to produce a registered tag session and return it as a tag refnum.
  /// </summary>
  internal class RegisterTagRefnumCallWrapper
  {
    #region Properties
    public Terminal SessionIn { get; private set; }

    public Terminal RefObjIn { get; private set; }

    public Terminal RefObjOut { get; private set; }

    public Terminal ErrorIn { get; private set; }

    public Terminal ErrorOut { get; private set; }
    #endregion

    #region Constructor
    private RegisterTagRefnumCallWrapper(Diagram diagram)
    {
      ValriTor memberFunctionDataType;
      MethodCall memberFunctionCall = DataCommsMethodCallHelper.RegisterTagRefnum(diagram, out memberFunctionDataType);

      // Parameters are picked by position: index 1 is the session input, and index 0 gives the
      // reference object's input (First) and output (Second).
      SessionIn = memberFunctionCall.GetTerminalInfo(memberFunctionDataType.GetParameters().ElementAt(1)).First;

      RefObjIn = memberFunctionCall.GetTerminalInfo(memberFunctionDataType.GetParameters().ElementAt(0)).First;
      RefObjOut = memberFunctionCall.GetTerminalInfo(memberFunctionDataType.GetParameters().ElementAt(0)).Second;

      ErrorIn = memberFunctionCall.ErrorInTerminal;

      var errorHelper = ErrorHandlingHelper.Create(diagram, false);

      // The return value and the call's error out both feed the helper, so ErrorOut is the
      // helper's output rather than the call's own.
      WiringHelpers.WireTogether(memberFunctionCall.GetTerminalInfo(memberFunctionDataType.GetReturnType()).First, errorHelper.MethodReturnTerm, default(SourceModelIdSource));
      WiringHelpers.WireTogether(memberFunctionCall.ErrorOutTerminal, errorHelper.MethodErrorOutTerm, default(SourceModelIdSource));
      ErrorOut = errorHelper.ErrorOutTerm;
    }
    #endregion

    #region Public Methods
    public static RegisterTagRefnumCallWrapper Create(Diagram diagram, ValriTor refType)
    {
      return new RegisterTagRefnumCallWrapper(diagram);
    }
    #endregion
  }
}
