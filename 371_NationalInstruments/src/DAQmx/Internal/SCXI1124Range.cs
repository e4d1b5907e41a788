namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the output range of an SCXI-1124 channel.
    /// </summary>
    internal enum SCXI1124Range
    {
        /// <summary>
        /// Members run in order from 14629 to 14635. Only the three unipolar voltage ranges and the
        /// current range carry the SCXI1124Range prefix, because an identifier cannot start with a
        /// digit.
        /// </summary>
        SCXI1124Range0to1V = 14629,
        SCXI1124Range0to5V = 14630,
        SCXI1124Range0to10V = 14631,
        Neg1to1V = 14632,
        Neg5to5V = 14633,
        Neg10to10V = 14634,
        SCXI1124Range0to20mA = 14635
    }
}
