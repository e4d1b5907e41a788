using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Runtime.InteropServices;
using System.Linq;
using System;
using Diag = System.Diagnostics;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Helper methods used to make method call to the native 
    /// DataComms interface DLL
    /// </summary>
    static class DataCommsMethodCallHelper
    {
        #region Variables
        // Name of Native DLL that contains the methods used to make DataComms calls
        private const string DataCommsDllPath = "datacommsLVInterface.dll";

        // Name of the native Init and Dispose functions called by the native DLL
        static private readonly string DataCommsInitFunction = "ni_datacomms_Init";
        /// <summary>
        /// These two names are the reserve and unreserve callbacks for every call built with
        /// callInitAndDispose set. Init below also calls the first one directly, so renaming either
        /// one changes all of these uses.
        /// </summary>
        static private readonly string DataCommsDisposeFunction = "ni_datacomms_Dispose";

        // Method Name of the native set property methods
        private static readonly string EndpointSetInt32PropertyMethodName = "ni_datacomms_EndpointSetInt32";
        private static readonly string EndpointSetBooleanPropertyMethodName = "ni_datacomms_EndpointSetBoolean";
        private static readonly string EndpointSetStringPropertyMethodName = "ni_datacomms_EndpointSetString";
        #endregion

        #region Native Method Call To DataComms Dll
        /// <summary>
        /// Helper method that allocates and initializes the native call represented by the 
        /// NationalInstruments.DataTypes.NativeMethodTypeBuilder type.
        /// </summary>
        /// <param name="functionName">The native function being called.</param>
        /// <param name="callInitAndDispose">True if the native method being called requires
        /// the reserve and unreserve calls to the Labview execution system. False otherwise.</param>        
        /// <returns>A type builder allocated for the specific function.</returns>
        static private NativeMethodTypeBuilder AllocateNativeMethodCallToDataCommsDll(string functionName, bool callInitAndDispose)
        {
            // Cdecl must match how the DLL exports each function. ThreadingRestriction DontCare
            // lets the runtime run the call on any thread instead of tying it to a particular one.
            var nativeMethodBuilder = new NativeMethodTypeBuilder(
                                DataCommsDllPath,
                                functionName,
                                CallingConvention.Cdecl)
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.Any
            };

            // When callInitAndDispose is true, the runtime calls ni_datacomms_Init when it
            // reserves this call and ni_datacomms_Dispose when it unreserves it. When it is false,
            // no callbacks are registered, so nothing initialises or releases the native library
            // on this call's behalf.
            if (callInitAndDispose)
            {
                nativeMethodBuilder.ReserveCallbackMethodName = DataCommsInitFunction;
                nativeMethodBuilder.UnreserveCallbackMethodName = DataCommsDisposeFunction;
            }
            return nativeMethodBuilder;
        }
        #endregion

        #region Configuration Rpcs
        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_DefineConfiguration for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_DefineConfiguration</returns>
        static public MethodCall DefineConfigurationMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing true registers ni_datacomms_Init and ni_datacomms_Dispose as reserve and
            // unreserve callbacks around this call.
            return DefineConfigurationMethodCall(diagram, out nativeMethod, true);
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_DefineConfiguration initialization 
        /// or disposal to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_DefineConfiguration</returns>
        static public MethodCall DefineConfigurationMethodCallForInitDispose(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing false leaves the call without reserve and unreserve callbacks.
            return DefineConfigurationMethodCall(diagram, out nativeMethod, false);
        }

        private static NationalInstruments.Dfir.MethodCall DefineConfigurationMethodCall(Diagram diagram, out ValriTor nativeMethod, bool callInitAndDispose)
        {
            // Create the native method call to ni_datacomms_DefineConfiguration
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_DefineConfiguration", callInitAndDispose);
            // Every native entry point built in this class is declared to return an Int32.
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            // configSessionOut is a pointer, so the new configuration session comes back through
            // the output side of this terminal. It is the same UIntPtr type that the other
            // configuration calls take by value as configSession.
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr.MakePointer(), "configSessionOut");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            // The overload array passed in has exactly one entry, so 0 is the only valid index. It
            // is set before UpdateTerminals so that the terminals are laid out for that resolved
            // signature. The same sequence closes every builder in this class.
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_RequestProperty for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_RequestProperty</returns>
        static public MethodCall RequestPropertyMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing true registers the reserve and unreserve callbacks around this call.
            return RequestPropertyMethodCall(diagram, out nativeMethod, true);
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_RequestProperty initialization or 
        /// disposal to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_RequestProperty</returns>
        static public MethodCall RequestPropertyMethodCallForInitDispose(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing false leaves the call without reserve and unreserve callbacks.
            return RequestPropertyMethodCall(diagram, out nativeMethod, false);
        }

        private static NationalInstruments.Dfir.MethodCall RequestPropertyMethodCall(Diagram diagram, out ValriTor nativeMethod, bool callInitAndDispose)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_RequestProperty", callInitAndDispose);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            // Parameters are added in the native function's argument order.
            // CreateTunnelForMethodCallTerminal picks terminals by this position, so reordering
            // the AddParameter calls shifts every index that callers pass in.
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "configSession");
            nativeMethodBuilder.AddParameter(PFTypes.String, "propertyName");
            // AdaptToTypePointerToHandle takes its type from whatever is wired to it. This lets
            // one definition serve any property value type.
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "value");
            // usage is declared Int32, so the value wired to it must be a 32-bit integer.
            nativeMethodBuilder.AddParameter(PFTypes.Int32, "usage");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_DeleteConfiguration initialization 
        /// or disposal to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_DeleteConfiguration</returns>
        static public MethodCall DeleteConfigurationMethodCallForInitDispose(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing false leaves the call without reserve and unreserve callbacks.
            return DeleteConfigurationMethodCall(diagram, out nativeMethod, false);
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_DeleteConfiguration for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_DeleteConfiguration</returns>
        static public MethodCall DeleteConfigurationMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing true registers the reserve and unreserve callbacks around this call.
            return DeleteConfigurationMethodCall(diagram, out nativeMethod, true);
        }

        private static NationalInstruments.Dfir.MethodCall DeleteConfigurationMethodCall(Diagram diagram, out ValriTor nativeMethod, bool callInitAndDispose)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_DeleteConfig", callInitAndDispose);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "configSession");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling DataComms.CreateEndpoint for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call DataComms.CreateEndpoint</returns>
        static public MethodCall CreateEndpointMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            return CreateEndpointMethodCall(diagram, out nativeMethod, true);
        }

        private static NationalInstruments.Dfir.MethodCall CreateEndpointMethodCall(Diagram diagram, out ValriTor nativeMethod, bool callInitAndDispose)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_CreateEndpoint", callInitAndDispose);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "configSession");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "access");
            // epSession is a pointer, so the created endpoint session comes back through its
            // output side. Only an execution variant of this call is defined, and it always
            // registers the callbacks.
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr.MakePointer(), "epSession");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_DeleteEndpoint for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_DeleteEndpoint</returns>
        static public MethodCall DeleteEndpointMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            return DeleteEndpointMethodCall(diagram, out nativeMethod, true);
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_DeleteEndpoint to the provided diagram
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_DeleteEndpoint</returns>
        static public MethodCall DeleteEndpointMethodCall(Diagram diagram, out ValriTor nativeMethod, bool callInitAndDispose)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_DeleteEndpoint", callInitAndDispose);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            // The endpoint session is passed by value; the call takes no other inputs.
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "epSession");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_LinkEndpointByRefnumAndUrl for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_LinkEndpointByRefnumAndUrl</returns>
        static public MethodCall LinkEndpointByRefnumAndUrlMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing true registers the reserve and unreserve callbacks around this call.
            return LinkEndpointByRefnumAndUrlMethodCall(diagram, out nativeMethod, true);
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_LinkEndpointByRefnumAndUrl
        /// initialization or disposal to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_LinkEndpointByRefnumAndUrl</returns>
        static public MethodCall LinkEndpointByRefnumAndUrlMethodCallForInitAndDispose(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing false leaves the call without reserve and unreserve callbacks.
            return LinkEndpointByRefnumAndUrlMethodCall(diagram, out nativeMethod, false);
        }

        private static NationalInstruments.Dfir.MethodCall LinkEndpointByRefnumAndUrlMethodCall(Diagram diagram, out ValriTor nativeMethod, bool callInitAndDispose)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_LinkEndpointByRefnumAndUrl", callInitAndDispose);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.StringHandle, "uri");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "scope");
            // occ is declared as a pointer to Int32, so the wired value is passed by address. The
            // same declaration is used by every call here that also takes a blocking parameter.
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");
            // chSessionOut receives a UIntPtr session through the output side of this terminal.
            // UnlinkEndpointByChannelRefnum takes a UIntPtr channelSession by value.
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr.MakePointer(), "chSessionOut");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_LinkEndpointByUrlAndRefnum for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_LinkEndpointByUrlAndRefnum</returns>
        static public MethodCall LinkEndpointByUrlAndRefnumMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            return LinkEndpointByUrlAndRefnumMethodCall(diagram, out nativeMethod, true);
        }

        private static NationalInstruments.Dfir.MethodCall LinkEndpointByUrlAndRefnumMethodCall(Diagram diagram, out ValriTor nativeMethod, bool callInitAndDispose)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_LinkEndpointByUrlAndRefnum", callInitAndDispose);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            // This takes the same arguments as LinkEndpointByRefnumAndUrl, but with uri first and
            // the endpoint session second. Terminal indices 0 and 1 are therefore swapped relative
            // to that call.
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.StringHandle, "uri");
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "scope");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr.MakePointer(), "chSessionOut");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();

            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_LinkEndpointByRefnums for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_LinkEndpointByRefnums</returns>
        static public MethodCall LinkEndpointByRefnumsForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            // This builder passes true unconditionally, so this call always registers the init and
            // dispose callbacks.
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_LinkEndpointByRefnums", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "otherEndpointSession");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "scope");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr.MakePointer(), "chSessionOut");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_LinkEndpointByUrls for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_LinkEndpointByUrls</returns>
        static public MethodCall LinkEndpointByUrlsForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            // This builder passes true unconditionally. Both ends are given as string handles, so
            // no session is needed as input.
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_LinkEndpointByUrls", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.StringHandle, "uri");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.StringHandle, "otherUri");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "scope");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr.MakePointer(), "chSessionOut");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        #endregion

        #region Configure Endpoint Rpcs
        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_PublishEndpoint for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_PublishEndpoint</returns>
        static public MethodCall PublishEndpointMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            return PublishEndpointMethodCall(diagram, out nativeMethod, true);
        }

        private static NationalInstruments.Dfir.MethodCall PublishEndpointMethodCall(Diagram diagram, out ValriTor nativeMethod, bool callInitAndDispose)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_PublishEndpoint", callInitAndDispose);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.StringHandle, "name");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "scope");
            // In the execution variant, allowRemoteWrites is declared Boolean.
            nativeMethodBuilder.AddParameter(PFTypes.Boolean, "allowRemoteWrites");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_PublishEndpoint for initialization
        /// or disposal to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_PublishEndpoint</returns>
        static public MethodCall PublishEndpointMethodCallForInitDispose(Diagram diagram, out ValriTor nativeMethod)
        {
            // This builder does not go through PublishEndpointMethodCall. It declares
            // allowRemoteWrites as UInt8 rather than Boolean and registers no reserve callbacks.
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_PublishEndpoint", false);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.StringHandle, "name");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "scope");
            // Because allowRemoteWrites is declared UInt8 here, the terminal wired to it must
            // carry an 8-bit unsigned value.
            nativeMethodBuilder.AddParameter(PFTypes.UInt8, "allowRemoteWrites");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_UnpublishEndpoint for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_UnpublishEndpoint</returns>
        static public MethodCall UnPublishEndpointMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_UnpublishEndpoint", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.StringHandle, "name");
            // This takes the same session, name and scope as PublishEndpoint, without
            // allowRemoteWrites.
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "scope");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_UnlinkEndpointByChannelRefnum for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_UnlinkEndpointByChannelRefnum</returns>
        static public MethodCall UnlinkEndpointByChannelRefnumMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_UnlinkEndpointByChannelRefnum", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            // The channel session is passed by value. It has the UIntPtr type that the link calls
            // return through chSessionOut.
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "channelSession");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_WaitForState for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_WaitForState</returns>
        static public MethodCall WaitForStateMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_WaitForState", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "state");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            // state is the requested value passed in. stateOut returns a state through its UInt16
            // pointer.
            nativeMethodBuilder.AddParameter(PFTypes.UInt16.MakePointer(), "stateOut");
            // blocking comes after stateOut here. In the link and stream calls, blocking directly
            // follows occ.
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_SetEndpointState for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_SetEndpointState</returns>
        static public MethodCall SetEndpointStateMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing true registers the reserve and unreserve callbacks around this call.
            return SetEndpointStateMethodCall(diagram, out nativeMethod, true);
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_SetEndpointState for initialization
        /// or disposal to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_SetEndpointState</returns>
        static public MethodCall SetEndpointStateMethodCallForInitDispose(Diagram diagram, out ValriTor nativeMethod)
        {
            // Passing false leaves the call without reserve and unreserve callbacks.
            return SetEndpointStateMethodCall(diagram, out nativeMethod, false);
        }

        private static NationalInstruments.Dfir.MethodCall SetEndpointStateMethodCall(Diagram diagram, out ValriTor nativeMethod, bool callInitAndDispose)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_SetEndpointState", callInitAndDispose);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            // state is passed by value as UInt16, the same width that WaitForState uses for its
            // state and stateOut.
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "state");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_EndpointSetBoolean/Int32/String for execution 
        /// for the specified case to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="setPropertyCase">The particular prop type being set</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_Endpoint{Bool|Int32|String}</returns>
        static public MethodCall EndpointSetPropertyMethodCallForExecution(Diagram diagram, EndpointSetPropertyCase setPropertyCase, out ValriTor nativeMethod)
        {
            var methodName = string.Empty;

            // Establish the native dll call being made
            switch (setPropertyCase)
            {
                case EndpointSetPropertyCase.SetInt32:
                    methodName = EndpointSetInt32PropertyMethodName;
                    break;
                case EndpointSetPropertyCase.SetBoolean:
                    methodName = EndpointSetBooleanPropertyMethodName;
                    break;
                case EndpointSetPropertyCase.SetString:
                    methodName = EndpointSetStringPropertyMethodName;
                    break;
            }

            // All three property cases share this signature. Only the exported function name
            // chosen above differs, and the value parameter adapts to the wired type.
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll(methodName, true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.StringHandle, "propertyName");
            // The value parameter adapts to the wired type, so an Int32, a Boolean or a String can
            // be passed here, matching the function selected by setPropertyCase.
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "value");
            // propertyUsage is declared UInt16, unlike the Int32 usage parameter of
            // RequestProperty. The wired value must match this width.
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "propertyUsage");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }
        #endregion

        #region Static Tag Rpcs
        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_Init 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_Init.</returns>
        static public MethodCall Init(Diagram diagram, out ValriTor nativeMethod)
        {
            // This is built with false, so no reserve or unreserve callbacks wrap it. The node
            // calls ni_datacomms_Init directly, takes no parameters and has only the Int32 result.
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll(DataCommsInitFunction, false);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_CreateStaticTagEndpoint 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_CreateStaticTagEndpoint.</returns>
        static public MethodCall CreateStaticTagEndpointForInitDispose(Diagram diagram, out ValriTor nativeMethod)
        {
            // No reserve callbacks are registered. The node is meant for init or dispose paths, as
            // its name says. The new endpoint session comes back through epSession.
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_CreateStaticTagEndpoint", false);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "configSession");
            // The name is declared as PFTypes.String here, not as a StringHandle like the names in
            // PublishEndpoint and UnpublishEndpoint.
            nativeMethodBuilder.AddParameter(PFTypes.String, "name");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "access");
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr.MakePointer(), "epSession");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_DeleteStaticTagEndpoint to the 
        /// provided diagram for either initialization or disposal.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_DeleteStaticTagEndpoint.</returns>
        static public MethodCall DeleteStaticTagEndpointForInitDispose(Diagram diagram, out ValriTor nativeMethod)
        {
            // The static tag endpoint is identified by name alone, so no session is wired in.
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_DeleteStaticTagEndpoint", false);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.String, "name");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_RegisterStaticTag 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_RegisterStaticTag.</returns>
        static public MethodCall RegisterStaticTagMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_RegisterStaticTag", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.String, "name");
            // refObj is passed as a handle by value, not as the pointer-to-handle used for data
            // and value parameters elsewhere in this class.
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "refObj");
            // sessionOut is a pointer, so the registered session comes back through the output
            // side of this terminal.
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr.MakePointer(), "sessionOut");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }
        #endregion

        #region Read + Write element Rpcs
        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_ReadWithTimestampElementAndObtainState 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_ReadWithTimestampElementAndObtainState.</returns>
        static internal MethodCall ReadWithTimestampEndpointMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_ReadWithTimestampElementAndObtainState", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            // data and timestamp both adapt to their wired types and are passed as pointers to
            // handles. Both are written by the native call.
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "timestamp");
            // The endpoint state comes back through this UInt16 pointer, in the same way as in the
            // other ...AndObtainState calls.
            nativeMethodBuilder.AddParameter(PFTypes.UInt16.MakePointer(), "state");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_ReadElementAndObtainState 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_ReadElementAndObtainState.</returns>
        static public MethodCall ReadEndpointMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_ReadElementAndObtainState", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            // This is the same as the timestamped read without the timestamp parameter. state is
            // index 2 here, not 3.
            nativeMethodBuilder.AddParameter(PFTypes.UInt16.MakePointer(), "state");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_WriteWithTimestampElementAndObtainState 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_WriteWithTimestampElementAndObtainState.</returns>
        static internal MethodCall WriteWithTimestampEndpointMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_WriteWithTimestampElementAndObtainState", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            // generateTimestamp sits between data and timestamp, so timestamp is parameter index 3
            // here. In the read variant it is index 2.
            nativeMethodBuilder.AddParameter(PFTypes.Boolean, "generateTimestamp");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "timestamp");
            // state is a UInt16 pointer, so the resulting state comes back through the output side
            // of this terminal.
            nativeMethodBuilder.AddParameter(PFTypes.UInt16.MakePointer(), "state");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_WriteElementAndObtainState 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_WriteElementAndObtainState.</returns>
        static public MethodCall WriteEndpointMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_WriteElementAndObtainState", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            nativeMethodBuilder.AddParameter(PFTypes.UInt16.MakePointer(), "state");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }
        #endregion

        #region RegisterTagRefnum
        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_RegisterTagRefnum for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_RegisterTagRefnum</returns>
        static public MethodCall RegisterTagRefnum(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_RegisterTagRefnum", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            // This has the same refObj and sessionOut parameters as RegisterStaticTag, but with no
            // name.
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "refObj");
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr.MakePointer(), "sessionOut");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }
        #endregion

        #region Stream Rpcs
        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_StreamEndpointFlush for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_StreamEndpointFlush</returns>
        static public MethodCall StreamFlushMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_StreamEndpointFlush", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            // waitCondition is declared UInt16. It is the only input besides the session before
            // occ and blocking.
            nativeMethodBuilder.AddParameter(PFTypes.UInt16, "waitCondition");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_StreamEndpointReadMultiple for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_StreamEndpointReadMultiple</returns>
        static public MethodCall StreamReadMultipleMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_StreamEndpointReadMultiple", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            // count is passed by value as Int32. Only ReadMultiple takes it; WriteMultiple has no
            // count parameter.
            nativeMethodBuilder.AddParameter(PFTypes.Int32, "count");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_StreamEndpointReadSingle for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_StreamEndpointReadSingle</returns>
        static public MethodCall StreamReadSingleMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_StreamEndpointReadSingle", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_StreamEndpointWriteMultiple for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_StreamEndpointWriteMultiple</returns>
        static public MethodCall StreamWriteMultipleMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_StreamEndpointWriteMultiple", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            // occ and blocking are at indices 2 and 3, the same positions as in the single-element
            // write and in the blocking read and write calls.
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_StreamEndpointWriteSingle for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_StreamEndpointWriteSingle</returns>
        static public MethodCall StreamWriteSingleMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_StreamEndpointWriteSingle", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }
        #endregion

        #region Read + Write blocking Rpcs
        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_ReadBlocking for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_ReadBlocking</returns>
        static public MethodCall ReadEndpointBlockingMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_ReadBlocking", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        /// <summary>
        /// Adds a native call to the DataCommsLVInterface dll specifing 
        /// it is calling ni_datacomms_WriteBlocking for execution 
        /// to the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram to insert the new Method Call into.</param>
        /// <param name="nativeMethod">The native method specifed by the Method Call</param>
        /// <returns>A method call definition to call ni_datacomms_WriteBlocking</returns>
        static public MethodCall WriteEndpointBlockingMethodCallForExecution(Diagram diagram, out ValriTor nativeMethod)
        {
            var nativeMethodBuilder = AllocateNativeMethodCallToDataCommsDll("ni_datacomms_WriteBlocking", true);
            nativeMethodBuilder.ReturnType = PFTypes.Int32;
            nativeMethodBuilder.AddParameter(PFTypes.UIntPtr, "endpointSession");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "data");
            nativeMethodBuilder.AddParameter(PFTypes.Int32.MakePointer(), "occ");
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "blocking");

            // Add Native Method Call to diagram
            nativeMethod = nativeMethodBuilder.CreateNativeMethodType();
            var methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeMethod);
            methodCall.UpdateTerminals();
            return methodCall;
        }
        #endregion

        #region Miscellaneous Native Call Helpers

        /// <summary>
        /// Create a tunnel for the input of a tunnel.
        /// </summary>
        /// <param name="loop">The loop to create the tunnel in.</param>
        /// <param name="direction">The direction of the tunnel.</param>
        /// <param name="type">The type of the tunnel.</param>
        /// <param name="nativeMethod">The native method this tunnel will be attached to.</param>
        /// <param name="methodCall">The method call that will be attached to the tunnel.</param>
        /// <param name="methodCallTerminalIndex">The index of the terminal on the method call that will be attached to this tunnel.</param>
        /// <returns>The outer terminal created.</returns>
        public static Terminal CreateTunnelForMethodCallTerminal(NationalInstruments.Dfir.Loop loop, NationalInstruments.Dfir.Direction direction, NationalInstruments.DataTypes.ValriTor type, NationalInstruments.DataTypes.ValriTor nativeMethod, NationalInstruments.Dfir.MethodCall methodCall, int methodCallTerminalIndex)
        {
            // Create a tunnel to wire between the outer and inner method calls.
            var tunnel = loop.CreateTunnel(direction, NationalInstruments.Dfir.TunnelMode.LastValue, type, type);

            // An Input tunnel feeds the call: its inner terminal drives the input side (First) of
            // the chosen parameter terminal. An Output tunnel is the reverse: the parameter's
            // output side (Second) drives the inner terminal. Values written back through pointer
            // parameters, such as sessionOut or chSessionOut, leave the loop through an Output
            // tunnel.
            switch (direction)
            {
                // methodCallTerminalIndex is a position in nativeMethod.GetParameters(), which
                // follows the order of the AddParameter calls in the builder. For
                // LinkEndpointByRefnumAndUrl, index 1 is uri and index 5 is chSessionOut. An index
                // at or past the parameter count makes ElementAt throw
                // ArgumentOutOfRangeException.
                case Direction.Input:
                    // Wire the inner method call into the outer method call.
                    WiringHelpers.WireTogether(tunnel.GetInnerTerminal(), methodCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(methodCallTerminalIndex)).First);
                    break;

                // The source and sink are swapped relative to the Input case. The method call's
                // output side is wired to the tunnel, not the tunnel to the call.
                case Direction.Output:
                    // Wire the inner method call into the outer method call.
                    WiringHelpers.WireTogether(methodCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(methodCallTerminalIndex)).Second, tunnel.GetInnerTerminal());
                    break;

                default:
                    // The tunnel has already been added to the loop when this throws, and nothing
                    // here removes it.
                    throw new System.ArgumentException("Direction must be either Input or Output", nameof(direction));
            }
            // The inner side of the tunnel is already wired to the method call, so only this outer
            // terminal is left for the caller to connect. With TunnelMode.LastValue, an Output
            // tunnel passes out only the value from the final iteration.
            return tunnel.GetOuterTerminal();
        }
        #endregion
    }
}
