/*
 * Lists seven internal label pattern values for GPIB symbols, from board number and addresses to
 * bus timing.
 */
using NationalInstruments.Gpib.SystemModel;

namespace NationalInstruments.Gpib.Design
{
    enum GpibSymbolLabelPattern
    {
        GpibBoardNumber,
        PrimaryAddress,
        SecondaryAddress,
        IoTimeout,
        Hs488CableLength,
        ParallelPollDuration,
        BusTiming,
    }
}
