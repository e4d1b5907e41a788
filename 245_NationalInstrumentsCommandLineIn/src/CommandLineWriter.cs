/*
 * Writes lines to the console output and error writers captured at construction. The verbose
 * variants write only when EnabledOutputModes is Verbose. The mode starts as Normal, the enum's
 * first value, until the global verbose option changes it. Flush empties both writers, and
 * disposal disposes both.
 */
using NationalInstruments.Core;
using System.IO;

namespace NationalInstruments.CommandLineInterface
{
    internal class CommandLineWriter : Disposable
    {
        internal enum OutputModes
        {
            Normal,
            Verbose,
        }

        internal OutputModes EnabledOutputModes { get; set; }

        private readonly TextWriter _outputWriter;
        private readonly TextWriter _errorWriter;

        /// <summary>
        /// Console.Out and Console.Error are read once here, so later redirection through
        /// Console.SetOut or Console.SetError does not change where this writer prints.
        /// </summary>
        internal CommandLineWriter()
        {
            _outputWriter = System.Console.Out;
            _errorWriter = System.Console.Error;
        }

        public void WriteError(string message)
        {
            _errorWriter.WriteLine(message);
        }

        public void WriteErrorVerbose(string message)
        {
            if (EnabledOutputModes == OutputModes.Verbose)
            {
                _errorWriter.WriteLine(message);
            }
        }

        public void WriteLine(string message)
        {
            _outputWriter.WriteLine(message);
        }

        public void WriteLineVerbose(string message)
        {
            if (EnabledOutputModes == OutputModes.Verbose)
            {
                _outputWriter.WriteLine(message);
            }
        }

        public void Flush()
        {
            _outputWriter.Flush();
            _errorWriter.Flush();
        }

        protected override void DisposeManagedResources()
        {
            _outputWriter.Dispose();
            _errorWriter.Dispose();
        }
    }
}
