using System;
using System.Collections.Generic;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// An input view model node.
    /// </summary>
    internal abstract class InputViewModel : ConfigurationViewModel, INotifyDetailsChanged
    {
        #region Constructors

        /// <summary>
        /// Constructs an instance of the <see cref="InputViewModel"/> class.
        /// </summary>
        protected InputViewModel(InputModel model)
            : base(model)
        {
        }

        #endregion

        #region IViewModel Overrides

        /// <inheritdoc/>
        public override IEnumerable<string> PropertiesCausingRefresh
        {
            // A new list is returned on each get, so derived classes can copy it and add their own
            // property names without changing the base.
            get { return new List<string>() { "Datasheet" }; }
        }

        #endregion

        #region INotifyDetailsChanged Implementation

        /// <inheritdoc/>
        public event EventHandler DetailsChanged;

        /// <summary>
        /// Raises the <see cref="DetailsChanged"/> event.
        /// </summary>
        protected void RefreshDetails()
        {
            // Returns without raising when nothing is subscribed to DetailsChanged.
            if (DetailsChanged != null)
            {
                DetailsChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Gets the units.
        /// </summary>
        public abstract IUnits Units { get; }
    }
}
