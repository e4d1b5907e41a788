/*
 * Provides a configurable test double for the IDaqTask interface's AO, DI and DO channel property
 * calls, where each call is forwarded to a public delegate property that a test can assign. Each
 * interface method is implemented explicitly and pairs with a delegate property of the same name.
 * Get methods first set their out value to the type's default and then let the delegate, when
 * present, overwrite it. Set and Reset methods only pass their arguments on. When a delegate is
 * left null the call does nothing and a Get yields the default, and since the delegates are the
 * only state, calls may come in any order.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    partial class DaqTask : NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {
        /// <summary>
        /// Hook for reading AOGain. It is null until a test assigns it, so by default the interface
        /// call returns 0.0. Because the interface method below is implemented explicitly, this
        /// property and that method can share a name without a clash.
        /// </summary>
        public GetAOGainDelegate GetAOGain{ get; set;}

         /// <summary>
         /// This method can be reached only through an IDaqTask reference. Code holding a DaqTask
         /// directly sees the GetAOGain property instead.
         /// </summary>
         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAOGain ( string channel , out double data )
         {
            // Assigning the out parameter first meets C#'s rule that an out argument is definitely
            // assigned on every path, including the one where no delegate is set. If a delegate
            // runs, its own assignment replaces this 0.0.
            data = default(double);
            // The channel string is passed through unchanged, including null or empty, so any
            // check on it is up to the delegate. If several handlers are combined into this
            // delegate, each runs in turn and the caller receives the value from the last one.
            if (GetAOGain != null) GetAOGain.Invoke ( channel, out data );
         }
 /// <summary>
 /// Receives every value written to AOGain through the interface. The double is passed as is, so
 /// NaN or infinity reach the handler with no range check.
 /// </summary>
 public SetAOGainDelegate SetAOGain{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAOGain ( string channel , double data )
         {
            // With no handler assigned the write is dropped silently, so a test that needs to
            // observe it must set SetAOGain before the call.
            if (SetAOGain != null) SetAOGain.Invoke ( channel, data );
         }
 /// <summary>
 /// Hook for resetting AOGain. It takes only the channel, because there is no value to pass.
 /// </summary>
 public ResetAOGainDelegate ResetAOGain{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAOGain ( string channel )
         {
            // This class keeps no property values of its own, so a reset with no handler restores
            // nothing and simply returns.
            if (ResetAOGain != null) ResetAOGain.Invoke ( channel );
         }
 /// <summary>
 /// The value is a plain int that this layer never maps to another type, so callers see 0 whenever
 /// the hook is unset.
 /// </summary>
 public GetAOUseOnlyOnBrdMemDelegate GetAOUseOnlyOnBrdMem{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAOUseOnlyOnBrdMem ( string channel , out int data )
         {
            // 0 is written first, as in the gain getter, so the out value is defined when
            // GetAOUseOnlyOnBrdMem is null.
            data = default(int);
            if (GetAOUseOnlyOnBrdMem != null) GetAOUseOnlyOnBrdMem.Invoke ( channel, out data );
         }
 public SetAOUseOnlyOnBrdMemDelegate SetAOUseOnlyOnBrdMem{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAOUseOnlyOnBrdMem ( string channel , int data )
         {
            // Any int is forwarded, not just 0 or 1. No normalising happens at this layer.
            if (SetAOUseOnlyOnBrdMem != null) SetAOUseOnlyOnBrdMem.Invoke ( channel, data );
         }
 public ResetAOUseOnlyOnBrdMemDelegate ResetAOUseOnlyOnBrdMem{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAOUseOnlyOnBrdMem ( string channel )
         {
            // Returns without effect when ResetAOUseOnlyOnBrdMem is null.
            if (ResetAOUseOnlyOnBrdMem != null) ResetAOUseOnlyOnBrdMem.Invoke ( channel );
         }
 /// <summary>
 /// Hook for reading AODataXferMech, typed by the DataTransferMechanism enum rather than by an int.
 /// </summary>
 public GetAODataXferMechDelegate GetAODataXferMech{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAODataXferMech ( string channel , out DataTransferMechanism data )
         {
            // The default of an enum is the value 0 cast to DataTransferMechanism. That value need
            // not be a named member of the enum, so a read with no handler may give an unnamed
            // value.
            data = default(DataTransferMechanism);
            // Whatever enum value the handler assigns is returned, even a value that is not a
            // defined member, since nothing here validates it.
            if (GetAODataXferMech != null) GetAODataXferMech.Invoke ( channel, out data );
         }
 public SetAODataXferMechDelegate SetAODataXferMech{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAODataXferMech ( string channel , DataTransferMechanism data )
         {
            // Enum values go to the handler unchecked, so a cast integer outside the defined
            // members reaches it unchanged.
            if (SetAODataXferMech != null) SetAODataXferMech.Invoke ( channel, data );
         }
 public ResetAODataXferMechDelegate ResetAODataXferMech{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAODataXferMech ( string channel )
         {
            // Resetting with no handler leaves nothing changed, because no enum value is stored
            // here.
            if (ResetAODataXferMech != null) ResetAODataXferMech.Invoke ( channel );
         }
 public GetAODataXferReqCondDelegate GetAODataXferReqCond{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAODataXferReqCond ( string channel , out OutputDataTransferCondition data )
         {
            // OutputDataTransferCondition falls back to its zero value, just as
            // DataTransferMechanism does above.
            data = default(OutputDataTransferCondition);
            if (GetAODataXferReqCond != null) GetAODataXferReqCond.Invoke ( channel, out data );
         }
 public SetAODataXferReqCondDelegate SetAODataXferReqCond{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAODataXferReqCond ( string channel , OutputDataTransferCondition data )
         {
            // Forwards the channel and the enum value unchanged.
            if (SetAODataXferReqCond != null) SetAODataXferReqCond.Invoke ( channel, data );
         }
 public ResetAODataXferReqCondDelegate ResetAODataXferReqCond{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAODataXferReqCond ( string channel )
         {
            // A silent no-op unless ResetAODataXferReqCond has been assigned.
            if (ResetAODataXferReqCond != null) ResetAODataXferReqCond.Invoke ( channel );
         }
 /// <summary>
 /// Hook for reading AOUsbXferReqSize as a uint.
 /// </summary>
 public GetAOUsbXferReqSizeDelegate GetAOUsbXferReqSize{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAOUsbXferReqSize ( string channel , out uint data )
         {
            // default(uint) is 0. The unsigned type means a handler cannot report a negative size.
            data = default(uint);
            if (GetAOUsbXferReqSize != null) GetAOUsbXferReqSize.Invoke ( channel, out data );
         }
 public SetAOUsbXferReqSizeDelegate SetAOUsbXferReqSize{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAOUsbXferReqSize ( string channel , uint data )
         {
            // A value of 0 is forwarded like any other, so whether zero is acceptable is left to
            // the handler.
            if (SetAOUsbXferReqSize != null) SetAOUsbXferReqSize.Invoke ( channel, data );
         }
 public ResetAOUsbXferReqSizeDelegate ResetAOUsbXferReqSize{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAOUsbXferReqSize ( string channel )
         {
            if (ResetAOUsbXferReqSize != null) ResetAOUsbXferReqSize.Invoke ( channel );
         }
 /// <summary>
 /// Independent of GetAOUsbXferReqSize, so assigning one hook does not configure the other.
 /// </summary>
 public GetAOUsbXferReqCountDelegate GetAOUsbXferReqCount{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAOUsbXferReqCount ( string channel , out uint data )
         {
            // Without a handler the count reads as 0.
            data = default(uint);
            if (GetAOUsbXferReqCount != null) GetAOUsbXferReqCount.Invoke ( channel, out data );
         }
 public SetAOUsbXferReqCountDelegate SetAOUsbXferReqCount{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAOUsbXferReqCount ( string channel , uint data )
         {
            // Forwards the uint count, up to uint.MaxValue, with no bound applied here.
            if (SetAOUsbXferReqCount != null) SetAOUsbXferReqCount.Invoke ( channel, data );
         }
 public ResetAOUsbXferReqCountDelegate ResetAOUsbXferReqCount{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAOUsbXferReqCount ( string channel )
         {
            // Calls the reset handler when one exists and otherwise does nothing.
            if (ResetAOUsbXferReqCount != null) ResetAOUsbXferReqCount.Invoke ( channel );
         }
 public GetAOMemMapEnableDelegate GetAOMemMapEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAOMemMapEnable ( string channel , out int data )
         {
            // With no handler assigned, AOMemMapEnable reads as 0.
            data = default(int);
            if (GetAOMemMapEnable != null) GetAOMemMapEnable.Invoke ( channel, out data );
         }
 public SetAOMemMapEnableDelegate SetAOMemMapEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAOMemMapEnable ( string channel , int data )
         {
            // The int goes to the handler exactly as given.
            if (SetAOMemMapEnable != null) SetAOMemMapEnable.Invoke ( channel, data );
         }
 public ResetAOMemMapEnableDelegate ResetAOMemMapEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAOMemMapEnable ( string channel )
         {
            // No effect unless ResetAOMemMapEnable is set.
            if (ResetAOMemMapEnable != null) ResetAOMemMapEnable.Invoke ( channel );
         }
 /// <summary>
 /// Hook for reading AODevScalingCoeff, which returns a double array through the out parameter.
 /// </summary>
 public GetAODevScalingCoeffDelegate GetAODevScalingCoeff{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAODevScalingCoeff ( string channel , out double [ ] data )
         {
            // For an array the default is null, not an empty array. A caller reading the
            // coefficients with no handler gets null and must allow for that before indexing or
            // taking Length.
            data = default(double [ ]);
            // The array reference the handler assigns is handed back as is. This method does not
            // copy, resize or inspect it, so an empty or null array from the handler reaches the
            // caller unchanged.
            if (GetAODevScalingCoeff != null) GetAODevScalingCoeff.Invoke ( channel, out data );
         }
 /// <summary>
 /// Hook for reading AOEnhancedImageRejectionEnable as an int.
 /// </summary>
 public GetAOEnhancedImageRejectionEnableDelegate GetAOEnhancedImageRejectionEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAOEnhancedImageRejectionEnable ( string channel , out int data )
         {
            // Reads as 0 when no handler is assigned.
            data = default(int);
            if (GetAOEnhancedImageRejectionEnable != null) GetAOEnhancedImageRejectionEnable.Invoke ( channel, out data );
         }
 public SetAOEnhancedImageRejectionEnableDelegate SetAOEnhancedImageRejectionEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAOEnhancedImageRejectionEnable ( string channel , int data )
         {
            // Forwards any int value unchanged.
            if (SetAOEnhancedImageRejectionEnable != null) SetAOEnhancedImageRejectionEnable.Invoke ( channel, data );
         }
 public ResetAOEnhancedImageRejectionEnableDelegate ResetAOEnhancedImageRejectionEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAOEnhancedImageRejectionEnable ( string channel )
         {
            // Returns without effect when no reset handler exists.
            if (ResetAOEnhancedImageRejectionEnable != null) ResetAOEnhancedImageRejectionEnable.Invoke ( channel );
         }
 /// <summary>
 /// The same get, set and reset pattern repeats here for DI values. AO and DI hooks are separate
 /// properties even where the names differ only by prefix, such as GetAODataXferMech and
 /// GetDIDataXferMech.
 /// </summary>
 public GetDIInvertLinesDelegate GetDIInvertLines{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIInvertLines ( string channel , out int data )
         {
            // Defaults to 0 before the handler, if any, writes its value.
            data = default(int);
            if (GetDIInvertLines != null) GetDIInvertLines.Invoke ( channel, out data );
         }
 public SetDIInvertLinesDelegate SetDIInvertLines{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIInvertLines ( string channel , int data )
         {
            // Forwards the int exactly as given.
            if (SetDIInvertLines != null) SetDIInvertLines.Invoke ( channel, data );
         }
 public ResetDIInvertLinesDelegate ResetDIInvertLines{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIInvertLines ( string channel )
         {
            // No-op unless ResetDIInvertLines is assigned.
            if (ResetDIInvertLines != null) ResetDIInvertLines.Invoke ( channel );
         }
 /// <summary>
 /// Hook for reading DINumLines. Only a getter hook is declared for this value in this class.
 /// </summary>
 public GetDINumLinesDelegate GetDINumLines{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDINumLines ( string channel , out uint data )
         {
            data = default(uint);
            // Without a handler the line count reads as 0.
            if (GetDINumLines != null) GetDINumLines.Invoke ( channel, out data );
         }
 public GetDIDigFltrEnableDelegate GetDIDigFltrEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIDigFltrEnable ( string channel , out int data )
         {
            data = default(int);
            // Reads 0 when the hook is unset.
            if (GetDIDigFltrEnable != null) GetDIDigFltrEnable.Invoke ( channel, out data );
         }
 public SetDIDigFltrEnableDelegate SetDIDigFltrEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIDigFltrEnable ( string channel , int data )
         {
            // Forwards any int, with no check that it is 0 or 1.
            if (SetDIDigFltrEnable != null) SetDIDigFltrEnable.Invoke ( channel, data );
         }
 public ResetDIDigFltrEnableDelegate ResetDIDigFltrEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIDigFltrEnable ( string channel )
         {
            if (ResetDIDigFltrEnable != null) ResetDIDigFltrEnable.Invoke ( channel );
         }
 public GetDIDigFltrMinPulseWidthDelegate GetDIDigFltrMinPulseWidth{ get; set;}

         /// <summary>
         /// Without a handler the pulse width reads as 0.0.
         /// </summary>
         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIDigFltrMinPulseWidth ( string channel , out double data )
         {
            data = default(double);
            if (GetDIDigFltrMinPulseWidth != null) GetDIDigFltrMinPulseWidth.Invoke ( channel, out data );
         }
 public SetDIDigFltrMinPulseWidthDelegate SetDIDigFltrMinPulseWidth{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIDigFltrMinPulseWidth ( string channel , double data )
         {
            // Negative or non-finite doubles pass through, because no range is enforced here.
            if (SetDIDigFltrMinPulseWidth != null) SetDIDigFltrMinPulseWidth.Invoke ( channel, data );
         }
 public ResetDIDigFltrMinPulseWidthDelegate ResetDIDigFltrMinPulseWidth{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIDigFltrMinPulseWidth ( string channel )
         {
            // Calls the handler only when it is set.
            if (ResetDIDigFltrMinPulseWidth != null) ResetDIDigFltrMinPulseWidth.Invoke ( channel );
         }
 public GetDIDigFltrEnableBusModeDelegate GetDIDigFltrEnableBusMode{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIDigFltrEnableBusMode ( string channel , out int data )
         {
            data = default(int);
            // Defaults to 0 before any handler runs.
            if (GetDIDigFltrEnableBusMode != null) GetDIDigFltrEnableBusMode.Invoke ( channel, out data );
         }
 public SetDIDigFltrEnableBusModeDelegate SetDIDigFltrEnableBusMode{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIDigFltrEnableBusMode ( string channel , int data )
         {
            // The int value is passed along unchanged.
            if (SetDIDigFltrEnableBusMode != null) SetDIDigFltrEnableBusMode.Invoke ( channel, data );
         }
 public ResetDIDigFltrEnableBusModeDelegate ResetDIDigFltrEnableBusMode{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIDigFltrEnableBusMode ( string channel )
         {
            if (ResetDIDigFltrEnableBusMode != null) ResetDIDigFltrEnableBusMode.Invoke ( channel );
         }
 public GetDIDigFltrTimebaseSrcDelegate GetDIDigFltrTimebaseSrc{ get; set;}

         /// <summary>
         /// Hook for reading DIDigFltrTimebaseSrc, the only string-valued getter in this class.
         /// </summary>
         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIDigFltrTimebaseSrc ( string channel , out string data )
         {
            // default(string) is null rather than an empty string, so callers that use the result
            // as text must handle null when no handler is set.
            data = default(string);
            // A handler may assign null or an empty string, and either is returned as it stands.
            if (GetDIDigFltrTimebaseSrc != null) GetDIDigFltrTimebaseSrc.Invoke ( channel, out data );
         }
 public SetDIDigFltrTimebaseSrcDelegate SetDIDigFltrTimebaseSrc{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIDigFltrTimebaseSrc ( string channel , string data )
         {
            // The source string, null included, goes to the handler untouched.
            if (SetDIDigFltrTimebaseSrc != null) SetDIDigFltrTimebaseSrc.Invoke ( channel, data );
         }
 public ResetDIDigFltrTimebaseSrcDelegate ResetDIDigFltrTimebaseSrc{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIDigFltrTimebaseSrc ( string channel )
         {
            // Skipped silently when ResetDIDigFltrTimebaseSrc is null.
            if (ResetDIDigFltrTimebaseSrc != null) ResetDIDigFltrTimebaseSrc.Invoke ( channel );
         }
 public GetDIDigFltrTimebaseRateDelegate GetDIDigFltrTimebaseRate{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIDigFltrTimebaseRate ( string channel , out double data )
         {
            data = default(double);
            // The rate reads as 0.0 when no handler is assigned.
            if (GetDIDigFltrTimebaseRate != null) GetDIDigFltrTimebaseRate.Invoke ( channel, out data );
         }
 public SetDIDigFltrTimebaseRateDelegate SetDIDigFltrTimebaseRate{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIDigFltrTimebaseRate ( string channel , double data )
         {
            // The double is forwarded with no check on sign or magnitude.
            if (SetDIDigFltrTimebaseRate != null) SetDIDigFltrTimebaseRate.Invoke ( channel, data );
         }
 public ResetDIDigFltrTimebaseRateDelegate ResetDIDigFltrTimebaseRate{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIDigFltrTimebaseRate ( string channel )
         {
            if (ResetDIDigFltrTimebaseRate != null) ResetDIDigFltrTimebaseRate.Invoke ( channel );
         }
 public GetDIDigSyncEnableDelegate GetDIDigSyncEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIDigSyncEnable ( string channel , out int data )
         {
            data = default(int);
            // Yields 0 when the hook is unset.
            if (GetDIDigSyncEnable != null) GetDIDigSyncEnable.Invoke ( channel, out data );
         }
 public SetDIDigSyncEnableDelegate SetDIDigSyncEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIDigSyncEnable ( string channel , int data )
         {
            // Forwards the int unchanged.
            if (SetDIDigSyncEnable != null) SetDIDigSyncEnable.Invoke ( channel, data );
         }
 public ResetDIDigSyncEnableDelegate ResetDIDigSyncEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIDigSyncEnable ( string channel )
         {
            // Does nothing without a handler.
            if (ResetDIDigSyncEnable != null) ResetDIDigSyncEnable.Invoke ( channel );
         }
 public GetDITristateDelegate GetDITristate{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDITristate ( string channel , out int data )
         {
            data = default(int);
            // Reads 0 when GetDITristate is null.
            if (GetDITristate != null) GetDITristate.Invoke ( channel, out data );
         }
 public SetDITristateDelegate SetDITristate{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDITristate ( string channel , int data )
         {
            // Any int reaches the handler as given.
            if (SetDITristate != null) SetDITristate.Invoke ( channel, data );
         }
 public ResetDITristateDelegate ResetDITristate{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDITristate ( string channel )
         {
            // Does nothing when no reset handler is set.
            if (ResetDITristate != null) ResetDITristate.Invoke ( channel );
         }
 /// <summary>
 /// Hook for reading DILogicFamily, typed by the LogicFamily enum.
 /// </summary>
 public GetDILogicFamilyDelegate GetDILogicFamily{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDILogicFamily ( string channel , out LogicFamily data )
         {
            // Falls back to LogicFamily's zero value, which may not be a named member.
            data = default(LogicFamily);
            if (GetDILogicFamily != null) GetDILogicFamily.Invoke ( channel, out data );
         }
 public SetDILogicFamilyDelegate SetDILogicFamily{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDILogicFamily ( string channel , LogicFamily data )
         {
            // The enum value is forwarded without being checked against the defined members.
            if (SetDILogicFamily != null) SetDILogicFamily.Invoke ( channel, data );
         }
 public ResetDILogicFamilyDelegate ResetDILogicFamily{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDILogicFamily ( string channel )
         {
            // No effect when ResetDILogicFamily is null.
            if (ResetDILogicFamily != null) ResetDILogicFamily.Invoke ( channel );
         }
 /// <summary>
 /// Uses the same DataTransferMechanism type as the AO hook but is a separate property, so each
 /// must be set on its own.
 /// </summary>
 public GetDIDataXferMechDelegate GetDIDataXferMech{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIDataXferMech ( string channel , out DataTransferMechanism data )
         {
            // Reads as the enum's zero value when no handler is set.
            data = default(DataTransferMechanism);
            if (GetDIDataXferMech != null) GetDIDataXferMech.Invoke ( channel, out data );
         }
 public SetDIDataXferMechDelegate SetDIDataXferMech{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIDataXferMech ( string channel , DataTransferMechanism data )
         {
            // Forwards the enum value unchanged.
            if (SetDIDataXferMech != null) SetDIDataXferMech.Invoke ( channel, data );
         }
 public ResetDIDataXferMechDelegate ResetDIDataXferMech{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIDataXferMech ( string channel )
         {
            if (ResetDIDataXferMech != null) ResetDIDataXferMech.Invoke ( channel );
         }
 /// <summary>
 /// The DI request condition uses InputDataTransferCondition, while the AO side uses
 /// OutputDataTransferCondition.
 /// </summary>
 public GetDIDataXferReqCondDelegate GetDIDataXferReqCond{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIDataXferReqCond ( string channel , out InputDataTransferCondition data )
         {
            // Reads as InputDataTransferCondition's zero value when unset.
            data = default(InputDataTransferCondition);
            if (GetDIDataXferReqCond != null) GetDIDataXferReqCond.Invoke ( channel, out data );
         }
 public SetDIDataXferReqCondDelegate SetDIDataXferReqCond{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIDataXferReqCond ( string channel , InputDataTransferCondition data )
         {
            // Forwards the value without validation.
            if (SetDIDataXferReqCond != null) SetDIDataXferReqCond.Invoke ( channel, data );
         }
 public ResetDIDataXferReqCondDelegate ResetDIDataXferReqCond{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIDataXferReqCond ( string channel )
         {
            // Returns without effect when no handler exists.
            if (ResetDIDataXferReqCond != null) ResetDIDataXferReqCond.Invoke ( channel );
         }
 public GetDIUsbXferReqSizeDelegate GetDIUsbXferReqSize{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIUsbXferReqSize ( string channel , out uint data )
         {
            // Reads 0 when no handler is assigned.
            data = default(uint);
            if (GetDIUsbXferReqSize != null) GetDIUsbXferReqSize.Invoke ( channel, out data );
         }
 public SetDIUsbXferReqSizeDelegate SetDIUsbXferReqSize{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIUsbXferReqSize ( string channel , uint data )
         {
            // Zero and large uint values are forwarded alike.
            if (SetDIUsbXferReqSize != null) SetDIUsbXferReqSize.Invoke ( channel, data );
         }
 public ResetDIUsbXferReqSizeDelegate ResetDIUsbXferReqSize{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIUsbXferReqSize ( string channel )
         {
            if (ResetDIUsbXferReqSize != null) ResetDIUsbXferReqSize.Invoke ( channel );
         }
 /// <summary>
 /// Independent of GetDIUsbXferReqSize, so each hook must be assigned on its own.
 /// </summary>
 public GetDIUsbXferReqCountDelegate GetDIUsbXferReqCount{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIUsbXferReqCount ( string channel , out uint data )
         {
            // Defaults to 0.
            data = default(uint);
            if (GetDIUsbXferReqCount != null) GetDIUsbXferReqCount.Invoke ( channel, out data );
         }
 public SetDIUsbXferReqCountDelegate SetDIUsbXferReqCount{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIUsbXferReqCount ( string channel , uint data )
         {
            // Forwards the count unchanged.
            if (SetDIUsbXferReqCount != null) SetDIUsbXferReqCount.Invoke ( channel, data );
         }
 public ResetDIUsbXferReqCountDelegate ResetDIUsbXferReqCount{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIUsbXferReqCount ( string channel )
         {
            if (ResetDIUsbXferReqCount != null) ResetDIUsbXferReqCount.Invoke ( channel );
         }
 public GetDIMemMapEnableDelegate GetDIMemMapEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIMemMapEnable ( string channel , out int data )
         {
            // Reads 0 without a handler.
            data = default(int);
            if (GetDIMemMapEnable != null) GetDIMemMapEnable.Invoke ( channel, out data );
         }
 public SetDIMemMapEnableDelegate SetDIMemMapEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIMemMapEnable ( string channel , int data )
         {
            // Forwards the int as given.
            if (SetDIMemMapEnable != null) SetDIMemMapEnable.Invoke ( channel, data );
         }
 public ResetDIMemMapEnableDelegate ResetDIMemMapEnable{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIMemMapEnable ( string channel )
         {
            if (ResetDIMemMapEnable != null) ResetDIMemMapEnable.Invoke ( channel );
         }
 /// <summary>
 /// Hook for reading DIAcquireOn, typed by SampleClockActiveOrInactiveEdgeSelection.
 /// </summary>
 public GetDIAcquireOnDelegate GetDIAcquireOn{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDIAcquireOn ( string channel , out SampleClockActiveOrInactiveEdgeSelection data )
         {
            // Falls back to the enum's zero value when no handler is set.
            data = default(SampleClockActiveOrInactiveEdgeSelection);
            if (GetDIAcquireOn != null) GetDIAcquireOn.Invoke ( channel, out data );
         }
 public SetDIAcquireOnDelegate SetDIAcquireOn{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDIAcquireOn ( string channel , SampleClockActiveOrInactiveEdgeSelection data )
         {
            // Forwards the edge selection unchanged.
            if (SetDIAcquireOn != null) SetDIAcquireOn.Invoke ( channel, data );
         }
 public ResetDIAcquireOnDelegate ResetDIAcquireOn{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDIAcquireOn ( string channel )
         {
            // No-op when ResetDIAcquireOn is null.
            if (ResetDIAcquireOn != null) ResetDIAcquireOn.Invoke ( channel );
         }
 /// <summary>
 /// From here the pattern repeats for DO values. DO hooks are separate from the DI ones with
 /// matching suffixes, such as DOInvertLines and DIInvertLines.
 /// </summary>
 public GetDOOutputDriveTypeDelegate GetDOOutputDriveType{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDOOutputDriveType ( string channel , out DigitalDriveType data )
         {
            // Reads as DigitalDriveType's zero value when unset.
            data = default(DigitalDriveType);
            if (GetDOOutputDriveType != null) GetDOOutputDriveType.Invoke ( channel, out data );
         }
 public SetDOOutputDriveTypeDelegate SetDOOutputDriveType{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDOOutputDriveType ( string channel , DigitalDriveType data )
         {
            // Forwards the drive type without checking it.
            if (SetDOOutputDriveType != null) SetDOOutputDriveType.Invoke ( channel, data );
         }
 public ResetDOOutputDriveTypeDelegate ResetDOOutputDriveType{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDOOutputDriveType ( string channel )
         {
            // Does nothing without a handler.
            if (ResetDOOutputDriveType != null) ResetDOOutputDriveType.Invoke ( channel );
         }
 public GetDOInvertLinesDelegate GetDOInvertLines{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDOInvertLines ( string channel , out int data )
         {
            // Reads 0 when GetDOInvertLines is null.
            data = default(int);
            if (GetDOInvertLines != null) GetDOInvertLines.Invoke ( channel, out data );
         }
 public SetDOInvertLinesDelegate SetDOInvertLines{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDOInvertLines ( string channel , int data )
         {
            // Forwards any int value.
            if (SetDOInvertLines != null) SetDOInvertLines.Invoke ( channel, data );
         }
 public ResetDOInvertLinesDelegate ResetDOInvertLines{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDOInvertLines ( string channel )
         {
            if (ResetDOInvertLines != null) ResetDOInvertLines.Invoke ( channel );
         }
 /// <summary>
 /// Hook for reading DONumLines. Only a getter hook is declared for this value here, as with
 /// DINumLines.
 /// </summary>
 public GetDONumLinesDelegate GetDONumLines{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDONumLines ( string channel , out uint data )
         {
            // The line count reads as 0 without a handler.
            data = default(uint);
            if (GetDONumLines != null) GetDONumLines.Invoke ( channel, out data );
         }
 public GetDOTristateDelegate GetDOTristate{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDOTristate ( string channel , out int data )
         {
            // Reads 0 when no handler is set.
            data = default(int);
            if (GetDOTristate != null) GetDOTristate.Invoke ( channel, out data );
         }
 public SetDOTristateDelegate SetDOTristate{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDOTristate ( string channel , int data )
         {
            // Forwards the int unchanged.
            if (SetDOTristate != null) SetDOTristate.Invoke ( channel, data );
         }
 public ResetDOTristateDelegate ResetDOTristate{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDOTristate ( string channel )
         {
            // No-op when ResetDOTristate is null.
            if (ResetDOTristate != null) ResetDOTristate.Invoke ( channel );
         }
 /// <summary>
 /// The start, paused and done line-state hooks are independent properties, so setting one leaves
 /// the others returning their own defaults.
 /// </summary>
 public GetDOLineStatesStartStateDelegate GetDOLineStatesStartState{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDOLineStatesStartState ( string channel , out DigitalLineState data )
         {
            // Reads as DigitalLineState's zero value when unset.
            data = default(DigitalLineState);
            if (GetDOLineStatesStartState != null) GetDOLineStatesStartState.Invoke ( channel, out data );
         }
 public SetDOLineStatesStartStateDelegate SetDOLineStatesStartState{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDOLineStatesStartState ( string channel , DigitalLineState data )
         {
            // Forwards the line state unchanged.
            if (SetDOLineStatesStartState != null) SetDOLineStatesStartState.Invoke ( channel, data );
         }
 public ResetDOLineStatesStartStateDelegate ResetDOLineStatesStartState{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDOLineStatesStartState ( string channel )
         {
            // Does nothing without a handler.
            if (ResetDOLineStatesStartState != null) ResetDOLineStatesStartState.Invoke ( channel );
         }
 public GetDOLineStatesPausedStateDelegate GetDOLineStatesPausedState{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDOLineStatesPausedState ( string channel , out DigitalLineState data )
         {
            // Yields the enum's zero value if GetDOLineStatesPausedState is null.
            data = default(DigitalLineState);
            if (GetDOLineStatesPausedState != null) GetDOLineStatesPausedState.Invoke ( channel, out data );
         }
 public SetDOLineStatesPausedStateDelegate SetDOLineStatesPausedState{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDOLineStatesPausedState ( string channel , DigitalLineState data )
         {
            // The paused state is forwarded as given.
            if (SetDOLineStatesPausedState != null) SetDOLineStatesPausedState.Invoke ( channel, data );
         }
 public ResetDOLineStatesPausedStateDelegate ResetDOLineStatesPausedState{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDOLineStatesPausedState ( string channel )
         {
            // Returns without effect when no handler exists.
            if (ResetDOLineStatesPausedState != null) ResetDOLineStatesPausedState.Invoke ( channel );
         }
 public GetDOLineStatesDoneStateDelegate GetDOLineStatesDoneState{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDOLineStatesDoneState ( string channel , out DigitalLineState data )
         {
            // Yields the enum's zero value if GetDOLineStatesDoneState is null.
            data = default(DigitalLineState);
            if (GetDOLineStatesDoneState != null) GetDOLineStatesDoneState.Invoke ( channel, out data );
         }
 public SetDOLineStatesDoneStateDelegate SetDOLineStatesDoneState{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDOLineStatesDoneState ( string channel , DigitalLineState data )
         {
            // The done state is forwarded as given.
            if (SetDOLineStatesDoneState != null) SetDOLineStatesDoneState.Invoke ( channel, data );
         }
 public ResetDOLineStatesDoneStateDelegate ResetDOLineStatesDoneState{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetDOLineStatesDoneState ( string channel )
         {
            // No-op when ResetDOLineStatesDoneState is null.
            if (ResetDOLineStatesDoneState != null) ResetDOLineStatesDoneState.Invoke ( channel );
         }
 /// <summary>
 /// Hook for reading DOLogicFamily. It is a separate property from DILogicFamily, though both use
 /// the LogicFamily type.
 /// </summary>
 public GetDOLogicFamilyDelegate GetDOLogicFamily{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetDOLogicFamily ( string channel , out LogicFamily data )
         {
            // Reads as LogicFamily's zero value when unset.
            data = default(LogicFamily);
            if (GetDOLogicFamily != null) GetDOLogicFamily.Invoke ( channel, out data );
         }
 public SetDOLogicFamilyDelegate SetDOLogicFamily{ get; set;}

         void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetDOLogicFamily ( string channel , LogicFamily data )
         {
            // Forwards the logic family value unchanged.
            if (SetDOLogicFamily != null) SetDOLogicFamily.Invoke ( channel, data );
         }
 /// <summary>
 /// Hook for resetting DOLogicFamily. Like every delegate property here it starts as null and is
 /// assigned by a test.
 /// </summary>
 public ResetDOLogicFamilyDelegate ResetDOLogicFamily{ get; set;}
    }
}
