using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Restricted.Controls.SourceModel
{
    /// <summary>
    /// Produces unique names in the form of "&lt;prefix&gt; N", where N is an integer.
    /// The prefix never includes any leading nor trailing whitespace.
    /// </summary>
    public sealed class UniqueNameProvider
    {
        /// <summary>
        /// The ignore-case comparer makes "Graph 1" and "graph 1" count as the same used name.
        /// </summary>
        private readonly HashSet<string> _usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Adds the given names to the list of used names if they are not <code>null</code>.
        /// These names will never be returned by <see cref="GetName(string,IEnumerable{string})"/>.
        /// </summary>
        /// <param name="names">The names to add.</param>
        public void AddNames(IEnumerable<string> names)
        {
            _usedNames.UnionWith(names.WhereNotNull());
        }

        /// <summary>
        /// Returns the first unique name that begins with the given prefix and is
        /// not in the ignored names list.
        /// The given prefix will be trimmed of leading and trailing whitespace, but
        /// it must be non-<see langword="null" /> and have at least one non-WhiteSpace
        /// character.
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <param name="ignore">The names to ignore.</param>
        /// <returns>The unique name.</returns>
        /// <remarks>
        /// The returned name is not added to the list of used names.
        /// </remarks>
        public string GetName(string prefix, IEnumerable<string> ignore)
        {
            var names = new HashSet<string>(_usedNames, StringComparer.OrdinalIgnoreCase);
            names.UnionWith(ignore.WhereNotNull());
            // Only names that start with the trimmed prefix, ignoring case, are kept as
            // candidates for collision.
            names.RemoveWhere(ignored => !ignored.OrdinalStartsWith(prefix.Trim(), true));

            // The search starts after the count of matching names. With names "Plot 1" and "Plot
            // 3", start is 3, so "Plot 1" and "Plot 2" are never checked and the result is "Plot
            // 4".
            int start = names.Count + 1;
            const int integralSuffixRange = int.MaxValue;
            // The count keeps the range end at int.MaxValue, so Enumerable.Range does not
            // overflow.
            int count = integralSuffixRange - start + 1;

            // The trimmed prefix is followed by a single space to form the candidate names.
            prefix = prefix.Trim() + ' ';

            return Enumerable.Range(start, count)
                .Select(i => prefix + i.ToString(CultureInfo.InvariantCulture))
                .Except(names)
                .First();
        }

        /// <summary>
        /// Removes the specified name from the list of used names. If the name does not exist
        /// in the list of used names, nothing is removed. 
        /// </summary>
        /// <param name="name">The name to remove.</param>
        /// <remarks>
        /// This operation is important to perform after a name that had been reserved via
        /// <see cref="AddNames" /> or <see cref="GetName(string,IEnumerable{string})"/>
        /// is later destroyed.
        /// </remarks>
        public void RemoveName(string name)
        {
            if (name != null)
            {
                this._usedNames.Remove(name);
            }
        }
    }
}
