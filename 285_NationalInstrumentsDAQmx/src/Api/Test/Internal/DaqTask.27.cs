using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Each API member gets a delegate type, a public property holding it, and an explicit
        /// IDaqTask implementation that forwards to it. The property and the interface method share
        /// one name, so the implementation is explicit and is reached only through an IDaqTask
        /// reference. Calling the name on a DaqTask reference gets the delegate property instead.
        /// </summary>
        public delegate void ResetMasterTimebaseRateDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetMasterTimebaseRate API method.
        /// </summary>
        public ResetMasterTimebaseRateDelegate ResetMasterTimebaseRate {get;set;}

        /// <summary>
        /// When no delegate is assigned, a reset does nothing and raises nothing, so a test that
        /// never sets this property still runs. Any exception the test's delegate throws goes
        /// straight back to the caller.
        /// </summary>
        void IDaqTask.ResetMasterTimebaseRate()             
        {         
            if(ResetMasterTimebaseRate != null)                
            {                     
                ResetMasterTimebaseRate();                
            }         
        }
        /// <summary>
        /// Getter delegates use an out parameter instead of a return value so they match the shape
        /// of the interface method.
        /// </summary>
        public delegate void GetMasterTimebaseSrcDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetMasterTimebaseSrc API method.
        /// </summary>
        public GetMasterTimebaseSrcDelegate GetMasterTimebaseSrc {get;set;}

        /// <summary>
        /// The out parameter is set to null before the check because C# requires an out value on
        /// every path. Without a delegate, callers get a null source name, not an empty string.
        /// </summary>
        void IDaqTask.GetMasterTimebaseSrc(out System.String data)             
        {    
            // This assignment must stay ahead of the null check. Removing it leaves the out
            // parameter unassigned when no delegate is set, and the file no longer compiles.
            data = default(System.String);
            if(GetMasterTimebaseSrc != null)                
            {                     
                // The delegate's own out value replaces the null set above. Whatever the test
                // writes here is what the caller sees, null included.
                GetMasterTimebaseSrc(out data);                
            }         
        }
        /// <summary>
        /// Setter delegates receive the value exactly as the interface caller supplied it.
        /// </summary>
        public delegate void SetMasterTimebaseSrcDelegate(string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetMasterTimebaseSrc API method.
        /// </summary>
        public SetMasterTimebaseSrcDelegate SetMasterTimebaseSrc {get;set;}

        /// <summary>
        /// The value is passed through unchanged with no validation, so null or empty strings reach
        /// the test delegate as given. With no delegate set, the value is dropped.
        /// </summary>
        void IDaqTask.SetMasterTimebaseSrc(System.String data)             
        {         
            if(SetMasterTimebaseSrc != null)                
            {                     
                SetMasterTimebaseSrc(data);                
            }         
        }
        /// <summary>
        /// A reset with no delegate assigned changes nothing that later reads could observe.
        /// </summary>
        public delegate void ResetMasterTimebaseSrcDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetMasterTimebaseSrc API method.
        /// </summary>
        public ResetMasterTimebaseSrcDelegate ResetMasterTimebaseSrc {get;set;}

        void IDaqTask.ResetMasterTimebaseSrc()             
        {         
            if(ResetMasterTimebaseSrc != null)                
            {                     
                ResetMasterTimebaseSrc();                
            }         
        }
        public delegate void GetRefClkRateDelegate(out double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetRefClkRate API method.
        /// </summary>
        public GetRefClkRateDelegate GetRefClkRate {get;set;}

        /// <summary>
        /// Without a delegate this reads 0.0, which a caller cannot tell apart from a rate the test
        /// set to zero on purpose.
        /// </summary>
        void IDaqTask.GetRefClkRate(out System.Double data)             
        {    
            data = default(System.Double);
            if(GetRefClkRate != null)                
            {                     
                // The delegate must assign data, because its parameter is out. The 0.0 preset
                // above is only what callers see when no delegate is set.
                GetRefClkRate(out data);                
            }         
        }
        public delegate void SetRefClkRateDelegate(double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetRefClkRate API method.
        /// </summary>
        public SetRefClkRateDelegate SetRefClkRate {get;set;}

        /// <summary>
        /// Doubles are forwarded as given, so NaN, infinities, negatives and zero all reach the
        /// delegate untouched.
        /// </summary>
        void IDaqTask.SetRefClkRate(System.Double data)             
        {         
            if(SetRefClkRate != null)                
            {                     
                SetRefClkRate(data);                
            }         
        }
        public delegate void ResetRefClkRateDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetRefClkRate API method.
        /// </summary>
        public ResetRefClkRateDelegate ResetRefClkRate {get;set;}

        void IDaqTask.ResetRefClkRate()             
        {         
            if(ResetRefClkRate != null)                
            {                     
                ResetRefClkRate();                
            }         
        }
        public delegate void GetRefClkSrcDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetRefClkSrc API method.
        /// </summary>
        public GetRefClkSrcDelegate GetRefClkSrc {get;set;}

        /// <summary>
        /// Same contract as the other string reads: null when unset, otherwise exactly what the
        /// delegate writes.
        /// </summary>
        void IDaqTask.GetRefClkSrc(out System.String data)             
        {    
            data = default(System.String);
            if(GetRefClkSrc != null)                
            {                     
                GetRefClkSrc(out data);                
            }         
        }
        public delegate void SetRefClkSrcDelegate(string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetRefClkSrc API method.
        /// </summary>
        public SetRefClkSrcDelegate SetRefClkSrc {get;set;}

        void IDaqTask.SetRefClkSrc(System.String data)             
        {         
            if(SetRefClkSrc != null)                
            {                     
                SetRefClkSrc(data);                
            }         
        }
        public delegate void ResetRefClkSrcDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetRefClkSrc API method.
        /// </summary>
        public ResetRefClkSrcDelegate ResetRefClkSrc {get;set;}

        void IDaqTask.ResetRefClkSrc()             
        {         
            if(ResetRefClkSrc != null)                
            {                     
                ResetRefClkSrc();                
            }         
        }
        public delegate void GetSyncPulseTypeDelegate(out SyncPulseType data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncPulseType API method.
        /// </summary>
        public GetSyncPulseTypeDelegate GetSyncPulseType {get;set;}

        /// <summary>
        /// With no delegate set, the enum read returns default(SyncPulseType), the member with
        /// numeric value 0. That value may not be a named member of the enum.
        /// </summary>
        void IDaqTask.GetSyncPulseType(out NationalInstruments.DAQmx.Api.Internal.SyncPulseType data)             
        {    
            data = default(NationalInstruments.DAQmx.Api.Internal.SyncPulseType);
            if(GetSyncPulseType != null)                
            {                     
                GetSyncPulseType(out data);                
            }         
        }
        public delegate void SetSyncPulseTypeDelegate(SyncPulseType data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetSyncPulseType API method.
        /// </summary>
        public SetSyncPulseTypeDelegate SetSyncPulseType {get;set;}

        /// <summary>
        /// Enum values are forwarded without a range check, so a cast such as (SyncPulseType)99
        /// reaches the delegate as is.
        /// </summary>
        void IDaqTask.SetSyncPulseType(NationalInstruments.DAQmx.Api.Internal.SyncPulseType data)             
        {         
            if(SetSyncPulseType != null)                
            {                     
                SetSyncPulseType(data);                
            }         
        }
        public delegate void ResetSyncPulseTypeDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetSyncPulseType API method.
        /// </summary>
        public ResetSyncPulseTypeDelegate ResetSyncPulseType {get;set;}

        void IDaqTask.ResetSyncPulseType()             
        {         
            if(ResetSyncPulseType != null)                
            {                     
                ResetSyncPulseType();                
            }         
        }
        public delegate void GetSyncPulseSrcDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncPulseSrc API method.
        /// </summary>
        public GetSyncPulseSrcDelegate GetSyncPulseSrc {get;set;}

        void IDaqTask.GetSyncPulseSrc(out System.String data)             
        {    
            data = default(System.String);
            if(GetSyncPulseSrc != null)                
            {                     
                GetSyncPulseSrc(out data);                
            }         
        }
        public delegate void SetSyncPulseSrcDelegate(string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetSyncPulseSrc API method.
        /// </summary>
        public SetSyncPulseSrcDelegate SetSyncPulseSrc {get;set;}

        void IDaqTask.SetSyncPulseSrc(System.String data)             
        {         
            if(SetSyncPulseSrc != null)                
            {                     
                SetSyncPulseSrc(data);                
            }         
        }
        public delegate void ResetSyncPulseSrcDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetSyncPulseSrc API method.
        /// </summary>
        public ResetSyncPulseSrcDelegate ResetSyncPulseSrc {get;set;}

        void IDaqTask.ResetSyncPulseSrc()             
        {         
            if(ResetSyncPulseSrc != null)                
            {                     
                ResetSyncPulseSrc();                
            }         
        }
        public delegate void GetSyncPulseTimeWhenDelegate(out System.DateTime data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncPulseTimeWhen API method.
        /// </summary>
        public GetSyncPulseTimeWhenDelegate GetSyncPulseTimeWhen {get;set;}

        /// <summary>
        /// With no delegate set, a DateTime read returns default(DateTime), which equals
        /// DateTime.MinValue (ticks 0, kind Unspecified). Tests comparing against a real time will
        /// see this as far in the past.
        /// </summary>
        void IDaqTask.GetSyncPulseTimeWhen(out System.DateTime data)             
        {    
            data = default(System.DateTime);
            if(GetSyncPulseTimeWhen != null)                
            {                     
                GetSyncPulseTimeWhen(out data);                
            }         
        }
        public delegate void SetSyncPulseTimeWhenDelegate(System.DateTime data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetSyncPulseTimeWhen API method.
        /// </summary>
        public SetSyncPulseTimeWhenDelegate SetSyncPulseTimeWhen {get;set;}

        /// <summary>
        /// The DateTime is forwarded with its Kind unchanged. Nothing here converts between local
        /// and UTC time.
        /// </summary>
        void IDaqTask.SetSyncPulseTimeWhen(System.DateTime data)             
        {         
            if(SetSyncPulseTimeWhen != null)                
            {                     
                SetSyncPulseTimeWhen(data);                
            }         
        }
        public delegate void ResetSyncPulseTimeWhenDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetSyncPulseTimeWhen API method.
        /// </summary>
        public ResetSyncPulseTimeWhenDelegate ResetSyncPulseTimeWhen {get;set;}

        void IDaqTask.ResetSyncPulseTimeWhen()             
        {         
            if(ResetSyncPulseTimeWhen != null)                
            {                     
                ResetSyncPulseTimeWhen();                
            }         
        }
        public delegate void GetSyncPulseTimeTimescaleDelegate(out Timescale2 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncPulseTimeTimescale API method.
        /// </summary>
        public GetSyncPulseTimeTimescaleDelegate GetSyncPulseTimeTimescale {get;set;}

        /// <summary>
        /// With no delegate set, Timescale2 reads fall back to the enum value 0.
        /// </summary>
        void IDaqTask.GetSyncPulseTimeTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data)             
        {    
            data = default(NationalInstruments.DAQmx.Api.Internal.Timescale2);
            if(GetSyncPulseTimeTimescale != null)                
            {                     
                GetSyncPulseTimeTimescale(out data);                
            }         
        }
        public delegate void SetSyncPulseTimeTimescaleDelegate(Timescale2 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetSyncPulseTimeTimescale API method.
        /// </summary>
        public SetSyncPulseTimeTimescaleDelegate SetSyncPulseTimeTimescale {get;set;}

        void IDaqTask.SetSyncPulseTimeTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 data)             
        {         
            if(SetSyncPulseTimeTimescale != null)                
            {                     
                SetSyncPulseTimeTimescale(data);                
            }         
        }
        public delegate void ResetSyncPulseTimeTimescaleDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetSyncPulseTimeTimescale API method.
        /// </summary>
        public ResetSyncPulseTimeTimescaleDelegate ResetSyncPulseTimeTimescale {get;set;}

        void IDaqTask.ResetSyncPulseTimeTimescale()             
        {         
            if(ResetSyncPulseTimeTimescale != null)                
            {                     
                ResetSyncPulseTimeTimescale();                
            }         
        }
        public delegate void GetSyncPulseSyncTimeDelegate(out double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncPulseSyncTime API method.
        /// </summary>
        public GetSyncPulseSyncTimeDelegate GetSyncPulseSyncTime {get;set;}

        /// <summary>
        /// Sync time exists only as a read, so tests control it solely through this delegate.
        /// Without one it reads 0.0.
        /// </summary>
        void IDaqTask.GetSyncPulseSyncTime(out System.Double data)             
        {    
            data = default(System.Double);
            if(GetSyncPulseSyncTime != null)                
            {                     
                GetSyncPulseSyncTime(out data);                
            }         
        }
        public delegate void GetSyncPulseMinDelayToStartDelegate(out double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncPulseMinDelayToStart API method.
        /// </summary>
        public GetSyncPulseMinDelayToStartDelegate GetSyncPulseMinDelayToStart {get;set;}

        /// <summary>
        /// Without a delegate the minimum delay reads 0.0.
        /// </summary>
        void IDaqTask.GetSyncPulseMinDelayToStart(out System.Double data)             
        {    
            data = default(System.Double);
            if(GetSyncPulseMinDelayToStart != null)                
            {                     
                GetSyncPulseMinDelayToStart(out data);                
            }         
        }
        public delegate void SetSyncPulseMinDelayToStartDelegate(double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetSyncPulseMinDelayToStart API method.
        /// </summary>
        public SetSyncPulseMinDelayToStartDelegate SetSyncPulseMinDelayToStart {get;set;}

        void IDaqTask.SetSyncPulseMinDelayToStart(System.Double data)             
        {         
            if(SetSyncPulseMinDelayToStart != null)                
            {                     
                SetSyncPulseMinDelayToStart(data);                
            }         
        }
        public delegate void ResetSyncPulseMinDelayToStartDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetSyncPulseMinDelayToStart API method.
        /// </summary>
        public ResetSyncPulseMinDelayToStartDelegate ResetSyncPulseMinDelayToStart {get;set;}

        void IDaqTask.ResetSyncPulseMinDelayToStart()             
        {         
            if(ResetSyncPulseMinDelayToStart != null)                
            {                     
                ResetSyncPulseMinDelayToStart();                
            }         
        }
        public delegate void GetSyncPulseResetTimeDelegate(out double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncPulseResetTime API method.
        /// </summary>
        public GetSyncPulseResetTimeDelegate GetSyncPulseResetTime {get;set;}

        /// <summary>
        /// Reset time is read-only here. With no delegate set it reads 0.0.
        /// </summary>
        void IDaqTask.GetSyncPulseResetTime(out System.Double data)             
        {    
            data = default(System.Double);
            if(GetSyncPulseResetTime != null)                
            {                     
                GetSyncPulseResetTime(out data);                
            }         
        }
        public delegate void GetSyncPulseResetDelayDelegate(out double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncPulseResetDelay API method.
        /// </summary>
        public GetSyncPulseResetDelayDelegate GetSyncPulseResetDelay {get;set;}

        void IDaqTask.GetSyncPulseResetDelay(out System.Double data)             
        {    
            data = default(System.Double);
            if(GetSyncPulseResetDelay != null)                
            {                     
                GetSyncPulseResetDelay(out data);                
            }         
        }
        public delegate void SetSyncPulseResetDelayDelegate(double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetSyncPulseResetDelay API method.
        /// </summary>
        public SetSyncPulseResetDelayDelegate SetSyncPulseResetDelay {get;set;}

        void IDaqTask.SetSyncPulseResetDelay(System.Double data)             
        {         
            if(SetSyncPulseResetDelay != null)                
            {                     
                SetSyncPulseResetDelay(data);                
            }         
        }
        public delegate void ResetSyncPulseResetDelayDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetSyncPulseResetDelay API method.
        /// </summary>
        public ResetSyncPulseResetDelayDelegate ResetSyncPulseResetDelay {get;set;}

        void IDaqTask.ResetSyncPulseResetDelay()             
        {         
            if(ResetSyncPulseResetDelay != null)                
            {                     
                ResetSyncPulseResetDelay();                
            }         
        }
        public delegate void GetSyncPulseTermDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncPulseTerm API method.
        /// </summary>
        public GetSyncPulseTermDelegate GetSyncPulseTerm {get;set;}

        /// <summary>
        /// The sync pulse terminal has only a getter. It reads null when no delegate is set.
        /// </summary>
        void IDaqTask.GetSyncPulseTerm(out System.String data)             
        {    
            data = default(System.String);
            if(GetSyncPulseTerm != null)                
            {                     
                GetSyncPulseTerm(out data);                
            }         
        }
        public delegate void GetSyncClkIntervalDelegate(out uint data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSyncClkInterval API method.
        /// </summary>
        public GetSyncClkIntervalDelegate GetSyncClkInterval {get;set;}

        /// <summary>
        /// The interval is unsigned, so the default with no delegate is 0 and negative values
        /// cannot be expressed.
        /// </summary>
        void IDaqTask.GetSyncClkInterval(out System.UInt32 data)             
        {    
            data = default(System.UInt32);
            if(GetSyncClkInterval != null)                
            {                     
                GetSyncClkInterval(out data);                
            }         
        }
        public delegate void SetSyncClkIntervalDelegate(uint data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetSyncClkInterval API method.
        /// </summary>
        public SetSyncClkIntervalDelegate SetSyncClkInterval {get;set;}

        /// <summary>
        /// Every uint value, up to UInt32.MaxValue, is forwarded as given.
        /// </summary>
        void IDaqTask.SetSyncClkInterval(System.UInt32 data)             
        {         
            if(SetSyncClkInterval != null)                
            {                     
                SetSyncClkInterval(data);                
            }         
        }
        public delegate void ResetSyncClkIntervalDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetSyncClkInterval API method.
        /// </summary>
        public ResetSyncClkIntervalDelegate ResetSyncClkInterval {get;set;}

        void IDaqTask.ResetSyncClkInterval()             
        {         
            if(ResetSyncClkInterval != null)                
            {                     
                ResetSyncClkInterval();                
            }         
        }
        public delegate void GetSampTimingEngineDelegate(out uint data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetSampTimingEngine API method.
        /// </summary>
        public GetSampTimingEngineDelegate GetSampTimingEngine {get;set;}

        /// <summary>
        /// Without a delegate the engine index reads 0, the same value the delegate could return
        /// itself.
        /// </summary>
        void IDaqTask.GetSampTimingEngine(out System.UInt32 data)             
        {    
            data = default(System.UInt32);
            if(GetSampTimingEngine != null)                
            {                     
                GetSampTimingEngine(out data);                
            }         
        }
        public delegate void SetSampTimingEngineDelegate(uint data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetSampTimingEngine API method.
        /// </summary>
        public SetSampTimingEngineDelegate SetSampTimingEngine {get;set;}

        void IDaqTask.SetSampTimingEngine(System.UInt32 data)             
        {         
            if(SetSampTimingEngine != null)                
            {                     
                SetSampTimingEngine(data);                
            }         
        }
        public delegate void ResetSampTimingEngineDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetSampTimingEngine API method.
        /// </summary>
        public ResetSampTimingEngineDelegate ResetSampTimingEngine {get;set;}

        void IDaqTask.ResetSampTimingEngine()             
        {         
            if(ResetSampTimingEngine != null)                
            {                     
                ResetSampTimingEngine();                
            }         
        }
        public delegate void GetFirstSampTimestampEnableDelegate(out int data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetFirstSampTimestampEnable API method.
        /// </summary>
        public GetFirstSampTimestampEnableDelegate GetFirstSampTimestampEnable {get;set;}

        /// <summary>
        /// The enable flag is an int, not a bool. Without a delegate it reads 0, and any nonzero
        /// value the delegate writes is passed back untouched.
        /// </summary>
        void IDaqTask.GetFirstSampTimestampEnable(out System.Int32 data)             
        {    
            data = default(System.Int32);
            if(GetFirstSampTimestampEnable != null)                
            {                     
                GetFirstSampTimestampEnable(out data);                
            }         
        }
        public delegate void SetFirstSampTimestampEnableDelegate(int data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetFirstSampTimestampEnable API method.
        /// </summary>
        public SetFirstSampTimestampEnableDelegate SetFirstSampTimestampEnable {get;set;}

        /// <summary>
        /// Any int is forwarded, not only 0 or 1. Interpreting the value is left to the delegate.
        /// </summary>
        void IDaqTask.SetFirstSampTimestampEnable(System.Int32 data)             
        {         
            if(SetFirstSampTimestampEnable != null)                
            {                     
                SetFirstSampTimestampEnable(data);                
            }         
        }
        public delegate void ResetFirstSampTimestampEnableDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetFirstSampTimestampEnable API method.
        /// </summary>
        public ResetFirstSampTimestampEnableDelegate ResetFirstSampTimestampEnable {get;set;}

        void IDaqTask.ResetFirstSampTimestampEnable()             
        {         
            if(ResetFirstSampTimestampEnable != null)                
            {                     
                ResetFirstSampTimestampEnable();                
            }         
        }
        public delegate void GetFirstSampTimestampTimescaleDelegate(out Timescale2 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetFirstSampTimestampTimescale API method.
        /// </summary>
        public GetFirstSampTimestampTimescaleDelegate GetFirstSampTimestampTimescale {get;set;}

        void IDaqTask.GetFirstSampTimestampTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data)             
        {    
            data = default(NationalInstruments.DAQmx.Api.Internal.Timescale2);
            if(GetFirstSampTimestampTimescale != null)                
            {                     
                GetFirstSampTimestampTimescale(out data);                
            }         
        }
        public delegate void SetFirstSampTimestampTimescaleDelegate(Timescale2 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetFirstSampTimestampTimescale API method.
        /// </summary>
        public SetFirstSampTimestampTimescaleDelegate SetFirstSampTimestampTimescale {get;set;}

        void IDaqTask.SetFirstSampTimestampTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 data)             
        {         
            if(SetFirstSampTimestampTimescale != null)                
            {                     
                SetFirstSampTimestampTimescale(data);                
            }         
        }
        public delegate void ResetFirstSampTimestampTimescaleDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetFirstSampTimestampTimescale API method.
        /// </summary>
        public ResetFirstSampTimestampTimescaleDelegate ResetFirstSampTimestampTimescale {get;set;}

        void IDaqTask.ResetFirstSampTimestampTimescale()             
        {         
            if(ResetFirstSampTimestampTimescale != null)                
            {                     
                ResetFirstSampTimestampTimescale();                
            }         
        }
        public delegate void GetFirstSampTimestampValDelegate(out System.DateTime data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetFirstSampTimestampVal API method.
        /// </summary>
        public GetFirstSampTimestampValDelegate GetFirstSampTimestampVal {get;set;}

        /// <summary>
        /// This timestamp value has only a getter. Without a delegate it reads DateTime.MinValue.
        /// </summary>
        void IDaqTask.GetFirstSampTimestampVal(out System.DateTime data)             
        {    
            data = default(System.DateTime);
            if(GetFirstSampTimestampVal != null)                
            {                     
                GetFirstSampTimestampVal(out data);                
            }         
        }
        public delegate void GetFirstSampClkWhenDelegate(out System.DateTime data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetFirstSampClkWhen API method.
        /// </summary>
        public GetFirstSampClkWhenDelegate GetFirstSampClkWhen {get;set;}

        /// <summary>
        /// Without a delegate this reads DateTime.MinValue, just like the other DateTime getters.
        /// </summary>
        void IDaqTask.GetFirstSampClkWhen(out System.DateTime data)             
        {    
            data = default(System.DateTime);
            if(GetFirstSampClkWhen != null)                
            {                     
                GetFirstSampClkWhen(out data);                
            }         
        }
        public delegate void SetFirstSampClkWhenDelegate(System.DateTime data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetFirstSampClkWhen API method.
        /// </summary>
        public SetFirstSampClkWhenDelegate SetFirstSampClkWhen {get;set;}

        void IDaqTask.SetFirstSampClkWhen(System.DateTime data)             
        {         
            if(SetFirstSampClkWhen != null)                
            {                     
                SetFirstSampClkWhen(data);                
            }         
        }
        public delegate void ResetFirstSampClkWhenDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetFirstSampClkWhen API method.
        /// </summary>
        public ResetFirstSampClkWhenDelegate ResetFirstSampClkWhen {get;set;}

        void IDaqTask.ResetFirstSampClkWhen()             
        {         
            if(ResetFirstSampClkWhen != null)                
            {                     
                ResetFirstSampClkWhen();                
            }         
        }
        public delegate void GetFirstSampClkTimescaleDelegate(out Timescale2 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetFirstSampClkTimescale API method.
        /// </summary>
        public GetFirstSampClkTimescaleDelegate GetFirstSampClkTimescale {get;set;}

        /// <summary>
        /// Without a delegate it reads Timescale2 value 0.
        /// </summary>
        void IDaqTask.GetFirstSampClkTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data)             
        {    
            data = default(NationalInstruments.DAQmx.Api.Internal.Timescale2);
            if(GetFirstSampClkTimescale != null)                
            {                     
                GetFirstSampClkTimescale(out data);                
            }         
        }
        public delegate void SetFirstSampClkTimescaleDelegate(Timescale2 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetFirstSampClkTimescale API method.
        /// </summary>
        public SetFirstSampClkTimescaleDelegate SetFirstSampClkTimescale {get;set;}

        void IDaqTask.SetFirstSampClkTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 data)             
        {         
            if(SetFirstSampClkTimescale != null)                
            {                     
                SetFirstSampClkTimescale(data);                
            }         
        }
        public delegate void ResetFirstSampClkTimescaleDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetFirstSampClkTimescale API method.
        /// </summary>
        public ResetFirstSampClkTimescaleDelegate ResetFirstSampClkTimescale {get;set;}

        void IDaqTask.ResetFirstSampClkTimescale()             
        {         
            if(ResetFirstSampClkTimescale != null)                
            {                     
                ResetFirstSampClkTimescale();                
            }         
        }
        public delegate void GetStartTrigTypeDelegate(out TriggerType10 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetStartTrigType API method.
        /// </summary>
        public GetStartTrigTypeDelegate GetStartTrigType {get;set;}

        /// <summary>
        /// With no delegate set, the trigger type reads as TriggerType10 value 0.
        /// </summary>
        void IDaqTask.GetStartTrigType(out NationalInstruments.DAQmx.Api.Internal.TriggerType10 data)             
        {    
            data = default(NationalInstruments.DAQmx.Api.Internal.TriggerType10);
            if(GetStartTrigType != null)                
            {                     
                GetStartTrigType(out data);                
            }         
        }
        public delegate void SetStartTrigTypeDelegate(TriggerType10 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetStartTrigType API method.
        /// </summary>
        public SetStartTrigTypeDelegate SetStartTrigType {get;set;}

        void IDaqTask.SetStartTrigType(NationalInstruments.DAQmx.Api.Internal.TriggerType10 data)             
        {         
            if(SetStartTrigType != null)                
            {                     
                SetStartTrigType(data);                
            }         
        }
        public delegate void ResetStartTrigTypeDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetStartTrigType API method.
        /// </summary>
        public ResetStartTrigTypeDelegate ResetStartTrigType {get;set;}

        void IDaqTask.ResetStartTrigType()             
        {         
            if(ResetStartTrigType != null)                
            {                     
                ResetStartTrigType();                
            }         
        }
        public delegate void GetStartTrigTermDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetStartTrigTerm API method.
        /// </summary>
        public GetStartTrigTermDelegate GetStartTrigTerm {get;set;}

        /// <summary>
        /// The start trigger terminal has only a getter. It reads null without a delegate.
        /// </summary>
        void IDaqTask.GetStartTrigTerm(out System.String data)             
        {    
            data = default(System.String);
            if(GetStartTrigTerm != null)                
            {                     
                GetStartTrigTerm(out data);                
            }         
        }
        public delegate void GetDigEdgeStartTrigSrcDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigEdgeStartTrigSrc API method.
        /// </summary>
        public GetDigEdgeStartTrigSrcDelegate GetDigEdgeStartTrigSrc {get;set;}

        void IDaqTask.GetDigEdgeStartTrigSrc(out System.String data)             
        {    
            data = default(System.String);
            if(GetDigEdgeStartTrigSrc != null)                
            {                     
                GetDigEdgeStartTrigSrc(out data);                
            }         
        }
        public delegate void SetDigEdgeStartTrigSrcDelegate(string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigEdgeStartTrigSrc API method.
        /// </summary>
        public SetDigEdgeStartTrigSrcDelegate SetDigEdgeStartTrigSrc {get;set;}

        void IDaqTask.SetDigEdgeStartTrigSrc(System.String data)             
        {         
            if(SetDigEdgeStartTrigSrc != null)                
            {                     
                SetDigEdgeStartTrigSrc(data);                
            }         
        }
        public delegate void ResetDigEdgeStartTrigSrcDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigEdgeStartTrigSrc API method.
        /// </summary>
        public ResetDigEdgeStartTrigSrcDelegate ResetDigEdgeStartTrigSrc {get;set;}

        void IDaqTask.ResetDigEdgeStartTrigSrc()             
        {         
            if(ResetDigEdgeStartTrigSrc != null)                
            {                     
                ResetDigEdgeStartTrigSrc();                
            }         
        }
        public delegate void GetDigEdgeStartTrigEdgeDelegate(out Edge1 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigEdgeStartTrigEdge API method.
        /// </summary>
        public GetDigEdgeStartTrigEdgeDelegate GetDigEdgeStartTrigEdge {get;set;}

        /// <summary>
        /// Without a delegate the edge reads Edge1 value 0.
        /// </summary>
        void IDaqTask.GetDigEdgeStartTrigEdge(out NationalInstruments.DAQmx.Api.Internal.Edge1 data)             
        {    
            data = default(NationalInstruments.DAQmx.Api.Internal.Edge1);
            if(GetDigEdgeStartTrigEdge != null)                
            {                     
                GetDigEdgeStartTrigEdge(out data);                
            }         
        }
        public delegate void SetDigEdgeStartTrigEdgeDelegate(Edge1 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigEdgeStartTrigEdge API method.
        /// </summary>
        public SetDigEdgeStartTrigEdgeDelegate SetDigEdgeStartTrigEdge {get;set;}

        void IDaqTask.SetDigEdgeStartTrigEdge(NationalInstruments.DAQmx.Api.Internal.Edge1 data)             
        {         
            if(SetDigEdgeStartTrigEdge != null)                
            {                     
                SetDigEdgeStartTrigEdge(data);                
            }         
        }
        public delegate void ResetDigEdgeStartTrigEdgeDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigEdgeStartTrigEdge API method.
        /// </summary>
        public ResetDigEdgeStartTrigEdgeDelegate ResetDigEdgeStartTrigEdge {get;set;}

        void IDaqTask.ResetDigEdgeStartTrigEdge()             
        {         
            if(ResetDigEdgeStartTrigEdge != null)                
            {                     
                ResetDigEdgeStartTrigEdge();                
            }         
        }
        public delegate void GetDigEdgeStartTrigDigFltrEnableDelegate(out int data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigEdgeStartTrigDigFltrEnable API method.
        /// </summary>
        public GetDigEdgeStartTrigDigFltrEnableDelegate GetDigEdgeStartTrigDigFltrEnable {get;set;}

        /// <summary>
        /// The filter enable is an int flag that reads 0 when no delegate is set.
        /// </summary>
        void IDaqTask.GetDigEdgeStartTrigDigFltrEnable(out System.Int32 data)             
        {    
            data = default(System.Int32);
            if(GetDigEdgeStartTrigDigFltrEnable != null)                
            {                     
                GetDigEdgeStartTrigDigFltrEnable(out data);                
            }         
        }
        public delegate void SetDigEdgeStartTrigDigFltrEnableDelegate(int data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigEdgeStartTrigDigFltrEnable API method.
        /// </summary>
        public SetDigEdgeStartTrigDigFltrEnableDelegate SetDigEdgeStartTrigDigFltrEnable {get;set;}

        void IDaqTask.SetDigEdgeStartTrigDigFltrEnable(System.Int32 data)             
        {         
            if(SetDigEdgeStartTrigDigFltrEnable != null)                
            {                     
                SetDigEdgeStartTrigDigFltrEnable(data);                
            }         
        }
        public delegate void ResetDigEdgeStartTrigDigFltrEnableDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigEdgeStartTrigDigFltrEnable API method.
        /// </summary>
        public ResetDigEdgeStartTrigDigFltrEnableDelegate ResetDigEdgeStartTrigDigFltrEnable {get;set;}

        void IDaqTask.ResetDigEdgeStartTrigDigFltrEnable()             
        {         
            if(ResetDigEdgeStartTrigDigFltrEnable != null)                
            {                     
                ResetDigEdgeStartTrigDigFltrEnable();                
            }         
        }
        public delegate void GetDigEdgeStartTrigDigFltrMinPulseWidthDelegate(out double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigEdgeStartTrigDigFltrMinPulseWidth API method.
        /// </summary>
        public GetDigEdgeStartTrigDigFltrMinPulseWidthDelegate GetDigEdgeStartTrigDigFltrMinPulseWidth {get;set;}

        /// <summary>
        /// The minimum pulse width reads 0.0 when unset. Values set through the setter are not
        /// stored here, only passed to the delegate.
        /// </summary>
        void IDaqTask.GetDigEdgeStartTrigDigFltrMinPulseWidth(out System.Double data)             
        {    
            data = default(System.Double);
            if(GetDigEdgeStartTrigDigFltrMinPulseWidth != null)                
            {                     
                GetDigEdgeStartTrigDigFltrMinPulseWidth(out data);                
            }         
        }
        public delegate void SetDigEdgeStartTrigDigFltrMinPulseWidthDelegate(double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigEdgeStartTrigDigFltrMinPulseWidth API method.
        /// </summary>
        public SetDigEdgeStartTrigDigFltrMinPulseWidthDelegate SetDigEdgeStartTrigDigFltrMinPulseWidth {get;set;}

        void IDaqTask.SetDigEdgeStartTrigDigFltrMinPulseWidth(System.Double data)             
        {         
            if(SetDigEdgeStartTrigDigFltrMinPulseWidth != null)                
            {                     
                SetDigEdgeStartTrigDigFltrMinPulseWidth(data);                
            }         
        }
        public delegate void ResetDigEdgeStartTrigDigFltrMinPulseWidthDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigEdgeStartTrigDigFltrMinPulseWidth API method.
        /// </summary>
        public ResetDigEdgeStartTrigDigFltrMinPulseWidthDelegate ResetDigEdgeStartTrigDigFltrMinPulseWidth {get;set;}

        void IDaqTask.ResetDigEdgeStartTrigDigFltrMinPulseWidth()             
        {         
            if(ResetDigEdgeStartTrigDigFltrMinPulseWidth != null)                
            {                     
                ResetDigEdgeStartTrigDigFltrMinPulseWidth();                
            }         
        }
        public delegate void GetDigEdgeStartTrigDigFltrTimebaseSrcDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigEdgeStartTrigDigFltrTimebaseSrc API method.
        /// </summary>
        public GetDigEdgeStartTrigDigFltrTimebaseSrcDelegate GetDigEdgeStartTrigDigFltrTimebaseSrc {get;set;}

        /// <summary>
        /// The filter timebase source reads null when no delegate is set.
        /// </summary>
        void IDaqTask.GetDigEdgeStartTrigDigFltrTimebaseSrc(out System.String data)             
        {    
            data = default(System.String);
            if(GetDigEdgeStartTrigDigFltrTimebaseSrc != null)                
            {                     
                GetDigEdgeStartTrigDigFltrTimebaseSrc(out data);                
            }         
        }
        public delegate void SetDigEdgeStartTrigDigFltrTimebaseSrcDelegate(string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigEdgeStartTrigDigFltrTimebaseSrc API method.
        /// </summary>
        public SetDigEdgeStartTrigDigFltrTimebaseSrcDelegate SetDigEdgeStartTrigDigFltrTimebaseSrc {get;set;}

        void IDaqTask.SetDigEdgeStartTrigDigFltrTimebaseSrc(System.String data)             
        {         
            if(SetDigEdgeStartTrigDigFltrTimebaseSrc != null)                
            {                     
                SetDigEdgeStartTrigDigFltrTimebaseSrc(data);                
            }         
        }
        public delegate void ResetDigEdgeStartTrigDigFltrTimebaseSrcDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigEdgeStartTrigDigFltrTimebaseSrc API method.
        /// </summary>
        public ResetDigEdgeStartTrigDigFltrTimebaseSrcDelegate ResetDigEdgeStartTrigDigFltrTimebaseSrc {get;set;}

        void IDaqTask.ResetDigEdgeStartTrigDigFltrTimebaseSrc()             
        {         
            if(ResetDigEdgeStartTrigDigFltrTimebaseSrc != null)                
            {                     
                ResetDigEdgeStartTrigDigFltrTimebaseSrc();                
            }         
        }
        public delegate void GetDigEdgeStartTrigDigFltrTimebaseRateDelegate(out double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigEdgeStartTrigDigFltrTimebaseRate API method.
        /// </summary>
        public GetDigEdgeStartTrigDigFltrTimebaseRateDelegate GetDigEdgeStartTrigDigFltrTimebaseRate {get;set;}

        /// <summary>
        /// The filter timebase rate reads 0.0 when unset.
        /// </summary>
        void IDaqTask.GetDigEdgeStartTrigDigFltrTimebaseRate(out System.Double data)             
        {    
            data = default(System.Double);
            if(GetDigEdgeStartTrigDigFltrTimebaseRate != null)                
            {                     
                GetDigEdgeStartTrigDigFltrTimebaseRate(out data);                
            }         
        }
        public delegate void SetDigEdgeStartTrigDigFltrTimebaseRateDelegate(double data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigEdgeStartTrigDigFltrTimebaseRate API method.
        /// </summary>
        public SetDigEdgeStartTrigDigFltrTimebaseRateDelegate SetDigEdgeStartTrigDigFltrTimebaseRate {get;set;}

        void IDaqTask.SetDigEdgeStartTrigDigFltrTimebaseRate(System.Double data)             
        {         
            if(SetDigEdgeStartTrigDigFltrTimebaseRate != null)                
            {                     
                SetDigEdgeStartTrigDigFltrTimebaseRate(data);                
            }         
        }
        public delegate void ResetDigEdgeStartTrigDigFltrTimebaseRateDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigEdgeStartTrigDigFltrTimebaseRate API method.
        /// </summary>
        public ResetDigEdgeStartTrigDigFltrTimebaseRateDelegate ResetDigEdgeStartTrigDigFltrTimebaseRate {get;set;}

        void IDaqTask.ResetDigEdgeStartTrigDigFltrTimebaseRate()             
        {         
            if(ResetDigEdgeStartTrigDigFltrTimebaseRate != null)                
            {                     
                ResetDigEdgeStartTrigDigFltrTimebaseRate();                
            }         
        }
        public delegate void GetDigEdgeStartTrigDigSyncEnableDelegate(out int data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigEdgeStartTrigDigSyncEnable API method.
        /// </summary>
        public GetDigEdgeStartTrigDigSyncEnableDelegate GetDigEdgeStartTrigDigSyncEnable {get;set;}

        /// <summary>
        /// The sync enable is an int flag that reads 0 when unset.
        /// </summary>
        void IDaqTask.GetDigEdgeStartTrigDigSyncEnable(out System.Int32 data)             
        {    
            data = default(System.Int32);
            if(GetDigEdgeStartTrigDigSyncEnable != null)                
            {                     
                GetDigEdgeStartTrigDigSyncEnable(out data);                
            }         
        }
        public delegate void SetDigEdgeStartTrigDigSyncEnableDelegate(int data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigEdgeStartTrigDigSyncEnable API method.
        /// </summary>
        public SetDigEdgeStartTrigDigSyncEnableDelegate SetDigEdgeStartTrigDigSyncEnable {get;set;}

        void IDaqTask.SetDigEdgeStartTrigDigSyncEnable(System.Int32 data)             
        {         
            if(SetDigEdgeStartTrigDigSyncEnable != null)                
            {                     
                SetDigEdgeStartTrigDigSyncEnable(data);                
            }         
        }
        public delegate void ResetDigEdgeStartTrigDigSyncEnableDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigEdgeStartTrigDigSyncEnable API method.
        /// </summary>
        public ResetDigEdgeStartTrigDigSyncEnableDelegate ResetDigEdgeStartTrigDigSyncEnable {get;set;}

        void IDaqTask.ResetDigEdgeStartTrigDigSyncEnable()             
        {         
            if(ResetDigEdgeStartTrigDigSyncEnable != null)                
            {                     
                ResetDigEdgeStartTrigDigSyncEnable();                
            }         
        }
        public delegate void GetDigPatternStartTrigSrcDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigPatternStartTrigSrc API method.
        /// </summary>
        public GetDigPatternStartTrigSrcDelegate GetDigPatternStartTrigSrc {get;set;}

        /// <summary>
        /// The pattern trigger source reads null when unset.
        /// </summary>
        void IDaqTask.GetDigPatternStartTrigSrc(out System.String data)             
        {    
            data = default(System.String);
            if(GetDigPatternStartTrigSrc != null)                
            {                     
                GetDigPatternStartTrigSrc(out data);                
            }         
        }
        public delegate void SetDigPatternStartTrigSrcDelegate(string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigPatternStartTrigSrc API method.
        /// </summary>
        public SetDigPatternStartTrigSrcDelegate SetDigPatternStartTrigSrc {get;set;}

        void IDaqTask.SetDigPatternStartTrigSrc(System.String data)             
        {         
            if(SetDigPatternStartTrigSrc != null)                
            {                     
                SetDigPatternStartTrigSrc(data);                
            }         
        }
        public delegate void ResetDigPatternStartTrigSrcDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigPatternStartTrigSrc API method.
        /// </summary>
        public ResetDigPatternStartTrigSrcDelegate ResetDigPatternStartTrigSrc {get;set;}

        void IDaqTask.ResetDigPatternStartTrigSrc()             
        {         
            if(ResetDigPatternStartTrigSrc != null)                
            {                     
                ResetDigPatternStartTrigSrc();                
            }         
        }
        public delegate void GetDigPatternStartTrigPatternDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigPatternStartTrigPattern API method.
        /// </summary>
        public GetDigPatternStartTrigPatternDelegate GetDigPatternStartTrigPattern {get;set;}

        /// <summary>
        /// The pattern is a string that reads null when unset. A setter call does not change what
        /// this returns unless the test's delegates share state.
        /// </summary>
        void IDaqTask.GetDigPatternStartTrigPattern(out System.String data)             
        {    
            data = default(System.String);
            if(GetDigPatternStartTrigPattern != null)                
            {                     
                GetDigPatternStartTrigPattern(out data);                
            }         
        }
        public delegate void SetDigPatternStartTrigPatternDelegate(string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigPatternStartTrigPattern API method.
        /// </summary>
        public SetDigPatternStartTrigPatternDelegate SetDigPatternStartTrigPattern {get;set;}

        void IDaqTask.SetDigPatternStartTrigPattern(System.String data)             
        {         
            if(SetDigPatternStartTrigPattern != null)                
            {                     
                SetDigPatternStartTrigPattern(data);                
            }         
        }
        public delegate void ResetDigPatternStartTrigPatternDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigPatternStartTrigPattern API method.
        /// </summary>
        public ResetDigPatternStartTrigPatternDelegate ResetDigPatternStartTrigPattern {get;set;}

        void IDaqTask.ResetDigPatternStartTrigPattern()             
        {         
            if(ResetDigPatternStartTrigPattern != null)                
            {                     
                ResetDigPatternStartTrigPattern();                
            }         
        }
        public delegate void GetDigPatternStartTrigWhenDelegate(out DigitalPatternCondition1 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetDigPatternStartTrigWhen API method.
        /// </summary>
        public GetDigPatternStartTrigWhenDelegate GetDigPatternStartTrigWhen {get;set;}

        /// <summary>
        /// Without a delegate this reads DigitalPatternCondition1 value 0.
        /// </summary>
        void IDaqTask.GetDigPatternStartTrigWhen(out NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data)             
        {    
            data = default(NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1);
            if(GetDigPatternStartTrigWhen != null)                
            {                     
                GetDigPatternStartTrigWhen(out data);                
            }         
        }
        public delegate void SetDigPatternStartTrigWhenDelegate(DigitalPatternCondition1 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetDigPatternStartTrigWhen API method.
        /// </summary>
        public SetDigPatternStartTrigWhenDelegate SetDigPatternStartTrigWhen {get;set;}

        void IDaqTask.SetDigPatternStartTrigWhen(NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data)             
        {         
            if(SetDigPatternStartTrigWhen != null)                
            {                     
                SetDigPatternStartTrigWhen(data);                
            }         
        }
        public delegate void ResetDigPatternStartTrigWhenDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetDigPatternStartTrigWhen API method.
        /// </summary>
        public ResetDigPatternStartTrigWhenDelegate ResetDigPatternStartTrigWhen {get;set;}

        void IDaqTask.ResetDigPatternStartTrigWhen()             
        {         
            if(ResetDigPatternStartTrigWhen != null)                
            {                     
                ResetDigPatternStartTrigWhen();                
            }         
        }
        public delegate void GetAnlgEdgeStartTrigSrcDelegate(out string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetAnlgEdgeStartTrigSrc API method.
        /// </summary>
        public GetAnlgEdgeStartTrigSrcDelegate GetAnlgEdgeStartTrigSrc {get;set;}

        /// <summary>
        /// The analog trigger source reads null when unset.
        /// </summary>
        void IDaqTask.GetAnlgEdgeStartTrigSrc(out System.String data)             
        {    
            data = default(System.String);
            if(GetAnlgEdgeStartTrigSrc != null)                
            {                     
                GetAnlgEdgeStartTrigSrc(out data);                
            }         
        }
        public delegate void SetAnlgEdgeStartTrigSrcDelegate(string data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetAnlgEdgeStartTrigSrc API method.
        /// </summary>
        public SetAnlgEdgeStartTrigSrcDelegate SetAnlgEdgeStartTrigSrc {get;set;}

        void IDaqTask.SetAnlgEdgeStartTrigSrc(System.String data)             
        {         
            if(SetAnlgEdgeStartTrigSrc != null)                
            {                     
                SetAnlgEdgeStartTrigSrc(data);                
            }         
        }
        public delegate void ResetAnlgEdgeStartTrigSrcDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetAnlgEdgeStartTrigSrc API method.
        /// </summary>
        public ResetAnlgEdgeStartTrigSrcDelegate ResetAnlgEdgeStartTrigSrc {get;set;}

        void IDaqTask.ResetAnlgEdgeStartTrigSrc()             
        {         
            if(ResetAnlgEdgeStartTrigSrc != null)                
            {                     
                ResetAnlgEdgeStartTrigSrc();                
            }         
        }
        public delegate void GetAnlgEdgeStartTrigSlopeDelegate(out Slope1 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for GetAnlgEdgeStartTrigSlope API method.
        /// </summary>
        public GetAnlgEdgeStartTrigSlopeDelegate GetAnlgEdgeStartTrigSlope {get;set;}

        /// <summary>
        /// Without a delegate the slope reads Slope1 value 0.
        /// </summary>
        void IDaqTask.GetAnlgEdgeStartTrigSlope(out NationalInstruments.DAQmx.Api.Internal.Slope1 data)             
        {    
            data = default(NationalInstruments.DAQmx.Api.Internal.Slope1);
            if(GetAnlgEdgeStartTrigSlope != null)                
            {                     
                GetAnlgEdgeStartTrigSlope(out data);                
            }         
        }
        public delegate void SetAnlgEdgeStartTrigSlopeDelegate(Slope1 data);

        /// <summary>
        /// Gets and sets the delegate that will get called for SetAnlgEdgeStartTrigSlope API method.
        /// </summary>
        public SetAnlgEdgeStartTrigSlopeDelegate SetAnlgEdgeStartTrigSlope {get;set;}

        /// <summary>
        /// Enum values are forwarded without checking, as with the other enum setters.
        /// </summary>
        void IDaqTask.SetAnlgEdgeStartTrigSlope(NationalInstruments.DAQmx.Api.Internal.Slope1 data)             
        {         
            if(SetAnlgEdgeStartTrigSlope != null)                
            {                     
                SetAnlgEdgeStartTrigSlope(data);                
            }         
        }
        public delegate void ResetAnlgEdgeStartTrigSlopeDelegate();

        /// <summary>
        /// Gets and sets the delegate that will get called for ResetAnlgEdgeStartTrigSlope API method.
        /// </summary>
        public ResetAnlgEdgeStartTrigSlopeDelegate ResetAnlgEdgeStartTrigSlope {get;set;}

        void IDaqTask.ResetAnlgEdgeStartTrigSlope()             
        {         
            if(ResetAnlgEdgeStartTrigSlope != null)                
            {                     
                // As with every reset here, the delegate takes no arguments, so the test decides
                // what a reset means.
                ResetAnlgEdgeStartTrigSlope();                
            }         
        }

        /// <summary>
        /// Gets and sets the delegate that will get called for GetAnlgEdgeStartTrigLvl API method.
        /// </summary>
        public GetAnlgEdgeStartTrigLvlDelegate GetAnlgEdgeStartTrigLvl {get;set;}
    }
}
