using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using NationalInstruments.DAQmx.ComponentModel;
using NationalInstruments.MeasurementStudio;
using Xunit;

namespace NationalInstruments.DAQmx.ComponentModel.Design.Tests
{
    /// <summary>
    /// The templates a component's attribute names: the id in the attribute finds the template, which tells the
    /// kind of acquisition, the measurement, the data type and the wizard of every component using it.
    /// </summary>
    public class TemplateTests
    {
        /// <summary>The template an attribute's id names, looked up as the attribute's component looks it up.</summary>
        private static DaqComponentTemplate TemplateOf(string templateId)
        {
            return (DaqComponentTemplate)EnumObject.Parse(typeof(DaqComponentTemplate), templateId, true);
        }

        [Fact]
        public void EveryTemplateIdFindsTheTemplateOfThatId()
        {
            string[] ids = typeof(DaqComponentTemplateId).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => (string)f.GetValue(null)).ToArray();

            Assert.Equal(42, ids.Length);
            foreach (string id in ids)
            {
                DaqComponentTemplate template = TemplateOf(id);
                Assert.Equal(id, template.TemplateId);
                Assert.Equal(id, template.Name);
                Assert.Same(template, TemplateOf(id.ToLowerInvariant()));
            }
        }

        [Theory]
        [InlineData("ReadWfm", "FiniteInput", "Analog", typeof(AnalogWaveform<double>[]))]
        [InlineData("StartReadU322DArrayLoopStop", "ContinuousInput", "Counter", typeof(uint[,]))]
        [InlineData("WriteDigWfmStartWaitStop", "FiniteOutput", "Digital", typeof(DigitalWaveform[]))]
        [InlineData("StartWriteDblCounterTimeWaitLoopStop", "ContinuousOutput", "Counter", typeof(CODataTime[]))]
        [InlineData("StartLoopStopLogOnlyDI", "Generic", "Digital", null)]
        public void ATemplateTellsTheAcquisitionMeasurementAndData(string id, string acquisition, string measurement, Type data)
        {
            DaqComponentTemplate template = TemplateOf(id);

            Assert.Equal(acquisition, template.AcquisitionType.ToString());
            Assert.Equal(measurement, template.MeasurementType.ToString());
            Assert.Equal(data, template.DataType);
        }

        [Fact]
        public void AComponentFindsItsTemplateAndTaskFileThroughItsAttribute()
        {
            DaqComponentTemplate template = DaqComponentTemplate.FromComponent(new CounterReader());

            Assert.Same(DaqComponentTemplate.ReadDblCtr, template);
            Assert.Equal("CounterReader.mxb", template.GetMxbFile(typeof(CounterReader)));
            Assert.Equal(string.Empty, template.GetMxbFile(typeof(ComponentWithoutTemplate)));
        }

        [Fact]
        public void AComponentWithoutAKnownTemplateHasNone()
        {
            // The enumeration of templates refuses an id it does not hold; a type without the attribute reads the
            // attribute's default, whose id is empty.
            Assert.Throws<ArgumentException>(() => DaqComponentTemplate.FromComponentType(typeof(UnknownTemplateComponent)));
            Assert.Throws<ArgumentException>(() => DaqComponentTemplate.FromComponentType(typeof(ComponentWithoutTemplate)));
            Assert.Throws<ArgumentNullException>(() => DaqComponentTemplate.FromComponentType(null));
        }

        [Theory]
        [InlineData("FiniteInput", "Finite Input")]
        [InlineData("StartReadU32", "Start Read U 3 2")]
        [InlineData("analog", "Analog")]
        [InlineData("X", "X")]
        public void NamesAreShownWithASpaceBeforeEachCapital(string name, string displayName)
        {
            Assert.Equal(displayName, DesignUtility.ToDisplayName(name));
        }
    }
}
