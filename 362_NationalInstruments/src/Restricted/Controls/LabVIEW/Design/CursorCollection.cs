/*
 * A concrete, non-generic List of Cursor that starts empty or is filled by copying the items of an
 * existing sequence.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{    
    using System.Collections.Generic;
    using NationalInstruments.Controls;

    /// <summary>
    /// A list of cursors
    /// </summary>
    public sealed class CursorCollection : List<Cursor>
    {
        public CursorCollection() { }

        public CursorCollection(IEnumerable<Cursor> cursors) : base(cursors) { }
    }
}
