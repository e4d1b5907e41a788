/*
 * Connects a setpoint source to a DAQmx output channel. Each incoming tag value is compared with
 * the channel's output model value. When the two differ, the value is written through an update
 * strategy that is committed on the channel's transaction manager. A flag on the output model
 * makes incoming setpoints be dropped until one of them matches the model's current value.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NationalInstruments.Hmi.Core.Services;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal class OutputSetpointTarget : ISetpointTarget, INotifyPropertyChanged
    {
        #region Member Variables
        private readonly OutputChannelModel _outputChannelModel;
        private bool _forceUpdate;
        private readonly UpdateSetpointValueStrategy _updateSetpointValueStrategy;
        #endregion Member Variables

        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructor
        public OutputSetpointTarget(OutputChannelModel outputChannelModel)
        {
            this._outputChannelModel = outputChannelModel;
            // The strategy's write callback assigns directly to the output model, so committing
            // the strategy is the step that changes the channel's value.
            _updateSetpointValueStrategy = new UpdateSetpointValueStrategy(value => { this._outputChannelModel.OutputModel.Value = value; });
        }
        #endregion Constructor

        #region Setpoint Target Members

        /// <summary>
        /// Get current value of the bound element
        /// </summary>
        public ITagValue DefaultValue
        {
            get
            {
                return TagFactory.CreateTag(_outputChannelModel.OutputModel.Value);
            }
        }

        public bool ForceUpdate
        {
            get { return _forceUpdate; }
            set
            {
                // Returning early on an equal value means PropertyChanged fires only on a real
                // change.
                if (_forceUpdate == value) 
                    return;
                _forceUpdate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sets the new value of the bound element
        /// </summary>
        /// <remarks>
        /// This method is called on the UI Thread, and write to the model element using the update model strategy.
        /// </remarks>
        public void SetpointUpdated(ITagValue value)
        {
            var process = _outputChannelModel.OutputModel;

            // The cast expects the tag to hold a boxed double; any other payload throws
            // InvalidCastException.
            var desiredValue = (double)value.Value;

            // While IgnoreValueUpdate is set, setpoints are discarded, and a setpoint equal to the
            // model value clears the flag. For example, with the model at 5.0, a setpoint of 4.0
            // is dropped, while 5.0 clears the flag and is still not written.
            if (process.IgnoreValueUpdate)
            {
                if (process.Value == desiredValue)
                {
                    process.IgnoreValueUpdate = false;
                }
                return;
            }

            // The desired value is recorded even when it equals the current value and no commit
            // follows.
            _updateSetpointValueStrategy.SetDesiredValue(desiredValue);

            //Only run this if the value is changing to avoid reexecution of this strategy
            if (process.Value != desiredValue)
            {
                var transactionManager = _outputChannelModel.TransactionManager;
                _updateSetpointValueStrategy.CommitDesiredValue(transactionManager);
            }
        }
        #endregion Setpoint Target Members
        /// <summary>
        /// CallerMemberName supplies the calling member's name, so the ForceUpdate setter raises
        /// the event for "ForceUpdate".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
