/*
 * Immutable pair of unsigned bounds. Each Compose returns a new pair widened to cover another pair
 * or one number, so folding Compose over samples yields their smallest and largest values.
 */
using System;
using System.Linq;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    public struct MinMax
    {
        private uint min;
        public uint Min { get { return this.min; } }

        private uint max;
        public uint Max { get { return this.max; } }

        public MinMax(uint both) { min = max = both; }

        /// <summary>
        /// The bounds are stored as given, without comparing minimum to maximum.
        /// </summary>
        public MinMax(uint minimum, uint maximum) { min = minimum; max = maximum; }

        public MinMax Compose(MinMax other) { return new MinMax(Math.Min(min, other.min), Math.Max(max, other.max)); }

        public MinMax Compose(uint num) { return new MinMax(Math.Min(min, num), Math.Max(max, num)); }

        public override string ToString() { return "[" + min + "," + max + "]"; }
    }
}
