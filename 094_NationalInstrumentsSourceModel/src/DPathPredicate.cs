using NationalInstruments.SourceModel.Modeling;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents a conjunctive normal form statement expression that evaluates to true or false.
    /// For instance, '[@name='GVI']', or '[@name='VI1' or @name='VI2']'.  Not quite as powerful as
    /// the W3C XPath 1.0 specification (no support for OR statements, or statements involving the
    /// '&lt;' or '&gt;').
    /// </summary>
    public class DPathPredicate
    {
        /// <summary>
        /// The name of the property on the <see cref="Element"/> that should match, or should not match, if this is a NOT/NAND statement.
        /// </summary>
        public string PropertyName
        {
            get;
            set;
        }

        /// <summary>
        /// The value to be tested against the property of the element.
        /// </summary>
        public object TestValue
        {
            get;
            set;
        }

        /// <summary>
        /// Test this object against an actual element.
        /// </summary>
        /// <param name="el">Element to be checked and matched.</param> 
        /// <returns>True if the element matches, false otherwise.</returns>
        public virtual bool Match(Element el)
        {
            // Only public instance properties are considered. An element without such a property
            // counts as a match, so an unknown name never excludes anything.
            var prop = el.GetType().GetProperty(PropertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            // object.Equals needs matching runtime types for boxed values: a boxed Int32 5 does
            // not equal a boxed Int64 5.
            return prop == null || object.Equals(prop.GetValue(el, null), TestValue);
        }

        /// <summary>
        /// Gets the human-readable value of the conditional.
        /// </summary>
        /// <returns>Predicate string</returns>
        public override string ToString()
        {
            // String test values are quoted; others are printed with ToString.
            return string.Format(CultureInfo.InvariantCulture, "@{0} = {1}", PropertyName ?? string.Empty, TestValue is string ? "'" + TestValue.ToString() + "'" : (TestValue == null ? string.Empty : TestValue.ToString()));
        }
    }

    /// <summary>
    /// Simple AND statement.
    /// </summary>
    public class DPathConjunctivePredicate : DPathPredicate
    {
        private IEnumerable<DPathPredicate> _factors;

        /// <summary>
        /// Takes in a series of predicates and applies AND to all of them together.
        /// </summary>
        /// <param name="factors">Collection of predicates.</param>
        public DPathConjunctivePredicate(IEnumerable<DPathPredicate> factors)
        {
            _factors = factors;
        }

        /// <summary>
        /// Test this object against an actual element.
        /// </summary>
        /// <param name="el">Element to be checked and matched.</param> 
        /// <returns>True if the element matches all predicates, false otherwise.</returns>
        public override bool Match(Element el)
        {
            // Every factor must match; an empty factor list matches every element.
            return _factors.All(p => p.Match(el));
        }

        /// <summary>
        /// Gets the human-readable value of the conditional.
        /// </summary>
        /// <returns>Predicate string</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            bool first = true;
            foreach (DPathPredicate pred in _factors)
            {
                if (!first)
                {
                    // Factors are joined with " and " with no surrounding brackets; an empty list
                    // prints as an empty string.
                    sb.Append(" and ");
                }

                first = false;
                sb.Append(pred.ToString());
            }

            return sb.ToString();
        }
    }
}
