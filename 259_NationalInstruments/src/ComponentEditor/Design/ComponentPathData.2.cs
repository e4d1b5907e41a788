using NationalInstruments.Core;
using NationalInstruments.Controls.Tables.Model;
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// Representation of a path for a component (including distribution) folder as it appears in a table. Has a flag to indicate whether the folder is a namespace.
	/// </summary>
	internal class ComponentPathData : PathData
	{
		/// <summary>
		/// Constructor. Initializes by specifying the path elements, the separator, and a flag indicating if it is a namespace.
		/// </summary>
		public ComponentPathData(IEnumerable<string> elements, string separator, bool isNamespace) : base(elements, separator)
		{
			IsNamespace = isNamespace;
		}

		/// <summary>
		/// Constructor. Initializes by copying another PathData and replacing the last element of the current instance with the provided parameter.
		/// </summary>
		public ComponentPathData(PathData pathData, string lastName, bool isNamespace) : base(pathData, lastName)
		{
			IsNamespace = isNamespace;
		}

		/// <summary>
		/// Gets whether the path is for a namespace.
		/// </summary>
		public bool IsNamespace { get; }

		/// <summary>
		/// Compare whether the namespace status is the same. Returns -1 if the current object is not a namespace but the compared object is a namespace, 1 the converse, and 0 if they are equal.
		/// </summary>
		public int CompareNamespaces(ComponentPathData comparee)
		{
			// Only the namespace flag is compared here; callers fall back to this after the path
			// names already tie, so a namespace sorts after a non-namespace with the same path.
			if (this.IsNamespace == comparee.IsNamespace)
			{
				return 0;
			}
			else if (this.IsNamespace)
			{
				return 1;
			}
			return -1;
		}

		/// <summary>
		/// Reduce the data path by one level. Always return a <see cref="ComponentPathData"/>.
		/// If the parent path is not empty, then set "IsNamespace" property for the path to be true, otherwise set it to false.
		/// </summary>
		public override PathData GetParentPath()
		{
			PathData pathData = base.GetParentPath();
			// An empty parent string means the path has reached the root, which is never treated
			// as a namespace; any non-empty parent is a folder and therefore a namespace.
			bool isNameSpace = !string.IsNullOrEmpty(pathData.ToString()) ? true : false;
			// Passing null as the last name keeps the parent's elements unchanged, so the result
			// stays a ComponentPathData for callers that compare or hash it.
			return new ComponentPathData(pathData, null, isNameSpace);
		}

		/// <summary>
		/// Compare two objects to see if they are of the same type, contain the same path names, and are both namespaces or not.
		/// </summary>
		public override bool Equals(object obj)
		{
			var component = obj as ComponentPathData;
			// Both the type check and the flag must match before the base path comparison, so two
			// equal paths that differ only in namespace status are unequal.
			return component != null && this.IsNamespace == component.IsNamespace && base.Equals(obj);
		}

		/// <summary>
		/// Get composite hashcode with <see cref="PathData"/>'s <see cref="NationalInstruments.Controls.Tables.Model.PathData.GetHashCode"/>.
		/// </summary>
		public override int GetHashCode()
		{
			// The flag is folded into the hash so that hashing stays consistent with Equals, which
			// also compares it.
			return HashCodeHelper.CombineHashCodes(base.GetHashCode(), IsNamespace.GetHashCode());
		}

		/// <summary>
		/// Compare this object with a compared object to determine sort order, and return a value less than 0 if the current object should be sorted before the compared object, a value equal to 0 if it has the same sort position, and a value greater
		/// than 0 if the current object should be sorted after the compared object. Also take <see cref="IsNamespace"/> property into consideration when calculating sequence order.
		/// </summary>
		public override int CompareTo(object obj)
		{
			var compareValue = base.CompareTo(obj);
			// The namespace flag only breaks ties; a non-zero base result is returned untouched so
			// the path order always wins.
			if (compareValue == 0)
			{
				var comparedComponent = obj as ComponentPathData;
				if (comparedComponent != null)
				{
					// When obj is not a ComponentPathData the base result of 0 is kept, so a plain
					// PathData with the same path sorts level with this one.
					compareValue += CompareNamespaces(comparedComponent);
				}
			}

			return compareValue;
		}

		/// <summary>
		/// Equality operator for the class.
		/// </summary>
		public static bool operator ==(ComponentPathData first, ComponentPathData second)
		{
			// Reference equality first covers both-null and same-instance, so Equals is never
			// called on a null left operand.
			if (ReferenceEquals(first, second))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				return false;
			}

			return first.Equals(second);
		}

		/// <summary>
		/// Inequality operator.
		/// </summary>
		public static bool operator !=(ComponentPathData first, ComponentPathData second)
		{
			return !(first == second);
		}

		/// <summary>
		/// Less than operator.
		/// </summary>
		public static bool operator <(ComponentPathData first, ComponentPathData second)
		{
			// These relational operators call CompareTo on the left operand, so a null left
			// operand throws NullReferenceException.
			return first.CompareTo(second) < 0;
		}

		/// <summary>
		/// Greater than operator.
		/// </summary>
		public static bool operator >(ComponentPathData first, ComponentPathData second)
		{
			return first.CompareTo(second) > 0;
		}

		/// <summary>
		/// Less than or equal to operator.
		/// </summary>
		public static bool operator <=(ComponentPathData first, ComponentPathData second)
		{
			return first.CompareTo(second) <= 0;
		}

		/// <summary>
		/// Greater than or equal to operator.
		/// </summary>
		public static bool operator >=(ComponentPathData first, ComponentPathData second)
		{
			return first.CompareTo(second) >= 0;
		}
	}
}
