using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Designer;
namespace NationalInstruments.LabVIEW.Design
{
    /// <summary>
    /// Helper class that generates lists of related properties of classes that have properties that work
    /// together such as X/Y and XOffset/YOffset.
    /// </summary>
	public static class DataTypeChangeHelper
	{
        /// <summary>
        /// Cache of entangled property lists. Every type of an adaptable group maps to the same
        /// list instance. The dictionary is created lazily and only read or written inside the
        /// lock.
        /// </summary>
        static Dictionary<Type, List<string>> _allEntangledProperties = null;
        static object _lockObject = new object(); // Object to use for locking _allEntangledProperties

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", Justification = "False positives being generated on build machines")]
        static List<string> GenerateEntangledPropertiesList(IEnumerable<Type> adaptableTypes)
        {
            // This method makes the assumption that all of the entangled properties are runtime types and thus will adhere to the 
            // .Net naming conventions of the same type having the same name.

            List<string> entangledPropertiesList = new List<string>();
            // The first type's properties become the baseline. Every later type is compared
            // against that baseline, never against each other.
            bool first = true;
            PropertyInfo[] propInfo = null;
            foreach (Type t in adaptableTypes)
            {
                // Sorting by name lines up same-named properties at the same index, so the
                // position-by-position comparison below pairs X with X.
                var currentPropInfo = t.GetProperties().OrderBy(p => p.Name).ToArray();
                if (first)
                {
                    propInfo = currentPropInfo;
                    first = false;
                }
                else
                {
                    int count = Math.Min(currentPropInfo.Count(), propInfo.Length);
                    for (int i = 0; i < count; i++)
                    {
                        // A name is added once for each later type whose property type differs
                        // from the baseline. With types A, B and C, where B and C both differ from
                        // A on Value, the list holds Value twice.
                        if (propInfo[i].PropertyType != currentPropInfo[i].PropertyType)
                        {
                            entangledPropertiesList.Add(propInfo[i].Name);
                        }
                    }
                }
            }

            return entangledPropertiesList;
        }

        /// <summary>
        /// Determines the properties that are entangled among the specified adaptable types
        /// </summary>
        /// <param name="adaptableTypes">Types that adapt to one another.</param>
        /// <returns>Names of the entangled properties.</returns>
        public static IEnumerable<string> GetEntangledProperties(IEnumerable<Type> adaptableTypes)
        {
            // Null and empty sequences are rejected before locking. Count() enumerates the
            // sequence once here, and it is enumerated again below.
            if ((adaptableTypes == null) || (adaptableTypes.Count() == 0))
            {
                throw new System.ArgumentException("adaptableTypes must have at least one element");
            }

            // The lock covers lazy creation and the check-then-fill together, so two callers
            // cannot both generate a list for the same group.
            lock (_lockObject)
            {
                if (_allEntangledProperties == null)
                {
                    _allEntangledProperties = new Dictionary<Type, List<string>>();
                }

                List<string> entangledPropertiesList;
                // The lookup uses only the first type. If that type is cached, its stored list is
                // returned whatever the other types passed.
                if (!_allEntangledProperties.TryGetValue(adaptableTypes.First(), out entangledPropertiesList))
                {
                    entangledPropertiesList = GenerateEntangledPropertiesList(adaptableTypes);

                    // The list is stored under every type in the group, so a later call that
                    // starts with any member of the group hits the cache.
                    foreach (Type t in adaptableTypes)
                    {
                        _allEntangledProperties[t] = entangledPropertiesList;
                    }
                }

                return entangledPropertiesList;
            }
        }
	}
}
