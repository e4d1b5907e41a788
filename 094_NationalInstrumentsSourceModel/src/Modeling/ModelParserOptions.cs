using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Provides options that control how the model is parsed.
	/// </summary>
	[SuppressMessage("Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals", Justification = "Hash code behavior for this type is not different.")]
	public struct ModelParserOptions
	{
		/// <summary>
		/// Gets or sets the level of model objects to parse.
		/// </summary>
		public ModelLoadingLevel LoadingLevel { get;  set; }

		/// <summary>
		/// Gets or sets how bad wires are treated by the parser.
		/// </summary>
		public ModelParserBadWireHandling BadWireHandling { get; set; }

		/// <summary>
		/// Gets or sets the name used to parse this model.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the version of the XML used to parse the model file
		/// </summary>
		public System.Version SourceFileVersion { get; set; }

		/// <summary>
		/// Check if two instances are equal
		/// </summary>
		/// <param name="obj">The other instance to check for equality</param>
		/// <returns>True if the two instances are egual</returns>
		public override bool Equals(object obj)
		{
			// A null object or a value of another type is never equal.
			if (!(obj is ModelParserOptions))
			{
				return false;
			}
			var other = (ModelParserOptions)obj;
			// Only LoadingLevel and BadWireHandling are compared. Options that differ only in Name
			// or SourceFileVersion compare equal.
			return other.LoadingLevel == LoadingLevel && other.BadWireHandling == BadWireHandling;
		}

		/// <summary>
		/// Checks whether two instances are the same.
		/// </summary>
		/// <param name="left">Instance to compare to right</param>
		/// <param name="right">Instance to compare to left</param>
		/// <returns>True if the two instances match, false otherwise</returns>
		public static bool operator ==(ModelParserOptions left, ModelParserOptions right)
		{
			// Both operators go through Equals, so they use the same two-field comparison.
			return left.Equals(right);
		}

		/// <summary>
		/// Checks whether two instances are different.
		/// </summary>
		/// <param name="left">Instance to compare to right</param>
		/// <param name="right">Instance to compare to left</param>
		/// <returns>True if the two instances do not match, false otherwise</returns>
		public static bool operator !=(ModelParserOptions left, ModelParserOptions right)
		{
			return !left.Equals(right);
		}

		/// <summary>
		/// Get a hash code representing an instance of this type.
		/// </summary>
		/// <returns>The hash code represeting the instance.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
