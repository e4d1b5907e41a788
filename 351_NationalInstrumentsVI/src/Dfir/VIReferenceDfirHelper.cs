using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Helper class for dealing with the VI Reference type in Dfir.
    /// </summary>
    public static class VIReferenceDfirHelper
    {
        /// <summary>
        /// Lazy defers building the SolvaNia until first use, and all properties share one instance,
        /// so the reflection and type parsing run once per process.
        /// </summary>
        private static Lazy<ExecutableTypeInformation> _executableInformation = new Lazy<ExecutableTypeInformation>(() =>
        {
            return new ExecutableTypeInformation();
        });

        private class ExecutableTypeInformation
        {
            public ExecutableTypeInformation()
            {
                // The unmanaged VI reference is carried as a 32-bit integer on the wire.
                VIReferenceValriTor = PFTypes.Int32;
                ManagedVIRefValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(IPanelExecutable), DefaultPropertyTypeDescriber.Instance);
                TargetValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(LocalNativeRuntimeExecutionTarget), DefaultPropertyTypeDescriber.Instance);
                // GetMethod looks up the method by its name string, so renaming
                // GetPanelExecutableOfVIReferenceForDiagram on LocalNativeRuntimeExecutionTarget
                // leaves this lookup with no method to convert.
                GetExecutableMethodValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(LocalNativeRuntimeExecutionTarget).GetMethod("GetPanelExecutableOfVIReferenceForDiagram"), TargetValriTor);
                // The signature actually used for the call is the converted method type plus the
                // attribute added here; GetExecutableMethodValriTor keeps the form without it.
                MethodSignature = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(GetExecutableMethodValriTor);
            }

            public ValriTor VIReferenceValriTor { get; private set; }

            public ValriTor ManagedVIRefValriTor { get; private set; }

            public ValriTor TargetValriTor { get; private set; }

            public ValriTor GetExecutableMethodValriTor { get; private set; }

            public ValriTor MethodSignature { get; private set; }
        }

        #region Public Methods
        /// <summary>
        /// Gets the ValriTor of the VI reference type.
        /// </summary>
        public static ValriTor VIReferenceType
        {
            get
            {
                return _executableInformation.Value.VIReferenceValriTor;
            }
        }

        /// <summary>
        /// Gets the ValriTor of the managed VI reference type.
        /// </summary>
        public static ValriTor ManagedVIReferenceType
        {
            get
            {
                return _executableInformation.Value.ManagedVIRefValriTor;
            }
        }

        /// <summary>
        /// ValriTor of execution method target (containing the executable extraction method)
        /// </summary>
        private static ValriTor LocalNativeRuntimeExecutionTargetType
        {
            get
            {
                return _executableInformation.Value.TargetValriTor;
            }
        }

        /// <summary>
        /// ValriTor of the method that gets a real IPanelExecutable from a VI Reference
        /// </summary>
        private static ValriTor GetPanelExecutableOfVIMethodSignatureType
        {
            get
            {
                return _executableInformation.Value.MethodSignature;
            }
        }

        /// <summary>
        /// Generates the Dfir nodes required to convert a VI Reference into a managed VI reference object.
        /// </summary>
        /// <param name="diagram">The diagram to put the nodes on</param>
        /// <param name="errorInTerminal">The error wire coming in, can be null</param>
        /// <param name="managedVIReferenceOutTerminal">The managed VI reference wire coming out</param>
        /// <param name="errorOutTerminal">The error wire coming out</param>
        public static void GenerateGetThisVIManagedReference(Diagram diagram, Terminal errorInTerminal, out Terminal managedVIReferenceOutTerminal, out Terminal errorOutTerminal)
        {
            // The method builds two calls in a chain: the native call yields the VI reference, and
            // the managed call turns it into an IPanelExecutable reference. Both the reference and
            // the error are wired from the first call into the second.
            Terminal viReferenceTerminal;
            Terminal errorInTerminalInternal;
            Terminal errorOutTerminalInternal;
            GenerateGetThisReference(diagram, out viReferenceTerminal, out errorInTerminalInternal, out errorOutTerminalInternal);

            Terminal viReferenceForVIReferenceTerminal;
            Terminal errorInForVIReferenceTerminal;
            GenerateConvertToManagedReference(diagram, out viReferenceForVIReferenceTerminal, out managedVIReferenceOutTerminal, out errorInForVIReferenceTerminal, out errorOutTerminal);

            Wire.Create(diagram, viReferenceTerminal, viReferenceForVIReferenceTerminal);
            Wire.Create(diagram, errorOutTerminalInternal, errorInForVIReferenceTerminal);

            // With no incoming error wire, the first call's error input stays unwired.
            if (errorInTerminal != null)
            {
                Wire.Create(diagram, errorInTerminal, errorInTerminalInternal);
            }
        }

        /// <summary>
        /// Generate the Dfir node chain required to get a VIReference for a diagram relative to the current execution context.
        /// </summary>
        /// <param name="diagram">The diagram to put the nodes on</param>
        /// <param name="viReferenceTerminal">The output VI reference wire</param>
        /// <param name="errorInTerminal">The error wire going in</param>
        /// <param name="errorOutTerminal">The error wire coming out</param>
        internal static void GenerateGetThisReference(Diagram diagram, out Terminal viReferenceTerminal, out Terminal errorInTerminal, out Terminal errorOutTerminal)
        {
            // The native entry point is confined to the main station thread and returns the VI
            // reference as VIReferenceType.
            var getThisVINativeMethodSignature = new NativeMethodTypeBuilder("LabVIEW", "NCGGetCurrentVI", System.Runtime.InteropServices.CallingConvention.Cdecl)
            {
                ReturnType = VIReferenceType,
                ThreadingRestriction = NativeMethodThreadingRestriction.ApplicationMainThread
            }.CreateNativeMethodType();

            var getThisVIMethodCall = MethodCall.CreateWithErrorTerminals(diagram, getThisVINativeMethodSignature, CompilableDefinitionName.Empty);
            // "return", "#eo" and "#ei" are the terminal names CreateWithErrorTerminals gives the
            // return value and the error pair.
            viReferenceTerminal = getThisVIMethodCall.GetTerminalByName("return");
            errorOutTerminal = getThisVIMethodCall.GetTerminalByName("#eo");
            errorInTerminal = getThisVIMethodCall.GetTerminalByName("#ei");
        }

        /// <summary>
        /// Generate the Dfir node chain required to convert a VIReference into a managed VI reference object.
        /// </summary>
        /// <param name="diagram">The diagram to put the nodes on</param>
        /// <param name="viReferenceTerminal">The input VI reference wire</param>
        /// <param name="managedVIReferenceTerminal">The output managed VI reference wire</param>
        /// <param name="errorInTerminal">The error wire going in</param>
        /// <param name="errorOutTerminal">The error wire coming out</param>
        private static void GenerateConvertToManagedReference(Diagram diagram, out Terminal viReferenceTerminal, out Terminal managedVIReferenceTerminal, out Terminal errorInTerminal, out Terminal errorOutTerminal)
        {
            // The terminal layout set by hand below is: 0/1 the target reference in and out, 2/3
            // error in and out, 4 the VI reference parameter, 5 the managed reference output.
            // Callers depend on these indexes.
            var managedVIMethodCall = MethodCall.CreateWithErrorTerminals(diagram, LocalNativeRuntimeExecutionTargetType, GetPanelExecutableOfVIMethodSignatureType);
            managedVIMethodCall.Terminals.ElementAt(0).DataType = LocalNativeRuntimeExecutionTargetType;
            managedVIMethodCall.Terminals.ElementAt(0).Direction = Direction.Input;
            managedVIMethodCall.Terminals.ElementAt(1).DataType = LocalNativeRuntimeExecutionTargetType;
            managedVIMethodCall.Terminals.ElementAt(1).Direction = Direction.Output;
            managedVIMethodCall.Terminals.ElementAt(2).DataType = PFTypes.Error;
            managedVIMethodCall.Terminals.ElementAt(2).Direction = Direction.Input;
            managedVIMethodCall.Terminals.ElementAt(3).DataType = PFTypes.Error;
            managedVIMethodCall.Terminals.ElementAt(3).Direction = Direction.Output;
            managedVIMethodCall.Terminals.ElementAt(4).DataType = VIReferenceType;
            managedVIMethodCall.Terminals.ElementAt(4).Direction = Direction.Input;
            // Terminal 5 is the managed reference output.
            managedVIMethodCall.Terminals.ElementAt(5).DataType = ManagedVIReferenceType;
            managedVIMethodCall.Terminals.ElementAt(5).Direction = Direction.Output;
            errorInTerminal = managedVIMethodCall.Terminals.ElementAt(2);
            errorOutTerminal = managedVIMethodCall.Terminals.ElementAt(3);
            viReferenceTerminal = managedVIMethodCall.Terminals.ElementAt(4);
            managedVIReferenceTerminal = managedVIMethodCall.Terminals.ElementAt(5);
        }

        #endregion Public Methods
    }
}
