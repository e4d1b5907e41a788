/*
 * Serializable data contract for a coercion warning. It holds a channel name, the desired value,
 * and the maximum and minimum bounds.
 */
using System.Runtime.Serialization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Code
{
    [DataContract]
    public class CoercionWarningContract
    {
        [DataMember]
        public string Channel { get; set; }

        [DataMember]
        public double Desired { get; set; }

        [DataMember]
        public double Maximum { get; set; }

        [DataMember]
        public double Minimum { get; set; }
    }
}
