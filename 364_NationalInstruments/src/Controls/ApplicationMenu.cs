using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using System.Windows.Input;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Application Menu item for defining top level menu for main application window
	/// </summary>
	public class ApplicationMenu : Menu,ICommandSourceParent, ICommandSourceEx
	{
		/// <summary>
		/// Constructor for Application Menu
		/// </summary>
		public ApplicationMenu()
		{
			// Marks this as the window's main menu, which has Alt-key focus behaviour.
			IsMainMenu = true;
		}
		/// <summary>
		/// Append this item to the end of Items
		/// </summary>
		/// <param name="item"></param>
		public void AddItem(ICommandSourceEx item)
		{
			Items.Add(item);
		}

		/// <summary>
		/// Insert this item at index of Items
		/// </summary>
		/// <param name="item"></param>
		/// <param name="insertIndex"></param>
		public void InsertItem(ICommandSourceEx item, int insertIndex)
		{
			Items.Insert(insertIndex, item);
		}

		/// <summary>
		/// Remove this item from Items
		/// </summary>
		/// <param name="item"></param>
		public void RemoveItem(ICommandSourceEx item)
		{
			Items.Remove(item);
		}

		/// <summary>
		/// Label of menu passed from command
		/// </summary>
		public string Label
		{
			get
			{
				if (Command != null)
				{
					// Casts directly, so a command that is not an ICommandEx throws.
					return ((ICommandEx)Command).LabelTitle;
				}
				return string.Empty;
			}
		}

		System.Collections.Generic.IEnumerable<ICommandSourceEx> ICommandSourceParent.Items
		{
			get { return this.Items.Cast<ICommandSourceEx>(); }
		}

		/// <summary>
		/// These are plain CLR properties, not dependency properties, so they cannot be bound or
		/// styled and raise no change callbacks.
		/// </summary>
		public ICommand Command { get; set; }

		public object CommandParameter { get; set; }


		public IInputElement CommandTarget { get; set; }

	}
}
