using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    #region ReadEndpointPrimitiveWrapper

    /// <summary>
    /// This primitive was created as a part of the effort of merging Wireless Building Blocks into Data Capture Tool. The functionality within
    /// this primitive handles the orchestration of ensuring a shared Refnum Object is used between the call for registering the object in the sys
    /// exec and the call for reading out of actual object. Without this specialized primitive, we were attempting to register the command object 
    /// in the sys exec for one call of AcquireInformation, but then our endpoint read would be accessing a reference to an object not registered in 
    /// the sysexec. 
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "These Primitive Wrappers are a legacy construct leftover from LV"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Suppress violation for FxCop 2010 version only.")]
    internal class ReadEndpointPrimitiveWrapper
    {
        /// <summary>
        /// Gets the ref in term.
        /// </summary>
        /// <value>The ref in term.</value>
        public Terminal RefInTerm { get; private set; }

        public Terminal ErrorInTerm { get; private set; }

        public Terminal DataInTerm { get; private set; }

        public Terminal DataOutTerm { get; private set; }

        /// <summary>
        /// This is set in both branches of Create, from parameter 2 without a timestamp and from
        /// parameter 3 with one.
        /// </summary>
        public Terminal StateTerm { get; private set; }

        /// <summary>
        /// This is only set when hasTimestampTerminal is true and stays null otherwise.
        /// </summary>
        public Terminal TimestampTerm { get; private set; }

        public Terminal ErrorOutTerm { get; private set; }

        /// <summary>
        /// Prevents a default instance of the <see cref="ReadEndpointPrimitiveWrapper" /> class from being created.
        /// </summary>
        private ReadEndpointPrimitiveWrapper()
        {
        }

        /// <summary>
        /// Creates the specified diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="refType">Type of the ref.</param>
        /// <param name="hasTimestampTerminal">if set to <c>true</c> [has timestamp terminal].</param>
        /// <returns>A ReadEndpointPrimitiveWrapper</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This complexity is inherited from the pre-DFIR overhaul.")]
        public static ReadEndpointPrimitiveWrapper Create(Diagram diagram, ValriTor refType, bool hasTimestampTerminal)
        {
            ReadEndpointPrimitiveWrapper wrapper = new ReadEndpointPrimitiveWrapper();

            // Ultimately we need a wrapper around the RefnumToSession primitive and the Script.Register PrimitiveOperation to ensure a shared refnum 
            // value is used between the two calls.
            RefnumToSessionPrimitive refnumToSession = RefnumToSessionPrimitive.Create(diagram);
            refnumToSession.ReferenceInTerminal.DataType = refType;

            RegisterStaticTagCallWrapper registerStaticTagCallWrapper = RegisterStaticTagCallWrapper.Create(diagram, refType);

            // clone refnum wire
            Wire refnumWire = Wire.Create(diagram, new Terminal[] { refnumToSession.ReferenceInTerminal, registerStaticTagCallWrapper.RefObj });

            // The public ref input is a branch of the single wire that feeds both the session
            // conversion and the register call, so both see the same refnum value.
            wrapper.RefInTerm = refnumWire.CreateBranch();
            wrapper.RefInTerm.DataType = refType;
            wrapper.RefInTerm.Direction = Direction.Input;

            // The session runs from the conversion into the register call, and then from register
            // into the read at parameter 0. This chain makes the read depend on registration.
            WiringHelpers.WireTogether(refnumToSession.SessionOutTerminal, registerStaticTagCallWrapper.SessionIn);
            ValriTor typeOfObjectFromMethodCall;
            MethodCall methodCall;
            // Parameter 0 is the session and parameter 1 is the data. Parameter 2 is the state
            // without a timestamp, but the timestamp with one. In that case the state moves to
            // parameter 3.
            if (hasTimestampTerminal)
            {
                methodCall = wrapper.ScriptReadWithTimestampCallAndWireTimestampSpecificTerminals(diagram, out typeOfObjectFromMethodCall);
            }
            else
            {
                // A default UInt16 constant seeds the state input, and the matching output becomes
                // StateTerm.
                methodCall = DataCommsMethodCallHelper.ReadEndpointMethodCallForExecution(diagram, out typeOfObjectFromMethodCall);
                // This terminal is not wrapped as a static target input because the methodOccurrence handles passing it to the correct terminal.
                WiringHelpers.WireTogether(
                    Constant.Create(diagram, ValriTorDefaultDataExtensions.CreateDefaultValue(PFTypes.UInt16), PFTypes.UInt16).OutputTerminal,
                    methodCall.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(2)).First);
                wrapper.StateTerm = methodCall.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(2)).Second;
            }

            // The read takes its session from register's output rather than directly from the
            // conversion.
            WiringHelpers.WireTogether(registerStaticTagCallWrapper.SessionOut, methodCall.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(0)).First);

            // Data in and data out are the input and output sides of the same parameter 1.
            wrapper.DataInTerm = methodCall.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(1)).First;
            wrapper.DataOutTerm = methodCall.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(1)).Second;

            ErrorHandlingHelper methodErrorTunnels = ErrorHandlingHelper.Create(diagram, false);

            // The method's return value and error out both go through the error handling helper,
            // whose output becomes the public error out.
            WiringHelpers.WireTogether(methodCall.GetTerminalInfo(typeOfObjectFromMethodCall.GetReturnType()).First, methodErrorTunnels.MethodReturnTerm);
            WiringHelpers.WireTogether(methodCall.ErrorOutTerminal, methodErrorTunnels.MethodErrorOutTerm);
            // Error in enters at the register call, and register's error out feeds the method.
            // Errors therefore flow register first, then read.
            wrapper.ErrorInTerm = registerStaticTagCallWrapper.ErrorIn;
            WiringHelpers.WireTogether(registerStaticTagCallWrapper.ErrorOut, methodCall.ErrorInTerminal);
            wrapper.ErrorOutTerm = methodErrorTunnels.ErrorOutTerm;
            return wrapper;
        }

        /// <summary>
        /// This method is used to create the script read call with timestamp used by some layers.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="nativeMethod">The native method.</param>
        /// <returns>The script method call.</returns>
        private MethodCall ScriptReadWithTimestampCallAndWireTimestampSpecificTerminals(Diagram diagram, out ValriTor nativeMethod)
        {
            // create the Script.Read call with timestamp
            MethodCall methodCall = DataCommsMethodCallHelper.ReadWithTimestampEndpointMethodCallForExecution(diagram, out nativeMethod);

            // This terminal is not wrapped as a static target input because the methodOccurrence handles passing it to the correct terminal.
            WiringHelpers.WireTogether(
                Constant.CreateConstantWithDefaultValue(diagram, PFTypes.Timestamp).OutputTerminal,
                methodCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(2)).First);
            // These assignments set properties on the wrapper instance created in Create, because
            // this method is called on that instance.
            TimestampTerm = methodCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(2)).Second;

            // This terminal is not wrapped as a static target input because the methodOccurrence handles passing it to the correct terminal.
            WiringHelpers.WireTogether(
                Constant.CreateConstantWithDefaultValue(diagram, PFTypes.UInt16).OutputTerminal,
                methodCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(3)).First);
            // State is parameter 3 here because the timestamp occupies parameter 2.
            StateTerm = methodCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(3)).Second;

            return methodCall;
        }
    }

    #endregion ReadEndpointPrimitiveWrapper
}
