using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Represents the model for an RVDT sensor.
    /// </summary>
    public sealed class RvdtSensorModel : RangeSensorModel
    {
        /// <summary>
        /// Element name used for both saving and the parser factory lookup; renaming it breaks
        /// loading of existing projects.
        /// </summary>
        private const string LocalName = "RvdtSensor";

        /// <summary>
        /// Private so that only Create builds instances, and Initialize always runs.
        /// </summary>
        private RvdtSensorModel() { }

        #region Properties

        /// <summary>
        /// Gets the XML name of this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxConstants.XmlNamespace);

        /// <summary>
        /// Gets the default scale type for angular position measurement.
        /// </summary>
        public override ScaleType DefaultScaleType => ScaleType.InverseLinear;

        #endregion

        #region Creation

        /// <summary>
        /// Creation method used by the serialization engine.
        /// </summary>
        /// <returns>
        /// The new RVDT sensor model.
        /// </returns>
        [XmlParserFactoryMethod(LocalName, DAQmxConstants.XmlNamespace)]
        public static RvdtSensorModel Create(IElementCreateInfo info)
        {
            var model = new RvdtSensorModel();
            model.Initialize(info);
            return model;
        }

        #endregion
    }

    /// <summary>
    /// Implementation of the ISensorModelProvider interface to provide functions associated with constructing 
    /// the RVDT sensor model.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class RvdtSensorModelProvider : ISensorModelProvider
    {
        public SensorClass SensorClass => SensorClass.Rvdt;

        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // The RVDT is offered only for angular position.
            return physicalMeasurement.Equals(PhysicalMeasurement.AngularPosition);
        }

        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return RvdtSensorModel.Create(info);
        }
    }
}
