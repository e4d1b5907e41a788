/*
 * View model for angular velocity encoder inputs. It adds only a typed Model accessor, so its
 * whole UI comes from EncoderInputViewModel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal sealed class AngularVelocityEncoderInputViewModel : EncoderInputViewModel
    {
        public AngularVelocityEncoderInputViewModel(AngularVelocityEncoderInputModel model)
            : base(model)
        {
        }

        private AngularVelocityEncoderInputModel Model => base.Model as AngularVelocityEncoderInputModel;
    }
}
