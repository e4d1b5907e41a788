/*
 * View model for linear velocity encoder inputs. It adds only a typed Model accessor and takes all
 * its UI from EncoderInputViewModel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal sealed class LinearVelocityEncoderInputViewModel : EncoderInputViewModel
    {
        public LinearVelocityEncoderInputViewModel(LinearVelocityEncoderInputModel model)
            : base(model)
        {
        }

        private LinearVelocityEncoderInputModel Model => base.Model as LinearVelocityEncoderInputModel;
    }
}
