using System.Threading.Tasks;
using NationalInstruments.Composition;

namespace NationalInstruments.CommandLineInterface
{
    // Written new (no part declares it), with the members the host calls: a tool's access to a project and its
    // composition host. The tools that would ask it for them (NationalInstruments.CommandLineComponentBuilder.Tools,
    // whose MEF cache 225 holds) are not in the tree; so it is made and closed around each run, and nothing is opened.

    /// <summary>Gives a command-line tool a project and the project's composition host, and closes them.</summary>
    public sealed class ProjectAndHostCreator
    {
        /// <summary>Creates the creator over the application's host for a tool.</summary>
        public ProjectAndHostCreator(ICompositionHost host, CommandLineTool tool)
        {
        }

        /// <summary>Closes the project and disposes the project's host, where they were made.</summary>
        public Task CloseProjectAndDisposeHostAsync()
        {
            return Task.CompletedTask;
        }
    }
}
