/*
 * Type table entry for one attribute list item: it holds a key, a value and an int of flags.
 * Comparison, difference text and hashing all use those three. Only the Persisted bit is read out
 * of Flags. Visiting and the structural type flags throw, because an item is not a walkable type.
 */
using System;
using System.Globalization;
using System.Text;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	internal class AttributeValueListItemTypeTableEntry : TypeTableEntry 
	{
		public AttributeValueListItemTypeTableEntry(ValriTorFactory factory) : base(factory)
		{
		}
		
		public override ValriTorKind Kind 
		{
			get { return ValriTorKind.AttributeValueListItem; }
		}

		public sealed override string AttributeKey { get; set; }

		public sealed override object AttributeValue { get; set; }

		public sealed override int Flags { get; set; }

		/// <summary>
		/// Returns false for null or for an entry of another class, then compares key, value and
		/// flags in that order, stopping at the first mismatch.
		/// </summary>
		public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
		{
			var key = other as AttributeValueListItemTypeTableEntry;

			if(key == null)
			{
				return false;
			}

			if(!AttributeKey.Equals(other.AttributeKey))
			{
				return false;
			}

			if(!AttributeValue.Equals(other.AttributeValue))
			{
				return false;
			}

			return Flags.Equals(other.Flags);
		}

		/// <summary>
		/// Adds one line per differing property in key, value, flags order; the result is an empty
		/// string when all three match.
		/// </summary>
		public override string DescribeNonTypePropertyDifference(TypeTableEntry other)
		{
			var propDiff = new StringBuilder();

			if(!AttributeKey.Equals(other.AttributeKey))
			{
				propDiff.Append(string.Format(CultureInfo.InvariantCulture, "AttributeKey different: {0} and {1}\n",
					AttributeKey, other.AttributeKey));
			}

			if(!AttributeValue.Equals(other.AttributeValue))
			{
				propDiff.Append(string.Format(CultureInfo.InvariantCulture, "AttributeValue different: {0} and {1}\n",
					AttributeValue, other.AttributeValue));
			}

			if(!Flags.Equals(other.Flags))
			{
				propDiff.Append(string.Format(CultureInfo.InvariantCulture, "Flags different: {0} and {1}\n",
					Flags, other.Flags));
			}

			return propDiff.ToString();
		}
		
		/// <summary>
		/// Folds the base hash, then key, value and flags, each through the stable
		/// 31-multiply-then-XOR step, so the order of the three changes the result.
		/// </summary>
		public override int ComputeNonTypePropertiesHashCode()
		{
			return ComputeValriTorHashCode.ContinueStableHashCodeComputation(
				ComputeValriTorHashCode.ContinueStableHashCodeComputation(
					ComputeValriTorHashCode.ContinueStableHashCodeComputation(
						ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()),
						AttributeKey.GetHashCode()), AttributeValue.GetHashCode()), Flags.GetHashCode());
		}

		/// <summary>
		/// Items are never dispatched to a visitor; any attempt throws.
		/// </summary>
		public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
		{
			throw new InvalidOperationException();
		}
		
		public override bool MultiDimensional
		{
			get { throw new InvalidOperationException(); }
		}

		public override bool Static
		{
			get { throw new InvalidOperationException(); }
		}

		public override bool Cluster
		{
			get { throw new InvalidOperationException(); }
		}

		public override bool ReferenceClass
		{
			get { throw new InvalidOperationException(); }
		}

		public override bool Interface
		{
			get { throw new InvalidOperationException(); }
		}

		public override bool Encapsulated
		{
			get { throw new InvalidOperationException(); }
		}

		/// <summary>
		/// True only when bit 0x1 of Flags is set; for example Flags 3 gives true and Flags 2 gives
		/// false.
		/// </summary>
		public override bool Persisted
		{
			get { return (Flags & PersistedFlag) == PersistedFlag; }
		}

		/// <summary>
		/// ORs in only the persisted bit and leaves every other flag bit as it was.
		/// </summary>
		public override void SetPersisted()
		{
			Flags |= PersistedFlag;
		}

		private const int PersistedFlag = 0x1;
	}
}
