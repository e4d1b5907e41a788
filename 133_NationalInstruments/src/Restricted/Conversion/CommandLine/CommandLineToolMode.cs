/*
 * Abstract base for command-line tool modes; each mode overrides Run, receiving the arguments and
 * a log.
 */
using System.Collections.ObjectModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.CommandLine
{
  internal abstract class CommandLineToolMode
  {
    public abstract void Run(Collection<string> arguments, CoreEventLog conversionLog);
  }
}
