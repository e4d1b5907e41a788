using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted;


namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Provides utility methods for accessories
    /// </summary>
    public static class AccessoryUtilities
    {
        /// <summary>
        /// Gets the <see cref="IProcess"/> of an accessory slot at a given index from in the process.
        /// </summary>
        /// <param name="process">The <see cref="IProcess"/> to get the subprocesses from.</param>
        /// <param name="index">The index of the subprocess to retrieve.</param>
        /// <returns>The <see cref="IProcess"/> with <see cref="AccessorySlotKind"/> or null if nothing exists.</returns>
        public static IProcess GetAccessorySlotAt(IProcess process, int index)
        {
            // The index counts only AccessorySlot subprocesses, in subprocess order. An
            // out-of-range or negative index returns null.
            return process.Subprocesses.OfKind<AccessorySlotKind>().ElementAtOrDefault(index);
        }
    }
}
