namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// A set of text modifications applied together.
	/// </summary>
	public interface ITextCodeTextChange
	{
		/// <summary> Applies the change.</summary>
		bool Apply();

		/// <summary> Appends text.</summary>
		void AppendText(string text);

		/// <summary> Deletes text.</summary>
		void DeleteText(int offset, int deleteLength);

		/// <summary> Inserts text.</summary>
		void InsertText(int offset, string text);

		/// <summary> Sets the whole text.</summary>
		void SetText(string text);

		/// <summary> Replaces text.</summary>
		void ReplaceText(int offset, int deleteLength, string text);
	}
}
