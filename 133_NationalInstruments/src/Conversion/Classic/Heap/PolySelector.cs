using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A subclass of a standard ring. The polySelector has a two element cluster(menuItem string, instance index) on the 
    /// connection of each terminal. The menu item string is translated into an instance index for the poly PolyIUse.
    /// </summary>
    [ClassID(ClassID.PolySelector)]
    public class PolySelector : StdRing
    {
        /// <summary>
        /// Which polymorphic instance was selected?
        /// This is only used if there's no terminal or default connected to the StrSel.
        /// </summary>
        [HeapTagName(HeapTagName.MenuInstanceUsed)]
        [TagDataType(TagDataType.Int32)]
        public int MenuInstanceUsed { get; set; }
    }
}
