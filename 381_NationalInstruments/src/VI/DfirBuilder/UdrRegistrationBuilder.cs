using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// Class responsible for building calls to UDR registration methods in the target diagram
    /// </summary>
    static class UdrRegistrationBuilder
    {
        /// <summary>
        /// The parameter order here must match the signature of NCGUdrRegisterClass in the LabVIEW
        /// runtime library. The terminals are looked up by name later, so a parameter that is
        /// renamed or added must also be wired below.
        /// </summary>
        private static ValriTor CreateNgUDRegisterClassNativeMethodType()
        {
            NativeMethodTypeBuilder methodBuilder = UdrFunction.CreateNativeMethodTypeBuilder(LocalizationHelpers.NotLocalized("LabVIEW"), "NCGUdrRegisterClass", false);
            methodBuilder.AddParameter(PFTypes.Int32, "refnumKind");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "udrNamespace");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "udrClass");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "udrParentClass");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "library");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "openFunction");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "openWithContextFunction");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "closeFunction");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "flattenFunction");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "unflattenFunction");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "flattenDuplicateFunction");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "eventRegistrationFunction");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "eventRegistrationCompleteFunction");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "eventFreeFunction");
            methodBuilder.AddParameter(NativeMethodParameterType.CString, "nameToCompiledNameFunction");
            methodBuilder.AddParameter(PFTypes.Int32, "cleanupMode");
            methodBuilder.AddParameter(PFTypes.Boolean, "caseSensitive");
            methodBuilder.AddParameter(PFTypes.Boolean, "scopeToProject");
            return methodBuilder.CreateNativeMethodType();
        }
        /// <summary>
        /// Script method "NCGUdrRegisterClass" for <paramref name="udrClass"/> 
        /// If <paramref name="udrClass"/> has a parent defined for runtime engine, call NCGUdrRegisterClass for parent as well
        /// </summary>
        /// <param name="diagram">Dfir diagram where to build call to NCGUdrRegisterClass method</param>
        /// <param name="udrClass">Udr class that is object of registration</param>
        public static void ScriptRegisterClassMethodCall(Diagram diagram, UdrClass udrClass)
        {
            // Top-level entry point. Passing no follower node means this call has no ordering
            // constraint, and only its ancestors get order connections.
            ScriptRegisterClassMethodCallBeforeNode(diagram, udrClass, null);
        }

        /// <summary>
        /// Build call of NCGUdrRegisterClass method
        /// </summary>
        /// <param name="diagram">Target diagram</param>
        /// <param name="udr">UDR to register</param>
        /// <param name="node">Optional node for defining execution order</param>
        private static void ScriptRegisterClassMethodCallBeforeNode(Diagram diagram, UdrClass udr, Node node)
        {
            // The native registration information supplies the library name, the handler function
            // names and the options wired into parameters 5 to 18.
            var udrInfo = udr.NativeRegistrationInformation;

            // The error terminals are created so the call can sit in the error chain.
            // UpdateTerminals must run before terminals are looked up by name.
            var callNode = MethodCall.CreateWithErrorTerminals(diagram, _methodType, NativeMethodType.GetExtendedQualifiedName(_methodType));
            callNode.UpdateTerminals();

            var parent = UdrRegistrationService.RuntimeEngineParentClass(udr);
            // A class without a runtime engine parent passes an empty string as udrParentClass.
            // Only the last segment of the parent's qualified name is sent, the same as for the
            // class and its namespace.
            var parentName = parent?.Name.Last ?? string.Empty;

            //Wire error input
            var errorConstant = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
            // A default error constant feeds the error input, so the call always starts with no
            // incoming error.
            WiringHelpers.WireTogether(errorConstant.OutputTerminal, callNode.ErrorInputTerminal, SourceModelIdSource.NoSourceModelId);
            
            // Create constants with UDR info
            
            // Create an terminal for the first parameter
            var refnumKindConstant = Constant.Create(diagram, udr.RefnumKind, PFTypes.Int32);
            // Int32 and Boolean parameters are looked up by their bare name. CString parameters
            // are looked up with an " in" suffix, which matches the terminal names the builder
            // gives to input strings.
            WiringHelpers.WireTogether(refnumKindConstant.OutputTerminal, callNode.GetTerminalByName("refnumKind"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the second parameter
            var udrNamespaceConstant = Constant.Create(diagram, udr.NamespaceName.Last, PFTypes.String);
            // Only the last segment of the namespace name is passed.
            WiringHelpers.WireTogether(udrNamespaceConstant.OutputTerminal, callNode.GetTerminalByName("udrNamespace in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the third parameter
            var udrClassConstant = Constant.Create(diagram, udr.Name.Last, PFTypes.String);
            WiringHelpers.WireTogether(udrClassConstant.OutputTerminal, callNode.GetTerminalByName("udrClass in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 4th parameter
            var udrParentClassConstant = Constant.Create(diagram, parentName, PFTypes.String);
            WiringHelpers.WireTogether(udrParentClassConstant.OutputTerminal, callNode.GetTerminalByName("udrParentClass in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 5th parameter
            var DLLNameConstant = Constant.Create(diagram, udrInfo.LibraryName, PFTypes.String);
            WiringHelpers.WireTogether(DLLNameConstant.OutputTerminal, callNode.GetTerminalByName("library in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 6th parameter
            var openFunctionConstant = Constant.Create(diagram, udrInfo.OpenFunction, PFTypes.String);
            WiringHelpers.WireTogether(openFunctionConstant.OutputTerminal, callNode.GetTerminalByName("openFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 7th parameter
            var openWithContextFunctionConstant = Constant.Create(diagram, udrInfo.OpenWithContextFunction, PFTypes.String);
            WiringHelpers.WireTogether(openWithContextFunctionConstant.OutputTerminal, callNode.GetTerminalByName("openWithContextFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 8th parameter
            var closeFunctionConstant = Constant.Create(diagram, udrInfo.CloseFunction, PFTypes.String);
            WiringHelpers.WireTogether(closeFunctionConstant.OutputTerminal, callNode.GetTerminalByName("closeFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 9th parameter
            var flattenFunctionConstant = Constant.Create(diagram, udrInfo.FlattenFunction, PFTypes.String);
            WiringHelpers.WireTogether(flattenFunctionConstant.OutputTerminal, callNode.GetTerminalByName("flattenFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 10th parameter
            var unflattenFunctionConstant = Constant.Create(diagram, udrInfo.UnflattenFunction, PFTypes.String);
            WiringHelpers.WireTogether(unflattenFunctionConstant.OutputTerminal, callNode.GetTerminalByName("unflattenFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 11th parameter
            var flattenDuplicateFunctionConstant = Constant.Create(diagram, udrInfo.FlattenDuplicateFunction, PFTypes.String);
            WiringHelpers.WireTogether(flattenDuplicateFunctionConstant.OutputTerminal, callNode.GetTerminalByName("flattenDuplicateFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 12th parameter
            var eventRegisterFunctionConstant = Constant.Create(diagram, udrInfo.EventRegisterFunction, PFTypes.String);
            WiringHelpers.WireTogether(eventRegisterFunctionConstant.OutputTerminal, callNode.GetTerminalByName("eventRegistrationFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 13th parameter
            var eventRegisterCompleteFunctionConstant = Constant.Create(diagram, udrInfo.EventRegisterCompleteFunction, PFTypes.String);
            WiringHelpers.WireTogether(eventRegisterCompleteFunctionConstant.OutputTerminal, callNode.GetTerminalByName("eventRegistrationCompleteFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 14th parameter
            var eventUnregisterFunction = Constant.Create(diagram, udrInfo.EventUnregisterFunction, PFTypes.String);
            WiringHelpers.WireTogether(eventUnregisterFunction.OutputTerminal, callNode.GetTerminalByName("eventFreeFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 15th parameter
            var nameToCompiledNameFunctionConstant = Constant.Create(diagram, udrInfo.NameToCompiledNameFunction, PFTypes.String);
            WiringHelpers.WireTogether(nameToCompiledNameFunctionConstant.OutputTerminal, callNode.GetTerminalByName("nameToCompiledNameFunction in"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 16th parameter
            var cleanupModeConstant = Constant.Create(diagram, udrInfo.CleanupMode, PFTypes.Int32);
            WiringHelpers.WireTogether(cleanupModeConstant.OutputTerminal, callNode.GetTerminalByName("cleanupMode"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 17th parameter
            var caseSensitiveConstant = Constant.Create(diagram, udrInfo.CaseSensitive, PFTypes.Boolean);
            WiringHelpers.WireTogether(caseSensitiveConstant.OutputTerminal, callNode.GetTerminalByName("caseSensitive"), SourceModelIdSource.NoSourceModelId);

            // Create an terminal for the 18th parameter
            var scopeToProject = Constant.Create(diagram, udrInfo.ScopeToProject, PFTypes.Boolean);
            WiringHelpers.WireTogether(scopeToProject.OutputTerminal, callNode.GetTerminalByName("scopeToProject"), SourceModelIdSource.NoSourceModelId);

            if (node != null)
            {
                // The order connection makes this call finish before node runs. On the top-level
                // call node is null and no ordering is added.
                Node.CreateOrderConnection(callNode, node);
            }

            // Parents are registered recursively. Each parent call is scripted with an order
            // connection to its child's call, so the root ancestor runs first and a class is
            // registered only after the parent named in its udrParentClass argument.
            if (parent != null)
            {
                // The cast assumes the runtime engine parent is always defined by a UdrClass. Any
                // other definition throws InvalidCastException here.
                UdrClass parentUdr = (UdrClass)parent.ReferenceDefinition;
                // The parent's definition is read under its own model read lock while its
                // registration info is scripted. The lock is released when the recursive call
                // returns.
                using (parentUdr.AcquireModelReadLock())
                {
                    ScriptRegisterClassMethodCallBeforeNode(diagram, parentUdr, callNode);
                }
            }
        }

        /// <summary>
        /// The native method type is built once per process and shared by every registration call.
        /// </summary>
        static readonly ValriTor _methodType = CreateNgUDRegisterClassNativeMethodType();
    }
}
