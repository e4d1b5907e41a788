using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A simple, fast collection that maps from a CompileSpecification to an arbitrary value type.
    ///
    /// This class is not thread safe. In general, this means consumers should lock across all of their accesses to a single
    /// instance of this class.
    /// </summary>
    /// <typeparam name="TValue">Value to be mapped from CompileSpecification values.</typeparam>
    class CompileSpecificationKeyedLookupTable<TValue>
    {
        /// <summary>
        /// The envoy-name index must always be updated together with _dictionary. Set and Remove
        /// each keep the two in step.
        /// </summary>
        private readonly Dictionary<CompileSpecification, TValue> _dictionary = new Dictionary<CompileSpecification, TValue>();
        private readonly Dictionary<CompilableEnvoyName, CompileSpecificationFastList> _envoyNameDictionary = new Dictionary<CompilableEnvoyName, CompileSpecificationFastList>();

        public bool TryGetValue(CompileSpecification compileSpecification, out TValue value)
        {
            return _dictionary.TryGetValue(compileSpecification, out value);
        }

        public bool ContainsKey(CompileSpecification compileSpecification)
        {
            return _dictionary.ContainsKey(compileSpecification);
        }

        public IEnumerable<CompileSpecification> GetCompileSpecifications(CompilableEnvoyName envoyName)
        {
            if (!_envoyNameDictionary.TryGetValue(envoyName, out var listOfCompileSpecsForEnvoy))
            {
                return Enumerable.Empty<CompileSpecification>();
            }
            else
            {
                var others = listOfCompileSpecsForEnvoy.Others;
                if (others == null)
                {
                    // The common single-entry case returns a one-item list without allocating a
                    // List.
                    return new OneItemReadOnlyList<CompileSpecification>(listOfCompileSpecsForEnvoy.First);
                }
                else
                {
                    // A copy is returned, so callers cannot change the internal Others list. First
                    // ends up last in this list.
                    var result = new List<CompileSpecification>(others)
                    {
                        listOfCompileSpecsForEnvoy.First
                    };
                    return result;
                }
            }
        }

        public void Set(CompileSpecification compileSpecification, TValue value)
        {
            var envoyName = compileSpecification.EnvoyName;
            // Overwriting an existing key only replaces the value. Contains prevents a second
            // entry in the envoy index.
            _dictionary[compileSpecification] = value;

            if (!_envoyNameDictionary.TryGetValue(envoyName, out var listOfCompileSpecificationsForEnvoy))
            {
                _envoyNameDictionary[envoyName] = new CompileSpecificationFastList(compileSpecification);
            }
            else if (!listOfCompileSpecificationsForEnvoy.Contains(compileSpecification))
            {
                // We're adding a new compile specification that isn't already in the list for this envoy name
                List<CompileSpecification> list = listOfCompileSpecificationsForEnvoy.Others ?? new List<CompileSpecification>();
                list.Add(compileSpecification);
                _envoyNameDictionary[envoyName] = new CompileSpecificationFastList(listOfCompileSpecificationsForEnvoy.First, list);
            }
        }

        public void Remove(CompileSpecification compileSpecification)
        {
            // If the key was absent, nothing is changed, so removing a missing specification is a
            // no-op.
            if (!_dictionary.Remove(compileSpecification))
            {
                return;
            }

            var envoyName = compileSpecification.EnvoyName;
            // The indexer is safe to use here, because every key in _dictionary has an entry for
            // its envoy name.
            var existingList = _envoyNameDictionary[envoyName];

            if (existingList.Others != null)
            {
                var newList = RemoveCompileSpecificationFromCompileSpecificationList(compileSpecification, existingList);
                _envoyNameDictionary[envoyName] = newList;
            }
            else
            {
                // Special case for when there are no other compileSpecifications for this envoy
                if (existingList.First == compileSpecification)
                {
                    _envoyNameDictionary.Remove(envoyName);
                }
            }
        }

        public List<TValue> GetAllValuesAndClear()
        {
            // The values are copied before Clear, because the Values view would otherwise be
            // emptied.
            var copy = _dictionary.Values.ToList();
            Clear();
            return copy;
        }

        public void Clear()
        {
            _dictionary.Clear();
            _envoyNameDictionary.Clear();
        }

        private static CompileSpecificationFastList RemoveCompileSpecificationFromCompileSpecificationList(CompileSpecification compileSpecification, CompileSpecificationFastList existingList)
        {
            CompileSpecificationFastList newList;

            if (existingList.First == compileSpecification)
            {
                // We want to remove the first item but there are others
                newList = RemoveFirstCompileSpecification(existingList);
            }
            else
            {
                // Remove item from the others
                newList = RemoveCompileSpecificationFromOthersList(compileSpecification, existingList);
            }

            return newList;
        }

        private static CompileSpecificationFastList RemoveCompileSpecificationFromOthersList(CompileSpecification compileSpecification, CompileSpecificationFastList existingList)
        {
            var others = existingList.Others;
            var newFirst = existingList.First;
            others.Remove(compileSpecification);
            // An empty Others list becomes null here, so the single-item fast path applies again.
            others = others.Count > 0 ? others : null;
            return new CompileSpecificationFastList(newFirst, others);
        }

        private static CompileSpecificationFastList RemoveFirstCompileSpecification(CompileSpecificationFastList existingList)
        {
            var others = existingList.Others;
            var last = others.Count - 1;
            // The last entry of Others is promoted to First, so removal is O(1) without shifting
            // the list. For example, with First A and Others [B, C], removing A leaves First C and
            // Others [B].
            var newFirst = others[last];
            others.RemoveAt(last);
            // An empty Others list is turned back into null, keeping the rule that Others is
            // either null or non-empty.
            others = others.Count > 0 ? others : null;

            return new CompileSpecificationFastList(newFirst, others);
        }

        /// <summary>
        /// Special structure to optimize for the common case where there will only be one compileSpecification for a given
        /// envoy name.
        /// This structure has two fields:
        ///     First - The first compileSpecification corresponding to this envoy name -- this is always set
        ///     Others - The other cs's corresponding to this envoy name, not including the first. This could be null if there
        ///              are no others.
        /// </summary>
        private readonly struct CompileSpecificationFastList
        {
            public CompileSpecification First { get; }
            public List<CompileSpecification> Others { get; }

            public CompileSpecificationFastList(CompileSpecification compileSpecification)
            {
                First = compileSpecification;
                Others = null;
            }

            public CompileSpecificationFastList(CompileSpecification compileSpecification, List<CompileSpecification> others)
            {
                First = compileSpecification;
                Others = others;
            }

            public bool Contains(CompileSpecification compileSpecification)
            {
                if (First == compileSpecification)
                {
                    return true;
                }

                return Others?.Contains(compileSpecification) ?? false;
            }
        }
    }
}
