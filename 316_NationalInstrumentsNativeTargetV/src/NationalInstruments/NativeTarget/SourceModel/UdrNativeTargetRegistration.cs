/*
 * Registers UDR classes and their events with an execution helper and with the native object
 * manager, and passes resource operations on to that manager. The factory creates the service for
 * targets bound to either of its two keywords. RegisterUdrClass first hands the class to the
 * helper. It then walks the class's runtime ancestry in reverse, registering each entry with the
 * name of the entry before it as its parent, followed by each of that entry's events. A native
 * library that fails to load raises TypeInitializationException, which is caught per entry so the
 * walk goes on.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.NativeTarget.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IUdrTargetRegistration))]
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    [BindsToKeyword("RemoteExecutionTarget")]
    internal sealed class UdrNativeTargetRegistrationFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // The two [Import] properties of the service are filled by composition, not by this
            // class.
            return this.Host.CreateInstance<UdrNativeTargetRegistration>();
        }
    }

    internal sealed class UdrNativeTargetRegistration : EnvoyService, IUdrTargetRegistration
    {
        [Import] public IJsonTypeSerialization NativeTypeSerializer { get; set; }

        [Import] public UdrNativeExecutionHelper NativeExecutionHelper { get; set; }

        public void RegisterUdrClass(UdrClass udrClass)
        {
            // This call is outside any try block, so its exceptions reach the caller before any
            // native registration happens.
            NativeExecutionHelper.RegisterUdr(udrClass);

            // The first entry registered gets an empty parent name: for a reversed sequence A, B,
            // C, A gets "", B gets A's last name segment and C gets B's.
            var parentClassName = string.Empty;
            foreach (var classInAncestry in UdrRegistrationService.GetRuntimeAncestors(udrClass).Reverse())
            {
                RegisterClassWithRuntime(classInAncestry, parentClassName);
                parentClassName = classInAncestry.Name.Last;
            }
        }

        public void UnregisterUdrClass(UdrClass udrClass)
        {
            NativeExecutionHelper.UnregisterUdr(udrClass);
        }

        /// <summary>
        /// Hands a UDR resource's add, remove or rename (351's IUdrTargetRegistration, which this older class did not
        /// implement) to the native object manager; as in the registration, a failed native library load is swallowed.
        /// </summary>
        public void CommitResourceOperation(UdrResourceOperation operation)
        {
            try
            {
                NativeCompilerLibrary.Instance.CommitObjectManagerUdrResourceOperation((int)operation.OperationType, operation.Name,
                    operation.OldName, operation.CompiledName, operation.UdrClass, operation.UdrNamespace);
            }
            catch (System.TypeInitializationException)
            {
                // this happens when Native Target fails to load
            }
        }

        private void RegisterClassWithRuntime(UdrClass udrClass, string parentClassName)
        {
            // A load failure anywhere in this block stops registration of this class and of its
            // remaining events, but RegisterUdrClass still moves on to the next ancestor.
            try
            {
                var registrationInformation = udrClass.NativeRegistrationInformation;

                // Uses the last segment of the qualified name as the class name, and casts
                // RefnumKind and CleanupMode to the native library's enum types.
                NativeCompilerLibrary.Instance.RegisterObjectManagerUdrClass(
                    (RefnumKind)udrClass.RefnumKind,
                    udrClass.UdrNamespace,
                    udrClass.Name.Last,
                    parentClassName,
                    registrationInformation.LibraryName,
                    registrationInformation.OpenFunction,
                    registrationInformation.OpenWithContextFunction,
                    registrationInformation.CloseFunction,
                    registrationInformation.FlattenFunction,
                    registrationInformation.UnflattenFunction,
                    registrationInformation.FlattenDuplicateFunction,
                    registrationInformation.EventRegisterFunction,
                    registrationInformation.EventRegisterCompleteFunction,
                    registrationInformation.EventUnregisterFunction,
                    registrationInformation.NameToCompiledNameFunction,
                    (RefnumCleanupMode)registrationInformation.CleanupMode,
                    registrationInformation.CaseSensitive,
                    registrationInformation.ScopeToProject);

                foreach (var udrEvent in udrClass.Events)
                {
                    // A fresh builder is made for each event from the class's data type, so fields
                    // of one event never carry over into the next.
                    var dataBuilder = EventDataTypes.DefaultDynamicEventDataBuilder(udrClass.GetDataTypeFromCacheOrCreate());

                    // The flag list begins with five EventCommonAttributes entries; the parameter
                    // entries added below follow in the same order as the fields defined on the
                    // builder.
                    var paramDirections = new List<EventParameterFlag>();
                    paramDirections.Add(EventParameterFlag.EventCommonAttributes);
                    paramDirections.Add(EventParameterFlag.EventCommonAttributes);
                    paramDirections.Add(EventParameterFlag.EventCommonAttributes);
                    paramDirections.Add(EventParameterFlag.EventCommonAttributes);
                    paramDirections.Add(EventParameterFlag.EventCommonAttributes);
                    foreach (var param in udrEvent.Parameters)
                    {
                        // A parameter with an unset type gets neither a field nor a flag, which
                        // keeps the two lists in step.
                        if (!param.DataType.IsUnset())
                        {
                            dataBuilder.DefineField(param.DataType, param.UdrIdentifier);
                            // Both node flags give Default, only the register node gives
                            // RegisterEventOnly, only the data node gives EventCommonAttributes
                            // and neither gives Ignore; every entry also carries Supplied.
                            var paramFlag =
                                param.IncludeInRegisterNode && param.IncludeInDataNode ? EventParameterFlag.Default :
                                param.IncludeInRegisterNode ? EventParameterFlag.RegisterEventOnly :
                                param.IncludeInDataNode ? EventParameterFlag.EventCommonAttributes :
                                EventParameterFlag.Ignore;
                            paramDirections.Add(paramFlag | EventParameterFlag.Supplied);
                        }
                    }

                    var dataType = dataBuilder.CreateType();
                    var eventDataType = "[" + NativeTypeSerializer.BasicTypeFromValriTor(dataType, null) + "]";
                    // The flags are sent as their integer values joined by commas with no spaces,
                    // for example "a,b" for two flags whose values are a and b.
                    var paramDirectionsString = string.Join(",", System.Array.ConvertAll(paramDirections.ToArray(), value => (int)value));

                    NativeCompilerLibrary.Instance.RegisterObjectManagerUdrClassEvent(
                        (RefnumKind)udrClass.RefnumKind,
                        udrClass.UdrNamespace,
                        udrClass.Name.Last,
                        (int)udrEvent.ArgumentId,
                        paramDirectionsString,
                        eventDataType);
                }
            }
            catch (System.TypeInitializationException)
            {
                // this happens when Native Target fails to load
                // but NativeVI/UDR still want to try to register classes
            }
        }
    }
}
