using NationalInstruments.CommandLineInterface.MonoOptions;
using NationalInstruments.Composition;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using static NationalInstruments.CommandLineInterface.Resources.LocalizedStrings;

namespace NationalInstruments.CommandLineInterface
{
    /// <summary>
    /// Abstract base class representing a subcommand that can be run from the common application command line.
    /// </summary>
    public abstract class CommandLineTool
    {
        /// <summary>
        /// Filled by AddOption. LazyCommand compares its count, prototypes and descriptions with
        /// the exported metadata before each run.
        /// </summary>
        internal OptionCollection Options { get; } = new OptionCollection();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">The name of this command.</param>
        protected CommandLineTool(string commandName)
        {
            Name = commandName;
        }

        /// <summary>
        /// The name of this command.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// A collection of the relative paths to all additional composition components
        /// (insert descendant of IComponentManager here) that need to be loaded for this command.
        /// </summary>
        public virtual IEnumerable<ComponentLocation> ComponentPaths => Enumerable.Empty<ComponentLocation>();

        /// <summary>
        /// This method automatically parses the given arguments, and stores the unknown options (options not added through AddOption).
        /// </summary>
        /// <param name="arguments"> The list of arguments passed in from the command line. </param>
        /// <returns> The list of arguments that don't start with the option prefix. </returns>
        public List<string> ParseAndThrowIfOptionNotSupported(IEnumerable<string> arguments)
        {
            // Parsing runs each matched option's action, so the tool's fields are set before the
            // validation hook below. The result holds what no option consumed.
            var unparsedOptions = Options.Parse(arguments);

            // Leftover arguments are only printed as a notice, not rejected, and they still reach
            // RunAsync.
            ReportUnusedCommandLineOptions(unparsedOptions);

            // Runs after all actions have stored their values, so it can check combinations of
            // options.
            ThrowIfOptionNotSupported();

            return unparsedOptions;
        }

        /// <summary>
        /// A template method to be implemented by subclasses. This method should call the AddOption method with any options that they want to parse to know to ignore them,
        /// plus a method to invoke on finding these options. Additionally, this method should be used to parse and validate any options that exist for the tool, such as
        /// validating that if two conflicting options are given by the user, an exception is thrown.
        /// </summary>
        protected virtual void ThrowIfOptionNotSupported() { }

        /// <summary>
        /// This method tells the command line parser that this tool supports parsing a new option, plus an action to perform.
        /// </summary>
        /// <param name="prototype"> The word(s) that represent this option on the command line, in the format "vo|v|o" for "-vo, -v, -o". </param>
        /// <param name="description"> The description of what this option does, to be printed out in the Help guidelines. </param>
        /// <param name="action"> The action performed to store this option, for example (v) => LaunchVerbose = v </param>
        protected void AddOption(string prototype, string description, Action<string> action)
        {
            // Same as the overload below with required set to false.
            Options.Add(prototype, description, action, false, false);
        }

        /// <summary>
        /// This method tells the command line parser that this tool supports parsing a new option, plus an action to perform.
        /// </summary>
        /// <param name="prototype"> The word(s) that represent this option on the command line, in the format "vo|v|o" for "-vo, -v, -o". </param>
        /// <param name="description"> The description of what this option does, to be printed out in the Help guidelines. </param>
        /// <param name="action"> The action performed to store this option, for example (v) => LaunchVerbose = v </param>
        /// <param name="required"> A boolean value representing that this option is required on the command line. </param>
        protected void AddOption(string prototype, string description, Action<string> action, bool required)
        {
            Options.Add(prototype, description, action, false, required);
        }

        /// <summary>
        /// Arguments are parsed and validated on the calling thread, so option errors throw before
        /// the operation thread is created.
        /// </summary>
        internal int Invoke(IEnumerable<string> arguments, ICompositionHost host)
        {
            var extraArguments = ParseAndThrowIfOptionNotSupported(arguments);
            // Disposing releases only the wait handle. RunOperation itself shuts the thread's
            // dispatcher down.
            using (var operationThread = new CommandLineOperationThread(Name))
            {
                return operationThread.RunOperation(() =>
               {
                   return DoRunAsync(host, extraArguments);
               });
            }
        }

        /// <summary>
        /// Runs on the operation thread's dispatcher, so awaits inside RunAsync resume on that STA
        /// thread.
        /// </summary>
        private async Task<int> DoRunAsync(ICompositionHost host, List<string> extraArguments)
        {
            ProjectAndHostCreator projectAndHostCreator = null;
            try
            {
                // Created inside the try so that a failing constructor leaves it null and skips
                // cleanup. Otherwise the project is closed and the host disposed even when
                // RunAsync throws.
                projectAndHostCreator = new ProjectAndHostCreator(host, this);
                return await RunAsync(extraArguments, projectAndHostCreator);
            }
            finally
            {
                if (projectAndHostCreator != null)
                {
                    await projectAndHostCreator.CloseProjectAndDisposeHostAsync();
                }
            }
        }

        /// <summary>
        /// The method called after the arguments of the command line is parsed.
        /// </summary>
        /// <param name="extraArguments"> The arguments that did begin with and option prefix, but were not parsed out by any tool. </param>
        /// <param name="projectAndHostCreator">
        /// Provides access to a project and project Composition Host. The passed in projectAndHostCreator is disposable, so make sure to call
        /// CloseProjectAndDisposeHostAsync when finishing up with it.
        /// </param>
        /// <returns> The return value of the process. 0 for success, non-zero for failure. </returns>
        protected internal abstract Task<int> RunAsync(IEnumerable<string> extraArguments, ProjectAndHostCreator projectAndHostCreator);

        /// <summary>
        /// Prints nothing for an empty list. Otherwise prints one line with the arguments joined by
        /// ", ", for example "a, b".
        /// </summary>
        private static void ReportUnusedCommandLineOptions(IReadOnlyCollection<string> extraArguments)
        {
            if (!extraArguments.Any())
            {
                return;
            }
            var extraCommandLineArgs = string.Join(", ", extraArguments);
            CommandLineInterfaceApplication.WriteLine(string.Format(CultureInfo.CurrentCulture, ExtraCharactersFound, extraCommandLineArgs));
        }
    }
}
