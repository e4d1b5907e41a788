using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Valid ids for the Out member of a member of the ModuleInstanceType 
    /// objects in the spec-file embedded in firmware images.
    /// </summary>
    /// <threadsafety static="true"/>
    public enum RxeOutPropertyId
    {
        /// <summary>
        /// Value corresponding to the Flags member, 
        /// <see cref="ModuleInstanceType.Out.Flags"/> property
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags", Justification = "TODO")]
        Flags,

        /// <summary>
        /// Value corresponding to the Mode member, 
        /// <see cref="ModuleInstanceType.Out.Mode"/> property
        /// </summary>
        Mode,

        /// <summary>
        /// Value corresponding to the Speed member, 
        /// <see cref="ModuleInstanceType.Out.Speed"/> property
        /// </summary>
        Speed,

        /// <summary>
        /// Value corresponding to the ActualSpeed member, 
        /// <see cref="ModuleInstanceType.Out.ActualSpeed"/> property
        /// </summary>
        ActualSpeed,

        /// <summary>
        /// Value corresponding to the TachCount member, 
        /// <see cref="ModuleInstanceType.Out.TachCount"/> property
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tach", Justification = "TODO")]
		TachCount,

        /// <summary>
        /// Value corresponding to the TachLimit member, 
        /// <see cref="ModuleInstanceType.Out.TachLimit"/> property
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tach", Justification = "TODO")]
        TachLimit,

        /// <summary>
        /// Value corresponding to the RunState member, 
        /// <see cref="ModuleInstanceType.Out.RunState"/> property
        /// </summary>
        RunState,

        /// <summary>
        /// Value corresponding to the TurnRatio member, 
        /// <see cref="ModuleInstanceType.Out.TurnRatio"/> property
        /// </summary>
        TurnRatio,

        /// <summary>
        /// Value corresponding to the RegMode member, 
        /// <see cref="ModuleInstanceType.Out.RegMode"/> property
        /// </summary>
        RegMode,

        /// <summary>
        /// Value corresponding to the OverLoad member, 
        /// <see cref="ModuleInstanceType.Out.OverLoad"/> property
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OverLoad", Justification = "TODO")]
        OverLoad,

        /// <summary>
        /// Value corresponding to the RegPValue member, 
        /// <see cref="ModuleInstanceType.Out.RegPValue"/> property
        /// </summary>
        RegPValue,

        /// <summary>
        /// Value corresponding to the RegIValue member, 
        /// <see cref="ModuleInstanceType.Out.RegIValue"/> property
        /// </summary>
        RegIValue,

        /// <summary>
        /// Value corresponding to the RegDValue member, 
        /// <see cref="ModuleInstanceType.Out.RegDValue"/> property
        /// </summary>
        RegDValue,

        /// <summary>
        /// Value corresponding to the BlockTachCount member, 
        /// <see cref="ModuleInstanceType.Out.BlockTachCount"/> property
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tach", Justification = "TODO")]
        BlockTachCount,

        /// <summary>
        /// Value corresponding to the RotationCount member, 
        /// <see cref="ModuleInstanceType.Out.RotationCount"/> property
        /// </summary>
        RotationCount,
    }
}
