/*
 * Adds to the typed provider a helper that turns digital line names into the distinct port numbers
 * they belong to.
 */
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal abstract class DigitalChannelSubsystemModelsProvider<T> : ChannelSubsystemModelsProvider<T>
        where T : DigitalChannelSubsystemModel
    {
        protected IReadOnlyList<int> GetPortNumbersFromLines(IEnumerable<string> lines)
        {
            // The text before the first '/' is taken, duplicates are removed, and the first four
            // characters are cut off. For example, "port2/line0" and "port2/line3" give "port2"
            // once, then "2". A segment shorter than four characters makes Substring throw.
            var ports = lines.Select(d => d.Split('/').ElementAt(0)).Distinct().Select(p => p.Substring(4));
            var models = new List<int>();
            
            foreach (var port in ports)
            {
                int portNumber;
                // A remainder that isn't an integer is skipped rather than failing the whole list.
                if (Int32.TryParse(port, out portNumber))
                {
                    models.Add(portNumber);
                }
            }

            return models;
        }
    }
}
