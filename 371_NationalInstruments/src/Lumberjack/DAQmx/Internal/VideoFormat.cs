/*
 * Three consecutive video format codes, Ntsc, Pal and Secam. None is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum VideoFormat
    {
        Ntsc = 10483,
        Pal = 10484,
        Secam = 10485,
    }
}
