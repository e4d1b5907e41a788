using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

// Written new: the location path of the owner a merge-script element goes into (MergeElement's path), as 390's component
// configurations, 341's system envoys, 279's software envoys and 351/381's control references build it. It is written in
// the form 309's data items give as text ("./ancestor::SourceFile/=IDataItemOwner"): steps joined by '/', each an axis
// (the child axis unwritten), a type name ('=' before a type the element only derives from or implements) and predicates
// on the element's properties. The older source model (094) holds the same paths over its own element tree.
namespace NationalInstruments.SourceModel
{
    /// <summary>The axis of a <see cref="DPathStep"/>: where, from the element the step starts at, it looks.</summary>
    public enum DPathStepAxis
    {
        /// <summary>The components of the element.</summary>
        Child,

        /// <summary>The owners of the element.</summary>
        Ancestor,

        /// <summary>The element itself.</summary>
        Self,

        /// <summary>The names 341's envoy management uses: ContextReference, the step the path starts at
        /// (<see cref="Self"/>); Composition, a step one level down (<see cref="Child"/>).</summary>
        ContextReference = Self,
        Composition = Child
    }

    /// <summary>
    /// A path from a context element to other elements, step by step.
    /// </summary>
    public class DPath
    {
        private readonly List<DPathStep> _steps;

        /// <summary>Builds a path of a first step and the rest of the path (null when the step is the last).</summary>
        /// <param name="isAbsolutePath">Whether the path starts at the root instead of the context element.</param>
        /// <param name="firstStep">The first step.</param>
        /// <param name="restOfPath">The steps after it, or null.</param>
        public DPath(bool isAbsolutePath, DPathStep firstStep, DPath restOfPath)
            : this(isAbsolutePath, new[] { firstStep }.Concat(restOfPath?._steps ?? Enumerable.Empty<DPathStep>()).ToList())
        {
        }

        /// <summary>Builds a path of its steps, in order.</summary>
        /// <param name="isAbsolutePath">Whether the path starts at the root instead of the context element.</param>
        /// <param name="steps">The steps; there is at least one.</param>
        public DPath(bool isAbsolutePath, List<DPathStep> steps)
        {
            if (steps == null || steps.Count == 0)
            {
                throw new ArgumentException("A path has at least one step.", nameof(steps));
            }
            IsAbsolutePath = isAbsolutePath;
            _steps = steps.ToList();
        }

        /// <summary>Gets whether the path starts at the root instead of the context element.</summary>
        public bool IsAbsolutePath { get; }

        /// <summary>Makes the path from an element to another one: up to their nearest common owner, then down to the element.</summary>
        /// <param name="from">The element the path starts at.</param>
        /// <param name="to">The element the path leads to.</param>
        /// <returns>The path.</returns>
        public static DPath CreatePathBetweenElements(Element from, Element to)
        {
            var ownersOfTo = to.GetSelfAndAncestors().ToList();
            var commonAncestor = from.GetSelfAndAncestors().FirstOrDefault(ownersOfTo.Contains);
            if (commonAncestor == null)
            {
                throw new ArgumentException("Given elements must have a common ancestor.");
            }
            var steps = new List<DPathStep> { new DPathStep { Axis = DPathStepAxis.Ancestor, IsStrongType = true, TypeName = commonAncestor.GetType().Name } };
            steps.AddRange(ownersOfTo.TakeWhile(e => e != commonAncestor).Reverse().Select(e => new DPathStep { IsStrongType = true, TypeName = e.GetType().Name }));
            return new DPath(false, steps);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return (IsAbsolutePath ? "/" : string.Empty) + string.Join("/", _steps);
        }
    }

    /// <summary>
    /// A step of a <see cref="DPath"/>: the elements on an axis of the given type that meet any of the predicates.
    /// </summary>
    public class DPathStep
    {
        /// <summary>Gets or sets where the step looks (the components by default).</summary>
        public DPathStepAxis Axis { get; set; }

        /// <summary>Gets or sets the name of the elements' type.</summary>
        public string TypeName { get; set; }

        /// <summary>Gets or sets whether the elements are of exactly that type (else of a type deriving from it or implementing it).</summary>
        public bool IsStrongType { get; set; }

        /// <summary>Gets the predicates, of which an element meets one.</summary>
        public Collection<DPathPredicate> Predicates { get; } = new Collection<DPathPredicate>();

        /// <inheritdoc />
        public override string ToString()
        {
            var axis = Axis == DPathStepAxis.Child ? string.Empty : Axis.ToString().ToLowerInvariant() + "::";
            var predicates = Predicates.Count == 0 ? string.Empty : "[" + string.Join(" or ", Predicates) + "]";
            return axis + (IsStrongType ? string.Empty : "=") + TypeName + predicates;
        }
    }

    /// <summary>
    /// A test of a step's elements: the element's property of the given name has the given value.
    /// </summary>
    public class DPathPredicate
    {
        /// <summary>Gets or sets the name of the property.</summary>
        public string PropertyName { get; set; }

        /// <summary>Gets or sets the value the property has.</summary>
        public object TestValue { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            var value = TestValue is string text ? "'" + text + "'" : Convert.ToString(TestValue, CultureInfo.InvariantCulture);
            return "@" + PropertyName + " = " + value;
        }
    }
}
