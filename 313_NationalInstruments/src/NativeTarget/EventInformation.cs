using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Helper class to convert from a pointer to an unmanaged ActiveX Event OMID to
    /// a marshaled ActiveX Event OMID.
    /// The current implementation is compatible with the existing node support and that means
    /// that events that are CLR unsafe can be returned.
    /// </summary>
    internal sealed class EventInformation : IDisposable
    {
        private EventStruct _eventStruct;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventInformation"/> class.
        /// </summary>
        /// <param name="eventInformationStructPointer">Pointer to the unmanged memory that holds event information OMID.</param>
        internal EventInformation(IntPtr eventInformationStructPointer)
        {
            // Must run before the list is built, because the capacity there reads
            // NumberOfParameters, which reads _eventStruct.
            _eventStruct = eventInformationStructPointer.GetMarshaledStruct<EventStruct>();
            ParameterInformationList = CreateEventParameterInformation(_eventStruct);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="EventInformation"/> class.
        /// </summary>
        ~EventInformation()
        {
            // Frees only the unmanaged strings and the parameter array. The parameter objects are
            // left alone because Dispose(false) skips them.
            Dispose(false);
        }

        /// <summary>
        /// Gets this event identifier.
        /// </summary>
        /// <value> Integer value identifying the event. </value>
        internal int EventCode
        {
            get { return _eventStruct.EventCode; }
        }

        /// <summary>
        /// Gets a value indicating whether is filter event or not.
        /// </summary>
        /// <value>
        /// Returns <c>true</c> if parameter filter even; otherwise, <c>false</c>.
        /// </value>
        internal bool IsFilterEvent
        {
            get { return _eventStruct.IsFilterEvent; }
        }

        /// <summary>
        /// Gets a value indicating the number of parameters.
        /// </summary>
        /// <value> Integer indicating the number of parameters this event has. </value>
        internal int NumberOfParameters
        {
            // Read from the copied struct, so it keeps its value after Dispose even though
            // ParameterInformationList is then empty.
            get { return _eventStruct.NumberOfParameters; }
        }

        /// <summary>
        /// Gets a object that represents the collection of parameter information.
        /// </summary>
        /// <value>Marshaled objrect containing the event parameter descriptions.</value>
        internal IEnumerable<ParameterInformation> ParameterInformationList
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the description of the ActiveX Event.
        /// </summary>
        /// <value>ActiveX Event description.</value>
        internal string HelpDescription
        {
            get { return Marshal.PtrToStringAnsi(_eventStruct.HelpDescription); }
        }

        /// <summary>
        /// Gets the unlocalized name of the ActiveX Event or block diagram data name.
        /// </summary>
        /// <value>Event's unlocalized data name.</value>
        internal string DataName
        {
            get { return Marshal.PtrToStringAnsi(_eventStruct.DataName); }
        }

        /// <summary>
        /// Gets the short localized name of the ActiveX event.
        /// </summary>
        /// <value>The short name of the event.</value>
        internal string ShortName
        {
            get { return Marshal.PtrToStringAnsi(_eventStruct.ShortName); }
        }

        /// <summary>
        /// Gets the long localized name of the ActiveX event.
        /// </summary>
        /// <value>Long localized name of the event.</value>
        internal string LongName
        {
            get { return Marshal.PtrToStringAnsi(_eventStruct.LongName); }
        }

        /// <summary>
        /// Implements the IDisposable interface.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to release.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements IDisposable. Called internally.
        /// </summary>
        /// <param name="isDispose"><see langword="true"/> if called from a Dispose method, <see langword="false"/> if called from a finalizer.</param>
        private void Dispose(bool isDispose)
        {
            // Parameters are disposed before their backing array is freed below. A second Dispose
            // finds an empty list and disposes no parameter again.
            if (isDispose)
            {
                // Dispose the event parameters
                foreach (ParameterInformation parameter in ParameterInformationList)
                {
                    parameter.Dispose();
                }
            }

            // Release the event parameters
            ParameterInformationList = Enumerable.Empty<ParameterInformation>();

            // Free marshaled unmanaged memory
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _eventStruct.HelpDescription);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _eventStruct.DataName);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _eventStruct.LongName);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _eventStruct.ShortName);
            // Freed last, because every parameter was read from offsets into this array.
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _eventStruct.ParameterStructArrayPointer);
        }

        private List<ParameterInformation> CreateEventParameterInformation(EventStruct eventStruct)
        {
            // Capacity comes from the property and the loop bound from the argument. Both give the
            // same count only because the constructor passes _eventStruct itself.
            List<ParameterInformation> eventParameters = new List<ParameterInformation>(NumberOfParameters);
            for (int i = 0; i < eventStruct.NumberOfParameters; i++)
            {
                // Same stride as for methods: entry i sits at the base plus i times the marshaled
                // ParameterStruct size.
                IntPtr currentParameterStruct = IntPtr.Add(eventStruct.ParameterStructArrayPointer, i * Marshal.SizeOf(typeof(ParameterStruct)));
                eventParameters.Add(new ParameterInformation(currentParameterStruct));
            }

            return eventParameters;
        }
    }
}
