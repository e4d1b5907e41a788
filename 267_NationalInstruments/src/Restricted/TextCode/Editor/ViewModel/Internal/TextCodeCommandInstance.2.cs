using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Command instance for text code commands
    /// </summary>
    internal class TextCodeCommandInstance : ShellCommandInstance
    {
        /// <summary>
        /// An explicit parameter wins. Null falls back to the instance's CommandParameter, so
        /// callers passing null still reach the base with the configured value.
        /// </summary>
        private object GetParameter(object parameter)
        {
            return (parameter ?? CommandParameter);
        }

        /// <summary>
        /// Gets a value indicating whether a command can execute
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <returns><c>True</c> if the command can be executed else <c>false</c></returns>
        public override bool CanExecute(object parameter)
        {
            // CanExecute and Execute share the same fallback, so they judge the same parameter.
            return base.CanExecute(GetParameter(parameter));
        }

        /// <summary>
        /// Executes a command
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        public override void Execute(object parameter)
        {
            base.Execute(GetParameter(parameter));
        }
    }
}
