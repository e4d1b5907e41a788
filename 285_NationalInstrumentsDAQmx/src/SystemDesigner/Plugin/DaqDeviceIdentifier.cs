/*
 * Holds the three integers BusType, Vid and Pid; the constructor takes them in that order, which
 * is the reverse of the order the fields are declared in.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    internal struct DaqDeviceIdentifier
    {
        public int Pid;
        public int Vid;
        public int BusType;

        public DaqDeviceIdentifier(int busType, int vid, int pid)
        {
            this.Pid = pid;
            this.Vid = vid;
            this.BusType = busType;
        }
    }
}
