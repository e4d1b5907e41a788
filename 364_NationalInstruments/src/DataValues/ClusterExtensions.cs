using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Defines extension methods for ICluster
    /// </summary>
    public static class ClusterExtensions
    {
        /// <summary>
        /// Gets the string representation of the cluster, of the form:
        /// "{name0 => [memberStringRepresentation0], name1 => [memberStringRepresentation1], ...}"
        /// </summary>
        /// <param name="cluster">The cluster.</param>
        /// <returns></returns>
        public static string GetStringRepresentation(this ICluster cluster)
        {
            var sb = new StringBuilder();
            sb.Append("{");
            var needsSeparator = false;
            // Names are paired with values by position, so each name lines up with the member at
            // the same index.
            foreach (KeyValuePair<string, object> member in EnumerableHelper.Zip<string, object>(cluster.Names, cluster))
            {
                // The separator goes before every member except the first, so there is no trailing
                // comma; an empty cluster gives "{}".
                if (needsSeparator)
                {
                    sb.Append(", ");
                }
                else
                {
                    needsSeparator = true;
                }

                sb.Append(member.Key);
                sb.Append(" => ");
                // A null value adds nothing here, so a null member prints as "name => ".
                sb.Append(member.Value);
            }

            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Gets the value from the cluster associated with the given member name
        /// </summary>
        /// <param name="cluster">The cluster.</param>
        /// <param name="name">The name.</param>
        /// <returns>The value associated with the member name on the cluster. null is the member doesn't exist.
        /// Note that a null return value could also mean the member exists and the value returned is null.</returns>
        public static object GetValueFromName(this ICluster cluster, string name)
        {
            var index = cluster.Names.IndexOf(name);
            // A missing name gives null, the same as a member whose value is null.
            if (index == -1)
            {
                return null;
            }

            return cluster[index];
        }
    }
}
