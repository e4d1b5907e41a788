using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    // Written new (declared in no file; the statistics controller keeps the engine's side of the calculations through it).
    /// <summary>
    /// The statistics element's view of the calculations: each calculation's terminal (numbered as it was added), whether
    /// it is disabled, the configuration the element reads (<see cref="ConfigurationJson"/>) and the calculations changed
    /// since the configuration the element last took (<see cref="CommitConfiguration"/>), whose history it starts again.
    /// </summary>
    internal sealed class StatisticsEngineChannelManager
    {
        private readonly object _lock = new object();
        private readonly Dictionary<IStatisticsChannelDescription, int> _terminals = new Dictionary<IStatisticsChannelDescription, int>();
        private readonly HashSet<IStatisticsChannelDescription> _disabled = new HashSet<IStatisticsChannelDescription>();
        private readonly HashSet<IStatisticsChannelDescription> _changed = new HashSet<IStatisticsChannelDescription>();
        private int _nextTerminal;

        public StatisticsEngineChannelManager(IEnumerable<IStatisticsChannelDescription> channels)
        {
            foreach (var channel in channels)
            {
                AddChannel(channel);
            }
        }

        /// <summary>The calculations changed since the last committed configuration.</summary>
        public IEnumerable<IStatisticsChannelDescription> ChannelsForUpdate
        {
            get
            {
                lock (_lock)
                {
                    return _changed.ToList();
                }
            }
        }

        public void AddChannel(IStatisticsChannelDescription channel)
        {
            lock (_lock)
            {
                if (!_terminals.ContainsKey(channel))
                {
                    _terminals.Add(channel, _nextTerminal++);
                    if (channel.Disabled)
                    {
                        _disabled.Add(channel);
                    }
                    _changed.Add(channel);
                }
            }
        }

        public void RemoveChannel(IStatisticsChannelDescription channel)
        {
            lock (_lock)
            {
                _terminals.Remove(channel);
                _disabled.Remove(channel);
                _changed.Remove(channel);
            }
        }

        /// <summary>The calculation changed: the element takes it again and starts its history again.</summary>
        public void ReconfigureChannel(IStatisticsChannelDescription channel)
        {
            lock (_lock)
            {
                if (_terminals.ContainsKey(channel))
                {
                    _changed.Add(channel);
                }
            }
        }

        /// <summary>Sets whether the element leaves the calculation out; true when that changed.</summary>
        public bool SetDisabled(IStatisticsChannelDescription channel, bool disabled)
        {
            lock (_lock)
            {
                if (!_terminals.ContainsKey(channel) || _disabled.Contains(channel) == disabled)
                {
                    return false;
                }
                if (disabled)
                {
                    _disabled.Add(channel);
                }
                else
                {
                    _disabled.Remove(channel);
                }
                _changed.Add(channel);
                return true;
            }
        }

        /// <summary>The element's terminal the calculation's values leave at; null for a calculation it doesn't hold.</summary>
        public string GetTerminal(StatisticsProducerModel channel)
        {
            lock (_lock)
            {
                return _terminals.TryGetValue(channel, out var terminal) ? TerminalName(terminal) : null;
            }
        }

        private static string TerminalName(int terminal) => "Output" + terminal;

        /// <summary>
        /// The calculations as the element reads them: for each, its terminal, type, source, whether it is disabled and its
        /// own parameters.
        /// </summary>
        public string ConfigurationJson
        {
            get
            {
                lock (_lock)
                {
                    var calculations = new JArray(_terminals.OrderBy(t => t.Value).Select(t => new JObject
                    {
                        ["Terminal"] = TerminalName(t.Value),
                        ["Type"] = t.Key.CalculationType.ToString(),
                        ["Source"] = t.Key.Source,
                        ["Disabled"] = _disabled.Contains(t.Key),
                        ["Parameters"] = JObject.Parse(t.Key.ParameterJson),
                    }));
                    return calculations.ToString(Formatting.None);
                }
            }
        }

        /// <summary>The element took the configuration: nothing is changed since.</summary>
        public void CommitConfiguration()
        {
            lock (_lock)
            {
                _changed.Clear();
            }
        }

        /// <summary>Whether the calculation with the given full name starts its history again (it changed since the last commit).</summary>
        public Func<string, bool> MakeChannelHistoryResetLookupFunction()
        {
            HashSet<string> changed;
            lock (_lock)
            {
                changed = new HashSet<string>(_changed.Select(c => c.FullName));
            }
            return changed.Contains;
        }
    }
}
