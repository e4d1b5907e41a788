using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// A specialization of the standard WPF MenuItem that is ICommandSource compliant and conforms
	/// to the needs of the Application framework.  Specifically, this menu item can optionally update
	/// its child items (for the purposes of rendering a submenu) when its IsOpen and/or CanExecute
	/// state changes.
	/// </summary>
	public class ApplicationMenuItem : MenuItem, ICommandSourceEx, ICommandSourceParent
	{

		private MenuManager _manager;

		static ApplicationMenuItem()
		{
			// These overrides replace MenuItem's own change handling with the shared command
			// handlers.
			CommandProperty.OverrideMetadata(typeof(ApplicationMenuItem), new FrameworkPropertyMetadata(BaseCommandParameter.HandleCommandChanged));
			CommandParameterProperty.OverrideMetadata(typeof(ApplicationMenuItem), new FrameworkPropertyMetadata(BaseCommandParameter.HandleCommandParameterChanged));
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ApplicationMenuItem()
			: base()
		{
			// Each item gets its own parameter object, and the bindings below read from it. It
			// must be set before BindCommandParameter.
			this.CommandParameter = new ItemsEnumerableCommandParameter();
			this.BindCommandParameter();
			// Runs whenever this item's visibility changes, so the parent's separators can be
			// tidied up.
			IsVisibleChanged += UpdateSeparators;
		}

		public MenuManager Manager
		{
			get { return _manager; }
			set { _manager = value; }
		}

		//Remove consecutive separators in the parent menu item when the visibility changes
		void UpdateSeparators(object sender, DependencyPropertyChangedEventArgs e)
		{
			
			var menuItem = sender as ApplicationMenuItem;

			// Separator items are skipped, and so are items that became hidden. The cleanup runs
			// only when a Manager has been assigned. The parent may not be an ApplicationMenuItem,
			// in which case null is passed.
			if ((menuItem != null) &&
			   menuItem.Command != CommandHelpers.SeparatorItem
			   && menuItem.Visibility == Visibility.Visible && Manager != null)
			{			
				 Manager.RemoveConsecutiveSeparators((menuItem.Parent as ApplicationMenuItem));
			}		
		}

		/// <summary>
		/// Sets up all of the data bindings to the CommandParameter that need to occur when DynamicMenuItem subclasses ApplicationMenuItem.
		///  Can be overridden to do custom binding of CommandParameter properties.
		/// </summary>
		public void BindCommandParameter()
		{
			Binding binding;
			// Each child entry in the parameter's Items is wrapped in a new PopupMenuItem to
			// render the submenu.
			binding = new Binding("CommandParameter.Items");
			binding.Converter = new CommandToCommandSourceConverter((cp) => new PopupMenuItem());
			binding.Source = this;
			SetBinding(ItemsSourceProperty, binding);

			// Two-way, so editing the header writes back to the parameter's LabelTitle.
			binding = new Binding("CommandParameter.LabelTitle");
			binding.Source = this;
			binding.Mode = BindingMode.TwoWay;
			SetBinding(HeaderProperty, binding);

			binding = new Binding("CommandParameter.SmallImageSource");
			binding.Source = this;
			binding.Mode = BindingMode.TwoWay;
			binding.Converter = new ImageSourceToSmallImageConverter();
			SetBinding(IconProperty, binding);

			binding = new Binding("CommandParameter.IsChecked");
			binding.Source = this;
			binding.Mode = BindingMode.TwoWay;
			// Converts a nullable check state to the bool IsChecked. The converter also handles
			// conversion back in two-way mode.
			binding.Converter = new NullableToBooleanConverter();
			SetBinding(IsCheckedProperty, binding);

			// One-way binding, so hiding the item in code is overwritten when Visible changes.
			binding = new Binding("CommandParameter.Visible");
			binding.Source = this;
			binding.Converter = new BooleanToVisibilityConverter();
			SetBinding(VisibilityProperty, binding);
		}

		/// <summary>
		/// Commands used with ExecuteDynamically are expected to have children entries.  This method is used fill in the UI with these children.
		/// </summary>
		/// <param name="item">The child element to add to the UI.</param>
		public void AddItem(ICommandSourceEx item)
		{
			Items.Add(item);
		}

		/// <summary>
		/// Commands used with ExecuteDynamically are expected to have children entries.  This method is used fill in the UI with these children.
		/// </summary>
		/// <param name="item">The child element to add to the UI.</param>
		/// <param name="insertIndex">Index of the item to insert.</param>
		public void InsertItem(ICommandSourceEx item, int insertIndex)
		{
			// Throws if insertIndex is less than 0 or greater than the item count.
			Items.Insert(insertIndex, item);
		}

		/// <summary>
		/// Removes an item from the UI.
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
			// Cast throws on enumeration if any item is not an ICommandSourceEx.
			get { return this.Items.Cast<ICommandSourceEx>(); }
		}

		ICommand ICommandSourceEx.Command
		{
			get { return Command; }
			set { Command = value; }
		}

		object ICommandSourceEx.CommandParameter
		{
			get { return CommandParameter; }
			set { CommandParameter = value; }
		}

		IInputElement ICommandSourceEx.CommandTarget
		{
			get { return CommandTarget; }
			set { CommandTarget = value; }
		}
	}
}
