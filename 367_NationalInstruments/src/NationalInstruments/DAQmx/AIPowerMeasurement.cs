namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// One power sample of an analog input channel: the voltage and the current.
    /// </summary>
    public struct AIPowerMeasurement
    {
        private double m_voltage;
        private double m_current;

        public AIPowerMeasurement(double voltage, double current)
        {
            m_voltage = voltage;
            m_current = current;
        }

        public double Voltage
        {
            get { return m_voltage; }
            set { m_voltage = value; }
        }

        public double Current
        {
            get { return m_current; }
            set { m_current = value; }
        }
    }

    /// <summary>
    /// One unscaled power sample of an analog input channel: the voltage and the current in the
    /// device's raw units.
    /// </summary>
    public struct AIUnscaledPowerMeasurement
    {
        private short m_voltage;
        private short m_current;

        public AIUnscaledPowerMeasurement(short voltage, short current)
        {
            m_voltage = voltage;
            m_current = current;
        }

        public short Voltage
        {
            get { return m_voltage; }
            set { m_voltage = value; }
        }

        public short Current
        {
            get { return m_current; }
            set { m_current = value; }
        }
    }
}
