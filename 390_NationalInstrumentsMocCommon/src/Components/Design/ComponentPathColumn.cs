/*
 * Provides the files column of the component source table and the comparer it sorts with. The
 * column installs a ComponentPathDataComparer and takes its header from a localized string, and
 * the comparer orders ComponentPathData by namespace first.
 */
using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MocCommon.Components.Resources;

namespace NationalInstruments.MocCommon.Components.Design
{
    internal class ComponentPathColumn : PathColumn
    {
        public ComponentPathColumn()
        {
            Comparer = new ComponentPathDataComparer();
        }

        public override string DisplayName
        {
            get
            {
                return LocalizedStrings.ComponentSourceTable_FilesColumnHeader;
            }
        }
    }

    internal class ComponentPathDataComparer : IComparer<object>
    {
        public int Compare(object x, object y)
        {
            ComponentPathData path1Data = x as ComponentPathData;
            ComponentPathData path2Data = y as ComponentPathData;
            if (path1Data != null && path2Data != null)
            {
                int namespaceComparison = path1Data.CompareNamespaces(path2Data);
                // Rows are grouped by namespace, and CompareTo decides the order only when the
                // namespaces compare equal.
                if (namespaceComparison != 0)
                {
                    return namespaceComparison;
                }
                else
                {
                    return path1Data.CompareTo(path2Data);
                }
            }
            else
            {
                // Any argument that isn't ComponentPathData is logged as an internal error, and -1
                // is returned, which places x before y.
                NationalInstruments.Core.Log.ReportErrorInternal("Tried to compare objects that are not of type ComponentPathData");
                return -1;
            }
        }
    }
}
