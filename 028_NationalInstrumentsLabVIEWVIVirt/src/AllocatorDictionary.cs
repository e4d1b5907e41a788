using System.Collections.Generic;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler
{
    /// <summary>
    /// Allocation mapping
    /// </summary>
    /// <remarks>
    /// An allocation mapping provides a compile time map of what data allocation
    /// elements have been emitted so far and where they are emitted to.
    /// </remarks>
    public class AllocatorDictionary : Dictionary<object, DataBuilder>
    {
        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public AllocatorDictionary() : base(200)
        {
        }

        #endregion       
        /// <summary>
        /// Finds the specified terminal.
        /// </summary>
        /// <param name="t">The terminal.</param>
        /// <returns>The data builder, or null if none was emitted.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification="TODO")]
        public DataBuilder Find(Terminal t)
        {
            DataBuilder mtd = null;
            // The key is stored as object, so a match depends on the key's own Equals and
            // GetHashCode; a null terminal throws ArgumentNullException rather than returning
            // null.
            this.TryGetValue(t, out mtd);
            // On a miss TryGetValue leaves mtd as null, which is how callers tell that nothing was
            // emitted.
            return mtd;
        }
        /// <summary>
        /// Finds the specified node
        /// </summary>
        /// <param name="n">The node.</param>
        /// <returns>The data builder, or null if none was emitted.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "n", Justification="TODO")]
        public DataBuilder Find(Node n)
        {
            DataBuilder mtd = null;
            // The overload is picked by the argument's static type, so a node passed as object
            // still lands in the same dictionary under the same key.
            this.TryGetValue(n, out mtd);
            return mtd;
        }      

        /// <summary>
        /// Finds the specified string
        /// </summary>
        /// <param name="s">The string.</param>
        /// <returns>The data builder, or null if none was emitted.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification="TODO")]
        public DataBuilder Find(string s)
        {
            DataBuilder mtd = null;
            // Strings compare by value, so any equal name finds the entry, not only the instance
            // that was added.
            this.TryGetValue(s, out mtd);
            return mtd;
        }       
        /// <summary>
        /// Finds the specified case selector pair.
        /// </summary>
        /// <param name="caseSelectorPair">The case selector pair.</param>
        /// <returns>The data builder, or null if none was emitted.</returns>
       public DataBuilder Find(KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound> caseSelectorPair)
        {
            DataBuilder mtd = null;
            // The pair is boxed as a struct, and its equality compares both the range and the
            // bound, so both must match the stored pair.
            this.TryGetValue(caseSelectorPair, out mtd);
            return mtd;
        }

        /// <summary>
        /// Finds the specified data item.
        /// </summary>
        /// <param name="d">The data item.</param>
        /// <returns>The data builder, or null if none was emitted.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification="TODO")]
        public DataBuilder Find(DataItem d)
        {
            DataBuilder mtd = null;
            // A data item sharing a key with a terminal or node would find that entry, since all
            // kinds share one map.
            this.TryGetValue(d, out mtd);
            return mtd;
        }           

      
    }
}
