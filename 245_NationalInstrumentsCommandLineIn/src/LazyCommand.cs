/*
 * Wraps a lazily created command line tool as a command whose name and help come from export
 * metadata, so listing commands does not create the tool. The constructor renders the command
 * description and options help into strings by writing to a memory stream and reading the text
 * back. On Invoke, the metadata option pairs must match the tool's registered options in count,
 * prototype and description. Only then is usage logged and the tool run with the arguments and
 * composition host.
 */
using NationalInstruments.CommandLineInterface.MonoOptions;
using NationalInstruments.Composition;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static NationalInstruments.CommandLineInterface.Resources.LocalizedStrings;

namespace NationalInstruments.CommandLineInterface
{
    /// <summary>
    /// This class represents a Command as specified by MonoOptions, along with a lazy reference to the CommandLineTool that can be invoked by it.
    /// </summary>
    internal sealed class LazyCommand : Command
    {
        private readonly Lazy<CommandLineTool, ICommandLineToolMetadata> _lazyCommandLineTool;
        private readonly ICompositionHost _host;

        public LazyCommand(Lazy<CommandLineTool, ICommandLineToolMetadata> lazyCommandLineTool, ICompositionHost host)
            : base(lazyCommandLineTool.Metadata.CommandName, lazyCommandLineTool.Metadata.CommandHelp)
        {
            _lazyCommandLineTool = lazyCommandLineTool;
            _host = host;

            // We don't define help through a metadata option collection, because we need to format the help differently than
            // other option collections. To do this, we would have to duplicate logic shared between command and option writing.
            Options = new OptionCollection
            {
                string.Empty,
                Help_CommandHeader,
                GetHelpForCommand(),
                string.Empty,
                Help_CommandOptionsHeader,
                GetHelpForOptions(),
                string.Empty
            };
        }

        /// <summary>
        /// Renders the description through a temporary OptionCollection into a memory stream.
        /// AutoFlush pushes every write into the stream before ReadStringFromStream rewinds and
        /// reads it.
        /// </summary>
        private string GetHelpForCommand()
        {
            using (var ms = new MemoryStream(4096))
            {
                using (var sw = new StreamWriter(ms))
                {
                    sw.AutoFlush = true;
                    var tempOptions = new OptionCollection();
                    tempOptions.WriteCommandDescription(sw, this, Name);
                    return ReadStringFromStream(ms);
                }
            }
        }

        /// <summary>
        /// OptionsHelp is read as alternating prototype and description entries. For example,
        /// ["v|verbose", "Show more", "o|out=", "Output path"] yields two options, v|verbose and
        /// o|out=. A trailing unpaired prototype is dropped here, and Invoke rejects an odd count.
        /// The options get empty actions because they exist only for help text and comparison.
        /// </summary>
        private OptionCollection GetHelpOptionCollectionFromMetadata()
        {
            var helpOptionCollection = new OptionCollection();
            var isPrototype = true;
            string curPrototype = string.Empty;
            foreach (var helpOption in _lazyCommandLineTool.Metadata.OptionsHelp)
            {
                if (isPrototype)
                {
                    curPrototype = helpOption;
                }
                else
                {
                    helpOptionCollection.Add(curPrototype, helpOption, (s) => { });
                }
                isPrototype = !isPrototype;
            }
            return helpOptionCollection;
        }

        // Grabbing help off of the options themselves while defined in the constructor values can't be modified, so
        // we keep a separate OptionCollection for help based on the stored metadata.
        private string GetHelpForOptions()
        {
            var helpOptionCollection = GetHelpOptionCollectionFromMetadata();
            using (var ms = new MemoryStream(4096))
            {
                using (var sw = new StreamWriter(ms))
                {
                    sw.AutoFlush = true;
                    helpOptionCollection.WriteOptionDescriptions(sw);
                    return ReadStringFromStream(ms);
                }
            }
        }

        /// <summary>
        /// The stream is rewound to the start because the writer left its position at the end of
        /// the text.
        /// </summary>
        private static string ReadStringFromStream(Stream stream)
        {
            stream.Position = 0;
            using (var sr = new StreamReader(stream))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Both checks run before usage is logged and the tool runs, so a tool whose metadata does
        /// not match never runs, and the CommandLineOperationException goes to RunApplication's
        /// handler. ValidateHelpOptionCollectionsMatch reads Value, so the tool is created during
        /// validation.
        /// </summary>
        public override int Invoke(IEnumerable<string> arguments)
        {
            ValidateNumberOfOptionsInMetadata();

            ValidateHelpOptionCollectionsMatch();

            var commandLineTool = _lazyCommandLineTool.Value;

            CommandLineCeipHelper.LogCommandLineInterfaceLaunched(commandLineTool);

            return commandLineTool.Invoke(arguments, _host);
        }

        private void ValidateNumberOfOptionsInMetadata()
        {
            if (_lazyCommandLineTool.Metadata.OptionsHelp.Count() % 2 == 1)
            {
                throw new CommandLineOperationException(ToolHasOddNumberOfOptionsInMetadata);
            }
        }

        /// <summary>
        /// Counts must be equal, and each help option's first name must find a tool option with an
        /// identical prototype and description. For example, help "o|out=" against tool "o|output="
        /// finds "o" but fails the prototype comparison. Any mismatch throws ToolOptionsDoNotMatch.
        /// </summary>
        private void ValidateHelpOptionCollectionsMatch()
        {
            var helpOptionCollection = GetHelpOptionCollectionFromMetadata();
            var optionCollection = _lazyCommandLineTool.Value.Options;
            if (helpOptionCollection.Count != optionCollection.Count)
            {
                ThrowToolOptionsDoNotMatchException();
            }
            foreach (var option in helpOptionCollection)
            {
                var prototype = option.GetNames()[0];
                if (!optionCollection.Contains(prototype))
                {
                    ThrowToolOptionsDoNotMatchException();
                }
                var matchingOption = optionCollection[prototype];
                if (matchingOption.Prototype != option.Prototype)
                {
                    ThrowToolOptionsDoNotMatchException();
                }
                if (matchingOption.Description != option.Description)
                {
                    ThrowToolOptionsDoNotMatchException();
                }
            }
        }

        private void ThrowToolOptionsDoNotMatchException()
        {
            throw new CommandLineOperationException(ToolOptionsDoNotMatch);
        }
    }
}
