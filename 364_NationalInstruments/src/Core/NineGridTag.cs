namespace NationalInstruments.Core
{
	/// <summary>
	/// Groups data in a key-value structure
	/// </summary>
	public class NineGridTag
	{
		/// <summary>
		/// Gets/Sets the Name for this tag
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Name")]
		public string Name { get; set; }

		/// <summary>
		/// Gets/Sets the Value for this tag
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Value")]
		public string Value { get; set; }

        /// <summary>
        /// Clones a nine grid tag.
        /// </summary>
        /// <returns>A clone of this nine grid tag.</returns>
		public NineGridTag Clone()
		{
			// Name and Value are strings, so this copy does not share any changeable state with
			// the original.
			return new NineGridTag { Name = Name, Value = Value };
		}
	}
}
