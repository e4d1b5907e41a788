using System;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Valid ids for the In member of a member of the ModuleInstanceType 
    /// objects in the spec-file embedded in firmware images.
    /// </summary>
    /// <threadsafety static="true"/>
    public enum RxeInPropertyId
    {
        /// <summary>
        /// Value corresponding to the Type member, 
        /// <see cref="ModuleInstanceType.In.Type"/> property
        /// </summary>
        Type,

        /// <summary>
        /// Value corresponding to the Mode member, 
        /// <see cref="ModuleInstanceType.In.Mode"/> property
        /// </summary>
        Mode,

        /// <summary>
        /// Value corresponding to the RawValue member, 
        /// <see cref="ModuleInstanceType.In.RawValue"/> property
        /// </summary>
        RawValue,

        /// <summary>
        /// Value corresponding to the NormalizedValue member, 
        /// <see cref="ModuleInstanceType.In.NormalizedValue"/> property
        /// </summary>
        NormalizedValue,

        /// <summary>
        /// Value corresponding to the ScaledValue member, 
        /// <see cref="ModuleInstanceType.In.ScaledValue"/> property
        /// </summary>
        ScaledValue,

        /// <summary>
        /// Value corresponding to the InvalidData member, 
        /// <see cref="ModuleInstanceType.In.InvalidData"/> property
        /// </summary>
        InvalidData,
    }
}
