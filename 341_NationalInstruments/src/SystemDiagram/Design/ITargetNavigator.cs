using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides the ability to navigate the user to a JumpTarget.
    /// This is typically related to commenting or annotation.
    /// </summary>
    public interface ITargetNavigator
    {
        /// <summary>
        /// Attempts to change focus to the target content and flash it.
        /// This may not succeed if, e.g. the JumpTarget stored here is to a diagram that has been deleted.
        /// </summary>
        Task NavigateAndFlashAsync();

        /// <summary>
        /// Resolves a <see cref="ISystemModelContent"/> destination that this <see cref="ITargetNavigator"/> points to.
        /// </summary>
        Task<ISystemModelContent> GetTargetContentAsync();
    }
}
