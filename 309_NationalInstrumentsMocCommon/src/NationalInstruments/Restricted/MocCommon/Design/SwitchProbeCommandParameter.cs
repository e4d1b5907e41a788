using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Command Parameter for switching item into VIewModel and Favorites pane.
    /// </summary>
    public class SwitchProbeCommandParameter : CheckableCommandParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchProbeCommandParameter" /> class.
        /// </summary>
        /// <param name="factory">Data View Factory.</param>
        /// <param name="probeViewModel">MocProbeViewModel.</param>
        /// <param name="probe">Associated Probe.</param>
        /// <param name="dataElementInfo">Data element info.</param>
        public SwitchProbeCommandParameter(
            IDataViewFactory factory,
            IDebugItemViewModel probeViewModel,
            Probe probe,
            IDataElementInfo dataElementInfo)
            : base(DebuggingCommands.SwitchProbeCommand)
        {
            Verifier.VerifyArgumentIsNotNull(factory, nameof(factory));
            Verifier.VerifyArgumentIsNotNull(probeViewModel, nameof(probeViewModel));
            Verifier.VerifyArgumentIsNotNull(dataElementInfo, nameof(dataElementInfo));

            // The label comes from the factory's name for this data type and element, so each menu
            // entry reads as the view it switches to.
            LabelTitle = factory.GetName(probeViewModel.DataType, dataElementInfo);
            Factory = factory;
            ProbeViewModel = probeViewModel;
            Probe = probe;
            // The view-model, factory and probe are attached as services so command handlers can
            // look them up from the parameter. The probe is not null-checked and may be attached
            // as null.
            AttachService(ProbeViewModel);
            AttachService(Factory);
            AttachService(Probe);
        }

        /// <summary>
        /// Gets Moc Data View Factory.
        /// </summary>
        public IDataViewFactory Factory { get; private set; }

        /// <summary>
        /// Gets the view model for the probe that is picked.
        /// </summary>
        public IDebugItemViewModel ProbeViewModel { get; private set; }

        /// <summary>
        /// Gets the probe element that is associated to the probe view model.
        /// </summary>
        public Probe Probe { get; private set; }
    }
}
