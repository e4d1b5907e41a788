/*
 * Keeps a process-wide list of BrickServerResponse objects. Producers append to the list and other
 * code reads or clears it. AddResponse and ClearBuffer lock on the list object itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.X3.BrickServerShared;

namespace NationalInstruments.X3.BrickServerService.Core
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    internal static class PingBuffer
    {
        private const int MaxBufferSize = 100;
        static List<BrickServerResponse> _pingBuffer;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static PingBuffer()
        {
            _pingBuffer = new List<BrickServerResponse>();
        }

        public static List<BrickServerResponse> Buffer
        {
            get { return _pingBuffer; }
            // Assigning a new list also changes the object that later AddResponse and ClearBuffer
            // calls lock on. Reading Buffer returns the live list, not a copy.
            set { _pingBuffer = value; }
        }


        public static void AddResponse(BrickServerResponse response)
        {
            lock (_pingBuffer)
            {
                // Because the test is <=, an add is still accepted at Count 100, so the list can
                // hold 101 responses. After that, further responses are dropped until the buffer
                // is cleared.
                if (_pingBuffer.Count <= MaxBufferSize)
                {
                    _pingBuffer.Add(response);
                }
            }
        }

        public static void ClearBuffer()
        {
            lock (_pingBuffer)
            {
                _pingBuffer.Clear();
            }
        }
    }
}
