namespace NationalInstruments.NativeTarget.Runtime
{
    using System;
    using System.Threading.Tasks;
    using NationalInstruments.DataValues;

    /// <summary>
    /// The occurrence half of the event support (the other half, in LocalNativeRuntimeExecutableFunction.cs, keeps
    /// the registrations and chains an occurrence from one registered oracle to the next).
    /// </summary>
    public partial class LocalNativeRuntimeExecutableFunction
    {
        /// <summary>
        /// Fires an event at the oracles registered for it: the event data is written into a native buffer of the
        /// event's type and handed to the first oracle; the returned task completes with the data the handlers left
        /// in it once all of them are done, or with null when nothing is registered or the registration went away.
        /// </summary>
        public override Task<ICluster> OccurEventAsync(uint instanceId, uint eventTypeId, object eventData, string runtimeDataType, bool mustCompletedBeforeAbort)
        {
            lock (_eventRegistrationMap)
            {
                var eventInfo = GetRegisteredEventInfo(eventTypeId, instanceId);
                if (eventInfo == null || eventInfo.OracleId.Count == 0)
                {
                    return Task.FromResult<ICluster>(null);
                }

                if (eventInfo.EventDataType == null)
                {
                    eventInfo.EventDataType = GetEventDataNativeType(runtimeDataType);
                }

                var nativeEventData = AllocateNativeEventData(eventData, eventInfo.EventDataType);
                if (nativeEventData == IntPtr.Zero)
                {
                    throw new OutOfMemoryException("Could not allocate the data of the event.");
                }

                var occurredEvent = new OccuredEventInfo
                {
                    OutstandingCount = eventInfo.OracleId.Count,
                    EventData = nativeEventData,
                    EventCompleteTask = new TaskCompletionSource<ICluster>(),
                    EventInfo = eventInfo,
                    MustCompletedBeforeAbort = mustCompletedBeforeAbort,
                    InstanceId = instanceId,
                    EventDiscardField = GetEventDiscardField(eventInfo.EventDataType),
                };
                _occurredEventData[nativeEventData] = occurredEvent;
                eventInfo.OccurredEvents.Add(occurredEvent);

                NativeRuntimeExecutionLibrary.Instance.OccurEvent(
                    eventInfo.OracleId[0],
                    1000u,
                    eventInfo.NativeEventCode,
                    0,
                    (uint)Environment.TickCount,
                    instanceId,
                    nativeEventData,
                    _eventComplete);
                return occurredEvent.EventCompleteTask.Task;
            }
        }

        /// <summary>
        /// Completes an occurrence: with the data the handlers left in its buffer, or with null; the native buffer is
        /// released.
        /// </summary>
        private void NotifyEventComplete(OccuredEventInfo occurredEvent, bool readResult)
        {
            ICluster result = null;
            try
            {
                if (readResult && occurredEvent.EventInfo.EventDataType.NativeTypeCode != NativeTypeCode.voidCode)
                {
                    result = (ICluster)Marshaler.Read(occurredEvent.EventData, occurredEvent.EventInfo.EventDataType);
                }
            }
            finally
            {
                _occurredEventData.Remove(occurredEvent.EventData);
                NativeRuntimeExecutionLibrary.Instance.DeflateNativeData(occurredEvent.EventInfo.EventDataType, occurredEvent.EventData);
                NativeRuntimeExecutionLibrary.Instance.DSDisposePointer(occurredEvent.EventData);
                occurredEvent.EventCompleteTask.TrySetResult(result);
            }
        }
    }
}
