/*
 * Builds, on a given diagram, the dataflow that obtains the running VI's reference and converts it
 * into a reference typed as IPanelExecutable. GenerateGetThisVIManagedReference is the entry
 * point. It first adds a native call to "NCGGetCurrentVI" in "LabVIEW", then adds a call through
 * LocalNativeRuntimeExecutionTarget.GetPanelExecutableOfVIReferenceForDiagram, and then wires the
 * first call's return value and error out into the second call's inputs. Every type these nodes
 * need is built once, on first use, inside a shared Lazy holder and read through the static
 * properties.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using System;
using System.Linq;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Builds the dataflow that turns the running VI into a managed panel-executable reference. The
    /// ValriTor values these nodes need are computed once per process and shared.
    /// </summary>
    internal static class NativeControlReferenceScriptor
    {
        #region Other Class Support

        /// <summary>
        /// Lazy&lt;T&gt; with only a factory uses its thread-safe default mode, so the constructor
        /// below runs at most once per process. The first read of any type property pays for all
        /// five reflection and type-building steps.
        /// </summary>
        private static readonly Lazy<ExecutableTypeInformation> _executableInformation = new Lazy<ExecutableTypeInformation>(() => new ExecutableTypeInformation());

        private class ExecutableTypeInformation
        {
            public ExecutableTypeInformation()
            {
                // The plain VI reference is an Int32. It is the return type of the native call and
                // the VI input of the converter call.
                VIReferenceValriTor = SolvaNia.Int32;

                ManagedVIRefValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(IPanelExecutable), null);

                TargetValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(LocalNativeRuntimeExecutionTarget), null);

                // The method is found by its name string. If
                // GetPanelExecutableOfVIReferenceForDiagram is renamed or removed, GetMethod
                // returns null and the failure appears only when this holder is first built.
                GetExecutableMethodValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(LocalNativeRuntimeExecutionTarget).GetMethod("GetPanelExecutableOfVIReferenceForDiagram"), TargetValriTor);

                // This derived signature, not GetExecutableMethodValriTor itself, is what
                // GenerateConvertToManagedReference passes to MethodCall.CreateWithErrorTerminals.
                MethodSignature = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(GetExecutableMethodValriTor);
            }

            public ValriTor VIReferenceValriTor { get; private set; }
            public ValriTor ManagedVIRefValriTor { get; private set; }
            public ValriTor TargetValriTor { get; private set; }
            public ValriTor GetExecutableMethodValriTor { get; private set; }
            public ValriTor MethodSignature { get; private set; }
        }

        #endregion

        public static ValriTor VIReferenceType
        {
            get
            {
                return _executableInformation.Value.VIReferenceValriTor;
            }
        }

        /// <summary>
        /// This type is used for the converter's output and also for the executable input of the
        /// proxy factory call in NativeStaticControlReferenceNode, so the two ends must stay the
        /// same type.
        /// </summary>
        public static ValriTor ManagedVIReferenceType
        {
            get 
            {
                return _executableInformation.Value.ManagedVIRefValriTor;
            }
        }

        private static ValriTor LocalNativeRuntimeExecutionTargetType
        {
            get
            {
                return _executableInformation.Value.TargetValriTor;
            }
        }

        private static ValriTor GetPanelExecutableOfVIMethodSignatureType
        {
            get
            {
                return _executableInformation.Value.MethodSignature;
            }
        }

        /// <summary>
        /// Generates a this VI reference (ControlRef) managed (RunTObject)
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="errorInTerminal"></param>
        /// <param name="managedVIReferenceOutTerminal"></param>
        /// <param name="errorOutTerminal"></param>
        public static void GenerateGetThisVIManagedReference(Diagram diagram, Terminal errorInTerminal, out Terminal managedVIReferenceOutTerminal, out Terminal errorOutTerminal)
        {
            Terminal viReferenceTerminal, noUsedErrorInTerminal, noUsedErrorOutTerminal;

            // The first call's error in and error out are returned here only so they can be
            // chained below; the caller never sees them.
            GenerateGetThisReference(diagram, out viReferenceTerminal, out noUsedErrorInTerminal, out noUsedErrorOutTerminal);

            Terminal viConvertReferenceTerminal, viConvertOutErrorTerminal;

            // The fourth out argument receives the converter's error in terminal, and the
            // converter's error out becomes the caller's errorOutTerminal.
            GenerateConvertToManagedReference(diagram, out viConvertReferenceTerminal, out managedVIReferenceOutTerminal, out viConvertOutErrorTerminal, out errorOutTerminal);

            Wire.Create(diagram, viReferenceTerminal, viConvertReferenceTerminal);
            // This builds a single error chain: native call error out, then converter error in,
            // then converter error out handed back to the caller.
            Wire.Create(diagram, noUsedErrorOutTerminal, viConvertOutErrorTerminal);

            // When errorInTerminal is null, as in CreateAndHookUpMethodCall, the first call's
            // error in stays unwired.
            if (errorInTerminal != null)
            {
                Wire.Create(diagram, errorInTerminal, noUsedErrorInTerminal);
            }
        }


        /// <summary>
        /// Gets this vi reference using the MethodCall
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="viReferenceTerminal"></param>
        /// <param name="errorInTerminal"></param>
        /// <param name="errorOutTerminal"></param>
        private static void GenerateGetThisReference(Diagram diagram, out Terminal viReferenceTerminal, out Terminal errorInTerminal, out Terminal errorOutTerminal)
        {
            // The native call is described with only a return type and no parameters, so its only
            // data terminal is "return".
            ValriTor type = new NativeMethodTypeBuilder("NCGGetCurrentVI", "LabVIEW")
            {
                ReturnType = VIReferenceType
            }.CreateType();

            MethodCall methodCall = MethodCall.CreateWithErrorTerminals(diagram, type, CompilableDefinitionName.Empty);

            // Terminals are looked up by name here, unlike the converter below, which takes them
            // by position.
            viReferenceTerminal = methodCall.GetTerminal("return");
            errorOutTerminal = methodCall.GetTerminal("#eo");
            errorInTerminal = methodCall.GetTerminal("#ei");
        }

        private static void GenerateConvertToManagedReference(Diagram diagram, out Terminal viReferenceTerminal, out Terminal managedVIReferenceTerminal, out Terminal errorInTerminal, out Terminal errorOutTerminal)
        {
            MethodCall methodCall = MethodCall.CreateWithErrorTerminals(diagram, LocalNativeRuntimeExecutionTargetType, GetPanelExecutableOfVIMethodSignatureType);

            // The positions are taken as fixed: 0 and 1 are the target in and out, 2 and 3 are
            // error in and out, 4 is the VI reference input, and 5 is the managed output. Nothing
            // checks this order.
            Terminal runtimeExecutionTargetInTerminal = methodCall.Terminals.ElementAt(0);
            Terminal runtimeExecutionTargetOutTerminal = methodCall.Terminals.ElementAt(1);
            errorInTerminal = methodCall.Terminals.ElementAt(2);
            errorOutTerminal = methodCall.Terminals.ElementAt(3);
            viReferenceTerminal = methodCall.Terminals.ElementAt(4);
            managedVIReferenceTerminal = methodCall.Terminals.ElementAt(5);

            // Every terminal is given an explicit type and direction rather than keeping what the
            // signature produced.
            runtimeExecutionTargetInTerminal.DataType = LocalNativeRuntimeExecutionTargetType;
            runtimeExecutionTargetInTerminal.Direction = Direction.Input;

            runtimeExecutionTargetOutTerminal.DataType = LocalNativeRuntimeExecutionTargetType;
            runtimeExecutionTargetOutTerminal.Direction = Direction.Output;

            errorInTerminal.DataType = SolvaNia.Error;
            errorInTerminal.Direction = Direction.Input;

            errorOutTerminal.DataType = SolvaNia.Error;
            errorOutTerminal.Direction = Direction.Output;

            viReferenceTerminal.DataType = VIReferenceType;
            viReferenceTerminal.Direction = Direction.Input;

            // The output is typed as ManagedVIReferenceType, not the Int32 VI reference. It is
            // then wired into a terminal declared with the managed type.
            managedVIReferenceTerminal.DataType = ManagedVIReferenceType;
            managedVIReferenceTerminal.Direction = Direction.Output;
        }
    }
}
