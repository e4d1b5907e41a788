/*
 * When given a null parameter, CanExecute and Execute both substitute the instance's own
 * CommandParameter, so the two calls pass the same argument on to the base class.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    internal class TextCodeCommandInstance : ShellCommandInstance
    {
        private object GetParameter(object parameter)
        {
            return (parameter == null) ? CommandParameter : parameter;
        }
        public override bool CanExecute(object parameter)
        {
            return base.CanExecute(GetParameter(parameter));
        }
        public override void Execute(object parameter)
        {
            base.Execute(GetParameter(parameter));
        }
    }
}
