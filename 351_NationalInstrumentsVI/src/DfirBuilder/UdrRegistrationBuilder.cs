using System;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// Builds the DFIR for user-defined data type registration.
    /// </summary>
    internal static class UdrRegistrationBuilder
    {
        #region Private Methods

        /// <summary>
        /// Creates the ValriTor for the native UDR class registration method.
        /// </summary>
        /// <returns>The ValriTor.</returns>
        private static ValriTor CreateNgUDRegisterClassNativeMethodType()
        {
            // Parameter order below defines the native prototype and must match
            // NCGUdrRegisterClass on the native side.
            var methodType = SourceModel.UdrFunction.CreateNativeMethodTypeBuilder(LocalizationHelpers.NotLocalized("LabVIEW"), "NCGUdrRegisterClass", false);

            // Note: This information is replicated in LabVIEW so that DFIR2FP is capable of creating
            // this prototype using the same information.
            //
            // There are some 'magic' constants in this definition that are not exposed in the body of the NativeMethodType.  These can be viewed in the LabVIEW.
            // Type Cluster Controls AND the xml at labview\resource\._CodeGenerator_ObjectNames\UDR\NG_UDRegisterClass
            // Most critically:
            // The first paramater is a magic number that is passed by value instead of reference.  This defines what type of refernce number this is
            // The last two parameters are a boolean, but marshalled as an int.  This is an interop requirement of the underlying implementation.

            methodType.AddParameter(PFTypes.Int32, "refnumKind");
            // String parameters are wired below by their name plus " in", while the Int32 and
            // Boolean ones use the bare name. Renaming a parameter means updating those lookups
            // too.
            methodType.AddParameter(NativeMethodParameterType.CString, "udrNamespace");
            methodType.AddParameter(NativeMethodParameterType.CString, "udrClass");
            methodType.AddParameter(NativeMethodParameterType.CString, "udrParentClass");
            methodType.AddParameter(NativeMethodParameterType.CString, "library");
            methodType.AddParameter(NativeMethodParameterType.CString, "openFunction");
            methodType.AddParameter(NativeMethodParameterType.CString, "openWithContextFunction");
            methodType.AddParameter(NativeMethodParameterType.CString, "closeFunction");
            methodType.AddParameter(NativeMethodParameterType.CString, "flattenFunction");
            methodType.AddParameter(NativeMethodParameterType.CString, "unflattenFunction");
            methodType.AddParameter(NativeMethodParameterType.CString, "flattenDuplicateFunction");
            methodType.AddParameter(NativeMethodParameterType.CString, "eventRegistrationFunction");
            methodType.AddParameter(NativeMethodParameterType.CString, "eventRegistrationCompleteFunction");
            methodType.AddParameter(NativeMethodParameterType.CString, "eventFreeFunction");
            methodType.AddParameter(NativeMethodParameterType.CString, "nameToCompiledNameFunction");

            methodType.AddParameter(PFTypes.Int32, "cleanupMode");
            methodType.AddParameter(PFTypes.Boolean, "caseSensitive");
            methodType.AddParameter(PFTypes.Boolean, "scopeToProject");

            return methodType.CreateNativeMethodType();

        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Scripts UDR registration method calls into the diagram
        /// </summary>
        /// <param name="diagram">The diagram to script the UDR registration method calls on to.</param>
        /// <param name="udrClass">The udr class that we are currently building registration code for.</param>
        public static void ScriptRegisterClassMethodCall(Diagram diagram, UdrClass udrClass)
        {
            // Include all ancestor registrations for the parent class
            string parentClassName = string.Empty;
            // If there are no runtime ancestors this stays null and nothing is scripted.
            NationalInstruments.Dfir.MethodCall method = null;

            // Reversing gives root-first order, so every class is registered after its parent. For
            // a chain returned as C, B, A, the calls register A with parent "", then B with "A",
            // then C with "B".
            foreach (UdrClass ancestor in UdrRegistrationService.GetRuntimeAncestors(udrClass).Reverse())
            {
                var nextMethod = ScriptRegisterClassMethodCallCore(diagram, ancestor, parentClassName);
                if (method != null)
                {
                    // The calls share no data wires, so only this order connection makes each
                    // registration run after the previous one.
                    Node.CreateOrderConnection(method, nextMethod);
                }
                // Only the last segment of the name is passed as the next class's parent.
                parentClassName = ancestor.Name.Last;
                method = nextMethod;
            }
        }

        /// <summary>
        /// Scripts UDR registration method calls into the diagram
        /// </summary>
        /// <param name="diagram">The diagram to script the UDR registration method calls on to.</param>
        /// <param name="udr">The udr class that we are currently building registration code for.</param>
        /// <param name="parentClassName">The name of the parent class.</param>
        private static NationalInstruments.Dfir.MethodCall ScriptRegisterClassMethodCallCore(Diagram diagram, UdrClass udr, string parentClassName)
        {
            // The read lock is held while all model properties are read, so one call's values come
            // from a single model state.
            using (udr.AcquireModelReadLock())
            {
                var nativeRegistrationInfo = udr.NativeRegistrationInformation;

                var method = MethodCall.CreateWithErrorTerminals(diagram, _methodType, _methodType.GetExtendedQualifiedName().CreateCompilableDefinitionName());
                // Terminals must exist before the GetTerminalByName lookups below.
                method.UpdateTerminals();

                // Build a default wire for error in
                var defaultError = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
                // The default error value wired in means each registration starts with no incoming
                // error.
                WiringHelpers.WireTogether(defaultError.OutputTerminal, method.ErrorInTerminal, SourceModelIdSource.Diagram);

                // Assign the terminals with configuration information.
                WiringHelpers.WireTogether(Constant.Create(diagram, udr.RefnumKind, PFTypes.Int32).OutputTerminal, method.GetTerminalByName("refnumKind"), SourceModelIdSource.Diagram);

                WiringHelpers.WireTogether(Constant.Create(diagram, udr.UdrNamespace, PFTypes.String).OutputTerminal, method.GetTerminalByName("udrNamespace in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, udr.Name.Last, PFTypes.String).OutputTerminal, method.GetTerminalByName("udrClass in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, parentClassName, PFTypes.String).OutputTerminal, method.GetTerminalByName("udrParentClass in"), SourceModelIdSource.Diagram);

                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.LibraryName, PFTypes.String).OutputTerminal, method.GetTerminalByName("library in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.OpenFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("openFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.OpenWithContextFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("openWithContextFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.CloseFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("closeFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.FlattenFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("flattenFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.UnflattenFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("unflattenFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.FlattenDuplicateFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("flattenDuplicateFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.EventRegisterFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("eventRegistrationFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.EventRegisterCompleteFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("eventRegistrationCompleteFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.EventUnregisterFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("eventFreeFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.NameToCompiledNameFunction, PFTypes.String).OutputTerminal, method.GetTerminalByName("nameToCompiledNameFunction in"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.CleanupMode, PFTypes.Int32).OutputTerminal, method.GetTerminalByName("cleanupMode"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.CaseSensitive, PFTypes.Boolean).OutputTerminal, method.GetTerminalByName("caseSensitive"), SourceModelIdSource.Diagram);
                WiringHelpers.WireTogether(Constant.Create(diagram, nativeRegistrationInfo.ScopeToProject, PFTypes.Boolean).OutputTerminal, method.GetTerminalByName("scopeToProject"), SourceModelIdSource.Diagram);

                return method;
            }
        }

        #endregion

        #region MethodTypes

        /// <summary>
        /// The method type is built once, when the type is initialized, and every scripted call
        /// shares it.
        /// </summary>
        private static readonly ValriTor _methodType = CreateNgUDRegisterClassNativeMethodType();

        #endregion
    }
}
