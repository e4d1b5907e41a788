using System;
using NationalInstruments.DAQmx.Internal;
using ComponentModel = System.ComponentModel;
using DaqApiStaticDispatch = NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Property class for signal exportation properties.
    /// </summary>
	public class ExportSignals : MarshalByRefObject, IFilteredTypeDescriptor
	{
		internal Task m_owner;		
		#region Public Members

        #region IFilteredTypeDescriptor implementation
            ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
            {
                return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
            }

            ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
            {
                Internal.DaqFilteredTypeDescriptor typeDescriptor = new Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
                typeDescriptor.Filter(filterType, filterFlags, GetType(), m_owner, "ExportSignals");
                return typeDescriptor.GetICustomTypeDescriptor(this);
            }
        #endregion
        #region Non-indexed methods

        /// <summary>
        /// Routes a hardware exportable signal to the destination terminal specified by outputTerminal.
        /// </summary>
        /// 
        /// <param name="signal">
        /// Specifies a hardware signal that is exportable via the Advance Trigger, Reference Trigger,
        /// or Start Trigger Destination properties and is the valid value of any of them.
        /// </param>
        /// 
        /// <param name="outputTerminal">
        /// Specifies the terminal to where to export the exportable signal specified in
        /// signal.
        /// </param>
		public void ExportHardwareSignal(ExportSignal signal, string outputTerminal)
		{
			m_owner.m_pTask.ExportSignal(
				(DaqApiStaticDispatch.ExportSignal)signal, 
				outputTerminal);
		}

        #endregion Non-indexed methods
        /// <summary>
        /// Provides a friendly override for ToString
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }

        /// <summary>
        /// Specifies the terminal to which to route the AI Convert
        /// Clock exported from a device.
        /// </summary>		
        public string AIConvertClockOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedAIConvClkOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedAIConvClkOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the pulses at the AI Convert Clock Destination signal exported from a device.
        /// </summary>		
        public AIConvertClockPulsePolarity AIConvertClockPulsePolarity
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedAIConvClkPulsePolarity(out val);				
				return (AIConvertClockPulsePolarity)val;
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the 10 MHz
        /// Reference Clock exported from a device.
        /// </summary>		
        public string ReferenceClock10MHzOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExported10MHzRefClkOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExported10MHzRefClkOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the 20 MHz
        /// Timebase clock exported from a device.
        /// </summary>		
        public string Timebase20MHzOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExported20MHzTimebaseOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExported20MHzTimebaseOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the conditions when the Sample Clock Destination signal exported from a device is valid.
        /// </summary>		
        public SampleClockOutputBehavior SampleClockOutputBehavior
		{
			get
			{
                DaqApiStaticDispatch.ExportActions3 val = 0;
                
                m_owner.ThrowIfNotVerified();
				m_owner.m_pTask.GetExportedSampClkOutputBehavior(out val);
				return (SampleClockOutputBehavior)val;
			}
			set
			{
                m_owner.m_pTask.SetExportedSampClkOutputBehavior((DaqApiStaticDispatch.ExportActions3)value);
			}
		}

        /// <summary>
        /// Specifies the terminal to route the Sample Clock Destination signal exported from a device.
        /// </summary>		
        public string SampleClockOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedSampClkOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedSampClkOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies a delay offset, in seconds, that DAQmx adds to the time when
        /// a sample is taken for a particular channel.
        /// </summary>		
        public double SampleClockDelayOffset
		{
			get
			{
				double val;
				
				m_owner.ThrowIfNotVerified();
				
				m_owner.m_pTask.GetExportedSampClkDelayOffset(out val);
				return val;
			}
			set
			{
				m_owner.m_pTask.SetExportedSampClkDelayOffset(value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the Sample Clock Destination signal exported from a device.
        /// </summary>		
        public SampleClockPulsePolarity SampleClockPulsePolarity
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedSampClkPulsePolarity(out val);				
				return (SampleClockPulsePolarity)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedSampClkPulsePolarity((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the Sample Clock
        /// Timebase exported from a device.
        /// </summary>		
        public string SampleClockTimebaseOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedSampClkTimebaseOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedSampClkTimebaseOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the divided
        /// Sample Clock Timebase exported from a device.
        /// </summary>		
        public string DividedSampleClockTimebaseOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedDividedSampClkTimebaseOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedDividedSampClkTimebaseOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the Advance Trigger
        /// Destination signal exported from a device.
        /// </summary>		
        public string AdvanceTriggerOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedAdvTrigOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedAdvTrigOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the Advance Trigger Destination
        /// signal exported from a device.
        /// </summary>		
        public AdvanceTriggerPulsePolarity AdvanceTriggerPulsePolarity
        {
            get
            {
                m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;

                m_owner.m_pTask.GetExportedAdvTrigPulsePolarity(out val);
                return (AdvanceTriggerPulsePolarity)val;
            }
        }

        /// <summary>
        /// Specifies the units of the Advance Trigger Pulse Width.
        /// </summary>		
        public AdvanceTriggerPulseWidthUnits AdvanceTriggerPulseWidthUnits
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.DigitalWidthUnits3 val = 0;

				m_owner.m_pTask.GetExportedAdvTrigPulseWidthUnits(out val);				
				return (AdvanceTriggerPulseWidthUnits)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedAdvTrigPulseWidthUnits((DaqApiStaticDispatch.DigitalWidthUnits3)value);
			}
		}

        /// <summary>
        /// Specifies the width of the pulse on the Advance Trigger 
        /// Destination signal exported from a device.
        /// </summary>		
        public double AdvanceTriggerPulseWidth
		{
			get
			{
				double val;
				
				m_owner.ThrowIfNotVerified();
				
				m_owner.m_pTask.GetExportedAdvTrigPulseWidth(out val);
				return val;
			}
			set
			{
				m_owner.m_pTask.SetExportedAdvTrigPulseWidth(value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the Pause Trigger
        /// Destination signal exported from a device.
        /// </summary>		
        public string PauseTriggerOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedPauseTrigOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedPauseTrigOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the active level of the Pause Trigger
        /// Destination signal exported from a device.
        /// </summary>		
        public PauseTriggerLevelActiveLevel PauseTriggerLevelActiveLevel
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedPauseTrigLvlActiveLvl(out val);				
				return (PauseTriggerLevelActiveLevel)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedPauseTrigLvlActiveLvl((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the Reference Trigger
        /// Destination signal exported from a device.
        /// </summary>		
        public string ReferenceTriggerOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedRefTrigOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedRefTrigOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the Reference Trigger
        /// Destination signal exported from a device.
        /// </summary>		
        public ReferenceTriggerPulsePolarity ReferenceTriggerPulsePolarity
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedRefTrigPulsePolarity(out val);				
				return (ReferenceTriggerPulsePolarity)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedRefTrigPulsePolarity((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the Start Trigger
        /// Destination signal exported from a device.
        /// </summary>		
        public string StartTriggerOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedStartTrigOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedStartTrigOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the Start Trigger Destination
        /// signal exported from a device.
        /// </summary>		
        public StartTriggerPulsePolarity StartTriggerPulsePolarity
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedStartTrigPulsePolarity(out val);				
				return (StartTriggerPulsePolarity)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedStartTrigPulsePolarity((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the
        /// Advance Complete Event exported from a device.
        /// </summary>		
        public string AdvanceCompleteEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedAdvCmpltEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedAdvCmpltEventOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the delay, in seconds, between when the last sample of a 
        /// batch updates from the device and when the Advance Complete Event is asserted.
        /// </summary>
        public double AdvanceCompleteEventDelay
		{
			get
			{
				double val;
				
				m_owner.ThrowIfNotVerified();
				
				m_owner.m_pTask.GetExportedAdvCmpltEventDelay(out val);
				return val;
			}
			set
			{
				m_owner.m_pTask.SetExportedAdvCmpltEventDelay(value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the Advance Complete Event exported from a device.
        /// </summary>		
        public AdvanceCompleteEventPulsePolarity AdvanceCompleteEventPulsePolarity
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedAdvCmpltEventPulsePolarity(out val);				
				return (AdvanceCompleteEventPulsePolarity)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedAdvCmpltEventPulsePolarity((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the width, in seconds, of the pulse created by the Advance Complete Event.
        /// </summary>
        public double AdvanceCompleteEventPulseWidth
		{
			get
			{
				double val;
				
				m_owner.ThrowIfNotVerified();
				
				m_owner.m_pTask.GetExportedAdvCmpltEventPulseWidth(out val);
				return val;
			}
			set
			{
				m_owner.m_pTask.SetExportedAdvCmpltEventPulseWidth(value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the
        /// Hold Complete Event exported from a device.
        /// </summary>		
        public string AIHoldCompleteEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedAIHoldCmpltEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedAIHoldCmpltEventOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the Hold Complete Event exported from a device.
        /// </summary>		
        public AIHoldCompleteEventPulsePolarity AIHoldCompleteEventPulsePolarity
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedAIHoldCmpltEventPulsePolarity(out val);				
				return (AIHoldCompleteEventPulsePolarity)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedAIHoldCmpltEventPulsePolarity((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the
        /// Change Detection Event exported from a device.
        /// </summary>		
        public string ChangeDetectionEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedChangeDetectEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedChangeDetectEventOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the Change Detection Event exported from a device.
        /// </summary>		
        public ChangeDetectionEventPulsePolarity ChangeDetectionEventPulsePolarity
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedChangeDetectEventPulsePolarity(out val);				
				return (ChangeDetectionEventPulsePolarity)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedChangeDetectEventPulsePolarity((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the
        /// Counter Output Event exported from a device.
        /// </summary>		
        public string CounterOutputEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedCtrOutEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedCtrOutEventOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies under what conditions to generate Counter Output Events.
        /// </summary>		
        public CounterOutputEventOutputBehavior CounterOutputEventOutputBehavior
		{
			get
			{
                DaqApiStaticDispatch.ExportActions2 val = 0;
                
                m_owner.ThrowIfNotVerified();
				m_owner.m_pTask.GetExportedCtrOutEventOutputBehavior(out val);
				return (CounterOutputEventOutputBehavior)val;
			}
			set
			{
                m_owner.m_pTask.SetExportedCtrOutEventOutputBehavior((DaqApiStaticDispatch.ExportActions2)value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the Counter Output Event exported from a device.
        /// </summary>		
        public CounterOutputEventPulsePolarity CounterOutputEventPulsePolarity
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedCtrOutEventPulsePolarity(out val);				
				return (CounterOutputEventPulsePolarity)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedCtrOutEventPulsePolarity((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the resting state of the Counter Output Event.
        /// </summary>
        public CounterOutputEventIdleState CounterOutputEventIdleState
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Level1 val = 0;
				
				m_owner.m_pTask.GetExportedCtrOutEventToggleIdleState(out val);				
				return (CounterOutputEventIdleState)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedCtrOutEventToggleIdleState((DaqApiStaticDispatch.Level1)value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the
        /// Handshake Event exported from a device.
        /// </summary>		
        public string HandshakeEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedHshkEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedHshkEventOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the conditions under which to assert, or pulse, the Handshake Event.
        /// </summary>		
        public HandshakeEventOutputBehavior HandshakeEventOutputBehavior
		{
			get
			{
                DaqApiStaticDispatch.ExportActions5 val = 0;

                m_owner.ThrowIfNotVerified();
				m_owner.m_pTask.GetExportedHshkEventOutputBehavior(out val);
				return (HandshakeEventOutputBehavior)val;
			}
			set
			{
                m_owner.m_pTask.SetExportedHshkEventOutputBehavior((DaqApiStaticDispatch.ExportActions5)value);
			}
		}

        /// <summary>
        /// Specifies a delay, in seconds, from the event that asserts or pulses the Handshake Event.
        /// </summary>
        public double HandshakeEventDelay
		{
			get
			{
				double val;
				
				m_owner.ThrowIfNotVerified();
				
				m_owner.m_pTask.GetExportedHshkEventDelay(out val);
				return val;
			}
			set
			{
				m_owner.m_pTask.SetExportedHshkEventDelay(value);
			}
		}

        /// <summary>
        /// Specifies the level the Handshake Event is asserted to when an interlocked operation is performed.
        /// </summary>
        public HandshakeEventInterlockedAssertedLevel HandshakeEventInterlockedAssertedLevel
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Level1 val = 0;
				
				m_owner.m_pTask.GetExportedHshkEventInterlockedAssertedLvl(out val);				
				return (HandshakeEventInterlockedAssertedLevel)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedHshkEventInterlockedAssertedLvl((DaqApiStaticDispatch.Level1)value);
			}
		}

        /// <summary>
        /// Specifies whether to assert the Handshake Event, when waiting for the start
        /// condition (either sample clock or start trigger) if an interlocked operation
        /// is performed.
        /// </summary>
        public bool HandshakeEventInterlockedAssertOnStart
        {
            get
            {
                m_owner.ThrowIfNotVerified();
                int val;
                m_owner.m_pTask.GetExportedHshkEventInterlockedAssertOnStart(out val);
                return ( (val == 0) ? false : true);
            }
            set
            {
                m_owner.m_pTask.SetExportedHshkEventInterlockedAssertOnStart(value ? 1 : 0);
            }
        }

        /// <summary>
        /// Specifies a delay , in seconds, from the sample clock edge
        /// that clocks the first sample in a hardware-timed operation, or from
        /// the start trigger, to deassert the Handshake Event when an
        /// interlocked operation is performed.
        /// </summary>
        public double HandshakeEventInterlockedDeassertDelay
		{
			get
			{
				double val;
				
				m_owner.ThrowIfNotVerified();
				
				m_owner.m_pTask.GetExportedHshkEventInterlockedDeassertDelay(out val);
				return val;
			}
			set
			{
				m_owner.m_pTask.SetExportedHshkEventInterlockedDeassertDelay(value);
			}
		}

        /// <summary>
        /// Specifies the polarity of the Handshake Event exported from a device.
        /// </summary>		
        public HandshakeEventPulsePolarity HandshakeEventPulsePolarity
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedHshkEventPulsePolarity(out val);				
				return (HandshakeEventPulsePolarity)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedHshkEventPulsePolarity((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the width, in seconds, of the pulse created when the Handshake Event is pulsed.
        /// </summary>
        public double HandshakeEventPulseWidth
		{
			get
			{
				double val;
				
				m_owner.ThrowIfNotVerified();
				
				m_owner.m_pTask.GetExportedHshkEventPulseWidth(out val);
				return val;
			}
			set
			{
				m_owner.m_pTask.SetExportedHshkEventPulseWidth(value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the
        /// Ready For Transfer Event exported from a device.
        /// </summary>		
        public string ReadyForTransferEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedRdyForXferEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedRdyForXferEventOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the active level of the Ready For Transfer Event.
        /// </summary>
        public ReadyForTransferEventLevelActiveLevel ReadyForTransferEventLevelActiveLevel
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedRdyForXferEventLvlActiveLvl(out val);				
				return (ReadyForTransferEventLevelActiveLevel)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedRdyForXferEventLvlActiveLvl((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies when to deassert the Ready For Transfer Event.
        /// </summary>
        public ReadyForTransferEventDeassertCondition ReadyForTransferEventDeassertCondition
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.DeassertCondition val = 0;
				
				m_owner.m_pTask.GetExportedRdyForXferEventDeassertCond(out val);				
				return (ReadyForTransferEventDeassertCondition)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedRdyForXferEventDeassertCond((DaqApiStaticDispatch.DeassertCondition)value);
			}
		}

        /// <summary>
        /// Specifies in number of samples the threshold to deassert the Ready For Transfer
        /// Event property when ReadyForTransferEventDeassertCondition property is set to
        /// OnCustomThreshold.
        /// </summary>
        public long ReadyForTransferEventDeassertConditionCustomThreshold
		{
			get
			{
				m_owner.ThrowIfNotVerified();
				uint val;
				
				m_owner.m_pTask.GetExportedRdyForXferEventDeassertCondCustomThreshold(out val);
				return val;
			}
			set
			{
				m_owner.m_pTask.SetExportedRdyForXferEventDeassertCondCustomThreshold(
					TypeConvert.ToUInt32(value));
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the
        /// Data Active Event exported from a device.
        /// </summary>		
        public string DataActiveEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedDataActiveEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedDataActiveEventOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the active level of the Data Active Event.
        /// </summary>
        public DataActiveEventLevelActiveLevel DataActiveEventLevelActiveLevel
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedDataActiveEventLvlActiveLvl(out val);				
				return (DataActiveEventLevelActiveLevel)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedDataActiveEventLvlActiveLvl((DaqApiStaticDispatch.Polarity2)value);
			}
		}


        /// <summary>
        /// Specifies the terminal to which to route the
        /// Ready For Start Event exported from a device.
        /// </summary>		
        public string ReadyForStartEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedRdyForStartEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedRdyForStartEventOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the active level of the Ready For Start Event.
        /// </summary>
        public ReadyForStartEventLevelActiveLevel ReadyForStartEventLevelActiveLevel
		{
			get
			{
				m_owner.ThrowIfNotVerified();
                DaqApiStaticDispatch.Polarity2 val = 0;
				
				m_owner.m_pTask.GetExportedRdyForStartEventLvlActiveLvl(out val);				
				return (ReadyForStartEventLevelActiveLevel)val;
			}
			set
			{
				m_owner.m_pTask.SetExportedRdyForStartEventLvlActiveLvl((DaqApiStaticDispatch.Polarity2)value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the
        /// Synchronization Pulse Event exported from a device.
        /// </summary>		
        public string SynchronizationPulseEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedSyncPulseEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedSyncPulseEventOutputTerm(value);
			}
		}

        /// <summary>
        /// Specifies the terminal to which to route the
        /// Watchdog Expired Event exported from a device.
        /// </summary>		
        public string WatchdogExpiredEventOutputTerminal
		{
			get 
			{
				string val = null;
				
				m_owner.ThrowIfNotVerified();
				val = null;
				
				m_owner.m_pTask.GetExportedWatchdogExpiredEventOutputTerm(out val);
				return val;
			}
			set 
			{
				m_owner.m_pTask.SetExportedWatchdogExpiredEventOutputTerm(value);
			}
		}
		#endregion

		#region Internal Members
		internal ExportSignals(Task par)
		{
			m_owner = par;
		}
		#endregion
		
	} // End of class ExportSignals

}	// End of namespace NationalInstruments.DAQmx
