using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Converter class that combines a multiple input clusters into single user event data type.
    /// </summary>
    public static class ClusterToEventDataTypeConverter
    {
        /// <summary>
        /// Calculates the common type of the input cluster types.
        /// </summary>
        public static ValriTor Convert(IEnumerable<ValriTor> clusterTypes)
        {
            // An empty sequence is rejected here because First() below needs an element to supply
            // the type factory.
            if (!clusterTypes.Any())
            {
                throw new ArgumentException("You must pass in at least one cluster.", "clusterTypes");
            }

            // Make a new cluster using the field types and names from the input clusters.
            var typeBuilder = clusterTypes.First().Factory.DefineCluster();

            // Fields are defined in the first cluster's field order, and only the names common to
            // every cluster are included.
            foreach (var field in GetIntersectingClusterFields(clusterTypes))
            {
                typeBuilder.DefineField(field.Item1, field.Item2);
            }

            // If no field is common to all the clusters, the result is an empty cluster rather
            // than an error.
            return typeBuilder.CreateType();
        }

        /// <summary>
        /// Finds all the cluster fields that have common names accross all the clusters and for which a common type can be found.
        /// This method only returns fields that are found in all clusters. So, if a cluster does not contain the field name its also ingored.
        /// </summary>
        /// <param name="clusters">Enumerable of cluster types.</param>
        /// <returns>Returns an enumerable of all the commmon field types and their names.</returns>
        private static IEnumerable<Tuple<ValriTor, string>> GetIntersectingClusterFields(IEnumerable<ValriTor> clusters)
        {
            // The sequence is materialized once, since it is enumerated many times below.
            var clusterList = clusters.ToList();

            // If the enumeration is empty, there are no intersections.
            if (clusterList.Count == 0)
            {
                // This branch is not reached from Convert, which has already rejected an empty
                // sequence.
                return Enumerable.Empty<Tuple<ValriTor, string>>();
            }

            // Verify all the cluster types are actually clusters.
            if (clusterList.Any(cluster => !cluster.IsCluster()))
            {
                // Every input is checked before any field is read, so a single non-cluster input
                // fails the whole conversion.
                throw new ArgumentException("The types passed in are not all clusters.", "clusters");
            }

            // This flag records whether a user event field was added, which later decides if the
            // "event data" field is removed.
            bool addedAEventDataField = false;
            var intersectingFieldTypes = new List<Tuple<ValriTor, string>>();

            // Find intersections in all the fields of each cluster and put them into one container
            foreach (var field in clusterList.First().GetFields())
            {
                // Get all the fields in the clusters that have the same name.
                var clusterFieldWithSameName = GetAllClusterFieldsWithName(clusterList, field.GetName());

                // Check that a field(s) with the given name are found for each cluster.
                if (clusterFieldWithSameName.HasExactly(clusterList.Count))
                {
                    // If all the fields are of the same type, then add that to the composite cluster.
                    if (clusterFieldWithSameName.All(m => m.GetDataType() == field.GetDataType()))
                    {
                        // When every field with this name has the same type, that type is used
                        // directly and no widening is attempted.
                        intersectingFieldTypes.Add(new Tuple<ValriTor, string>(field.GetDataType(), field.GetName()));
                        continue;
                    }

                    // Try to infer a common reference type from the clusterFieldWithSameName fields of the clusters
                    ValriTor commonType;
                    // Reference classes are widened to one common type. For example, two
                    // references to different classes widen to the common type WidenVisitor finds
                    // for them.
                    if (TryToComputeReferenceType(clusterFieldWithSameName.Select(m => m.GetDataType()), out commonType))
                    {
                        intersectingFieldTypes.Add(new Tuple<ValriTor, string>(commonType, field.GetName()));
                    }
                    // For event pass-through node there are "Old Value" and "New Value" terminals.
                    // If no common type is found for them, the event data type is resolved to the Variant type.
                    else if (field.GetName().Equals("Old Value")
                        || field.GetName().Equals("New Value"))
                    {
                        // The Old Value and New Value fields fall back to Variant instead of being
                        // dropped, so these terminals remain in the result.
                        intersectingFieldTypes.Add(new Tuple<ValriTor, string>(SolvaNia.Variant, field.GetName()));
                    }
                    // Otherwise try to find a common user event type.
                    else if (TryToComputeUserEventType(clusterFieldWithSameName.Select(m => m.GetDataType()), field.GetName(), out commonType))
                    {
                        // A field whose types cannot be reconciled by any of these rules is left
                        // out of the result.
                        intersectingFieldTypes.Add(new Tuple<ValriTor, string>(commonType, field.GetName()));
                            addedAEventDataField = true;
                    }
                }
            }

            // Remove the "event data" field from the cluster if a user event field has been added.
            if (addedAEventDataField)
            {
                // "event data" is removed only after the loop, because it may appear before or
                // after the user event field in the field order.
                intersectingFieldTypes.RemoveAll(t => t.Item2 == "event data");
            }

            return intersectingFieldTypes;
        }

        /// <summary>
        /// Finds all the cluster fields in the clusters that have the same name.
        /// This will not return null.
        /// </summary>
        /// <returns>Returns the common fields of the same name.</returns>
        private static IEnumerable<ValriTor> GetAllClusterFieldsWithName(IEnumerable<ValriTor> clusters, string name)
        {
            // A cluster that has two fields with the same name contributes both, so the HasExactly
            // count check fails and the name is skipped.
            return clusters.SelectMany(c => c.GetFields().Where(f => f.GetName().Equals(name)));
        }

        /// <summary>
        /// Try to infer a common reference type from the input types.
        /// If the inference fails, return false.
        /// </summary>
        /// <param name="types">The enumerable to find a common type in</param>
        /// <param name="commonType">commonType out param, set to the default type if the types are not all reference classes</param>
        /// <returns>returns if the inference was successful or not </returns>
        private static Boolean TryToComputeReferenceType(IEnumerable<ValriTor> types, out ValriTor commonType)
        {
            // If any type is not a reference class, the function fails at once and no widening is
            // attempted.
            if (types.Any(m => !m.IsReferenceClass()))
            {
                commonType = default(ValriTor);
                return false;
            }

            // Once a pair fails to widen, the running result becomes Unknown, and later pairs
            // widen against Unknown. The final IsUnknown check is what catches the failure.
            commonType = types.Aggregate((a, b) =>
            {
                ValriTor widenedType;
                return WidenVisitor.TryWiden(ref a, ref b, out widenedType) ? widenedType : SolvaNia.Unknown;
            });
            return !commonType.IsUnknown();
        }

        /// <summary>
        /// Try to infer if the input types are all user events.
        /// If the inference fails, return false.
        /// </summary>
        /// <param name="types">The enumerable to find a common type in</param>
        /// <param name="name">The name of the field</param>
        /// <param name="commonType">commonType out param, set to the default type if the types are not all user events</param>
        /// <returns>returns if the inference was successful or not </returns>
        private static Boolean TryToComputeUserEventType(IEnumerable<ValriTor> types, string name, out ValriTor commonType)
        {
            // Only the field named UsrEvtRef is considered, and only when every type in it is an
            // event.
            if (name != "UsrEvtRef" || types.Any(m => !m.IsEvent()))
            {
                commonType = default(ValriTor);
                return false;
            }

            // The first event type is returned as the common type, so its event data type must be
            // assignable to the data type of every other event.
            commonType = types.First();
            var firstEventDataType = commonType.GetElementType();
            return types.All(m => m.GetElementType().IsAssignableFrom(firstEventDataType));
        }
    }
}
