using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Represents data that can be copied or moved from one <see cref="SyntaxEditor"/> area to another.
	/// </summary>
	[Serializable]
	internal class ClipboardDataObject
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ClipboardDataObject"/> class.
		/// </summary>
		/// <param name="isFullLine">Whether the selection was a full line.</param>
		/// <param name="isBlock">Whether the selection was a block selection.</param>
		public ClipboardDataObject(bool isFullLine, bool isBlock) 
		{
			// Only these two flags travel with clipboard data; the text is carried separately.
			this.IsFullLine = isFullLine;
			// Block data can be pasted back as a rectangular block.
			this.IsBlock = isBlock;
		}

		/// <summary>
		/// Returns a new <see cref="ClipboardDataObject"/> if the specified object is one.
		/// </summary>
		/// <param name="obj">The object to deserialize.</param>
		/// <returns>A <see cref="ClipboardDataObject"/> if deserialization is possible; otherwise returns <see langword="null"/>.</returns>
		public static ClipboardDataObject Deserialize(object obj)
		{
			// Just return the object
			return (obj as ClipboardDataObject);
		}

		/// <summary>
		/// Gets or sets whether the selection was a block selection.
		/// </summary>
		public bool IsBlock { get; set; }
		
		/// <summary>
		/// Gets or sets whether the selection was a full line.
		/// </summary>
		public bool IsFullLine { get; set; }

		/// <summary>
		/// Returns a serialized copy of the object as another instance of the same type.
		/// </summary>
		/// <returns>The serialized object.</returns>
		public object Serialize()
		{
			// Just return this instance
			return this;
		}
	}
}
