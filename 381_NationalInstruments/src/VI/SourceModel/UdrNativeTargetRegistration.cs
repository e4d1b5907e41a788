using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System;
using System.Collections.Generic;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Controls.Design;

namespace NationalInstruments.VI.SourceModel
{
    // Don't need local refnums to not been erased for RTDP/LVRT to support UDRs
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    [BindsToKeyword("RemoteExecutionTarget")]
    [ExportEnvoyServiceFactory(typeof(IUdrTargetRegistration))]
    internal sealed class UdrNativeTargetRegistrationFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Bound only to the in-process native desktop and remote execution targets, so other
        /// targets do not receive this registration service.
        /// </summary>
        protected override EnvoyService CreateService() => Host.CreateInstance<UdrNativeTargetRegistration>();
    }

    internal sealed class UdrNativeTargetRegistration : EnvoyService, IUdrTargetRegistration
    {
        [Import]
        public IJsonTypeSerialization NativeTypeSerializer { get; set; }

        [Import]
        public UdrNativeExecutionHelper NativeExecutionHelper { get; set; }

        public void RegisterUdrClass(UdrClass udrClass)
        {
            // Also do common registration.
            NativeExecutionHelper.RegisterUdr(udrClass);
            // Common registration runs first, then the class and its events are registered with
            // the native runtime.
            RegisterClassWithRuntime(udrClass);
        }

        public void UnregisterUdrClass(UdrClass udrClass) => NativeExecutionHelper.UnregisterUdr(udrClass);

        // Even though the DisplayRefnumCall will be null for scripted UDRs, it isn't safe to CreateTypeWithGuid
        // at this point.  The UDR might not know its Guid yet; if it was dropped in a vi new order OnAssociatedToFile
        // would never have completed and the  associated guid would not be set.
        private void RegisterClassWithRuntime(UdrClass udrClass)
        {
            try
            {
                var parentDefinition = UdrRegistrationService.RuntimeEngineParentClass(udrClass);
                string parentClass = string.Empty;

                if (parentDefinition != null)
            {
                    var parentUdrClass = (UdrClass)parentDefinition.ReferenceDefinition;
                // The parent class is registered before the child, which passes the parent's last
                // name segment. This recursion repeats the process for every ancestor up the
                // chain.
                RegisterUdrClass(parentUdrClass);
                    parentClass = parentDefinition.Name.Last;
            }

                // Now register the type's open/close/flatten/unflatten methods, which are associated with the defining
                // class, not with this type which just has a DisplayRefnumCall embedded in it.
                var udrClassRegInfo = udrClass.NativeRegistrationInformation;
           
                NativeCompilerLibrary.Instance.RegisterObjectManagerUdrClass(
                    (RefnumKind)udrClass.RefnumKind,
                    udrClass.NamespaceName.Last,
                    udrClass.Name.Last,
                    parentClass,
                    udrClassRegInfo.LibraryName,
                    udrClassRegInfo.OpenFunction,
                    udrClassRegInfo.OpenWithContextFunction,
                    udrClassRegInfo.CloseFunction,
                    udrClassRegInfo.FlattenFunction,
                    udrClassRegInfo.UnflattenFunction,
                    udrClassRegInfo.FlattenDuplicateFunction,
                    udrClassRegInfo.EventRegisterFunction,
                    udrClassRegInfo.EventRegisterCompleteFunction,
                    udrClassRegInfo.EventUnregisterFunction,
                    udrClassRegInfo.NameToCompiledNameFunction,
                    (RefnumCleanupMode)udrClassRegInfo.CleanupMode,
                    udrClassRegInfo.CaseSensitive,
                    udrClassRegInfo.ScopeToProject);

                foreach (UdrEvent udrEvent in udrClass.Events)
                {
                    var eventDataBuilder = EventDataTypes.DefaultDynamicEventDataBuilder(udrClass.GetDataTypeFromCacheOrCreate());
                    // Five leading data-node flags are placed ahead of the per-parameter flags, so
                    // each parameter's flag sits at its field position plus five.
                    List<EventParameterFlag> flagsList = new List<EventParameterFlag>() { EventParameterFlag.IncludeInDataNode, EventParameterFlag.IncludeInDataNode, EventParameterFlag.IncludeInDataNode, EventParameterFlag.IncludeInDataNode, EventParameterFlag.IncludeInDataNode };
                    foreach (var parameter in udrEvent.Parameters)
                    {
                        // Parameters with an unset type are skipped for both the field and the
                        // flag, which keeps the field list and the flag list aligned.
                        if (parameter.DataType.IsUnset()) {
                            continue; // This matches old behaviors
                        }

                        eventDataBuilder.DefineField(parameter.DataType, parameter.UdrIdentifier);
                        // When both inclusions are set, the raw value 34 is used rather than an or
                        // of the two named flags.
                        EventParameterFlag flags = (parameter.IncludeInRegisterNode && parameter.IncludeInDataNode) ? (EventParameterFlag)34 :
                            (parameter.IncludeInRegisterNode) ? EventParameterFlag.IncludeInRegisterNode :
                            (parameter.IncludeInDataNode) ? EventParameterFlag.IncludeInDataNode : EventParameterFlag.None;
                        flagsList.Add(flags | EventParameterFlag.ParameterIsUserDefinedRefnum);

                    }
                    var dataType = eventDataBuilder.CreateType();
                    var basicTypeString = "[" + NativeTypeSerializer.BasicTypeFromValriTor(dataType) + "]";
                    // The flags are sent as comma-separated integers, for example "…,34" for a
                    // parameter included in both nodes.
                    var flagsString = String.Join(",", Array.ConvertAll(flagsList.ToArray(), value => (int)value));
                    NativeCompilerLibrary.Instance.RegisterObjectManagerUdrClassEvent((RefnumKind)udrClass.RefnumKind, udrClass.NamespaceName.Last, udrClass.Name.Last, (int)udrEvent.ArgumentId, flagsString, basicTypeString);
                }
            }
            catch (TypeInitializationException)
            {
                // Something is wrong with the compilation system, so the registration will fail.
                // The TypeInitialization exception masks the real exception we should be looking at.
            }
        }
    }
}
