/*
 * Builds the generic parameter list of a type table entry and writes it to the entry. The builder
 * keeps one growing list, which may be seeded from the constructor. Each MakeGenericParameters
 * call appends to the list, sets it as the entry's generic parameters and updates the entry's
 * open-generic flag. The overload taking names creates new generic types through the factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Core.DataTypes
{
    internal class NIGenericParameterListBuilder
    {
        public NIGenericParameterListBuilder(ValriTorFactory factory)
        {
            _factory = factory;
            _genericParameters = new List<ValriTor>();
        }

        public NIGenericParameterListBuilder(ValriTorFactory factory, IEnumerable<ValriTor> genericParameters)
        {
            _factory = factory;
            _genericParameters = genericParameters.ToList();
        }

        // Returns a list of newly created generic constraint types
        public ValriTor[] MakeGenericParameters(IEnumerable<string> genericParameterNames, IEnumerable<IEnumerable<ValriTor>> constraintsOnParameters, TypeTableEntry entry)
        {
            var newGenericTypes = new List<ValriTor>();
            // Count() and ElementAt are evaluated again on each pass over the loop, which
            // re-enumerates sequences that are not lists.
            for (int ii = 0; ii < genericParameterNames.Count(); ii++)
            {
                ValriTor genericType;
                // Constraints are matched to names by position. For names [T, U] with constraints
                // [[c]], T is constrained by c and U is created without constraints.
                if (ii < constraintsOnParameters.Count())
                {
                    var constraints = constraintsOnParameters.ElementAt(ii);
                    genericType = _factory.MakeGeneric(constraints);
                }
                else
                {
                    genericType = _factory.MakeGeneric();
                }

                newGenericTypes.Add(genericType.MakeTypedef(genericParameterNames.ElementAt(ii)));
            }

            _genericParameters.AddRange(newGenericTypes);
            // The read-only view wraps the builder's live list, so parameters appended by later
            // calls also show through the value already set on the entry.
            ValriTor.SetGenericParameters(entry, this.CreateTypeListInternal().AsReadOnly());
            // The entry is open when this call made new generic parameters, or when any parameter
            // in the whole list, including earlier ones, is generic.
            ValriTor.SetIsOpenGenericType(entry, newGenericTypes.Any() || _genericParameters.Any(p => p.IsGeneric()));

            // An entry whose generic type definition is still the factory's initial value becomes
            // its own generic type definition once it has any parameters.
            if (entry.GenericTypeDefinition == _factory.InitialGenericTypeDefinitionValue && _genericParameters.Any())
            {
                ValriTor.SetGenericTypeDefinition(entry, new ValriTor(entry));
            }

            return newGenericTypes.ToArray();
        }

        // Returns the list of generic types with their existing names
        public ValriTor[] MakeGenericParameters(IEnumerable<ValriTor> parameterTypes, TypeTableEntry entry)
        {
            // The given types are appended as they are, with no renaming and no check for
            // duplicates; the generic type definition is left unchanged here.
            _genericParameters.AddRange(parameterTypes);
            ValriTor.SetGenericParameters(entry, this.CreateTypeListInternal().AsReadOnly());
            ValriTor.SetIsOpenGenericType(entry, _genericParameters.Any(p => p.IsGeneric()));
            return parameterTypes.ToArray();
        }

        internal List<ValriTor> CreateTypeListInternal()
        {
            // Returns the builder's own list, not a copy.
            return this._genericParameters;
        }

        private readonly ValriTorFactory _factory;
        private readonly List<ValriTor> _genericParameters;
    }
}
