using System.Linq;
using System.Text;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides various utility methods for dealing with paths.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// Build a property path from an array of names for getting a property from a DependencyProperty
        /// </summary>
        /// <param name="names">The property names to join together into a BindingEx.PropertyPath property string</param>
        /// <returns>The name which can be used in a data binding expression for accessing nested data sources.</returns>
        public static string BuildBindingPropertyPath(string[] names)
        {
            // Null or empty names are skipped, so {"A", null, "B"} gives "A.B", not "A..B".
            return BuildPath(names, ".");
        }

        private static string BuildPath(string[] names, string separator)
        {
            // A null or empty array yields an empty string rather than throwing.
            if (names != null && names.Length > 0)
            {
                var path = new StringBuilder();
                foreach (string s in names)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        // The separator is only written between two kept names, never leading or
                        // trailing.
                        if (path.Length > 0)
                        {
                            path.Append(separator);
                        }
                        path.Append(s);
                    }
                }
                return path.ToString();
            }
            return string.Empty;
        }
    }
}
