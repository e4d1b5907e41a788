using System.Diagnostics.CodeAnalysis;

namespace System.Windows.Input
{
    /// <summary>
    /// Define an object that is used to monitor application activity.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords",
                MessageId = "2", Justification = @"Differences in link does not allow us to use the 'as' keyword")]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix",
            Justification = @"This is needed to preserve IO back character compatibility for existing code.")]
    public interface ICommandSource
    {
        /// <summary>
        /// ICommand returned from this property is invoked when this instance
        /// of this class is used to execute a command.
        /// </summary>
        ICommand Command { get; }

        /// <summary>
        /// Returns an object that should be passed to ICommand property when executing
        /// the command.
        /// </summary>
        object CommandParameter { get; }

        /// <summary>
        /// Returns that target object on which to raise the command.
        /// 
        /// If this returns null, the command is raised on the element with keyboard
        /// focus.
        /// </summary>
        DependencyObject CommandTarget { get; }
    }
}
