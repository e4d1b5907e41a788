using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Represents PathData data that is using ":" as its separator
    /// </summary>
    public class GroupPathData : PathData, IComparable
    {
        /// <summary>
        /// Creates a group path from the given element names.
        /// </summary>
        public GroupPathData(IEnumerable<string> elements) :
            base(elements, GroupSeparator)
        {
        }

        /// <summary>
        /// Creates a group path from the given path elements.
        /// </summary>
        public GroupPathData(IEnumerable<PathElement> elements) :
            base(elements, GroupSeparator)
        {
        }

        /// <summary>
        /// Creates a group path with the given last name.
        /// </summary>
        public GroupPathData(string lastName) :
            base(GroupSeparator, lastName)
        {
        }

        /// <summary>
        /// Copies the given group path, adding a new child element.
        /// </summary>
        public GroupPathData(GroupPathData pathData, string lastName) :
            base(pathData, lastName)
        {
        }

        /// <summary>
        /// Parses the given string as hierarchical group path.
        /// </summary>
        /// <param name="input">The input having the hierarchical group path.</param>
        /// <returns>Hierarchical group path</returns>
        public static GroupPathData Parse(string input)
        {
            // Empty entries are dropped, so "a::b" and ":a:b:" both give elements a and b, and ""
            // gives an empty path. The elements carry no identifiers.
            return new GroupPathData(input.Split(new[] { GroupSeparator }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Compares this path to another object
        /// </summary>
        public override int CompareTo(object obj)
        {
            // Elements are compared pairwise first. When one path is a prefix of the other, the
            // shorter path sorts first.
            return base.CompareTo(obj);
        }

        /// <summary>
        /// Determines whether another object is equal to this path
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality comes from PathData: same element count, same joined text ignoring case,
            // and equal identifiers. The runtime type is not compared.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(GroupPathData first, GroupPathData second)
        {
            return first is null ? second is null : first.Equals(second);
        }

        public static bool operator !=(GroupPathData first, GroupPathData second)
        {
            return !(first == second);
        }

        public static bool operator <(GroupPathData first, GroupPathData second)
        {
            // A null left operand throws. A null right operand ranks greater, so the comparison
            // yields first < null.
            return first.CompareTo(second) < 0;
        }

        public static bool operator >(GroupPathData first, GroupPathData second)
        {
            return first.CompareTo(second) > 0;
        }

        public static bool operator <=(GroupPathData first, GroupPathData second)
        {
            return first.CompareTo(second) <= 0;
        }

        public static bool operator >=(GroupPathData first, GroupPathData second)
        {
            return first.CompareTo(second) >= 0;
        }

        /// <summary>
        /// The path separator for groups
        /// </summary>
        private const string GroupSeparator = ":";

    }

    /// <summary>
    /// Exported Type Converter of GroupPathData object
    /// </summary>
    [ExportTypeConverter(typeof(GroupPathData), "GroupPathData")]
    public class GroupPathDataSerializer : ToStringSerializer<GroupPathData>
    {
        /// <summary>
        /// Creates an object based on a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides contextual information.</param>
        /// <param name="culture">A CultureInfo.</param>
        /// <param name="input">The string input.</param>
        /// <returns>The resultant GroupPathData object.</returns>
        protected override GroupPathData StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // Parsing splits on ':' and drops empty entries, so names containing ':' come back as
            // several elements and identifiers are never restored.
            return GroupPathData.Parse(input);
        }
    }
}
