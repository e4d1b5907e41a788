using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// The base of the diagnostics prompt's commands: a name and a description given at construction, and the composition
    /// host the command is exported into, with the edit site of its active studio window.
    /// </summary>
    public abstract class SimpleDiagnosticCommand : IDiagnosticCommand
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="name">The name typed at the prompt.</param>
        /// <param name="description">What the command does.</param>
        protected SimpleDiagnosticCommand(string name, string description)
        {
            Name = name;
            Description = description;
        }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public string Description { get; }

        /// <summary>
        /// Gets or sets the composition host the command was exported into.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the edit site of the host's studio window.
        /// </summary>
        protected DocumentEditSite Site => DocumentEditSite.GuessEditSite(Host);

        /// <inheritdoc />
        public abstract string Execute(string[] args);
    }
}
