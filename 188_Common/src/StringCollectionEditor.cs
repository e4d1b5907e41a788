using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

/// <summary>
/// Collection editor that creates new items as empty strings.
/// </summary>
internal class StringCollectionEditor : CollectionEditor
{
	/// <summary>
	/// constructor for this class.
	/// </summary>
	/// <param name="type"></param>
	public StringCollectionEditor(Type type) : base(type)
	{
	}

	/// <summary>
	/// Creates a new item as an empty string.
	/// </summary>
	/// <param name="itemType"></param>
	/// <returns></returns>
	protected override object CreateInstance(Type itemType)
	{
		return String.Empty;
	}
}
