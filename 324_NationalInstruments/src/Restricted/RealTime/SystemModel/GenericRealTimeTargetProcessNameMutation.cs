/*
 * Supplies the rename pairs for generic real-time targets to the base mutation. The base applies
 * them to project files with document-model mutation off, because the two-argument base
 * constructor passes false.
 */
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using NationalInstruments.RealTime.SystemModel;

namespace NationalInstruments.Restricted.RealTime.SystemModel
{
    // Despite the namespace this is a public class because it is used by the LPA.
    public class GenericRealTimeTargetProcessNameMutation : RealTimeTargetProcessNameMutation
    {
        public GenericRealTimeTargetProcessNameMutation() : base(VersionExtensions.Parse("4.0.0d0"), new DateTime(2015, 8, 25)) {}

        protected override IEnumerable<Tuple<string, string>> OldToNewProcessNameMappings
        {
            get
            {
                // Each pair moves a bare Linux-x64 or Linux-ARM process name, keeping its
                // namespace prefix, to the RT Generic Chassis/RT Generic Target path. A new array
                // is built on every get.
                return new Tuple<string, string>[]
                {
                    new Tuple<string,string>("[{http://www.ni.com/LabVIEW.RealTime}Linux-x64]Linux-x64", "[{http://www.ni.com/LabVIEW.RealTime}Linux-x64]RT Generic Chassis/RT Generic Target"),
                    new Tuple<string,string>("[{http://www.ni.com/LabVIEW.RealTime}Linux-ARM]Linux-ARM",  "[{http://www.ni.com/LabVIEW.RealTime}Linux-ARM]RT Generic Chassis/RT Generic Target"),
                };
            }
        }
    }
}
