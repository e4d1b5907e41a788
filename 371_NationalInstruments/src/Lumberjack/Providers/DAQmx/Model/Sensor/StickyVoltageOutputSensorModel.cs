namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// A sensor whose voltage output holds its last value, the sensor of a load cell input whose specification a copy of
    /// the channel keeps (declared in no file; named by the input channel model). The tree holds no sensor of this kind.
    /// </summary>
    public abstract class StickyVoltageOutputSensorModel : SensorModel
    {
    }
}
