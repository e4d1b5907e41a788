using NationalInstruments.SourceModel.Modeling;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A step in a <see cref="DPath"/> part of a path expression.
    /// </summary>
    public class DPathStep
    {
        /// <summary>
        /// The direction and axis to search.
        /// </summary>
        public DPathStepAxis Axis
        {
            get;
            set;
        }

        /// <summary>
        /// The type of <see cref="Element"/> to query for.
        /// </summary>
        public string TypeName
        {
            get;
            set;
        }

        /// <summary>
        /// Whether or not the step of the path expression should use the exact element type or allow for subclasses.
        /// </summary>
        public bool IsStrongType
        {
            get;
            set;
        }

        /// <summary>
        /// All of the predicates on this step.
        /// </summary>
        public Collection<DPathPredicate> Predicates { get; private set; }

        /// <summary>
        /// Constructs an empty step.
        /// </summary>
        public DPathStep()
        {
            // New steps default to the child axis with no predicates; IsStrongType defaults to
            // false, so subclasses match.
            Axis = DPathStepAxis.Child;
            Predicates = new Collection<DPathPredicate>();
        }

        /// <summary>
        /// Creates a fluent API for building <see cref="DPath"/>, so that one can define a path grammar-first, and then assemble the path step
        /// by step.
        /// </summary>
        /// <param name="f">A function that takes the current step as input, and produces the next step in the path sequence.</param>
        /// <param name="transform">A function that takes the result of transforming one step in the path to whatever kind of path object is desired
        /// constructed out of the path step.  This is most likely the <see cref="Path"/> constructor.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "f", Justification = "TODO")]
        public DPath SelectMany(Func<DPathStep, DPathStep> f, Func<DPathStep, DPathStep, DPathStep> transform)
        {
            // Produces a two-step relative path: this step, then transform applied to this step
            // and to f's result.
            return new DPath(false, this, new DPath(false, transform(this, f(this)), null));
        }

        /// <summary>
        /// Returns a string suitable for user readability.
        /// </summary>
        /// <returns>The path expression in a user readable format.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "This method does not seem to exist in Silverlight.")]
        public override string ToString()
        {
            string predicateString;
            // Predicates print inside one pair of brackets joined by "or", mirroring Match, which
            // accepts an element when any predicate holds.
            if (Predicates.Any())
            {
                bool first = true;
                var sb = new System.Text.StringBuilder();
                sb.Append('[');
                foreach (DPathPredicate p in Predicates)
                {
                    if (!first)
                    {
                        sb.Append(" or ");
                    }

                    first = false;
                    sb.Append(p.ToString());
                }

                sb.Append(']');
                predicateString = sb.ToString();
            }
            else
            {
                predicateString = string.Empty;
            }

            // The child axis is written without a prefix and a non-strong type gets a leading '='.
            // Example: the ancestor axis, a strong type and TypeName Diagram with no predicates
            // give "ancestor::Diagram".
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", Axis == DPathStepAxis.Child ? string.Empty : StepAxisName(Axis) + "::", IsStrongType ? TypeName : '=' + TypeName, predicateString);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Lowercase is expected in this case.")]
        private string StepAxisName(DPathStepAxis axis)
        {
            // The compound axes need hyphens that lowercasing the enum name alone would not add.
            if (axis == DPathStepAxis.AncestorOrSelf)
            {
                return "ancestor-or-self";
            }
            else if (axis == DPathStepAxis.DescendantOrSelf)
            {
                return "descendant-or-self";
            }
            else
            {
                return axis.ToString().ToLower(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Finds all elements in the context node that match this step and return them in a collection.
        /// </summary>
        /// <param name="contextElement">The element that serves as the root node for this expression.</param>
        /// <returns>A collection of nodes matching this step.</returns>
        public IEnumerable<Element> Matches(Element contextElement)
        {
            Func<Element, bool> func = e => Match(e);
            var selfList = new List<Element>();
            // The self and parent candidates are computed up front for every axis, though only
            // some axes use them; Match returns false for a null parent, so the list stays empty
            // at the root.
            if (Match(contextElement))
            {
                selfList.Add(contextElement);
            }

            var parentList = new List<Element>();
            if (Match(contextElement.Parent))
            {
                parentList.Add(contextElement.Parent);
            }

            switch (Axis)
            {
                case DPathStepAxis.Child:
                    // Child and descendant exclude the context element; the -or-self axes prepend
                    // it when it matches.
                    return from e in contextElement.Children
                           where func(e)
                           select e;
                case DPathStepAxis.Descendant:
                    return from e in contextElement.GetDescendantsDepthFirst(null)
                           where func(e)
                           select e;
                case DPathStepAxis.DescendantOrSelf:
                    return selfList.Concat(from e in contextElement.GetDescendantsDepthFirst(null)
                                           where func(e)
                                           select e);
                case DPathStepAxis.Parent:
                    // parentList was already filtered by Match, so filtering again changes
                    // nothing.
                    return from e in parentList
                           where func(e)
                           select e;
                case DPathStepAxis.Ancestor:
                    return from e in contextElement.GetAncestors()
                           where func(e)
                           select e;
                case DPathStepAxis.AncestorOrSelf:
                    return from e in selfList.Concat(contextElement.GetAncestors())
                           where func(e)
                           select e;
                case DPathStepAxis.Self:
                    return (from e in selfList
                           where func(e)
                           select e).AsEnumerable();
                default:
                    // Any other axis value yields no matches instead of throwing.
                    return Enumerable.Empty<Element>();
            }
        }

        private bool Match(Element e)
        {
            if (e == null)
            {
                return false;
            }

            bool typePredicate;
            if (IsStrongType)
            {
                // Compares the simple type name without its namespace, so equally named types from
                // different namespaces both match.
                typePredicate = e.GetType().Name == TypeName;
            }
            else
            {
                typePredicate = false;
                Type inheritanceCheckType;
                // Walks the base type chain up to object, so an element matches when it or any
                // base class has the name.
                for (inheritanceCheckType = e.GetType(); inheritanceCheckType != null; inheritanceCheckType = inheritanceCheckType.BaseType)
                {
                    if (inheritanceCheckType.Name == TypeName)
                    {
                        typePredicate = true;
                        break;
                    }
                }
            }

            // default to true since there's no value in calling Any() if there are no predicates, so this lets us skip that test.
            bool otherPredicates = true;
            if (Predicates.Count > 0)
            {
                otherPredicates = false;
                foreach (DPathPredicate p in Predicates)
                {
                    // Predicates combine by OR; once one holds, the short circuit skips the rest.
                    otherPredicates = otherPredicates || p.Match(e);
                }
            }

            // Both the type test and the predicates must hold.
            if (typePredicate)
            {
                return otherPredicates;
            }
            else
            {
                return false;
            }
        }
    }
}
