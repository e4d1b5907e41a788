/*
 * Adapts a VariableConsumerChannel to the HMI setpoint-target interface. The default value is read
 * from the channel's Value, and incoming setpoints are written back to it. Writes go through an
 * UpdateSetpointValueStrategy whose callback assigns the channel's Value. That write is committed
 * through the channel's TransactionManager only when the new value differs from the current one.
 */
namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Variable
{
    internal class VariableConsumerChannelSetpointTarget : NationalInstruments.Hmi.Core.Services.ISetpointTarget, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly VariableConsumerChannel _consumer;

        private bool _forceUpdate;

        private readonly NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework.UpdateSetpointValueStrategy _updateSetpointValueStrategy;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public NationalInstruments.Hmi.Core.Services.ITagValue DefaultValue
        {
            get
            {
                return NationalInstruments.Hmi.Core.Services.TagFactory.CreateTag(this._consumer.Value);
            }
        }

        public bool ForceUpdate
        {
            get
            {
                return this._forceUpdate;
            }
            set
            {
                if (this._forceUpdate != value)
                {
                    this._forceUpdate = value;
                    // PropertyChanged is raised only on a real change, so setting the same value
                    // twice notifies once.
                    this.OnPropertyChanged("ForceUpdate");
                }
            }
        }

        public VariableConsumerChannelSetpointTarget(VariableConsumerChannel consumer)
        {
            this._consumer = consumer;
            // This callback is the only path by which a committed setpoint reaches the channel.
            this._updateSetpointValueStrategy = new NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework.UpdateSetpointValueStrategy(delegate (double value)
            {
                this._consumer.Value = value;
            });
        }

        public void SetpointUpdated(NationalInstruments.Hmi.Core.Services.ITagValue value)
        {
            // Unboxing requires the tag to hold a double; a boxed int or other type throws
            // InvalidCastException.
            double num = (double)value.Value;
            this._updateSetpointValueStrategy.SetDesiredValue(num);
            // A setpoint of 5.0 on a channel already at 5.0 records the desired value but starts
            // no transaction.
            if (this._consumer.Value != num)
            {
                this._updateSetpointValueStrategy.CommitDesiredValue(this._consumer.TransactionManager);
            }
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Copying the handler to a local keeps an unsubscribe between the null check and the
            // call from causing a NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
