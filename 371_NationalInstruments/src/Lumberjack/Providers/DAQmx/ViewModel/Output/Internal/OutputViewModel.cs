using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Output.Internal
{
    /// <summary>
    /// Represents a view model for a device's output, e.g. /cDAQChassis/PFI0 or /cDAQChassis/PFI1.
    /// </summary>
    internal abstract class OutputViewModel : ConfigurationViewModel, INotifyDetailsChanged
    {
        /// <summary>
        /// Each concrete output reports the units of the value it generates.
        /// </summary>
        public abstract IUnits GenerationUnits { get; }

        #region Data pane popup window range views and dumped data views

        public abstract void CreatePopupLiveValueContent(ICommandPresentationContext context);

        #endregion // Data pane popup window range views and dumped data views

        protected OutputViewModel(object model)
            : base(model)
        {
        }

        public event EventHandler DetailsChanged;

        /// <summary>
        /// Subclasses call this to have listeners rebuild the output details. The event is only
        /// raised when at least one handler is attached.
        /// </summary>
        protected void RefreshDetails()
        {
            DetailsChanged?.Invoke(this, EventArgs.Empty);
        }

        public override IEnumerable<string> PropertiesCausingRefresh
        {
            // By default no property change forces a refresh. Subclasses extend this list.
            get { return Enumerable.Empty<string>(); }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Specific output view models will override this as required for any UI available to configurataion
            // only pane.
        }
    }
}
