using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Implementation of a root command content builder that adds the debugging window content.
    /// </summary>
    public class DebuggingToolContentBuilder : RootCommandContentBuilder
    {
        /// <summary>
        /// The identifier command of this content builder.
        /// </summary>
        public static readonly ICommandEx IdentifierCommand = new ShellRelayCommand
        {
            UniqueId = "DebuggingToolContentIdentifier"
        };

        /// <inheritdoc/>
        public DebuggingToolContentBuilder()
        {
            // The shared IdentifierCommand identifies this builder's content; every instance uses
            // the same command.
            Command = IdentifierCommand;
        }
    }

    /// <summary>
    /// Helper methods for <see cref="DebuggingToolContentBuilder"/>
    /// </summary>
    public static class DebuggingToolContentHelper
    {
        /// <summary>
        /// Adds the debugging window content to a command presentation context.
        /// </summary>
        /// <param name="context">The context to add the debugging window content to.</param>
        /// <returns>
        /// An <see cref="IDisposable"/> to remove this content.
        /// </returns>
        public static IDisposable AddDebuggingWindowContent(this ICommandPresentationContext context)
        {
            // Returns null when the context is not a CommandContentBuilder, in which case no
            // content is added and there is nothing to dispose.
            return (context as CommandContentBuilder)?.AddRootContentBuilder(new DebuggingToolContentBuilder());
        }
    }
}
