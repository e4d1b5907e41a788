using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// A collection of DataBindings
    /// </summary>
    public class DataItemDPBindingCollection : ObservableCollection<DataItemDPBinding>
    {
        /// <summary>
        /// Returns a string representation of the binding collection
        /// </summary>
        /// <returns>A <see cref="string"/> version of this omject</returns>
        public override string ToString()
        {
            var returnedString = string.Empty;

            var lastItem = Items.LastOrDefault();
            foreach (var item in Items)
            {
                // Items are joined with newlines, with none after the last.
                returnedString += item;
                // Compared by Equals, so an earlier item equal to the last ends the string early.
                if (lastItem == item)
                {
                    break;
                }

                returnedString += "\n";
            }

            return returnedString;
        }
    }
}
