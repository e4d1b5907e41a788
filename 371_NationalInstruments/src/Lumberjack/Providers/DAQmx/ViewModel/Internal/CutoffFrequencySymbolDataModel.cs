/*
 * Applies a cutoff frequency chosen in the dialog to each selected lowpass filter model. When that
 * filter's cutoff depends on the timebase rate, it also sets the requested sample clock timebase
 * rate on the chassis timing for the channel subsystem's sample rate level. One shared creator
 * object produces instances of this data model.
 */
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class CutoffFrequencySymbolDataModel : DialogUIModelPropertySymbolDataModel
    {
        public CutoffFrequencySymbolDataModel(System.Collections.Generic.IEnumerable<Element> models, PropertySymbol property) : base(models, property) { }

        private static readonly CutoffFrequencySymbolDataModelCreator _creator = new CutoffFrequencySymbolDataModelCreator();

        public static PropertySymbolDataModelCreator GetCreator() => _creator;

        /// <summary>
        /// A value that is not exactly equal to one of the filter's available cutoff frequencies is
        /// ignored without error; the casts throw if the element is not a LowpassFilterModel or the
        /// value is not a boxed double.
        /// </summary>
        protected override void SetValueOnOneElement(Element model, object value)
        {
            var filterModel = (LowpassFilterModel)model;
            var cutoffFrequency = (double)value;

            if (!filterModel.GetAvailableCutoffFrequencies().
                Contains(cutoffFrequency))
            {
                return;
            }

            filterModel.UpdateCutoffFrequency(cutoffFrequency);
            // Runs only after the cutoff has been updated; its true or false result is not
            // checked.
            TryUpdateSampleClockTimebaseRate(filterModel, cutoffFrequency);
        }

        /// <summary>
        /// Returns false and changes nothing when the cutoff does not depend on the timebase rate
        /// or when no chassis timing owner can be reached from the filter's ChannelSubsystemModel
        /// ancestor.
        /// </summary>
        private bool TryUpdateSampleClockTimebaseRate(LowpassFilterModel filterModel, double cutoffFrequency)
        {
            if (!filterModel.CutoffFrequencyDependsOnTimebaseRate)
            {
                return false;
            }

            var timebaseRate = filterModel.GetTimebaseRateForCutoffFrequency(cutoffFrequency);
            var modelCapabilities = filterModel.GetFirstAncestorOfType<Model.ChannelSubsystemModel>();
            var timingOwner = modelCapabilities?.DAQmxChassisModelProxy?.ChassisTimingOwner;

            if (timingOwner == null)
            {
                return false;
            }

            var sampleClockTiming = (ChassisSampleTimingModel)timingOwner.GetTimingForLevel(modelCapabilities.SampleRateLevel);
            sampleClockTiming.RequestedSampleClockTimebaseRate = timebaseRate;
            return true;
        }
    }
}
