using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Helpers for the fields of cluster types (written new from its callers, which build clusters whose fields they
    /// don't name).
    /// </summary>
    public static class ClusterFieldExtensions
    {
        /// <summary>
        /// Makes the name a cluster field gets when it is given none: "Field" followed by its number.
        /// </summary>
        /// <param name="fieldNumber">The number of the field.</param>
        /// <returns>The field name.</returns>
        public static string MakeDefaultFieldName(this int fieldNumber)
        {
            return "Field" + fieldNumber.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Gets the fields of the cluster <paramref name="clusterType"/> in their order.</summary>
        /// <param name="clusterType">A cluster type.</param>
        /// <returns>Its fields.</returns>
        public static ClusterField[] ExtractClusterFields(this ValriTor clusterType)
        {
            return clusterType.GetFields()
                .Select(field => new ClusterField { Name = field.GetName(), DataType = field.GetDataType() })
                .ToArray();
        }

        /// <summary>Builds the cluster of <paramref name="fields"/>, in their order.</summary>
        /// <param name="fields">The fields.</param>
        /// <returns>The cluster type.</returns>
        public static ValriTor ToClusterValriTor(this IEnumerable<ClusterField> fields)
        {
            return ToClusterValriTor(fields, SolvaNia.Factory);
        }

        /// <summary>
        /// Builds the cluster of <paramref name="fields"/> with the factory of <paramref name="existingCluster"/>; when
        /// the fields are those of <paramref name="existingCluster"/> already, it is returned as it is.
        /// </summary>
        /// <param name="fields">The fields (usually those of the existing cluster, changed).</param>
        /// <param name="existingCluster">The cluster the fields came from.</param>
        /// <returns>The cluster type.</returns>
        public static ValriTor ToClusterValriTorFromExisting(this IEnumerable<ClusterField> fields, ValriTor existingCluster)
        {
            var fieldList = fields.ToList();
            if (existingCluster.IsUnset())
            {
                return ToClusterValriTor(fieldList, SolvaNia.Factory);
            }
            if (existingCluster.IsCluster())
            {
                var existingFields = existingCluster.ExtractClusterFields();
                if (existingFields.Length == fieldList.Count
                    && existingFields.Zip(fieldList, (existing, field) => existing.Name == field.Name && existing.DataType.Equals(field.DataType)).All(same => same))
                {
                    return existingCluster;
                }
            }
            return ToClusterValriTor(fieldList, existingCluster.Factory ?? SolvaNia.Factory);
        }

        /// <summary>Gives every field without a name the default one of its number ("Field1"...), then makes the names unique.</summary>
        /// <param name="fields">The fields, changed in place.</param>
        public static void RenameNullFieldNames(this ClusterField[] fields)
        {
            for (int i = 0; i < fields.Length; ++i)
            {
                if (fields[i].Name == null)
                {
                    fields[i].Name = (i + 1).MakeDefaultFieldName();
                }
            }
            fields.ResolveNameConflicts();
        }

        /// <summary>
        /// Makes the names of <paramref name="fields"/> unique: a name an earlier field has already gets the first
        /// free suffix " 2", " 3"... (a missing name counts as empty).
        /// </summary>
        /// <param name="fields">The fields, changed in place.</param>
        public static void ResolveNameConflicts(this ClusterField[] fields)
        {
            var usedNames = new HashSet<string>();
            for (int i = 0; i < fields.Length; ++i)
            {
                var name = fields[i].Name ?? string.Empty;
                if (!usedNames.Add(name))
                {
                    int suffix = 2;
                    string candidate;
                    do
                    {
                        candidate = (name.Length == 0 ? string.Empty : name + " ") + suffix.ToString(CultureInfo.InvariantCulture);
                        ++suffix;
                    }
                    while (!usedNames.Add(candidate));
                    name = candidate;
                }
                fields[i].Name = name;
            }
        }

        private static ValriTor ToClusterValriTor(IEnumerable<ClusterField> fields, ValriTorFactory factory)
        {
            var cluster = factory.DefineCluster();
            foreach (var field in fields)
            {
                cluster.DefineField(field.DataType, field.Name ?? string.Empty);
            }
            return cluster.CreateType();
        }
    }
}
