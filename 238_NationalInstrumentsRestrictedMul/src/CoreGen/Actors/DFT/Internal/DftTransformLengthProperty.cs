/*
 * Holds a DFT transform length and keeps it on the table of supported lengths in TimingData. New
 * values snap to the smallest supported length that is at least as large, or to the largest one.
 * Index maps the current value to its position in that table, clamping out-of-range positions.
 */
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT.Internal
{
	internal class DftTransformLengthProperty : TransactedProperty<int>, IDftTransformLengthProperty
	{
		public DftTransformLengthProperty(XilinxDft owner, string name, int defaultValue) : base(owner, name, defaultValue)
		{ }

        public int Index
        {
            get
            {
                // IndexOf returns -1 if the current value is not in the table.
                return TimingData.TransformLengths.IndexOf(this.Value);
            }
            set
            {
                // If less than zero, use 0 for min value
                value = System.Math.Max(value, 0);

                // If greater than max value, use max value
                value = System.Math.Min(value, TimingData.TransformLengths.Count() - 1);

                // Clamping keeps positions in range: -3 selects 12 and 50 selects 1536, the last
                // of the 36 lengths.
                this.Value = TimingData.TransformLengths.ElementAt(value);
            }
        }

        public System.Collections.Generic.IEnumerable<int> ValidValues
        {
            get { return TimingData.TransformLengths; }
        }

        protected override int ConstrainedSetValue(int newValue)
        {
            // Depends on the table being in ascending order. For example, 100 becomes 108, 12
            // stays 12, 5 becomes 12, and 2000 becomes 1536 because only the last entry matches.
            newValue = TimingData.TransformLengths.First(candidate => candidate >= newValue || candidate == TimingData.TransformLengths.Last());
            return newValue;
        }
	}
}
