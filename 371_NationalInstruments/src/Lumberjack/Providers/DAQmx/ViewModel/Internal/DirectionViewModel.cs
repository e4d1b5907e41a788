/*
 * Buffers an editable line direction for one DirectionModel. The constructor copies the model's
 * direction into a private field. The Direction setter changes only that field and raises a change
 * notification when the value differs. UpdateModel later writes the value back to the model, and
 * only when it differs, so edits stay local until they are committed.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class DirectionViewModel:ViewModelBase,IDirectionViewModel,INotifyPropertyChanged
    {
        private ChannelDirection _direction;
        public DirectionViewModel(DirectionModel model)
            : base(model)
        {
            _direction = Model.Direction;
        }
        public new DirectionModel Model
        {
            get { return base.Model as DirectionModel; }
        }
        public IEnumerable<string> Sources
        {
            get { return Model.Sources; }
        }
        public ChannelDirection Direction
        {
            get { return _direction; }
            set
            {
                if (value != _direction)
                {
                    _direction = value;
                    NotifyPropertyChanged("Direction");
                }
            }
        }

        public void UpdateModel()
        {
            if (Model.Direction != Direction)
                Model.Direction = Direction;
        }
    }
}
