/*
 * Supplies the component source table's files column, sorted with ComponentPathDataComparer: two
 * ComponentPathData values are ordered by their namespace comparison first, and by their own
 * CompareTo only when that ties.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Controls.Tables.Model;
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.Design
{
    public class ComponentPathColumn : PathColumn
    {
        public ComponentPathColumn()
        {
            Comparer = new ComponentPathDataComparer();
        }

        public override string DisplayName => LocalizedStrings.ComponentSourceTable_FilesColumnHeader;
    }
    internal class ComponentPathDataComparer : IComparer<object>
    {
        public int Compare(object x, object y)
        {
            if (x is ComponentPathData xComponentPathData &&
                y is ComponentPathData yComponentPathData)
            {
                var compareNamespaces = xComponentPathData.CompareNamespaces(yComponentPathData);
                if (compareNamespaces != 0)
                {
                    return compareNamespaces;
                }
                return xComponentPathData.CompareTo(yComponentPathData);
            }
            // An operand that is not ComponentPathData is logged and returns -1 whichever argument
            // it is, so the result does not depend on argument order.
            Core.Log.ReportErrorInternal(4015151921, "Tried to compare objects that are not of type ComponentPathData");
            return -1;
        }
    }
}
