/*
 * Defines one registration class per task event. Each passes its base the task, a numeric code, a
 * handler bound to the task's matching On method, a new event-args instance and the task's key for
 * that event. Each one also overrides ToRegistryDelegate, passing the handler to EventRegistry.a
 * and then calling a member of the result that differs from class to class.
 */
using System;

using NationalInstruments.DAQmx;

#region SampleComplete
internal class SampleCompleteEventRegistration : EventRegistrationBase
{
	/// <summary>
	/// The handler delegate is bound to this task instance, so this registration only ever calls
	/// back into this task.
	/// </summary>
	public SampleCompleteEventRegistration(Task task)
		: base(task, 12530, new SampleCompleteHandler(task.OnSampleComplete), new SampleCompleteEventArgs(), task.SampleCompleteEventKey)
	{
	}

	/// <summary>
	/// Among these four classes, only the final call differs here, so adding an event kind means
	/// choosing both this call and the constructor's arguments.
	/// </summary>
	protected override Delegate ToRegistryDelegate(Delegate handler)
	{
		return EventRegistry.a(handler).b();
	}
}
#endregion SampleComplete

#region SampleClock
internal class SampleClockEventRegistration : EventRegistrationBase
{
	public SampleClockEventRegistration(Task task)
		: base(task, 12487, new SampleClockHandler(task.OnSampleClock), new SampleClockEventArgs(), task.SampleClockEventKey)
	{
	}

	protected override Delegate ToRegistryDelegate(Delegate handler)
	{
		return EventRegistry.a(handler).d();
	}
}
#endregion SampleClock

#region DigitalChangeDetection
internal class DigitalChangeDetectionEventRegistration : EventRegistrationBase
{
	public DigitalChangeDetectionEventRegistration(Task task)
		: base(task, 12511, new DigitalChangeDetectionHandler(task.OnDigitalChangeDetection), new DigitalChangeDetectionEventArgs(), task.DigitalChangeDetectionEventKey)
	{
	}

	protected override Delegate ToRegistryDelegate(Delegate handler)
	{
		return EventRegistry.a(handler).a();
	}
}
#endregion DigitalChangeDetection

#region CounterOutput
internal class CounterOutputEventRegistration : EventRegistrationBase
{
	public CounterOutputEventRegistration(Task task)
		: base(task, 12494, new CounterOutputHandler(task.OnCounterOutput), new CounterOutputEventArgs(), task.CounterOutputEventKey)
	{
	}

	protected override Delegate ToRegistryDelegate(Delegate handler)
	{
		return EventRegistry.a(handler).c();
	}
}
#endregion CounterOutput
