#pragma warning disable 1591

using System;
using System.Linq;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Abstraction of a bit in the data structures to support returning specific bits
	/// </summary>
	public struct BitHandle
	{
        /// <summary>
        /// Next free bit id for each class. Each class counts from 0 on its own, so a base class
        /// and a derived class can both hand out id 0.
        /// </summary>
        private static readonly Dictionary<Type, int> _bitCount = new Dictionary<Type, int>();
        /// <summary>
        /// Per registering class, the flag word of each object. Bit BitId sits at mask 1 &lt;&lt;
        /// BitId, e.g. BitId 3 is mask 8.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<object, int>> _bitData = new Dictionary<Type, Dictionary<object, int>>();
        private static readonly Dictionary<Type, Dictionary<string, BitHandle>> _bitNames = new Dictionary<Type, Dictionary<string, BitHandle>>();
		
        /// <summary>
        /// Registers a bit and assigns the type to that bit.
        /// </summary>
        /// <param name="bitName">Name of the bit.</param>
        /// <param name="classType">The class that uses the bit.</param>
        /// <returns>A new <see cref="BitHandle"/>that is registered.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification="TODO")]
		public static BitHandle RegisterBit(string bitName, Type classType)
		{
			if (!_bitCount.Keys.Contains(classType))
			{
				_bitCount.Add(classType, 0);
			}
			
			if (!_bitNames.Keys.Contains(classType))
			{
				_bitNames.Add(classType, new Dictionary<string, BitHandle>());
			}
			
			BitHandle handle = new BitHandle();
			handle.BitId = _bitCount[classType];
			handle.ObjectType = classType;
			
			// Checked before the increment, so no id goes past the bits a flag word can hold.
			if (handle.BitId >= sizeof(int) * 8)
			{
				throw new OverflowException("Overflowed integer variable in registering bits on an Element-derived class");
			}
			_bitCount[classType]++;
			
			// A name already registered for this class makes Add throw ArgumentException, and by
			// then the counter has already moved past this id.
			_bitNames[classType].Add(bitName, handle);

			return handle;
		}
			
		/// <summary>
		/// Gets the value of a particular bit of an object.
		/// </summary>
		/// <param name="value">The value of <see cref="Object"/>.</param>
		/// <param name="handle">The <see cref="BitHandle"/>used to access a specific bit in this method.</param>
		/// <returns>True if set, false otherwise.</returns>
		public static bool GetBit(object value, BitHandle handle)
		{
			// A null value throws here from GetType.
			return GetBit(value, handle, value.GetType());
		}

		/// <summary>
		/// Gets the value of a particular bit of an object.
		/// </summary>
		/// <param name="obj">The value of <see cref="Object"/>.</param>
		/// <param name="handle">The <see cref="BitHandle"/>used to access a specific bit in this method.</param>
		/// <param name="asType">The Type of <paramref name="handle"/></param>
		/// <returns>True if set, false otherwise.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification="TODO")]
        private static bool GetBit(object obj, BitHandle handle, Type asType)
		{
			// Starts at the runtime type and climbs BaseType until it reaches the class that
			// registered the handle. Bits are stored under that class, not under the object's own
			// type.
			if (_bitNames.Keys.Contains(asType) && _bitNames[asType].Values.Contains(handle))
			{
				if (!(_bitData.Keys.Contains(asType)
					&& _bitData[asType].Keys.Contains(obj)))
				{
					// An object that has never been set under this class reads as false for every
					// bit.
					return false;
				}

				// Stored 5 with BitId 2 gives 5 & 4 = 4, so the bit reads true.
				return ((_bitData[asType][obj] & (1 << (handle.BitId))) != 0);
			}

			// Object's BaseType is null, so a handle no class in the chain registered ends at the
			// throw.
			if (asType.BaseType != null)
			{
				return GetBit(obj, handle, asType.BaseType);
			}

			throw new InvalidOperationException("Bit not registered");
		}

		/// <summary>
		/// Sets the value of a particular bit of an object.
		/// </summary>
		/// <param name="value">The value of <see cref="Object"/>.</param>
		/// <param name="handle">The <see cref="BitHandle"/>used to access a specific bit in this method.</param>
		/// <param name="bitValue">True to set the value, false otherwise.</param>
		public static void SetBit(object value, BitHandle handle, bool bitValue)
		{
			SetBit(value, handle, bitValue, value.GetType());
		}

		/// <summary>
		/// Sets the value of a particular bit of an object.
		/// </summary>
		/// <param name="obj">The value of <see cref="Object"/>.</param>
		/// <param name="handle">The <see cref="BitHandle"/>used to access a specific bit in this method.</param>
		/// <param name="bitValue">True to set the value, false otherwise.</param>
		/// <param name="asType">The Type of <paramref name="handle"/></param>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification="TODO")]
        private static void SetBit(object obj, BitHandle handle, bool bitValue, Type asType)
		{
			if (_bitNames.Keys.Contains(asType) && _bitNames[asType].Values.Contains(handle))
			{
				if (!_bitData.Keys.Contains(asType))
				{
					_bitData.Add(asType, new Dictionary<object, int>());
				}

				// Even clearing a bit creates a 0 entry for the object.
				if (!_bitData[asType].Keys.Contains(obj))
				{
					_bitData[asType].Add(obj, 0);
				}

				if (bitValue)
				{
					// Stored 5, BitId 1: 5 | 2 = 7.
					_bitData[asType][obj] = _bitData[asType][obj] | (1 << handle.BitId);
				}
				else
				{
					// Stored 7, BitId 2: 7 & ~4 = 3.
					_bitData[asType][obj] = _bitData[asType][obj] & (~(1 << handle.BitId));
				}
				return;
			}

			if (asType.BaseType != null)
			{
				SetBit(obj, handle, bitValue, asType.BaseType);
				return;
			}
			
			throw new InvalidOperationException("Bit not registered");
		}
		
		/// <summary>
		/// Gets or sets the <see cref="Type"/> of this <see cref="BitHandle"/>.
		/// </summary>
		/// <value>The <see cref="Type"/>.</value>
		public Type ObjectType
		{
			get { return _objectType; }
			set { _objectType = value; }
		}
		private Type _objectType;
		
		/// <summary>
		/// Gets or sets the <see cref="int"/> of this <see cref="BitHandle"/>.
		/// </summary>
		/// <value>The <see cref="int"/>.</value>
		public int BitId
		{
			get { return _bitId; }
			set { _bitId = value; }
		}
		private int _bitId;
		
		/// <summary>
		/// Determines whether two handles refer to the same bit of the same type.
		/// </summary>
		/// <param name="left">A <see cref="BitHandle"/> compares with right.</param>
		/// <param name="right">A <see cref="BitHandle"/> compares with left.</param>
		/// <returns>True if the objects are equal, false otherwise.</returns>
		public static bool operator ==(BitHandle left, BitHandle right)
		{
			return (((left._bitId == right._bitId)
				&& (left._objectType == right._objectType)));
		}

		/// <summary>
		/// Determines whether two handles refer to different bits or types.
		/// </summary>
		/// <param name="left">A <see cref="BitHandle"/> compares with right.</param>
		/// <param name="right">A <see cref="BitHandle"/> compares with left.</param>
		/// <returns>True if the objects are not equal, false if they are equal.</returns>
		public static bool operator !=(BitHandle left, BitHandle right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The <see cref="Object"/> to compare with the current <see cref="Object"/>.</param>
		/// <returns>True if the specified object is equal to the current object, false otherwise.</returns>
        public override bool Equals(object obj)
		{
			// ValueType.Equals compares both fields, so for two handles it agrees with ==.
			return base.Equals(obj);
		}

		/// <summary>
		/// Returns the hash code for the current <see cref="Object"/>.
		/// </summary>
		/// <returns>Hash code for <see cref="Object"/>.</returns>
		public override int GetHashCode()
		{
			// Same-id handles of different classes share a hash but stay unequal.
			return _bitId;
		}
	}
}
