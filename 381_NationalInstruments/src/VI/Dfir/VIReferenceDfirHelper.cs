/*
 * Generates DFIR that gets the current VI's reference and turns it into a managed IPanelExecutable
 * reference. GenerateGetThisVIManagedReference builds two method calls. The first is a
 * parameterless native NCGGetCurrentVI call returning an Int32 reference. The second is a call to
 * GetPanelExecutableOfVIReferenceForDiagram on LocalNativeRuntimeExecutionTarget. The reference
 * and the error chain are wired from the first call to the second. The type descriptors come from
 * reflection, are built once on first use, and are shared through the static properties.
 */
#region NationalInstruments.VI.Dfir
using System;
using System.Linq;

using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.Runtime;
using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Helper methods for DFIR associated with VI reference values.
    /// </summary>
    static public class VIReferenceDfirHelper
    {
        /// <summary>
        /// Lazy defers the reflection until a property is first read; with the default Lazy mode,
        /// concurrent first reads still build a single instance.
        /// </summary>
        static Lazy<ExecutableTypeInformation> _executableInformation = new Lazy<ExecutableTypeInformation>(() => new ExecutableTypeInformation());
        private class ExecutableTypeInformation
        {
            public ExecutableTypeInformation()
            {
                // A VI reference is carried as Int32, and this same type is the return type of the
                // native call in GenerateGetThisReference.
                this.VIReferenceValriTor = PFTypes.Int32;
                // The managed reference type is derived by reflection from IPanelExecutable, and
                // it types the conversion's output terminal.
                this.ManagedVIRefValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(IPanelExecutable));
                this.TargetValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(LocalNativeRuntimeExecutionTarget));
                // The method's type is built against TargetValriTor so the call is resolved on
                // LocalNativeRuntimeExecutionTarget, and renaming that method breaks the lookup
                // here.
                this.GetExecutableMethodValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(LocalNativeRuntimeExecutionTarget).GetMethod(nameof(LocalNativeRuntimeExecutionTarget.GetPanelExecutableOfVIReferenceForDiagram)), this.TargetValriTor);
                // The node type is built from this decorated signature, not from
                // GetExecutableMethodValriTor directly.
                this.MethodSignature = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(this.GetExecutableMethodValriTor);
            }
            /// <summary>
            /// Each setter is private and assigned only in the constructor, so the values stay
            /// fixed once the Lazy has run.
            /// </summary>
            public ValriTor VIReferenceValriTor { get; private set; }
            public ValriTor ManagedVIRefValriTor { get; private set; }
            public ValriTor TargetValriTor { get; private set; }
            public ValriTor GetExecutableMethodValriTor { get; private set; }
            public ValriTor MethodSignature { get; private set; }
        }

        /// <summary>
        /// Gets the VI reference <see cref="ValriTor"/>.
        /// </summary>
        public static ValriTor VIReferenceType => _executableInformation.Value.VIReferenceValriTor;

        /// <summary>
        /// Gets the managed VI reference <see cref="ValriTor"/>.
        /// </summary>
        public static ValriTor ManagedVIReferenceType => _executableInformation.Value.ManagedVIRefValriTor;

        private static ValriTor LocalNativeRuntimeExecutionTargetType => _executableInformation.Value.TargetValriTor;

        private static ValriTor GetPanelExecutableOfVIMethodSignatureType => _executableInformation.Value.MethodSignature;

        /// <summary>
        /// Generates a method call to GetThisVIReference converted to managed IPanel.
        /// </summary>
        /// <param name="diagram">The diagram to write the node in.</param>
        /// <param name="errorInTerminal">The input error terminal or null to not wire one in.</param>
        /// <param name="managedVIReferenceOutTerminal">The output managed VI reference terminal.</param>
        /// <param name="errorOutTerminal">The output error terminal.</param>
        public static void GenerateGetThisVIManagedReference(Diagram diagram, Terminal errorInTerminal, out Terminal managedVIReferenceOutTerminal, out Terminal errorOutTerminal)
        {
            // The chain runs as follows: the caller's error goes into the native call; the native
            // error out goes into the conversion's error in; the native return goes into the
            // conversion's VI reference input. The caller receives the conversion's managed
            // reference and error out.
            Terminal viReferenceTerminal;
            Terminal errorPassthroughTerminal;
            Terminal getReferenceErrorOut;
            GenerateGetThisReference(diagram, out viReferenceTerminal, out errorPassthroughTerminal, out getReferenceErrorOut);

            Terminal InputTerminal;
            Terminal passthroughError;
            GenerateConvertToManagedReference(diagram, out InputTerminal, out managedVIReferenceOutTerminal, out passthroughError, out errorOutTerminal);

            Wire.Create(diagram, viReferenceTerminal, InputTerminal);
            Wire.Create(diagram, getReferenceErrorOut, passthroughError);
            // When errorInTerminal is null, the native call's error input stays unwired and the
            // error chain starts at that call.
            if (errorInTerminal != null)
            {
                Wire.Create(diagram, errorInTerminal, errorPassthroughTerminal);
            }
        }

        private static void GenerateGetThisReference(Diagram diagram, out Terminal viReferenceTerminal, out Terminal errorInTerminal, out Terminal errorOutTerminal)
        {
            // The native call takes no parameters and is restricted to a single thread, and its
            // return is typed as VIReferenceType.
            ValriTor nativeMethodValriTor = new NativeMethodTypeBuilder("LabVIEW", "NCGGetCurrentVI", CallingConvention.Cdecl)
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.SingleThreaded,
                ReturnType = VIReferenceType,
            }.CreateNativeMethodType();

            MethodCall methodCall = MethodCall.CreateWithErrorTerminals(diagram, nativeMethodValriTor, ExtendedQualifiedName.Empty);

            // The three terminals are taken from the method call by fixed names: "return" becomes
            // viReferenceTerminal, "#eo" becomes errorOutTerminal, and "#ei" becomes
            // errorInTerminal.
            viReferenceTerminal = methodCall.GetTerminalByName("return");
            errorOutTerminal = methodCall.GetTerminalByName("#eo");
            errorInTerminal = methodCall.GetTerminalByName("#ei");
        }

        private static void GenerateConvertToManagedReference(Diagram diagram, out Terminal viReferenceTerminal, out Terminal managedVIReferenceTerminal, out Terminal errorInTerminal,
                                                              out Terminal errorOutTerminal)
        {
            // The call is created from the target type and the decorated signature, and its
            // terminals are then retyped by position below.
            MethodCall convertMethodCall = MethodCall.CreateWithErrorTerminals(diagram, LocalNativeRuntimeExecutionTargetType, GetPanelExecutableOfVIMethodSignatureType);

            // The indices assume this terminal order: 0/1 are target in/out, 2/3 are error in/out,
            // 4 is the VI reference in and 5 is the managed reference out. Reordering the
            // terminals would mistype them.
            convertMethodCall.Terminals.ElementAt(0).DataType = LocalNativeRuntimeExecutionTargetType;
            convertMethodCall.Terminals.ElementAt(0).Direction = Direction.Input;
            convertMethodCall.Terminals.ElementAt(1).DataType = LocalNativeRuntimeExecutionTargetType;
            convertMethodCall.Terminals.ElementAt(1).Direction = Direction.Output;
            convertMethodCall.Terminals.ElementAt(2).DataType = PFTypes.Error;
            convertMethodCall.Terminals.ElementAt(2).Direction = Direction.Input;
            convertMethodCall.Terminals.ElementAt(3).DataType = PFTypes.Error;
            convertMethodCall.Terminals.ElementAt(3).Direction = Direction.Output;
            convertMethodCall.Terminals.ElementAt(4).DataType = VIReferenceType;
            convertMethodCall.Terminals.ElementAt(4).Direction = Direction.Input;
            // The output is the managed reference, returned to callers as such.
            convertMethodCall.Terminals.ElementAt(5).DataType = ManagedVIReferenceType; // reference out
            convertMethodCall.Terminals.ElementAt(5).Direction = Direction.Output;

            // Only terminals 2 through 5 are handed back, so the target pair at indices 0 and 1 is
            // not wired by this helper.
            errorInTerminal = convertMethodCall.Terminals.ElementAt(2);
            errorOutTerminal = convertMethodCall.Terminals.ElementAt(3);
            viReferenceTerminal = convertMethodCall.Terminals.ElementAt(4);
            managedVIReferenceTerminal = convertMethodCall.Terminals.ElementAt(5);
        }
    }
}
#endregion
