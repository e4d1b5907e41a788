using NationalInstruments.Compiler;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Linking message handler that is notified when the saved state changes.
    /// </summary>
    public interface INotSavedLinkingMessageHandler : ILinkingMessageHandler
    {
        /// <summary>
        /// isValidNow tells whether the linked state is valid after the saved state changes.
        /// </summary>
        void NotifySavedStateChanged(CompilerService compilerService, bool isValidNow);
    }
}
