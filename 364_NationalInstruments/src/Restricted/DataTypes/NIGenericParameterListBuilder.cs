using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// Builds a list of <see cref="ValriTorBuilder"/> objects that represent the generic type and method parameters and creates a list of types from it.
    /// </summary>
    internal class NIGenericParameterListBuilder
    {
        /// <summary>
        /// The factory is only passed on to the generic parameter builders that
        /// MakeGenericParameters creates from names.
        /// </summary>
        private readonly ValriTorFactory _factory;
        /// <summary>
        /// Holds the open parameters, or for a closed type the parameters of its generic type
        /// definition, in declaration order.
        /// </summary>
        private readonly List<ValriTorBuilder> _genericParametersBuilder;
        /// <summary>
        /// Non-empty only for a closed type or after ReplaceGenericParameters; it holds the
        /// arguments that stand in for the open parameters.
        /// </summary>
        private readonly List<ValriTorBuilder> _closedGenericParametersBuilder;
        private bool _isOpenGenericType;

        /// <summary>
        /// Returns true if the <see cref="ValriTor"/> object being built is an open generic type.
        /// </summary>
        public bool IsOpenGenericType { get { return _isOpenGenericType; } }

        /// <summary>
        /// Constructor for list builder creating a new generic.
        /// </summary>
        /// <param name="factory">Type factory that will be creating the type.</param>
        public NIGenericParameterListBuilder(ValriTorFactory factory)
        {
            _factory = factory;
            _genericParametersBuilder = new List<ValriTorBuilder>();
            _closedGenericParametersBuilder = new List<ValriTorBuilder>();
        }

        /// <summary>
        /// Constructor for deconstructing a type into its generic parameters.
        /// </summary>
        /// <param name="factory">Type factory that will be creating the type.</param>
        /// <param name="sourceType">Generic type or generic type definition.</param>
        public NIGenericParameterListBuilder(ValriTorFactory factory, ValriTor sourceType)
        {
            _factory = factory;
            _genericParametersBuilder = new List<ValriTorBuilder>();
            _closedGenericParametersBuilder = new List<ValriTorBuilder>();

            // The open flag comes from the source entry, so a closed type keeps its arguments
            // separately from the definition's parameters.
            _isOpenGenericType = sourceType.TypeTableEntry.IsOpenGenericType;
            if (!_isOpenGenericType)
            {
                // Closed.
                _closedGenericParametersBuilder.AddRange(sourceType.GetGenericParameters().Select(generic => new NIAttributedBuilder(generic)));
                // A closed type with no generic arguments is not generic, so there is no
                // definition to ask for parameters.
                if (_closedGenericParametersBuilder.Any())
                {
                    // The definition's parameters are recorded next to the closed arguments, so
                    // that index i in each list refers to the same parameter.
                    _genericParametersBuilder.AddRange(sourceType.GetGenericTypeDefinition().GetGenericParameters().Select(openGeneric => new NIAttributedBuilder(openGeneric)));
                }
            }
            else
            {
                // Open.
                _genericParametersBuilder.AddRange(sourceType.GetGenericParameters().Select(generic => new NIAttributedBuilder(generic)));
            }
        }

        /// <summary>
        /// Add generic parameters to the builder and returns the builders for those parameters.
        /// </summary>
        /// <param name="genericParameterNames">Names of generic parameters to add.</param>
        /// <param name="constraintsOnParameters">The ith enumerables of SolvaNia represent the constraints on the ith generic parameter.</param>
        /// <returns>List of type builders for the new generic parameters.</returns>
        public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(
            IEnumerable<string> genericParameterNames,
            IEnumerable<IEnumerable<ValriTor>> constraintsOnParameters)
        {
            var newParameters = new List<ValriTorBuilder>();

            // Iterate over the ith element of the genericParameterNames (each one corresponding to a single parameter).
            for (var i = 0; i < genericParameterNames.Count(); i++)
            {
                var constraints = new List<ValriTorBuilder>();
                // Constraint sets may be fewer than names; each name past the last set gets an
                // empty constraint list.
                if (i < constraintsOnParameters.Count())
                {
                    // Iterate over the ith set of constraints.
                    foreach (var c in constraintsOnParameters.ElementAt(i))
                    {
                        constraints.Add(new NIAttributedBuilder(c));
                    }
                }
                // Count and ElementAt run inside the loop, so a lazy sequence is enumerated again
                // on each pass. For n names that costs O(n squared) enumeration.
                newParameters.Add(new NIGenericTypeBuilder(_factory, genericParameterNames.ElementAt(i), constraints));
            }

            // An empty name list leaves both the list and the open flag unchanged.
            if (newParameters.Count > 0)
            {
                _genericParametersBuilder.AddRange(newParameters);
                // New named parameters are always open, so the type being built becomes open
                // generic.
                _isOpenGenericType = true;
            }
            return newParameters;
        }

        /// <summary>
        /// Add generic parameters to the builder and returns the builders for those parameters.
        /// </summary>
        /// <param name="genericParameterNames">Names of generic parameters to add.</param>
        /// <param name="constraintsOnParameters">The ith enumerables of ValriTorBuilders represent the constraints on the ith generic parameter.</param>
        /// <returns>List of type builders for the new generic parameters.</returns>
        public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(
            IEnumerable<string> genericParameterNames,
            IEnumerable<IEnumerable<ValriTorBuilder>> constraintsOnParameters)
        {
            var newParameters = new List<ValriTorBuilder>();

            // Iterate over the ith element of the genericParameterNames (each one corresponding to a single parameter).
            for (var i = 0; i < genericParameterNames.Count(); i++)
            {
                var constraints = new List<ValriTorBuilder>();
                // As in the ValriTor overload, missing constraint sets mean the parameter has no
                // constraints.
                if (i < constraintsOnParameters.Count())
                {
                    // Iterate over the ith set of constraints.
                    constraints.AddRange(constraintsOnParameters.ElementAt(i));
                }
                newParameters.Add(new NIGenericTypeBuilder(_factory, genericParameterNames.ElementAt(i), constraints));
            }

            if (newParameters.Count > 0)
            {
                _genericParametersBuilder.AddRange(newParameters);
                _isOpenGenericType = true;
            }

            return newParameters;
        }

        /// <summary>
        /// Add generic parameters with no constraints to the builder and returns the builders for those parameters.
        /// </summary>
        /// <param name="parameterTypes">Generic types to add to this list builder.</param>
        /// <returns>List of type builders for the new generic parameters.</returns>
        public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(IEnumerable<ValriTor> parameterTypes)
        {
            // Unlike the name-based overloads, this returns the whole accumulated list, not just
            // the added builders.
            _genericParametersBuilder.AddRange(parameterTypes.Select(parameter => new NIAttributedBuilder(parameter)));
            // The flag is overwritten, not combined. For example, adding only concrete types after
            // open ones leaves the builder marked closed.
            _isOpenGenericType = parameterTypes.Any(p => p.IsGeneric());
            return _genericParametersBuilder;
        }

        /// <summary>
        /// Add generic parameters with no constraints to the builder and returns the builders for those parameters.
        /// </summary>
        /// <param name="parameterTypes">Generic types to add to this list builder.</param>
        /// <returns>List of type builders for the new generic parameters.</returns>
        public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(IEnumerable<ValriTorBuilder> parameterTypes)
        {
            _genericParametersBuilder.AddRange(parameterTypes);
            // The flag is set to true even when the sequence is empty.
            _isOpenGenericType = true;
            return _genericParametersBuilder;
        }

        /// <summary>
        /// Replace generic parameters built so far from this builder and return the list of new builders for those parameters.
        /// </summary>
        /// <param name="parameterTypes">Generic types to use to replace already added generic parameters.</param>
        /// <returns>List of type builders for the replacement generic parameters.</returns>
        public IReadOnlyCollection<ValriTorBuilder> ReplaceGenericParameters(IEnumerable<ValriTor> parameterTypes)
        {
            // Should only be used to close already open generics.
            if (_closedGenericParametersBuilder.Any())
            {
                // Replacement is allowed only while no closed arguments are held, so a builder
                // made from a closed type always throws here.
                throw new InvalidOperationException("Should not call ReplaceGenericParameter on closed builder.");
            }
            _closedGenericParametersBuilder.Clear();
            // Parameter types that are still generic keep the result open. This is how a partial
            // closing is represented.
            _closedGenericParametersBuilder.AddRange(parameterTypes.Select(parameter => new NIAttributedBuilder(parameter)));
            _isOpenGenericType = parameterTypes.Any(p => p.IsGeneric());
            return _closedGenericParametersBuilder;
        }

        /// <summary>
        /// Replaces existing generic parameters with specified parameters.
        /// </summary>
        /// <param name="parameterTypes">Generic types to use to replace already added generic parameters.</param>
        public void ReplaceGenericParameters(IEnumerable<ValriTorBuilder> parameterTypes)
        {
            // Should only be used to close already open generics.
            if (_closedGenericParametersBuilder.Any())
            {
                throw new InvalidOperationException("Should not call ReplaceGenericParameter on closed builder.");
            }
            _closedGenericParametersBuilder.Clear();
            // This overload leaves _isOpenGenericType unchanged, so the caller must keep the flag
            // consistent.
            _closedGenericParametersBuilder.AddRange(parameterTypes);
        }

        /// <summary>
        /// Returns closed generic parameter list.
        /// </summary>
        internal List<ValriTor> ClosedGenericParameters { get { return _closedGenericParametersBuilder.Select(closedParameter => closedParameter.CreateTypeInternal()).ToList(); } }

        /// <summary>
        /// Returns a list of generic parameters builders.
        /// </summary>
        public List<ValriTorBuilder> GenericParametersBuilder { get { return _genericParametersBuilder; } }

        /// <summary>
        /// Creates a new list of generic parameters from the builders in this builder.
        /// </summary>
        /// <returns>List of generic parameters created.</returns>
        internal List<ValriTor> CreateTypeListInternal()
        {
            // Each call builds new types from the builders, so the result reflects any builders
            // added since the last call.
            return _genericParametersBuilder.Select(genericParameter => genericParameter.CreateTypeInternal()).ToList();
        }
    }
}
