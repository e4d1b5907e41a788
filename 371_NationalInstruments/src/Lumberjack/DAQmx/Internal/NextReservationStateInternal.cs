/*
 * Three consecutive next-reservation codes, 15954 to 15956. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum NextReservationStateInternal
    {
        kNextReservationStateNoChange = 15954,
        kNextReservationStateAttemptReserve = 15955,
        kNextReservationStateAttemptUnreserve = 15956,
    }
}
