/*
 * Exposes the pause trigger settings of a data acquisition task, plus the digital edge reference
 * trigger, as .NET properties that read and write attributes through the owning task's m_pTask
 * handle. PauseTrigger is the entry point: it holds one subobject per trigger kind (analog window,
 * analog level, digital level, digital pattern), and all of them share the same Task. Every getter
 * runs the owner's ThrowIfDisposed and ThrowIfNotVerified checks before reading, while setters run
 * only ThrowIfDisposed. Public enums are cast to and from internal enum types on each call, and
 * booleans cross as 0/1 integers. Each class also returns a filtered type descriptor so tools can
 * show only the properties that apply to the owning task.
 */
using System;
using System.ComponentModel;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
	/// <summary>
	/// Settings for an analog window pause trigger; holds no values of its own, so every property
	/// is a live read or write on the owning task. Deriving from MarshalByRefObject means callers
	/// in another AppDomain reach this object through a proxy rather than a copy.
	/// </summary>
	public class AnalogWindowPauseTrigger : MarshalByRefObject, IFilteredTypeDescriptor
	{
		/// <summary>
		/// The task whose handle, logger and checks every member uses; set only by the internal
		/// constructor, so instances exist only as children of a task-side object.
		/// </summary>
		internal Task m_owner;

		/// <summary>
		/// Forwards to the two-argument overload with PropertyFilterFlags.None, so both overloads
		/// share one filtering path.
		/// </summary>
		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
			{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
			}

		/// <summary>
		/// Builds a new descriptor on each call rather than caching one, so the result reflects the
		/// owner's state at the moment of the call.
		/// </summary>
		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
			{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);

			// GetType() supplies the runtime type while the name string is fixed, so both values
			// reach the filter; the string must match the key the filter expects for this class.
			typeDescriptor.Filter(filterType, filterFlags, GetType(), m_owner, "AnalogWindowPauseTrigger");

			return typeDescriptor.GetICustomTypeDescriptor(this);
			}

		/// <summary>
		/// Returns the runtime type name, e.g. "AnalogWindowPauseTrigger", rather than any setting,
		/// so a property grid row shows the class name instead of reading from the task.
		/// </summary>
		public override string ToString()
			{
			return GetType().Name;
			}

		/// <summary>
		/// Reads and writes the task's analog window pause trigger source string; the getter
		/// returns whatever the native call puts in the out parameter.
		/// </summary>
		public string Source
			{
			get
				{
				m_owner.ThrowIfDisposed();
				// Getters run the verification check before reading, but the setter below does
				// not, so writes are allowed on a task that has not been verified while reads are
				// not.
				m_owner.ThrowIfNotVerified();
				string psz_anlgWinPauseTrigSrc = null;
				m_owner.m_pTask.GetAnlgWinPauseTrigSrc(out psz_anlgWinPauseTrigSrc);
				return psz_anlgWinPauseTrigSrc;
				}
			// Passes value straight through; a null or empty string is not checked here and goes
			// to the native call unchanged.
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigSrc(value);
				}
			}

		/// <summary>
		/// Casts between the public condition enum and the internal WindowTriggerCondition2 by
		/// numeric value; the two enums must keep matching numbers, because C# enum casts do no
		/// range check and an unknown number passes through unchanged in either direction.
		/// </summary>
		public AnalogWindowPauseTriggerCondition Condition
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				WindowTriggerCondition2 data;
				m_owner.m_pTask.GetAnlgWinPauseTrigWhen(out data);
				// If the task reports a number with no named member in the public enum, the caller
				// still gets that raw number as an AnalogWindowPauseTriggerCondition.
				return (AnalogWindowPauseTriggerCondition)data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigWhen((WindowTriggerCondition2)value);
				}
			}

		/// <summary>
		/// WindowTop and WindowBottom are set independently here, with no check that top exceeds
		/// bottom; any such rule belongs to the native layer.
		/// </summary>
		public double WindowTop
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetAnlgWinPauseTrigTop(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigTop(value);
				}
			}

		public double WindowBottom
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetAnlgWinPauseTrigBtm(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigBtm(value);
				}
			}

		public AnalogWindowPauseTriggerCoupling Coupling
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				Coupling2 data;
				m_owner.m_pTask.GetAnlgWinPauseTrigCoupling(out data);
				return (AnalogWindowPauseTriggerCoupling)data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigCoupling((Coupling2)value);
				}
			}

		/// <summary>
		/// The native attribute is an int, so the getter treats any nonzero value as true (e.g. 2
		/// becomes true) and the setter always writes exactly 1 or 0.
		/// </summary>
		public bool DigitalFilterEnable
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				int data;
				m_owner.m_pTask.GetAnlgWinPauseTrigDigFltrEnable(out data);
				// Comparing with zero rather than with 1 keeps a nonzero value other than 1 from
				// being read as false.
				return data != 0;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigDigFltrEnable((value != false) ? 1 : 0);
				}
			}

		/// <summary>
		/// The pulse width double is passed through as is; units and the valid range are whatever
		/// the native attribute defines, and nothing here clamps it.
		/// </summary>
		public double DigitalFilterMinimumPulseWidth
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetAnlgWinPauseTrigDigFltrMinPulseWidth(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigDigFltrMinPulseWidth(value);
				}
			}

		/// <summary>
		/// Timebase source for the digital filter; the same get/set pattern as Source but a
		/// separate native attribute.
		/// </summary>
		public string DigitalFilterTimebaseSource
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_anlgWinPauseTrigDigFltrTimebaseSrc = null;
				m_owner.m_pTask.GetAnlgWinPauseTrigDigFltrTimebaseSrc(out psz_anlgWinPauseTrigDigFltrTimebaseSrc);
				return psz_anlgWinPauseTrigDigFltrTimebaseSrc;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigDigFltrTimebaseSrc(value);
				}
			}

		/// <summary>
		/// Rate paired with DigitalFilterTimebaseSource; each is written on its own, so the pair is
		/// only consistent if the caller sets both.
		/// </summary>
		public double DigitalFilterTimebaseRate
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetAnlgWinPauseTrigDigFltrTimebaseRate(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigDigFltrTimebaseRate(value);
				}
			}

		/// <summary>
		/// Same 0/1 integer mapping as DigitalFilterEnable, on its own native attribute.
		/// </summary>
		public bool DigitalSynchronizationEnable
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				int data;
				m_owner.m_pTask.GetAnlgWinPauseTrigDigSyncEnable(out data);
				return data != 0;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgWinPauseTrigDigSyncEnable((value != false) ? 1 : 0);
				}
			}

		/// <summary>
		/// Only stores the owner; it makes no native calls, so creating the object has no side
		/// effect on the task.
		/// </summary>
		internal AnalogWindowPauseTrigger(Task par)
			{
			m_owner = par;
			}
		}

	/// <summary>
	/// Settings for an analog level pause trigger, in the same shape as the window class: a
	/// stateless view whose properties each map to one native attribute on the owning task.
	/// </summary>
	public class AnalogLevelPauseTrigger : MarshalByRefObject, IFilteredTypeDescriptor
		{
		internal Task m_owner;

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
			{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
			}

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
			{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);

			typeDescriptor.Filter(filterType, filterFlags, GetType(), m_owner, "AnalogLevelPauseTrigger");

			return typeDescriptor.GetICustomTypeDescriptor(this);
			}

		public override string ToString()
			{
			return GetType().Name;
			}

		/// <summary>
		/// Source for the level trigger; this is a separate native attribute from the window
		/// trigger's source, so setting one does not change the other.
		/// </summary>
		public string Source
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_anlgLvlPauseTrigSrc = null;
				m_owner.m_pTask.GetAnlgLvlPauseTrigSrc(out psz_anlgLvlPauseTrigSrc);
				return psz_anlgLvlPauseTrigSrc;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigSrc(value);
				}
			}

		/// <summary>
		/// Cast by number through the internal ActiveLevel enum; any public value, even an
		/// undefined one, is passed through unchanged.
		/// </summary>
		public AnalogLevelPauseTriggerCondition Condition
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				ActiveLevel data;
				m_owner.m_pTask.GetAnlgLvlPauseTrigWhen(out data);
				return (AnalogLevelPauseTriggerCondition)data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigWhen((ActiveLevel)value);
				}
			}

		/// <summary>
		/// Level and Hysteresis are independent doubles; no relation between them is checked here.
		/// </summary>
		public double Level
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetAnlgLvlPauseTrigLvl(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigLvl(value);
				}
			}

		/// <summary>
		/// Hysteresis goes to its own native attribute; a zero or negative value is not rejected
		/// here.
		/// </summary>
		public double Hysteresis
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetAnlgLvlPauseTrigHyst(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigHyst(value);
				}
			}

		/// <summary>
		/// The public type here is AnalogEdgePauseTriggerCoupling, converted by number through the
		/// same internal Coupling2 used by the window class, so both public coupling enums have to
		/// line up numerically with Coupling2.
		/// </summary>
		public AnalogEdgePauseTriggerCoupling Coupling
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				Coupling2 data;
				m_owner.m_pTask.GetAnlgLvlPauseTrigCoupling(out data);
				// Returns the raw Coupling2 number cast to the public type, with no mapping table
				// in between.
				return (AnalogEdgePauseTriggerCoupling)data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigCoupling((Coupling2)value);
				}
			}

		/// <summary>
		/// Any nonzero stored int reads as true; writes always store 1 or 0.
		/// </summary>
		public bool DigitalFilterEnable
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				int data;
				m_owner.m_pTask.GetAnlgLvlPauseTrigDigFltrEnable(out data);
				return data != 0;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigDigFltrEnable((value != false) ? 1 : 0);
				}
			}

		public double DigitalFilterMinimumPulseWidth
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetAnlgLvlPauseTrigDigFltrMinPulseWidth(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigDigFltrMinPulseWidth(value);
				}
			}

		public string DigitalFilterTimebaseSource
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_anlgLvlPauseTrigDigFltrTimebaseSrc = null;
				m_owner.m_pTask.GetAnlgLvlPauseTrigDigFltrTimebaseSrc(out psz_anlgLvlPauseTrigDigFltrTimebaseSrc);
				return psz_anlgLvlPauseTrigDigFltrTimebaseSrc;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigDigFltrTimebaseSrc(value);
				}
			}

		public double DigitalFilterTimebaseRate
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetAnlgLvlPauseTrigDigFltrTimebaseRate(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigDigFltrTimebaseRate(value);
				}
			}

		/// <summary>
		/// Uses the same 0/1 mapping as the other boolean properties, against the level trigger's
		/// own sync attribute.
		/// </summary>
		public bool DigitalSynchronizationEnable
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				int data;
				m_owner.m_pTask.GetAnlgLvlPauseTrigDigSyncEnable(out data);
				return data != 0;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgLvlPauseTrigDigSyncEnable((value != false) ? 1 : 0);
				}
			}

		/// <summary>
		/// Stores the owner only; PauseTrigger creates the single instance shared through its
		/// AnalogLevel property.
		/// </summary>
		internal AnalogLevelPauseTrigger(Task par)
			{
			m_owner = par;
			}
		}

	/// <summary>
	/// Settings for a digital level pause trigger: source, active level and the digital filter and
	/// sync options, each read or written live on the owning task.
	/// </summary>
	public class DigitalLevelPauseTrigger : MarshalByRefObject, IFilteredTypeDescriptor
		{
		internal Task m_owner;

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
			{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
			}

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
			{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);

			typeDescriptor.Filter(filterType, filterFlags, GetType(), m_owner, "DigitalLevelPauseTrigger");

			return typeDescriptor.GetICustomTypeDescriptor(this);
			}

		public override string ToString()
			{
			return GetType().Name;
			}

		/// <summary>
		/// Digital level source; like the other setters it checks only for disposal before writing.
		/// </summary>
		public string Source
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_digLvlPauseTrigSrc = null;
				m_owner.m_pTask.GetDigLvlPauseTrigSrc(out psz_digLvlPauseTrigSrc);
				return psz_digLvlPauseTrigSrc;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigLvlPauseTrigSrc(value);
				}
			}

		/// <summary>
		/// Converts through the internal Level1 enum by number, in both directions, with no
		/// validation.
		/// </summary>
		public DigitalLevelPauseTriggerCondition Condition
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				Level1 data;
				m_owner.m_pTask.GetDigLvlPauseTrigWhen(out data);
				return (DigitalLevelPauseTriggerCondition)data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigLvlPauseTrigWhen((Level1)value);
				}
			}

		/// <summary>
		/// Same int-to-bool rule as elsewhere: nonzero reads as true, and writes store 1 or 0.
		/// </summary>
		public bool DigitalFilterEnable
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				int data;
				m_owner.m_pTask.GetDigLvlPauseTrigDigFltrEnable(out data);
				return data != 0;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigLvlPauseTrigDigFltrEnable((value != false) ? 1 : 0);
				}
			}

		public double DigitalFilterMinimumPulseWidth
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetDigLvlPauseTrigDigFltrMinPulseWidth(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigLvlPauseTrigDigFltrMinPulseWidth(value);
				}
			}

		public string DigitalFilterTimebaseSource
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_digLvlPauseTrigDigFltrTimebaseSrc = null;
				m_owner.m_pTask.GetDigLvlPauseTrigDigFltrTimebaseSrc(out psz_digLvlPauseTrigDigFltrTimebaseSrc);
				return psz_digLvlPauseTrigDigFltrTimebaseSrc;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigLvlPauseTrigDigFltrTimebaseSrc(value);
				}
			}

		public double DigitalFilterTimebaseRate
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetDigLvlPauseTrigDigFltrTimebaseRate(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigLvlPauseTrigDigFltrTimebaseRate(value);
				}
			}

		public bool DigitalSynchronizationEnable
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				int data;
				m_owner.m_pTask.GetDigLvlPauseTrigDigSyncEnable(out data);
				return data != 0;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigLvlPauseTrigDigSyncEnable((value != false) ? 1 : 0);
				}
			}

		/// <summary>
		/// Stores the owner only, so creation makes no native call.
		/// </summary>
		internal DigitalLevelPauseTrigger(Task par)
			{
			m_owner = par;
			}
		}

	/// <summary>
	/// Settings for a digital pattern pause trigger; unlike the other pause kinds it has no filter
	/// or sync options, only source, pattern and condition.
	/// </summary>
	public class DigitalPatternPauseTrigger : MarshalByRefObject, IFilteredTypeDescriptor
		{
		internal Task m_owner;

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
			{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
			}

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
			{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);

			typeDescriptor.Filter(filterType, filterFlags, GetType(), m_owner, "DigitalPatternPauseTrigger");

			return typeDescriptor.GetICustomTypeDescriptor(this);
			}

		public override string ToString()
			{
			return GetType().Name;
			}

		public string Source
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_digPatternPauseTrigSrc = null;
				m_owner.m_pTask.GetDigPatternPauseTrigSrc(out psz_digPatternPauseTrigSrc);
				return psz_digPatternPauseTrigSrc;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigPatternPauseTrigSrc(value);
				}
			}

		/// <summary>
		/// The pattern is a string passed to and from the native layer unchanged; its format and
		/// length are not checked here.
		/// </summary>
		public string Pattern
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_digPatternPauseTrigPattern = null;
				m_owner.m_pTask.GetDigPatternPauseTrigPattern(out psz_digPatternPauseTrigPattern);
				return psz_digPatternPauseTrigPattern;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigPatternPauseTrigPattern(value);
				}
			}

		/// <summary>
		/// Converts through the internal DigitalPatternCondition1 enum by number; an undefined
		/// value is passed through as is.
		/// </summary>
		public DigitalPatternPauseTriggerCondition Condition
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				DigitalPatternCondition1 data;
				m_owner.m_pTask.GetDigPatternPauseTrigWhen(out data);
				return (DigitalPatternPauseTriggerCondition)data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigPatternPauseTrigWhen((DigitalPatternCondition1)value);
				}
			}

		/// <summary>
		/// Stores the owner only; the instance is the one PauseTrigger exposes through
		/// DigitalPattern.
		/// </summary>
		internal DigitalPatternPauseTrigger(Task par)
			{
			m_owner = par;
			}
		}

	/// <summary>
	/// Entry point for pause trigger settings: Type picks the trigger kind on the task, the
	/// Configure methods set a kind and its main settings in one call, and the four subobjects
	/// expose the full settings of each kind.
	/// </summary>
	public class PauseTrigger : MarshalByRefObject, IFilteredTypeDescriptor
		{
		/// <summary>
		/// The four subobjects are created once in the constructor and never replaced, so each
		/// accessor returns the same instance for the life of this object and never null.
		/// </summary>
		AnalogWindowPauseTrigger m_pAnalogWindow;
		AnalogLevelPauseTrigger m_pAnalogLevel;
		DigitalLevelPauseTrigger m_pDigitalLevel;
		DigitalPatternPauseTrigger m_pDigitalPattern;
		/// <summary>
		/// Shared with every subobject, so they all act on the same task handle.
		/// </summary>
		internal Task m_owner;

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
			{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
			}

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
			{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);

			typeDescriptor.Filter(filterType, filterFlags, GetType(), m_owner, "PauseTrigger");

			return typeDescriptor.GetICustomTypeDescriptor(this);
			}

		/// <summary>
		/// Only writes Type; settings already stored under the other trigger kinds are left as they
		/// were on the task.
		/// </summary>
		public void ConfigureNone(
				)
			{
			m_owner.ThrowIfDisposed();
			Type = PauseTriggerType.None;
			}

		/// <summary>
		/// Writes Type before the kind's settings, so the task is switched to a digital level
		/// trigger first; if a later set throws, Type stays changed and is not rolled back.
		/// </summary>
		public void ConfigureDigitalLevelTrigger(
				string source, 
				DigitalLevelPauseTriggerCondition condition
				)
			{
			m_owner.ThrowIfDisposed();
			// Setting Type goes through the property setter, which runs the disposal check again
			// and then writes the native attribute.
			Type = PauseTriggerType.DigitalLevel;

			DigitalLevel.Source = source;
			DigitalLevel.Condition = condition;
			}

		/// <summary>
		/// Three writes follow the type change, in the order source, pattern, condition; a failure
		/// partway leaves the earlier values written.
		/// </summary>
		public void ConfigureDigitalPatternTrigger(
				string source, 
				string pattern, 
				DigitalPatternPauseTriggerCondition condition
				)
			{
			m_owner.ThrowIfDisposed();
			Type = PauseTriggerType.DigitalPattern;

			DigitalPattern.Source = source;
			DigitalPattern.Pattern = pattern;
			DigitalPattern.Condition = condition;
			}

		/// <summary>
		/// Writes top and bottom in that order with no check between them; e.g. top 1.0 and bottom
		/// 5.0 are passed on as given.
		/// </summary>
		public void ConfigureAnalogWindowTrigger(
				string source, 
				AnalogWindowPauseTriggerCondition condition,
				double top, 
				double bottom
				)
			{
			m_owner.ThrowIfDisposed();
			// The method checks for disposal itself and again through each property setter, but
			// never runs the verification check, because it only writes.
			Type = PauseTriggerType.AnalogWindow;

			AnalogWindow.Source = source;
			AnalogWindow.Condition = condition;
			AnalogWindow.WindowTop = top;
			AnalogWindow.WindowBottom = bottom;
			}

		/// <summary>
		/// Sets only source, condition and level; hysteresis, coupling and the filter options keep
		/// whatever the task already has.
		/// </summary>
		public void ConfigureAnalogLevelTrigger(
				string source, 
				AnalogLevelPauseTriggerCondition condition,
				double level
				)
			{
			m_owner.ThrowIfDisposed();
			Type = PauseTriggerType.AnalogLevel;

			AnalogLevel.Source = source;
			AnalogLevel.Condition = condition;
			AnalogLevel.Level = level;
			}

		public override string ToString()
			{
			return GetType().Name;
			}

		/// <summary>
		/// Converts by number between PauseTriggerType and the internal TriggerType6 in both
		/// directions; an undefined value passes through unchanged.
		/// </summary>
		public PauseTriggerType Type
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				TriggerType6 data;
				m_owner.m_pTask.GetPauseTrigType(out data);
				// Reads the current kind from the task each time, so it reflects changes made
				// through any route, not a cached value.
				return (PauseTriggerType)data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetPauseTrigType((TriggerType6)value);
				}
			}

		/// <summary>
		/// Read-only: there is no setter, and each get asks the task for the current pause trigger
		/// terminal string.
		/// </summary>
		public string Terminal
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_pauseTrigTerm = null;
				m_owner.m_pTask.GetPauseTrigTerm(out psz_pauseTrigTerm);
				return psz_pauseTrigTerm;
				}
			}

		/// <summary>
		/// Gives each subobject the same owner; called from the constructor so the accessors are
		/// never null.
		/// </summary>
		void InitializeSubobjects()
			{
			m_pAnalogWindow = new AnalogWindowPauseTrigger(m_owner);
			m_pAnalogLevel = new AnalogLevelPauseTrigger(m_owner);
			m_pDigitalLevel = new DigitalLevelPauseTrigger(m_owner);
			m_pDigitalPattern = new DigitalPatternPauseTrigger(m_owner);
			}

		/// <summary>
		/// Returns the stored subobject without any disposal or verification check; the checks run
		/// only when its properties are used.
		/// </summary>
		public AnalogWindowPauseTrigger AnalogWindow
			{
			get
				{
				return m_pAnalogWindow;
				}
			}

		public AnalogLevelPauseTrigger AnalogLevel
			{
			get
				{
				return m_pAnalogLevel;
				}
			}

		public DigitalLevelPauseTrigger DigitalLevel
			{
			get
				{
				return m_pDigitalLevel;
				}
			}

		public DigitalPatternPauseTrigger DigitalPattern
			{
			get
				{
				return m_pDigitalPattern;
				}
			}

		/// <summary>
		/// m_owner must be set before InitializeSubobjects, because the subobjects copy m_owner
		/// when they are created; swapping the two lines would give them a null owner.
		/// </summary>
		internal PauseTrigger(Task par)
			{
			m_owner = par;
			InitializeSubobjects();
			}
		}

	/// <summary>
	/// Settings for a digital edge reference trigger on the owning task, following the same pattern
	/// as the pause trigger classes: a live view over native attributes, with getters checking
	/// disposal and verification and setters checking disposal only.
	/// </summary>
	public class DigitalEdgeReferenceTrigger : MarshalByRefObject, IFilteredTypeDescriptor
		{
		internal Task m_owner;

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
			{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
			}

		ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
			{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);

			typeDescriptor.Filter(filterType, filterFlags, GetType(), m_owner, "DigitalEdgeReferenceTrigger");

			return typeDescriptor.GetICustomTypeDescriptor(this);
			}

		public override string ToString()
			{
			return GetType().Name;
			}

		public string Source
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_digEdgeRefTrigSrc = null;
				m_owner.m_pTask.GetDigEdgeRefTrigSrc(out psz_digEdgeRefTrigSrc);
				return psz_digEdgeRefTrigSrc;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigEdgeRefTrigSrc(value);
				}
			}

		/// <summary>
		/// Converts through the internal Edge1 enum by number in both directions, with no range
		/// check.
		/// </summary>
		public DigitalEdgeReferenceTriggerEdge Edge
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				Edge1 data;
				m_owner.m_pTask.GetDigEdgeRefTrigEdge(out data);
				return (DigitalEdgeReferenceTriggerEdge)data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigEdgeRefTrigEdge((Edge1)value);
				}
			}

		/// <summary>
		/// Nonzero reads as true and writes store exactly 1 or 0, the same rule as the pause
		/// trigger filters.
		/// </summary>
		public bool DigitalFilterEnable
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				int data;
				m_owner.m_pTask.GetDigEdgeRefTrigDigFltrEnable(out data);
				return data != 0;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigEdgeRefTrigDigFltrEnable((value != false) ? 1 : 0);
				}
			}

		public double DigitalFilterMinimumPulseWidth
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetDigEdgeRefTrigDigFltrMinPulseWidth(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigEdgeRefTrigDigFltrMinPulseWidth(value);
				}
			}

		public string DigitalFilterTimebaseSource
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				string psz_digEdgeRefTrigDigFltrTimebaseSrc = null;
				m_owner.m_pTask.GetDigEdgeRefTrigDigFltrTimebaseSrc(out psz_digEdgeRefTrigDigFltrTimebaseSrc);
				return psz_digEdgeRefTrigDigFltrTimebaseSrc;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigEdgeRefTrigDigFltrTimebaseSrc(value);
				}
			}

		public double DigitalFilterTimebaseRate
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double data;
				m_owner.m_pTask.GetDigEdgeRefTrigDigFltrTimebaseRate(out data);
				return data;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigEdgeRefTrigDigFltrTimebaseRate(value);
				}
			}

		public bool DigitalSynchronizationEnable
			{
			get
				{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				int data;
				m_owner.m_pTask.GetDigEdgeRefTrigDigSyncEnable(out data);
				return data != 0;
				}
			set
				{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigEdgeRefTrigDigSyncEnable((value != false) ? 1 : 0);
				}
			}

		/// <summary>
		/// Stores the owner only and makes no native call.
		/// </summary>
		internal DigitalEdgeReferenceTrigger(Task par)
			{
			m_owner = par;
			}
		}
	}
