using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.TextCode.SourceModel
{
	/// <summary>
	/// Element that holds a user defined collapsible region
	/// </summary>
	public class UserDefinedCollapsibleRegion : UserSetting, IEquatable<UserDefinedCollapsibleRegion>
	{
		/// <summary>
		/// Must match the namespace in the factory attribute so saved regions load back.
		/// </summary>
		private const string XmlNamespace = "http://www.vendor.example/TextCode.Editor";

		private int _startOffset;
		private int _endOffset;
		private bool _isCollapsed;

		/// <summary>
		/// Name of the UserDefinedCollapsibleRegion xml element
		/// </summary>
		public const string ElementName = "UserDefinedCollapsibleRegion";

		/// <summary>
		/// Symbol defining the start offset property for this element.
		/// </summary>
		public static readonly PropertySymbol StartOffsetPropertySymbol =
			ExposeStaticProperty<UserDefinedCollapsibleRegion>(
				"StartOffset",
				obj => obj.StartOffset,
				(obj, value) => obj.StartOffset = (int) value,
				PropertySerializers.IntegerSerializer,
				0);

		/// <summary>
		/// Symbol defining the end offset property for this element.
		/// </summary>
		public static readonly PropertySymbol EndOffsetPropertySymbol =
			ExposeStaticProperty<UserDefinedCollapsibleRegion>(
				"EndOffset",
				obj => obj.EndOffset,
				(obj, value) => obj.EndOffset = (int)value,
				PropertySerializers.IntegerSerializer,
				0);

		/// <summary>
		/// Symbol defining the collapsed state property for this element.
		/// </summary>
		public static readonly PropertySymbol IsCollapsedPropertySymbol =
			ExposeStaticProperty<UserDefinedCollapsibleRegion>(
				"IsCollapsed",
				obj => obj.IsCollapsed,
				(obj, value) => obj.IsCollapsed = (bool) value,
				PropertySerializers.BooleanSerializer,
				null);

		/// <summary>
		/// Parameterless constructor, used for serialization and deserialization
		/// </summary>
		public UserDefinedCollapsibleRegion()
		{
			
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="startOffset">Start Offset for the UserDefinedCollapsibleRegion</param>
		/// <param name="endOffset">End Offset for the UserDefinedCollapsibleRegion</param>
		/// <param name="isCollapsed">Is the UserDefinedCollapsibleRegion collapsed</param>
		public UserDefinedCollapsibleRegion(int startOffset, int endOffset, bool isCollapsed)
			: this()
		{
			// Fields are set directly, so construction does not enlist a property change in a
			// transaction.
			_startOffset = startOffset;
			_endOffset = endOffset;
			_isCollapsed = isCollapsed;
		}

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, XmlNamespace); }
		}

		/// <summary>
		/// Factory Method to create <see cref="UserDefinedCollapsibleRegion"/> element from xml
		/// </summary>
		/// <param name="elementCreateInfo">The create info used to create the element.</param>
		/// <returns>The newly created element.</returns>
		[XmlParserFactoryMethod(ElementName, XmlNamespace)]
		public static UserDefinedCollapsibleRegion CreateUserDefinedCollapsibleRegion(IElementCreateInfo elementCreateInfo)
		{
			var element = new UserDefinedCollapsibleRegion();
			element.Init(elementCreateInfo);
			return element;
		}

		/// <summary>
		/// Start offset of the user defined collapsible region
		/// </summary>
		public int StartOffset
		{
			get
			{
				return _startOffset;
			}
			set
			{
				// Offsets are not validated; an end before the start is stored as given.
				_startOffset = value;
			}
		}

		/// <summary>
		/// End offset of the user defined collapsible region
		/// </summary>
		public int EndOffset
		{
			get
			{
				return _endOffset;
			}
			set
			{
				_endOffset = value;
			}
		}

		/// <summary>
		/// Whether or not the region was left collapsed
		/// </summary>
		public bool IsCollapsed
		{
			get
			{
				return _isCollapsed;
			}
			set
			{
				// Only real changes are enlisted, so repeated assignments of the same value create
				// no transaction entries.
				if (_isCollapsed != value)
				{
					_isCollapsed = value;
					TransactionRecruiter.EnlistPropertyChanged(this, "IsCollapsed");
				}
			}
		}

		/// <summary>
		/// Gets the empty region.
		/// </summary>
		public static UserDefinedCollapsibleRegion EmptyRegion
		{
			get
			{
				// A new instance each call, holding offsets 0 and 0 and not collapsed.
				return new UserDefinedCollapsibleRegion();
			}
		}

		/// <summary>
		/// Gets a value indicating whether the instance is the empty region.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				// Uses value equality, so any region with offsets 0 and 0 that is not collapsed
				// counts as empty.
				return this == EmptyRegion;
			}
		}

		/// <inheritdoc/>
		public override string ToString()
		{
			// Invariant culture pairs with TryParse; for example 5, 40 and true give "5:40:True".
			return string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}", StartOffset, EndOffset, IsCollapsed);
		}

		/// <summary>
		/// Parse a string representation of a <see cref="UserDefinedCollapsibleRegion"/>
		/// </summary>
		/// <param name="representation">String to parse</param>
		/// <param name="region">Parsed region result</param>
		/// <returns>Returns true if successfull on parsing the string.</returns>
		public static bool TryParse(string representation, out UserDefinedCollapsibleRegion region)
		{
			// Empty entries are dropped, so "5::40:True" still yields three parts and parses.
			var parts = representation.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 3)
			{
				try
				{
					// An out-of-range number throws OverflowException, which is not caught here; a
					// null input throws before this.
					var startOffset = int.Parse(parts[0], CultureInfo.InvariantCulture);
					var endOffset = int.Parse(parts[1], CultureInfo.InvariantCulture);
					var collapsed = bool.Parse(parts[2]);
					region = new UserDefinedCollapsibleRegion(startOffset, endOffset, collapsed);
					return true;
				}
				catch (FormatException)
				{
				}
			}

			// On failure the out value is an empty region rather than null.
			region = EmptyRegion;
			return false;
		}

		/// <inheritdoc/>
		public override bool Equals(object obj)
		{
			if (!(obj is UserDefinedCollapsibleRegion))
			{
				return false;
			}

			return Equals((UserDefinedCollapsibleRegion)obj);
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			// Combines all three fields, matching the fields compared by the == operator.
			int hash = 17;
			hash = (hash * 23) + StartOffset.GetHashCode();
			hash = (hash * 23) + EndOffset.GetHashCode();
			hash = (hash * 23) + IsCollapsed.GetHashCode();
			return hash;
		}

		/// <inheritdoc/>
		public bool Equals(UserDefinedCollapsibleRegion other)
		{
			if (other == null)
			{
				return false;
			}

			// Compares values through the overloaded operator, not references.
			return this == other;
		}

		/// <summary>
		/// Determines whether two <see cref="UserDefinedCollapsibleRegion"/>s are equal.
		/// </summary>
		/// <param name="first">The first <see cref="UserDefinedCollapsibleRegion"/> to test.</param>
		/// <param name="second">The second <see cref="UserDefinedCollapsibleRegion"/> to test.</param>
		/// <returns>Whether the two <see cref="UserDefinedCollapsibleRegion"/>s are equal.</returns>
		public static bool operator ==(UserDefinedCollapsibleRegion first, UserDefinedCollapsibleRegion second)
		{
			// Reference checks avoid recursing into this operator when testing null.
			if (ReferenceEquals(first, null) && ReferenceEquals(second, null))
			{
				return true;
			}

			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				return false;
			}

			return first.StartOffset == second.StartOffset && first.EndOffset == second.EndOffset &&
					 first.IsCollapsed == second.IsCollapsed;
		}

		/// <summary>
		/// Determines whether two <see cref="UserDefinedCollapsibleRegion"/>s are not equal.
		/// </summary>
		/// <param name="first">The first <see cref="UserDefinedCollapsibleRegion"/> to test.</param>
		/// <param name="second">The second <see cref="UserDefinedCollapsibleRegion"/> to test.</param>
		/// <returns>Whether the two <see cref="UserDefinedCollapsibleRegion"/>s are not equal.</returns>
		public static bool operator !=(UserDefinedCollapsibleRegion first, UserDefinedCollapsibleRegion second)
		{
			return !(first == second);
		}
	}
}
