// Written new (no part holds it): the option parser of the command-line host, in the namespace its callers name. It is
// the served Mono.Options parser; the host's own additions are required options, the command line of a command's help
// and parse errors reported as CommandLineOperationException (which the host prints, with the command's help).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Options;
using static NationalInstruments.CommandLineInterface.Resources.LocalizedStrings;

namespace NationalInstruments.CommandLineInterface.MonoOptions
{
    /// <summary>A command of the command line: its name, its help and its options.</summary>
    public class Command : Mono.Options.Command
    {
        public Command(string name, string help)
            : base(name, help)
        {
        }
    }

    /// <summary>The commands of an executable, with its global options, run by the first argument.</summary>
    public class CommandCollection : CommandSet
    {
        public CommandCollection(string suite)
            : base(suite, null)
        {
        }
    }

    /// <summary>The options of a command.</summary>
    public class OptionCollection : OptionSet
    {
        private readonly List<string> _requiredNames = new List<string>();
        private readonly HashSet<string> _namesSeen = new HashSet<string>();

        /// <summary>Adds an option; a required one that a parse doesn't meet fails the parse.</summary>
        public OptionCollection Add(string prototype, string description, Action<string> action, bool hidden, bool required)
        {
            var name = prototype.Split('|')[0].TrimEnd('=', ':');
            if (required)
            {
                _requiredNames.Add(name);
            }
            Add(prototype, description, value =>
            {
                _namesSeen.Add(name);
                action(value);
            }, hidden);
            return this;
        }

        /// <summary>Runs the actions of the options given and returns the other arguments.</summary>
        /// <exception cref="CommandLineOperationException">An option is malformed or a required one is missing.</exception>
        public new List<string> Parse(IEnumerable<string> arguments)
        {
            _namesSeen.Clear();
            List<string> unparsed;
            try
            {
                unparsed = base.Parse(arguments);
            }
            catch (OptionException e)
            {
                throw new CommandLineOperationException(e.Message, e, true);
            }
            var missing = _requiredNames.FirstOrDefault(name => !_namesSeen.Contains(name));
            if (missing != null)
            {
                throw new CommandLineOperationException(string.Format(CultureInfo.CurrentCulture, MissingRequiredOption, missing), true);
            }
            return unparsed;
        }

        /// <summary>Writes the line of a command in a help text: its name and its help.</summary>
        public void WriteCommandDescription(TextWriter writer, Command command, string commandName)
        {
            writer.WriteLine("  {0,-28}{1}", commandName, command.Help);
        }
    }
}
