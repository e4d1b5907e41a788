using System;
using System.ComponentModel;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Represents an available outcome of a command. The choices define the available executions of an operation. It can be a simple
	/// base type (string or numeric) or a complex type.
	/// </summary>
	public class ChoiceCommandParameterChoice : INotifyPropertyChanged
	{
		object _value;
		bool _isEnabled;
		string _label;
		PlatformImage _imageSource;
		string _subLabel;
		bool _isHeader;
		string _templateName;

		/// <summary>
		/// Name of the template used to signify that none of the choices apply.
		/// </summary>
		public static readonly string NoneTemplateName = LocalizationHelpers.NotLocalized("ChoiceNoneTemplate");

		/// <summary>
		/// A typed object value meaning that this choice does not have a valid value.
		/// </summary>
		public static readonly object InvalidValue = new object();

		/// <summary>
		/// Image shown for the choice, usually an 16x16 image or smaller icon.
		/// </summary>
		public virtual PlatformImage ImageSource
		{
			get { return _imageSource; }
			set
			{
				if (_imageSource != value)
				{
					_imageSource = value;
					OnPropertyChanged("ImageSource");
				}
			}
		}

		/// <summary>
		/// Defines the label or menu item text of the choice.
		/// </summary>
		public virtual string Label
		{
			get { return _label; }
			set
			{
				if (_label != value)
				{
					_label = value;
					OnPropertyChanged("Label");
				}
			}
		}

		/// <summary>
		/// For a drop-down, the second line of the menu item.
		/// </summary>
		public virtual string SubLabel
		{
			get { return _subLabel; }
			set
			{
				if (_subLabel != value)
				{
					_subLabel = value;
					OnPropertyChanged("SubLabel");
				}
			}
		}

		/// <summary>
		/// Denotes a group item that "categories" the choices into like choices. An example of this is
		/// the ToolStripMenuItems in Visual Studio for "Compile", "Edit", etc.  These can be clicked on,
		/// but do not provide a specific Value to the CommandParameter in which they are encountered.
		/// </summary>
		public virtual bool IsHeader
		{
			get { return _isHeader; }
			set
			{
				if (_isHeader != value)
				{
					_isHeader = value;
					OnPropertyChanged("IsHeader");
					// Kept in the setter so any IsHitTestVisible binding is notified along with
					// IsHeader.
					OnPropertyChanged("IsHitTestVisible");
				}
			}
		}

		/// <summary>
		/// Hint to a UI process as to which string resource template key to use to
		/// format the item. This is useful to denote special classes of items
		/// like 'Separator'.
		/// </summary>
		public virtual string TemplateName
		{
			get { return _templateName; }
			// Unlike the other setters, this raises a notification even when the value is
			// unchanged.
			set
			{
				_templateName = value;
				OnPropertyChanged("TemplateName");
			}
		}

		/// <summary>
		/// Represents a specific value that will be assigned to the parent <see cref="ChoiceCommandParameter" />'s <see cref="ChoiceCommandParameter.Value" />
		/// property when this choice is selected.
		/// </summary>
		public virtual object Value
		{
			get { return _value; }
			set
			{
				// Reference comparison on object, so boxed equal values such as two boxed 5s still
				// count as a change.
				if (_value != value)
				{
					_value = value;
					OnPropertyChanged("Value");
				}
			}
		}

		/// <summary>
		/// Represents whether this choice is currently enabled. Disabled choices cannot be selected.
		/// If all choices are disabled then the parent command's <see cref="ICommandEx.CanExecute" /> property is
		/// also set to false.
		/// </summary>
		public virtual bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				if (_isEnabled != value)
				{
					_isEnabled = value;
					OnPropertyChanged("IsEnabled");
					OnPropertyChanged("IsHitTestVisible");
				}
			}
		}

		/// <summary>
		/// Determines whether or not a visual element displaying the choice
		/// should allow mouse events to original from the choice.
		/// </summary>
		public virtual bool IsHitTestVisible
		{
			// A disabled choice is never hit-test visible, whatever was assigned.
			get { return IsEnabled && _isHitTestVisible; }
			set 
			{ 
				_isHitTestVisible = value;
				OnPropertyChanged("IsHitTestVisible");
			}
		}

		/// <summary>
		/// Determines whether this will appear as a choice.
		/// </summary>
		public bool Visible
		{
			get
			{ return _visible; }
			set
			{
				if (_visible != value)
				{
					_visible = value;
					OnPropertyChanged("Visible");
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChoiceCommandParameterChoice"/> class.
		/// </summary>
		/// <param name="value">value of the choice that the property containing this choice will be set to</param>
		/// <param name="imageSource">source of an image to use for display</param>
		/// <param name="label">text denoting the value of the choice</param>
		public ChoiceCommandParameterChoice(object value, PlatformImage imageSource, string label)
			: this(value, imageSource, label, true )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChoiceCommandParameterChoice"/> class.
		/// </summary>
		/// <param name="value">value of the choice that the property containing this choice will be set to</param>
		/// <param name="imageSource">source of an image to use for display</param>
		/// <param name="label">text denoting the value of the choice</param>
		/// <param name="isEnabled">true to enable the choice, otherwise false</param>
		public ChoiceCommandParameterChoice(object value, PlatformImage imageSource, string label, bool isEnabled)
		{
			_value = value;
			_imageSource = imageSource;
			_label = label;
			_isEnabled = isEnabled;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChoiceCommandParameterChoice"/> class shown by its text alone
		/// (362's graph command choices).
		/// </summary>
		/// <param name="value">value of the choice that the property containing this choice will be set to</param>
		/// <param name="label">text denoting the value of the choice</param>
		public ChoiceCommandParameterChoice(object value, string label)
			: this(value, PlatformImage.NullImage, label)
		{
		}

		/// <summary>
		/// Convenience constructor to create a choice from a <see cref="ICommandEx"/> object.
		/// </summary>
		/// <param name="value">value to associate with the choice to enable selecting it</param>
		/// <param name="command">command that provides the text and image of the choice</param>
		public ChoiceCommandParameterChoice(object value, ICommandEx command)
			: this(value, (PlatformImage)command.LargeImageSource, command.LabelTitle)
		{ }

		/// <summary>
		/// A singleton separator choice that can be used in choice lists to show
		/// a visible separator. A separator has the <see cref="IsHitTestVisible"/> property
		/// set to false to prevent mouse interaction.
		/// </summary>
		public static ChoiceCommandParameterChoice Separator
		{
			get { return _separatorInstance.Value; }
		}

		/// <summary>
		/// A singleton none choice that can be used in choice lists to show that no
		/// choices in the list apply.
		/// </summary>
		public static ChoiceCommandParameterChoice None
		{
			get { return _noneInstance.Value; }
		}

		/// <summary>
		/// Created on first use and shared; changing its properties affects every list that holds
		/// it.
		/// </summary>
		static readonly Lazy<ChoiceCommandParameterChoice> _separatorInstance = new Lazy<ChoiceCommandParameterChoice>(
			() => new ChoiceCommandParameterChoice(InvalidValue, PlatformImage.NullImage, null, false)
			{ IsHitTestVisible = false, TemplateName = "ChoiceSeparatorTemplate" });

		/// <summary>
		/// Its Value is null, so it equals and is selected for any parameter whose Chosen is null.
		/// </summary>
		static readonly Lazy<ChoiceCommandParameterChoice> _noneInstance = new Lazy<ChoiceCommandParameterChoice>(
			() => new ChoiceCommandParameterChoice(null, PlatformImage.NullImage, Resources.LocalizedStrings.CommandParameter_None, false)
			{ TemplateName = NoneTemplateName });

		/// <summary>
		/// Indicates that a property has changed on the choice
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> notification event.
		/// </summary>
		/// <param name="propertyName">name of the property that changed</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Determines if another object is equal to the current object.
		/// </summary>
		/// <param name="obj">object to compare for equality</param>
		/// <returns>true if the object passed in is the same value as the current object</returns>
		public override bool Equals(object obj)
		{
			var other = obj as ChoiceCommandParameterChoice;
			return other != null && Equals(Value, other.Value);
		}

		/// <summary>
		/// Provides a hash code for the current object.
		/// </summary>
		/// <returns>The hashcode value of the <see cref="Value"/> property if it exists,
		/// otherwise zero.</returns>
		public override int GetHashCode()
		{
			if (Value != null)
			{
				return Value.GetHashCode();
			}
			return 0;
		}

		/// <summary>
		/// Converts the current object to a string meaningful for debugging.
		/// </summary>
		/// <returns>The string representation of the <see cref="Value"/> field if it exists,
		/// otherwise a string which lists the underlying type and namespace of the current object.</returns>
		public override string ToString()
		{
			return (Value == null) ? base.ToString() : Value.ToString();
		}

		/// <summary>
		/// Represents whether this choice is visible in anyway when a command
		/// with choices is visualized.
		/// </summary>
		bool _visible = true;

		/// <summary>
		/// Represents whether this choice can receive mouse interaction when it is enabled.
		/// </summary>
		bool _isHitTestVisible = true;
	}
}
