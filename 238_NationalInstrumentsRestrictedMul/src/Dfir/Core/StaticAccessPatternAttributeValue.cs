using System.Collections.Concurrent;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// A non parameterized instance of an access pattern attribute. It is never meant to be instantiated directly. Use
	/// the Create method.
	/// </summary>
	public class StaticAccessPatternAttributeValue : StaticParameterizedAttributeValue<AccessPattern>, IAccessPatternAttributeValue
	{
		private StaticAccessPatternAttributeValue(AccessPattern accessPattern)
			: base(accessPattern)
		{ }

		/// <summary>
		/// Creates a <see cref="IAccessPatternAttributeValue"/> from a given <see cref="AccessPattern"/>. 
		/// </summary>
		/// <param name="accessPattern">Access pattern to use.</param>
		/// <returns><see cref="IAccessPatternAttributeValue"/> for provided <paramref name="accessPattern"/>.</returns>
		public static IAccessPatternAttributeValue Create(AccessPattern accessPattern)
		{
			// Keyed by pattern value equality, so equal patterns share one instance. Static
			// initializers run in declaration order, so the cache field must stay above
			// SingleCycle, whose initializer calls this.
			return _cachedAccessPatterns.GetOrAdd(accessPattern, ap => new StaticAccessPatternAttributeValue(ap));
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return SingleValue.ToString();
		}

		/// <summary>
		/// Adds the specified number of inactive tokens to access pattern.
		/// </summary>
		/// <param name="prefix">Number of elements to add at the beginning of the pattern.</param>
		/// <param name="suffix">Number of elements to add at the end of the pattern.</param>
		/// <returns>Access pattern as an <see cref="IAccessPatternAttributeValue"/>.</returns>
		public IAccessPatternAttributeValue Extend(int prefix, int suffix)
		{
			// Goes through Create, so extended patterns are cached too. Zero padding yields the
			// same instance.
			return Create(SingleValue.Extend(prefix, suffix));
		}

		// Keep track of existing instances of StaticAccessPatternAttributeValue already created for specific
		// access patterns.
		private static ConcurrentDictionary<AccessPattern, StaticAccessPatternAttributeValue> _cachedAccessPatterns = new ConcurrentDictionary<AccessPattern,StaticAccessPatternAttributeValue>();

		/// <summary>
		/// Instance of <see cref="IAccessPatternAttributeValue"/> for a typical access pattern having a single token
		/// access per invocation.
		/// </summary>
		public static readonly IAccessPatternAttributeValue SingleCycle = Create(new BlockAccessPattern(0, 1, 0));
	}
}
