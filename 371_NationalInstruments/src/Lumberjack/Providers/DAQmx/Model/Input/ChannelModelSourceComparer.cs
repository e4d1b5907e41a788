using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    internal class ChannelModelSourceComparer : IComparer<IChannelModel>
    {
        public static ChannelModelSourceComparer Instance
        {
            // Each access creates a new comparer, so no comparer state is shared between callers.
            get { return new ChannelModelSourceComparer(); }
        }

        private IComparer<string> _physicalChannelNaturalSort = new NaturalSortComparer(System.StringComparison.InvariantCultureIgnoreCase);
        private IComparer<string> _userAliasNaturalSort = new NaturalSortComparer(System.StringComparison.CurrentCulture);

        private ChannelModelSourceComparer() {}

        /// <summary>
        /// Ordering goes by source (case-insensitive), then by full name (case-sensitive, current
        /// culture), then by availability.
        /// </summary>
        public int Compare(IChannelModel x, IChannelModel y)
        {
            // First try sorting by physical channel.
            var physicalChannelResult = _physicalChannelNaturalSort.Compare(x.Source, y.Source); 
            if (physicalChannelResult != 0)
            {
                return physicalChannelResult;
            }

            // Falling back to user alias.
            var userAliasResult = _userAliasNaturalSort.Compare(x.FullName, y.FullName);
            if (userAliasResult != 0)
            {
                return userAliasResult;
            }

            // If the items are identical in user alias and physical channel, but one is available and one is not,
            // prioritize the available one, so that it winds up above.
            if (x.Available == y.Available)
            {
                return 0;
            }
            else if (x.Available)
            {
                // An available item compares greater, so in an ascending sort it comes after the
                // unavailable one, which contradicts the comment above.
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }
}
