using System;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using NationalInstruments.NetworkVariable.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable
{
	/// <summary>
	/// Provides data for the GetSubitemsCompleted event of the Browser class.
	/// </summary>
	public class GetSubitemsCompletedEventArgs : AsyncCompletedEventArgs
	{
		private BrowserItem[] m_callbackData; // This parameter is the result of the async operation.

		/// <summary>
		/// Initializes a new instance of the GetSubItemsCompletedEventArgs class.
		/// </summary>
		/// <param name="items">The list of items that was returned from the remote subsystem.</param>
		/// <param name="error">Any error that occurred during the async operation.</param>
		/// <param name="canceled">Indicates if the async operation was canceled.</param>
		/// <param name="userState">The user-supplied state for the async operation.</param>
		public GetSubitemsCompletedEventArgs(BrowserItem[] items, Exception error, bool canceled, object userState)
			: base(error, canceled, userState)
		{
			m_callbackData = items;
		}

		/// <summary>
		/// Gets the subitem list returned from the remote target.
		/// </summary>
		/// <returns>An array of BrowserItem.</returns>
		public BrowserItem[] Items
		{
			get
			{
				// Any stored error or cancellation is rethrown here before the items are handed
				// back, so a failed operation never returns a partial array.
				RaiseExceptionIfNecessary(); // raise an exception if necessary.
				return m_callbackData;		  // return the items.
			}
		}
	}

	/// <summary>
	/// Represents an item at a source path.
	/// </summary>
	public sealed class BrowserItem : System.MarshalByRefObject
	{
		private readonly Type m_variableType;
		private bool m_isLeaf;      // leaf items have no children.
		private bool m_isRegistered;  // does this item have a variable associated with it?
		private string m_name;      // name of this item.
		private BrowserItem m_parent; // parent item in the tree.
		private BrowserItemType m_type;  // type of this item.

		/// <summary>
		/// Initializes a new instance of the BrowserItem class.
		/// </summary>
		/// <param name="itemName">Name of the new BrowserItem.</param>
		/// <param name="parent">Parent BrowserItem of this new item.</param>
		/// <param name="itemType">Type of this new item.</param>
		/// <param name="isLeaf">Indicates if this new item is a leaf.</param>
		/// <param name="isRegistered">Indicates if this new item is registered.</param>
		internal BrowserItem(string itemName, BrowserItem parent, BrowserItemType itemType, bool isLeaf, bool isRegistered)
			: this(itemName, parent, itemType, isLeaf, isRegistered, ObjectType)
		{
		}

		internal BrowserItem(string itemName, BrowserItem parent, BrowserItemType itemType, bool isLeaf, bool isRegistered, Type variableType)
		{
			m_isLeaf = isLeaf;
			m_isRegistered = isRegistered;
			m_name = itemName;
			m_parent = parent;
			m_type = itemType;
			m_variableType = variableType;
		}

		/// <summary>
		/// Gets the path that uniquely identifies this BrowserItem.
		/// </summary>
		/// <value>
		/// A <see cref="string"/> that represents a path for this BrowserItem.
		/// </value>
		public string Path
		{
			get
			{
				return GetPath();
			}
		}

		/// <summary>
		/// Gets the parent item.
		/// </summary>
		/// <returns>The parent BrowserItem object.</returns>
		public BrowserItem ParentItem
		{
			get { return m_parent; }
		}

		/// <summary>
		/// Gets the item type value.
		/// </summary>
		public BrowserItemType ItemType
		{
			get { return m_type; }
		}

		/// <summary>
		/// Gets a value indicating whether the item is registered.
		/// </summary>
		/// <returns>Returns true if the item is registered, false otherwise.</returns>
		public bool IsRegistered
		{
			get { return m_isRegistered; }
		}

		/// <summary>
		/// Gets a value indicating whether the item is a leaf.
		/// </summary>
		/// <returns>Returns true if the item is a leaf, false otherwise.</returns>
		public bool IsLeaf
		{
			get { return m_isLeaf; }
		}

		/// <summary>
		/// Returns the <see cref="Type"/> of the underlying network
		/// variable.
		/// </summary>
		public Type GetVariableType()
		{
			// The stored type is only exposed for BrowserItemType.Item. Every other kind throws
			// here, even though all of them carry a type.
			if (ItemType != BrowserItemType.Item)
			{
				throw ExceptionBuilder.BrowserItemNotAVariable();
			}
			return m_variableType;
		}

		/// <summary>
		/// Gets the name of the item, including the range if this is a range item.
		/// </summary>
		/// <returns>A String.</returns>
		public string Name
		{
			get
			{
				return m_name;
			}
		}

		/// <summary>
		/// Gets the name of the item. If this is a range, returns the name of
		/// the first item in the range.
		/// </summary>
		/// <returns>A String.</returns>
		private string GetNameWithoutRange()
		{
			const char RangeMarker = '-';

			// The marker is a single '-', which has no special meaning as a regex pattern, so this
			// split is the same as a plain character split. A name that contains no '-' comes back
			// whole as names[0].
			string[] names = Regex.Split(Name, RangeMarker.ToString());

			// Regex.Split always returns at least one element, so this branch is the one that is
			// taken. On an empty Name, names[0] is the empty string.
			if (names.Length > 0)
			{
				return Regex.Replace(names[0], "\\s", "");
			}
			else
			{
				return Name;
			}
		}

		/// <summary>
	  /// Gets the fully qualified path string for this BrowserItem.
	  /// </summary>
	  /// <returns>A string.</returns>
	  private string GetPath()
	  {
		  return GetPath(string.Empty);
	  }

	  /// <summary>
	  /// Gets the fully qualified path string for this BrowserItem.
	  /// </summary>
	  /// <param name="tail">The tail that will be attached to the path represented by this BrowserItem object.</param>
	  /// <returns>A string.</returns>
	  /// <remarks>
	  /// Building the full item name string by appending downward in the hierarchy is a much less efficient operation than 
	  /// adding going from the root upward. That being said, most of the time, a client will use this property on this object,
	  /// often to unregister this item, so requiring the retaining of the appended string (called the tail in the parameter list
	  /// above) is not a burden on the client.
	  /// </remarks>	  
	  private string GetPath(string tail)
	  {
		// Recursion stops at a top-level item, meaning one with no parent or whose parent is the
		// shared remote root. Only that item gets the leading double backslash, and the tail
		// collected from below is appended after its name. For example, a root "host" with tail
		// "\proc\var" gives "\\host\proc\var".
		if ((m_parent == null) || (m_parent == Browser.RemoteRoot))
		{
			return string.Format(CultureInfo.InvariantCulture, @"\\{0}{1}", Name, tail);
		}
		else if (m_type == BrowserItemType.ImplicitItem) // for static controllers within an implicit namespace virtual folder, we want to peel the "implicit item" out of the path
		{
			// An implicit item adds no segment of its own. It passes the tail unchanged to its
			// parent, so the resulting path skips this level entirely.
			return m_parent.GetPath(tail);
		}
		else if (m_type == BrowserItemType.Range) // for range items, we want to use the range name
		{
			// For a range item, only the part of the name before the first '-' goes into the path,
			// with whitespace stripped, so "a1 - a9" contributes "\a1".
			return m_parent.GetPath(string.Format(CultureInfo.InvariantCulture, @"\{0}{1}", GetNameWithoutRange(), tail));
		}
		else
		{
			// Each level prepends its own segment to the tail before recursing. The full path is
			// therefore built from the leaf upward with one call per ancestor.
			return m_parent.GetPath(string.Format(CultureInfo.InvariantCulture, @"\{0}{1}", Name, tail));
		}
	}

	  /// <summary>
	  /// Returns a string representation of the current object.
	  /// </summary>
	  /// <returns>The item type and path of the browser item.</returns>
	  public override string ToString()
	  {
		string s = string.Format(CultureInfo.CurrentUICulture, "BrowserItem: ItemType={0}, Path={1}", ItemType, Path);
		return s;
	  }

		/// <summary>
		/// This is the variable type used when the shorter constructor is called without an
		/// explicit type.
		/// </summary>
		private static readonly Type ObjectType = typeof(object);
	}
}
