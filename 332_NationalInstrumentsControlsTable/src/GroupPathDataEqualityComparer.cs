/*
 * Supplies one lazily created equality comparer for GroupPathData that defers to the type's own
 * Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables
{
    public class GroupPathDataEqualityComparer : IEqualityComparer<GroupPathData>
    {
        public static IEqualityComparer<GroupPathData> Instance => _instance.Value;

        private static readonly Lazy<GroupPathDataEqualityComparer> _instance
            = new Lazy<GroupPathDataEqualityComparer>(() => new GroupPathDataEqualityComparer());

        private GroupPathDataEqualityComparer()
        {
        }

        public bool Equals(GroupPathData x, GroupPathData y)
        {
            // object.Equals returns true for two nulls and false when only one is null, before it
            // calls the instance Equals.
            return object.Equals(x, y);
        }

        public int GetHashCode(GroupPathData obj)
        {
            return obj.GetHashCode();
        }
    }
}
