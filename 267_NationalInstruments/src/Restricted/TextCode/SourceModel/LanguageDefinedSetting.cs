using System.Runtime.Serialization;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.SourceModel
{
	/// <summary>
	/// Language-Defined decoration setting. This setting is used by language services that want language-specific lexing of syntax highlighting elements.
	/// </summary>
	[DataContract]
	public abstract class LanguageDefinedSetting : DecorationSettingBase, INamedLanguageService
	{
		/// <inheritdoc/>
		public abstract string LanguageIdentifier
		{
			get;
		}

		/// <summary>
		/// Creates a new instance of <see cref="LanguageDefinedSetting"/>
		/// </summary>
		protected LanguageDefinedSetting()
		{ }

		/// <summary>
		/// Copy constructor for a LanguageDefinedSetting.
		/// </summary>
		/// <param name="original">The original LanguageDefinedSetting to copy.</param>
		protected LanguageDefinedSetting(LanguageDefinedSetting original) : base(original)
		{ }

		/// <summary>
		/// An internal concatenation of the LanguageIdentifier + Key for storage purposes.
		/// </summary>
		internal string SettingStorageKey
		{
			// Example: language "NationalInstruments.PlainText" with key "Comment" gives
			// "NationalInstruments.PlainText:Comment".
			get { return LanguageIdentifier + ":" + Key; }
		}

		/// <inheritdoc/>
		public bool Equals(LanguageDefinedSetting other)
		{
			// Both overloads compare the storage key and the values.
			return !ReferenceEquals(other, null) && SettingStorageKey == other.SettingStorageKey && EqualsValues(other);
		}

		/// <inheritdoc/>
		public override bool Equals(object obj)
		{
			var rhs = obj as LanguageDefinedSetting;
			return Equals(rhs);
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			// Hash uses the combined key, so two languages with the same key hash differently.
			return SettingStorageKey.GetHashCode();
		}
	}
}
