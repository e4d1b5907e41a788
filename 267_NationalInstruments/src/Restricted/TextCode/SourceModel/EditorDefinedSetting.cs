using System.Runtime.Serialization;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.SourceModel
{
	/// <summary>
	/// Editor-Defined decoration setting. This setting doesn't require language-specific lexing of the document.
	/// </summary>
	[DataContract]
	public class EditorDefinedSetting : DecorationSettingBase
	{
		/// <summary>
		/// The serialized name stays "Key" regardless of the field name, keeping persisted settings
		/// readable if the field is renamed.
		/// </summary>
		[DataMember(Name = "Key")]
		private readonly string _key;

		/// <summary>
		/// Constructor of EditorDefinedSetting.
		/// </summary>
		/// <param name="key"> The key used to for read/write persistence which must match
		/// the key of an editor style which should have been registered with an appropriate
		/// <see cref="StyleCategory"/></param>
		public EditorDefinedSetting(string key)
		{
			_key = key;
		}

		/// <summary>
		/// Copy constructor for a EditorDefinedSetting.
		/// </summary>
		/// <param name="original"> The original EditorDefinedSetting to copy.</param>
		public EditorDefinedSetting(EditorDefinedSetting original) : base(original)
		{
			// Copies through the property so a derived Key override is honoured.
			_key = original.Key;
		}

		/// <summary>
		/// This setting's key.
		/// </summary>
		/// <remarks>See <see cref="EditorDefinedSetting(string)"/> constructor for more information on the Key</remarks>
		public override string Key
		{
			get { return _key; }
		}

		/// <inheritdoc/>
		public bool Equals(EditorDefinedSetting other)
		{
			// Delegates to base equality rather than key comparison, unlike the object overload.
			return base.Equals(other);
		}

		/// <inheritdoc/>
		public override bool Equals(object obj)
		{
			var rhs = obj as EditorDefinedSetting;
			// Equality by values, while the hash uses only Key; values that are equal must
			// therefore share the same key.
			return rhs != null && EqualsValues(rhs);
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			// Throws if the key was constructed as null.
			return Key.GetHashCode();
		}
	}
}
