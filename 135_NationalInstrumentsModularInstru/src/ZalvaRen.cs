using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis; // Needed for SuppressMessage Attribute
using System.Security;

using NationalInstruments;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
	#region DCPowerSourceCompleteEventOutputTerminal
	/// <summary>
	/// Specifies the terminal for exporting the Source Complete event. This event is asserted when all measurements are complete and the instrument is ready to source.
	/// </summary>
	public sealed class DCPowerSourceCompleteEventOutputTerminal
	{
		string _outputTerminal;
		private DCPowerSourceCompleteEventOutputTerminal(string outputTerminal)
		{
			_outputTerminal = outputTerminal;
		}
		internal string OutputTerminal
		{
			get
			{
				return _outputTerminal;
			}
		}
		/// <summary>
		/// The empty string means "do not export"; the getters read the property with the same
		/// convention, so an empty terminal read back equals DoNotExport.
		/// </summary>
		static readonly DCPowerSourceCompleteEventOutputTerminal _doNotExport = new DCPowerSourceCompleteEventOutputTerminal(string.Empty);
		static readonly DCPowerSourceCompleteEventOutputTerminal _pxiTriggerLine0 = new DCPowerSourceCompleteEventOutputTerminal("PXI_Trig0");
		static readonly DCPowerSourceCompleteEventOutputTerminal _pxiTriggerLine1 = new DCPowerSourceCompleteEventOutputTerminal("PXI_Trig1");
		static readonly DCPowerSourceCompleteEventOutputTerminal _pxiTriggerLine2 = new DCPowerSourceCompleteEventOutputTerminal("PXI_Trig2");
		static readonly DCPowerSourceCompleteEventOutputTerminal _pxiTriggerLine3 = new DCPowerSourceCompleteEventOutputTerminal("PXI_Trig3");
		static readonly DCPowerSourceCompleteEventOutputTerminal _pxiTriggerLine4 = new DCPowerSourceCompleteEventOutputTerminal("PXI_Trig4");
		static readonly DCPowerSourceCompleteEventOutputTerminal _pxiTriggerLine5 = new DCPowerSourceCompleteEventOutputTerminal("PXI_Trig5");
		static readonly DCPowerSourceCompleteEventOutputTerminal _pxiTriggerLine6 = new DCPowerSourceCompleteEventOutputTerminal("PXI_Trig6");
		static readonly DCPowerSourceCompleteEventOutputTerminal _pxiTriggerLine7 = new DCPowerSourceCompleteEventOutputTerminal("PXI_Trig7");
		/// <summary>
		/// Does not export the event.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal DoNotExport
		{
			get { return _doNotExport; }
		}
		/// <summary>
		/// Specifies PXI trigger line 0.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal PxiTriggerLine0
		{
			get { return _pxiTriggerLine0; }
		}
		/// <summary>
		/// Specifies PXI trigger line 1.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal PxiTriggerLine1
		{
			get { return _pxiTriggerLine1; }
		}
		/// <summary>
		/// Specifies PXI trigger line 2.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal PxiTriggerLine2
		{
			get { return _pxiTriggerLine2; }
		}
		/// <summary>
		/// Specifies PXI trigger line 3.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal PxiTriggerLine3
		{
			get { return _pxiTriggerLine3; }
		}
		/// <summary>
		/// Specifies PXI trigger line 4.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal PxiTriggerLine4
		{
			get { return _pxiTriggerLine4; }
		}
		/// <summary>
		/// Specifies PXI trigger line 5.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal PxiTriggerLine5
		{
			get { return _pxiTriggerLine5; }
		}
		/// <summary>
		/// Specifies PXI trigger line 6.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal PxiTriggerLine6
		{
			get { return _pxiTriggerLine6; }
		}
		/// <summary>
		/// Specifies PXI trigger line 7.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal PxiTriggerLine7
		{
			get { return _pxiTriggerLine7; }
		}
		/// <summary>
		/// Always wraps the given string, even one that is not among the named PXI lines, so
		/// terminals the instrument reports outside that list still round-trip. A null string gives
		/// an instance whose equality and hash calls will throw.
		/// </summary>
		public static DCPowerSourceCompleteEventOutputTerminal FromString(string outputTerminal)
		{
			return new DCPowerSourceCompleteEventOutputTerminal(outputTerminal);
		}
		///<inheritdoc/>
		[SecuritySafeCritical]
		public override bool Equals(object obj)
		{
			DCPowerSourceCompleteEventOutputTerminal outputTerminal = obj as DCPowerSourceCompleteEventOutputTerminal;
			// Routes through operator ==, which compares the wrapped strings, so a terminal built
			// by FromString equals the matching static field even though they are different
			// objects.
			return outputTerminal != null && outputTerminal == this;
		}
		public bool Equals(DCPowerSourceCompleteEventOutputTerminal outputTerminal)
		{
			if (outputTerminal == null)
			{
				return false;
			}
			// Terminal names compare case-insensitively, so "pxi_trig0" equals PxiTriggerLine0.
			return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
		}
		[SuppressMessage("Microsoft.Style", "CA1062:CheckParametersForNull", MessageId = "1#", Justification = "Cannot be null")]
		public static bool operator ==(DCPowerSourceCompleteEventOutputTerminal outputTerminal1, DCPowerSourceCompleteEventOutputTerminal outputTerminal2)
		{
			// same reference, or both null?
			if ((object)outputTerminal1 == (object)outputTerminal2)
			{
				return true;
			}
			if ((object)outputTerminal1 == null || (object)outputTerminal2 == null)
			{
				return false;
			}

			return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
		}
		public static bool operator !=(DCPowerSourceCompleteEventOutputTerminal outputTerminal1, DCPowerSourceCompleteEventOutputTerminal outputTerminal2)
		{
			return !(outputTerminal1 == outputTerminal2);
		}
		public static implicit operator string(DCPowerSourceCompleteEventOutputTerminal outputTerminal)
		{
			// Throws NullReferenceException when converting a null terminal to string.
			return outputTerminal._outputTerminal;
		}
		public static implicit operator DCPowerSourceCompleteEventOutputTerminal(string outputTerminal)
		{
			return FromString(outputTerminal);
		}
		///<inheritdoc/>
		[SecuritySafeCritical]
		public override int GetHashCode()
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(_outputTerminal);
		}
		///<inheritdoc/>
		[SecuritySafeCritical]
		public override string ToString()
		{
			return _outputTerminal;
		}
	}
	#endregion

	#region DCPowerSourceCompleteEventPulse
	/// <summary>
	/// Sets the pulse shape for the Source Complete event; both values are session-wide and read
	/// with an empty channel string.
	/// </summary>
	public sealed class DCPowerSourceCompleteEventPulse : DCPowerSubObject
	{
		internal DCPowerSourceCompleteEventPulse(ZalvaRen session)
			: base(session)
		{
		}
		public DCPowerPulsePolarity Polarity
		{
			get
			{
				// Every property access holds the session lock so the read or write is not
				// interleaved with other threads using the same session.
				using (Session.Utility.Lock())
				{
					return (DCPowerPulsePolarity)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SourceCompleteEventPulsePolarity, string.Empty);
				}
			}
			set
			{
				using (Session.Utility.Lock())
				{
					Session.Properties.SetEnum(Internal.DCPowerPropertyId.SourceCompleteEventPulsePolarity, (int)value);
				}
			}
		}
		public PrecisionTimeSpan Width
		{
			get
			{
				using (Session.Utility.Lock())
				{
					// The driver stores the width as a double in seconds, matching TotalSeconds in
					// the setter; for example 0.000001 gives a 1 µs pulse.
					return new PrecisionTimeSpan(Session.Properties.GetDouble(Internal.DCPowerPropertyId.SourceCompleteEventPulseWidth, string.Empty));
				}
			}
			set
			{
				using (Session.Utility.Lock())
				{
					Session.Properties.SetDouble(Internal.DCPowerPropertyId.SourceCompleteEventPulseWidth, value.TotalSeconds);
				}
			}
		}
	}
	#endregion

	#region DCPowerSourceTrigger
	/// <summary>
	/// Wraps the session-wide source trigger settings. The digital-edge sub-object is created once
	/// and shared for the life of this object.
	/// </summary>
	public sealed class DCPowerSourceTrigger : DCPowerSubObject
	{
		readonly DCPowerDigitalEdgeSourceTrigger _digitalEdge;
		internal DCPowerSourceTrigger(ZalvaRen session): base(session)
		{
			_digitalEdge = new DCPowerDigitalEdgeSourceTrigger(session);
		}
		/// <summary>
		/// Gets/sets the trigger type of the Source Trigger.
		/// </summary>
		public DCPowerSourceTriggerType Type
		{
			get
			{
				using (Session.Utility.Lock())
				{
					return (DCPowerSourceTriggerType)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SourceTriggerType, string.Empty);
				}
			}
			set
			{
				using (Session.Utility.Lock())
				{
					Session.Properties.SetEnum(Internal.DCPowerPropertyId.SourceTriggerType, (int)value);
				}
			}
		}
		/// <summary> 
		/// Configures the terminal to which to export the Source Trigger. If you export the Source Trigger, it is an output of the device. 
		/// </summary> 
		public DCPowerSourceTriggerExportedOutputTerminal ExportedOutputTerminal
		{
			get
			{
				using (Session.Utility.Lock())
				{
					// Each read builds a new wrapper, so compare the result with == or Equals,
					// never by reference.
					return DCPowerSourceTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.ExportedSourceTriggerOutputTerminal, string.Empty));
				}
			}
			set
			{
				using (Session.Utility.Lock())
				{
					// Null is rejected before the string is written; DoNotExport is the way to
					// clear the export, which writes an empty string.
					Internal.DCPowerParameterCheck.ValidateNotNull(value, "ExportedOutputTerminal");
					Session.Properties.SetString(Internal.DCPowerPropertyId.ExportedSourceTriggerOutputTerminal, value.ToString());
				}
			}
		}
		public DCPowerDigitalEdgeSourceTrigger DigitalEdge
		{
			get
			{
				return _digitalEdge;
			}
		}
		public void SendSoftwareEdgeTrigger()
		{
			using (Session.Utility.Lock())
			{
				// The numeric argument selects which trigger the software edge fires; the source
				// trigger passes 1035 and the start trigger 1034, so these values must not be
				// swapped.
				Session.Impl.SendSoftwareEdgeTrigger(1035);
			}
		}
		public void Disable()
		{
			using (Session.Utility.Lock())
			{
				Session.Impl.DisableSourceTrigger();
			}
		}
		public void ConfigureSoftwareEdgeTrigger()
		{
			using (Session.Utility.Lock())
			{
				Session.Impl.ConfigureSoftwareEdgeSourceTrigger();
			}
		}
	}
	#endregion

	#region DCPowerSourceTriggerExportedOutputTerminal
	/// <summary>
	/// Specifies the terminal to which to export the Source Trigger. The Source Trigger is an output of the device. The device begins sourcing after it receives the source trigger.
	/// </summary>
	public sealed class DCPowerSourceTriggerExportedOutputTerminal
	{
		string _outputTerminal;
		private DCPowerSourceTriggerExportedOutputTerminal(string outputTerminal)
		{
			_outputTerminal = outputTerminal;
		}
		internal string OutputTerminal
		{
			get
			{
				return _outputTerminal;
			}
		}
		static readonly DCPowerSourceTriggerExportedOutputTerminal _doNotExport = new DCPowerSourceTriggerExportedOutputTerminal(string.Empty);
		static readonly DCPowerSourceTriggerExportedOutputTerminal _pxiTriggerLine0 = new DCPowerSourceTriggerExportedOutputTerminal("PXI_Trig0");
		static readonly DCPowerSourceTriggerExportedOutputTerminal _pxiTriggerLine1 = new DCPowerSourceTriggerExportedOutputTerminal("PXI_Trig1");
		static readonly DCPowerSourceTriggerExportedOutputTerminal _pxiTriggerLine2 = new DCPowerSourceTriggerExportedOutputTerminal("PXI_Trig2");
		static readonly DCPowerSourceTriggerExportedOutputTerminal _pxiTriggerLine3 = new DCPowerSourceTriggerExportedOutputTerminal("PXI_Trig3");
		static readonly DCPowerSourceTriggerExportedOutputTerminal _pxiTriggerLine4 = new DCPowerSourceTriggerExportedOutputTerminal("PXI_Trig4");
		static readonly DCPowerSourceTriggerExportedOutputTerminal _pxiTriggerLine5 = new DCPowerSourceTriggerExportedOutputTerminal("PXI_Trig5");
		static readonly DCPowerSourceTriggerExportedOutputTerminal _pxiTriggerLine6 = new DCPowerSourceTriggerExportedOutputTerminal("PXI_Trig6");
		static readonly DCPowerSourceTriggerExportedOutputTerminal _pxiTriggerLine7 = new DCPowerSourceTriggerExportedOutputTerminal("PXI_Trig7");
		/// <summary>
		/// Does not export the trigger.
		/// </summary>
		public static DCPowerSourceTriggerExportedOutputTerminal DoNotExport
		{
			get { return _doNotExport; }
		}
		/// <summary>
		/// Specifies PXI trigger line 0.
		/// </summary>
		public static DCPowerSourceTriggerExportedOutputTerminal PxiTriggerLine0
		{
			get { return _pxiTriggerLine0; }
		}
		/// <summary>
		/// Specifies PXI trigger line 1.
		/// </summary>
		public static DCPowerSourceTriggerExportedOutputTerminal PxiTriggerLine1
		{
			get { return _pxiTriggerLine1; }
		}
		/// <summary>
		/// Specifies PXI trigger line 2.
		/// </summary>
		public static DCPowerSourceTriggerExportedOutputTerminal PxiTriggerLine2
		{
			get { return _pxiTriggerLine2; }
		}
		/// <summary>
		/// Specifies PXI trigger line 3.
		/// </summary>
		public static DCPowerSourceTriggerExportedOutputTerminal PxiTriggerLine3
		{
			get { return _pxiTriggerLine3; }
		}
		/// <summary>
		/// Specifies PXI trigger line 4.
		/// </summary>
		public static DCPowerSourceTriggerExportedOutputTerminal PxiTriggerLine4
		{
			get { return _pxiTriggerLine4; }
		}
		/// <summary>
		/// Specifies PXI trigger line 5.
		/// </summary>
		public static DCPowerSourceTriggerExportedOutputTerminal PxiTriggerLine5
		{
			get { return _pxiTriggerLine5; }
		}
		/// <summary>
		/// Specifies PXI trigger line 6.
		/// </summary>
		public static DCPowerSourceTriggerExportedOutputTerminal PxiTriggerLine6
		{
			get { return _pxiTriggerLine6; }
		}
		/// <summary>
		/// Specifies PXI trigger line 7.
		/// </summary>
		public static DCPowerSourceTriggerExportedOutputTerminal PxiTriggerLine7
		{
			get { return _pxiTriggerLine7; }
		}
		public static DCPowerSourceTriggerExportedOutputTerminal FromString(string outputTerminal)
		{
			return new DCPowerSourceTriggerExportedOutputTerminal(outputTerminal);
		}
		///<inheritdoc/>
		[SecuritySafeCritical]
		public override bool Equals(object obj)
		{
			DCPowerSourceTriggerExportedOutputTerminal outputTerminal = obj as DCPowerSourceTriggerExportedOutputTerminal;
			return outputTerminal != null && outputTerminal == this;
		}
		public bool Equals(DCPowerSourceTriggerExportedOutputTerminal outputTerminal)
		{
			if (outputTerminal == null)
			{
				return false;
			}
			return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
		}
		[SuppressMessage("Microsoft.Style", "CA1062:CheckParametersForNull", MessageId = "1#", Justification = "Cannot be null")]
		public static bool operator ==(DCPowerSourceTriggerExportedOutputTerminal outputTerminal1, DCPowerSourceTriggerExportedOutputTerminal outputTerminal2)
		{
			// same reference, or both null?
			if ((object)outputTerminal1 == (object)outputTerminal2)
			{
				return true;
			}
			if ((object)outputTerminal1 == null || (object)outputTerminal2 == null)
			{
				return false;
			}

			return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
		}
		public static bool operator !=(DCPowerSourceTriggerExportedOutputTerminal outputTerminal1, DCPowerSourceTriggerExportedOutputTerminal outputTerminal2)
		{
			return !(outputTerminal1 == outputTerminal2);
		}
		public static implicit operator string(DCPowerSourceTriggerExportedOutputTerminal outputTerminal)
		{
			return outputTerminal._outputTerminal;
		}
		public static implicit operator DCPowerSourceTriggerExportedOutputTerminal(string outputTerminal)
		{
			return FromString(outputTerminal);
		}
		///<inheritdoc/>
		[SecuritySafeCritical]
		public override int GetHashCode()
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(_outputTerminal);
		}
		///<inheritdoc/>
		[SecuritySafeCritical]
		public override string ToString()
		{
			return _outputTerminal;
		}
	}
	#endregion

	#region DCPowerStartTrigger
	/// <summary>
	/// Same layout as DCPowerSourceTrigger, but it drives the start-trigger properties and the
	/// driver calls.
	/// </summary>
	public sealed class DCPowerStartTrigger : DCPowerSubObject
	{
		readonly DCPowerDigitalEdgeStartTrigger _digitalEdge;
		internal DCPowerStartTrigger(ZalvaRen session)
			: base(session)
		{
			this._digitalEdge = new DCPowerDigitalEdgeStartTrigger(session);
		}
		/// <summary>
		/// Gets and sets the trigger type of the Start Trigger.
		/// </summary>
		public DCPowerStartTriggerType Type
		{
			get
			{
				using (Session.Utility.Lock())
				{
					return (DCPowerStartTriggerType)Session.Properties.GetEnum(Internal.DCPowerPropertyId.StartTriggerType, string.Empty);
				}
			}
			set
			{
				using (Session.Utility.Lock())
				{
					Session.Properties.SetEnum(Internal.DCPowerPropertyId.StartTriggerType, (int)value);
				}
			}
		}
		/// <summary> 
		/// Configures the terminal to which to export the Start Trigger. If you export the Start Trigger, it is an output of the device. 
		/// </summary> 
		public DCPowerStartTriggerExportedOutputTerminal ExportedOutputTerminal
		{
			get
			{
				using (Session.Utility.Lock())
				{
					return DCPowerStartTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.ExportedStartTriggerOutputTerminal, string.Empty));
				}
			}
			set
			{
				using (Session.Utility.Lock())
				{
					Internal.DCPowerParameterCheck.ValidateNotNull(value, "ExportedOutputTerminal");
					Session.Properties.SetString(Internal.DCPowerPropertyId.ExportedStartTriggerOutputTerminal, value.ToString());
				}
			}
		}
		public DCPowerDigitalEdgeStartTrigger DigitalEdge
		{
			get
			{
				return _digitalEdge;
			}
		}
		public void SendSoftwareEdgeTrigger()
		{
			using (Session.Utility.Lock())
			{
				// Must stay distinct from the 1035 used by
				// DCPowerSourceTrigger.SendSoftwareEdgeTrigger, since this value is what selects
				// the start trigger.
				Session.Impl.SendSoftwareEdgeTrigger(1034);
			}
		}
		public void Disable()
		{
			using (Session.Utility.Lock())
			{
				Session.Impl.DisableStartTrigger();
			}
		}
		public void ConfigureSoftwareEdgeTrigger()
		{
			using (Session.Utility.Lock())
			{
				Session.Impl.ConfigureSoftwareEdgeStartTrigger();
			}
		}
	}
	#endregion

	#region DCPowerStartTriggerExportedOutputTerminal
	/// <summary>
	/// Specifies the terminal to which to export the Start Trigger. If you export the Start Trigger, it is an output of the device.
	/// </summary>
	public sealed class DCPowerStartTriggerExportedOutputTerminal
	{
		string _outputTerminal;
		private DCPowerStartTriggerExportedOutputTerminal(string outputTerminal)
		{
			_outputTerminal = outputTerminal;
		}
		internal string OutputTerminal
		{
			get
			{
				return _outputTerminal;
			}
		}
		static readonly DCPowerStartTriggerExportedOutputTerminal _doNotExport = new DCPowerStartTriggerExportedOutputTerminal(string.Empty);
		static readonly DCPowerStartTriggerExportedOutputTerminal _pxiTriggerLine0 = new DCPowerStartTriggerExportedOutputTerminal("PXI_Trig0");
		static readonly DCPowerStartTriggerExportedOutputTerminal _pxiTriggerLine1 = new DCPowerStartTriggerExportedOutputTerminal("PXI_Trig1");
		static readonly DCPowerStartTriggerExportedOutputTerminal _pxiTriggerLine2 = new DCPowerStartTriggerExportedOutputTerminal("PXI_Trig2");
		static readonly DCPowerStartTriggerExportedOutputTerminal _pxiTriggerLine3 = new DCPowerStartTriggerExportedOutputTerminal("PXI_Trig3");
		static readonly DCPowerStartTriggerExportedOutputTerminal _pxiTriggerLine4 = new DCPowerStartTriggerExportedOutputTerminal("PXI_Trig4");
		static readonly DCPowerStartTriggerExportedOutputTerminal _pxiTriggerLine5 = new DCPowerStartTriggerExportedOutputTerminal("PXI_Trig5");
		static readonly DCPowerStartTriggerExportedOutputTerminal _pxiTriggerLine6 = new DCPowerStartTriggerExportedOutputTerminal("PXI_Trig6");
		static readonly DCPowerStartTriggerExportedOutputTerminal _pxiTriggerLine7 = new DCPowerStartTriggerExportedOutputTerminal("PXI_Trig7");
		/// <summary>
		/// Does not export the trigger.
		/// </summary>
		public static DCPowerStartTriggerExportedOutputTerminal DoNotExport
		{
			get { return _doNotExport; }
		}
		/// <summary>
		/// Specifies PXI trigger line 0.
		/// </summary>
		public static DCPowerStartTriggerExportedOutputTerminal PxiTriggerLine0
		{
			get { return _pxiTriggerLine0; }
		}
		/// <summary>
		/// Specifies PXI trigger line 1.
		/// </summary>
		public static DCPowerStartTriggerExportedOutputTerminal PxiTriggerLine1
		{
			get { return _pxiTriggerLine1; }
		}
		/// <summary>
		/// Specifies PXI trigger line 2.
		/// </summary>
		public static DCPowerStartTriggerExportedOutputTerminal PxiTriggerLine2
		{
			get { return _pxiTriggerLine2; }
		}
		/// <summary>
		/// Specifies PXI trigger line 3.
		/// </summary>
		public static DCPowerStartTriggerExportedOutputTerminal PxiTriggerLine3
		{
			get { return _pxiTriggerLine3; }
		}
		/// <summary>
		/// Specifies PXI trigger line 4.
		/// </summary>
		public static DCPowerStartTriggerExportedOutputTerminal PxiTriggerLine4
		{
			get { return _pxiTriggerLine4; }
		}
		/// <summary>
		/// Specifies PXI trigger line 5.
		/// </summary>
		public static DCPowerStartTriggerExportedOutputTerminal PxiTriggerLine5
		{
			get { return _pxiTriggerLine5; }
		}
		/// <summary>
		/// Specifies PXI trigger line 6.
		/// </summary>
		public static DCPowerStartTriggerExportedOutputTerminal PxiTriggerLine6
		{
			get { return _pxiTriggerLine6; }
		}
		/// <summary>
		/// Specifies PXI trigger line 7.
		/// </summary>
		public static DCPowerStartTriggerExportedOutputTerminal PxiTriggerLine7
		{
			get { return _pxiTriggerLine7; }
		}
		public static DCPowerStartTriggerExportedOutputTerminal FromString(string outputTerminal)
		{
			return new DCPowerStartTriggerExportedOutputTerminal(outputTerminal);
		}
		///<inheritdoc/>
		[SecuritySafeCritical]
		public override bool Equals(object obj)
		{
			DCPowerStartTriggerExportedOutputTerminal outputTerminal = obj as DCPowerStartTriggerExportedOutputTerminal;
			return outputTerminal != null && outputTerminal == this;
		}
		public bool Equals(DCPowerStartTriggerExportedOutputTerminal outputTerminal)
		{
			if (outputTerminal == null)
			{
				return false;
			}
			return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
		}
		[SuppressMessage("Microsoft.Style", "CA1062:CheckParametersForNull", MessageId = "1#", Justification = "Cannot be null")]
		public static bool operator ==(DCPowerStartTriggerExportedOutputTerminal outputTerminal1, DCPowerStartTriggerExportedOutputTerminal outputTerminal2)
		{
			// same reference, or both null?
			if ((object)outputTerminal1 == (object)outputTerminal2)
			{
				return true;
			}
			if ((object)outputTerminal1 == null || (object)outputTerminal2 == null)
			{
				return false;
			}

			return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
		}
		public static bool operator !=(DCPowerStartTriggerExportedOutputTerminal outputTerminal1, DCPowerStartTriggerExportedOutputTerminal outputTerminal2)
		{
			return !(outputTerminal1 == outputTerminal2);
		}
		public static implicit operator string(DCPowerStartTriggerExportedOutputTerminal outputTerminal)
		{
			return outputTerminal._outputTerminal;
		}
		public static implicit operator DCPowerStartTriggerExportedOutputTerminal(string outputTerminal)
		{
			return FromString(outputTerminal);
		}
		///<inheritdoc/>
		[SecuritySafeCritical]
		public override int GetHashCode()
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(_outputTerminal);
		}
		///<inheritdoc/>
		[SecuritySafeCritical]
		public override string ToString()
		{
			return _outputTerminal;
		}
	}
	#endregion

	/// <summary>
	/// A lightweight object that implements part of the ZalvaRen functionality.
	/// </summary>
	/// <remarks>
	/// This is a base class that the other classes derive from. It stores a back-reference to
	/// the original ZalvaRen object and exposes it to the derived classes.
	/// </remarks>
	public abstract class DCPowerSubObject
	{
		ZalvaRen _session;
		string _channelString;
		/// <summary>
		/// Every access checks that the session has not been disposed, so any sub-object member
		/// throws once the session is closed, even though it still holds the reference.
		/// </summary>
		internal ZalvaRen Session
		{
			get
			{
				_session.ThrowIfDisposed();
				return _session;
			}
		}
		internal string ChannelString
		{
			get
			{
				return _channelString;
			}
		}
		/// <summary>
		/// Sub-objects built without channels get an empty channel string, meaning they act on the
		/// session as a whole.
		/// </summary>
		internal DCPowerSubObject(ZalvaRen session) : this(session, string.Empty)
		{
		}
		internal DCPowerSubObject(ZalvaRen session, string channelString)
		{
			_session = session;
			_channelString = channelString;
		}
	}
	#region DCPowerTriggers
	/// <summary>
	/// Builds each trigger object once at construction, so repeated property reads return the same
	/// instances.
	/// </summary>
	public sealed class DCPowerTriggers : DCPowerSubObject
	{
		readonly DCPowerStartTrigger _startTrigger;
		readonly DCPowerSourceTrigger _sourceTrigger;
		readonly DCPowerMeasureTrigger _measureTrigger;
		readonly DCPowerSequenceAdvanceTrigger _sequenceAdvanceTrigger;
		readonly DCPowerPulseTrigger _pulseTrigger;
		internal DCPowerTriggers(ZalvaRen session) : base(session)
		{
			this._startTrigger = new DCPowerStartTrigger(session);
			this._sourceTrigger = new DCPowerSourceTrigger(session);
			this._measureTrigger = new DCPowerMeasureTrigger(session);
			this._sequenceAdvanceTrigger = new DCPowerSequenceAdvanceTrigger(session);
			this._pulseTrigger = new DCPowerPulseTrigger(session);
		}
		public DCPowerPulseTrigger PulseTrigger
		{
			get
			{
				return _pulseTrigger;
			}
		}
		public DCPowerStartTrigger StartTrigger
		{
			get
			{
				return this._startTrigger;
			}
		}
		public DCPowerSourceTrigger SourceTrigger
		{
			get
			{
				return this._sourceTrigger;
			}
		}
		public DCPowerMeasureTrigger MeasureTrigger
		{
			get
			{
				return this._measureTrigger;
			}
		}
		public DCPowerSequenceAdvanceTrigger SequenceAdvanceTrigger
		{
			get
			{
				return this._sequenceAdvanceTrigger;
			}
		}
	}
	#endregion

	/// <summary>
	/// A warning returned by the driver.
	/// </summary>
	/// <remarks>
	/// The Code property identifies the specific warning, and the Text property describes the warning.
	/// </remarks>
	public sealed class DCPowerWarning
	{
		/// <summary>
		/// These two raw driver values are the only warning numbers CreateWarning recognizes; they
		/// must stay constants because C# switch case labels require compile-time constants.
		/// </summary>
		const long MeasurementOverRangeWarningValue = 1073364992L;
		const long RangeCheckInProgressWarningValue = 1073364993L;

		DCPowerWarning (Guid code, string message)
		{
			this.Code = code;
			this.Text = message;
		}
		/// <summary>
		/// Gets the warning code. The driver uses this GUID to identify the warning.
		/// </summary>
		/// <value>The warning code.</value>
		public Guid Code { get; private set; }

		/// <summary>
		/// Gets the description of the warning.
		/// </summary>
		/// <value>The warning message.</value>
		public string Text { get; private set; }
		/// <summary>
		/// A measurement is over range.
		/// </summary>
		public static Guid MeasurementOverRangeWarningCode
		{
			// Each getter builds a new Guid from a fixed literal; Guid is a value type, so
			// comparisons go by value and the repeated construction does not affect equality.
			get { return new Guid("c460573f-b0fc-43d4-a66c-96b25b90daa1"); }
		}
		/// <summary>
		/// The instrument is checking if the ranges are correct for the requested source or measure.
		/// </summary>
		public static Guid RangeCheckInProgressWarningCode
		{
			get { return new Guid("aea65ab2-7f4d-4b02-bc19-ca5ca689f5d6"); }
		}
		/// <summary>
		/// The instrument returned a warning that is not recognized by this version of the driver.
		/// </summary>
		public static Guid UnexpectedDriverWarningCode
		{
			get { return new Guid("2cca167a-dbe8-4ba4-88dd-8b8faaf7b119"); }
		}
		/// <summary>
		/// The instrument does not support querying errors.
		/// </summary>
		public static Guid ErrorQueryNotSupportedWarningCode
		{
			// Guid parsing ignores case, so the upper-case literal compares equal to the same
			// value written in lower case.
			get { return new Guid("BE37BF5D-FAE5-44d0-8AA4-4B521D1D17DE"); }
		}


		/// <summary>
		/// Determines whether the two specified objects are equal.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>true if the two specified objects are equal; otherwise, false.</returns>
		[SecuritySafeCritical]
		public override bool Equals(object obj)
		{
			DCPowerWarning that = obj as DCPowerWarning;
			if (that == null)
			{
				return false;
			}
			// Delegates to the typed overload, which uses ==, so Code and Text must both match.
			return this.Equals(that);
		}
		/// <summary>
		/// Determines whether the two specified objects are equal.
		/// </summary>
		/// <param name="warning">The object to compare.</param>
		/// <returns>true if the two specified objects are equal; otherwise, false.</returns>
		public bool Equals(DCPowerWarning warning)
		{
			return this == warning;
		}
		/// <summary>
		/// Determines whether the two specified objects are equal.
		/// </summary>
		/// <param name="warning">The object to compare.</param>
		/// <param name="ignoreWarningMessage">true to compare only the Code property for equality; otherwise, false.</param>
		/// <returns>true if the two specified objects are equal; otherwise, false.</returns>
		public bool Equals(DCPowerWarning warning, bool ignoreWarningMessage)
		{
			if (!ignoreWarningMessage)
			{
				return this == warning;
			}
			
			// With ignoreWarningMessage set, only Code is compared, so two warnings with different
			// prefixed text still match; a null warning is unequal, as on the == path.
			return !object.ReferenceEquals(warning, null) && warning.Code.Equals(this.Code);
		}
		/// <summary>
		/// Determines whether the two specified objects are equal.
		/// </summary>
		/// <param name="warning1">The first object to compare.</param>
		/// <param name="warning2">The second object to compare.</param>
		/// <returns>true if the two specified objects are equal; otherwise, false.</returns>
		[SuppressMessage("Microsoft.Style", "CA1062:CheckParametersForNull", MessageId = "1#", Justification = "Cannot be null")]
		public static bool operator ==(DCPowerWarning warning1, DCPowerWarning warning2)
		{
			// same reference, or both null?
			if ((object)warning1 == (object)warning2)
			{
				return true;
			}
			if ((object)warning1 == null || (object)warning2 == null)
			{
				return false;
			}
			// Equality needs both Code and Text to match, ordinally and case-sensitively;
			// GetHashCode combines the same two fields so equal warnings hash alike.
			return warning1.Code.Equals(warning2.Code) && warning1.Text.Equals(warning2.Text);
		}
		/// <summary>
		/// Determines whether the two specified objects are not equal.
		/// </summary>
		/// <param name="warning1">The first object to compare.</param>
		/// <param name="warning2">The second object to compare.</param>
		/// <returns>true if the two specified objects are not equal; otherwise, false.</returns>
		public static bool operator !=(DCPowerWarning warning1, DCPowerWarning warning2)
		{
			return !(warning1 == warning2);
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		[SecuritySafeCritical]
		public override int GetHashCode()
		{
			// XOR of the two hashes; Text must be non-null here, which holds for warnings built by
			// CreateWarning and ErrorQueryNotSupported.
			return (Code.GetHashCode() ^ Text.GetHashCode());
		}
		/// <summary>
		/// Returns a string that represents this DCPowerWarning instance.
		/// </summary>
		/// <returns>The string that represents this DCPowerWarning instance.</returns>
		[SecuritySafeCritical]
		public override string ToString()
		{
			// Produces two lines, "<Guid label>: <code>" and "<Message label>: <text>", with
			// labels taken from the resource strings.
			return string.Format(System.Globalization.CultureInfo.CurrentCulture,
				"{0}: {1}{2}{3}: {4}",
				Internal.DCPowerResourceString.Guid,
				this.Code.ToString(),
				Environment.NewLine,
				Internal.DCPowerResourceString.Message,
				this.Text);
		}

		/// <summary>
		/// A new instance is built on each read, so callers should compare it with == or Equals
		/// rather than by reference.
		/// </summary>
		internal static DCPowerWarning ErrorQueryNotSupported 
		{
			get
			{
				return new DCPowerWarning(ErrorQueryNotSupportedWarningCode, Internal.DCPowerResourceString.ErrorQueryNotSupported);
			}
		}

		/// <summary>
		/// Maps a raw driver warning number to a public GUID; any number other than the two known
		/// values becomes UnexpectedDriverWarningCode, so an unknown warning is still reported
		/// instead of being dropped. The message is always prefixed, so Text never equals the raw
		/// driver message.
		/// </summary>
		internal static DCPowerWarning CreateWarning(long warningCode, string warningMessage) 
		{
			string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: {1}",
				Internal.DCPowerResourceString.WarningMessagePrefix, warningMessage);
			switch (warningCode)
			{
				case MeasurementOverRangeWarningValue:
					{
						return new DCPowerWarning(DCPowerWarning.MeasurementOverRangeWarningCode, message);
					}
				case RangeCheckInProgressWarningValue:
					{
						return new DCPowerWarning(DCPowerWarning.RangeCheckInProgressWarningCode, message);
					}
				default:
					{
						return new DCPowerWarning(DCPowerWarning.UnexpectedDriverWarningCode, message);
					}
			}
		}
	}

	/// <summary>
	/// Code and Message read straight from Warning, so they throw if the args were built with a
	/// null warning.
	/// </summary>
	public sealed class DCPowerWarningEventArgs : EventArgs
	{
		internal DCPowerWarningEventArgs(DCPowerWarning warning)
		{			
			this.Warning = warning;		
		} 
		public DCPowerWarning Warning { get; private set; }
		public Guid Code 
		{
			get { return this.Warning.Code; }
		}
		public string Message
		{
			get { return this.Warning.Text; }
		}
	}
}
