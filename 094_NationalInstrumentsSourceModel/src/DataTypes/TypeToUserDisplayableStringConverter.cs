/*
 * Maps CLR types to readable names and to sort keys for type menus, using two lookup tables that
 * static initializers build once. ToDisplayString looks up the type, or an array's element type,
 * in a table that holds a Long, Short, Compact and Minimal name for each of thirteen basic types,
 * and adds brackets for arrays. TypeMenuOrder builds a string key whose leading digits put scalars
 * before arrays and listed types before unlisted ones. Types outside the tables fall back to
 * Type.ToString().
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.DataTypes
{
	/// <summary>
	/// Utility fuctions to aid in the translation of Types to a user displayable string. 
	/// </summary>
	public static class TypeToUserDisplayableStringConverter
	{
		/// <summary>
		/// Each of the thirteen entries gets a name for all four formats; adding a type means
		/// building one more inner map and registering it under its Type.
		/// </summary>
		private static Dictionary<Type, Dictionary<TypeStringFormat, string>> GenerateStaticMap()
		{
			var SystemBasicTypeMap = new Dictionary<Type, Dictionary<TypeStringFormat, string>>();

			var DoubleNameMap = new Dictionary<TypeStringFormat, string>();
			DoubleNameMap[TypeStringFormat.Long] = "Double Precision Float";
			DoubleNameMap[TypeStringFormat.Short] = "Double";
			DoubleNameMap[TypeStringFormat.Compact] = "Double";
			DoubleNameMap[TypeStringFormat.Minimal] = "DBL";
			SystemBasicTypeMap[typeof(Double)] = DoubleNameMap;

			var SingleNameMap = new Dictionary<TypeStringFormat, string>();
			SingleNameMap[TypeStringFormat.Long] = "Single Precision Float";
			SingleNameMap[TypeStringFormat.Short] = "Single";
			SingleNameMap[TypeStringFormat.Compact] = "Single";
			SingleNameMap[TypeStringFormat.Minimal] = "SGL";
			SystemBasicTypeMap[typeof(Single)] = SingleNameMap;

			var DecimalNameMap = new Dictionary<TypeStringFormat, string>();
			DecimalNameMap[TypeStringFormat.Long] = "High Precision Decimal";
			DecimalNameMap[TypeStringFormat.Short] = "Decimal";
			DecimalNameMap[TypeStringFormat.Compact] = "Decimal";
			DecimalNameMap[TypeStringFormat.Minimal] = "DEC";
			SystemBasicTypeMap[typeof(Decimal)] = DecimalNameMap;

			var SByteNameMap = new Dictionary<TypeStringFormat, string>();
			SByteNameMap[TypeStringFormat.Long] = "Signed 8-bit Integer";
			SByteNameMap[TypeStringFormat.Short] = "Signed 8-bit";
			SByteNameMap[TypeStringFormat.Compact] = "Int8";
			SByteNameMap[TypeStringFormat.Minimal] = "I8";
			SystemBasicTypeMap[typeof(SByte)] = SByteNameMap;

			var Int16NameMap = new Dictionary<TypeStringFormat, string>();
			Int16NameMap[TypeStringFormat.Long] = "Signed 16-bit Integer";
			Int16NameMap[TypeStringFormat.Short] = "Signed 16-bit";
			Int16NameMap[TypeStringFormat.Compact] = "Int16";
			Int16NameMap[TypeStringFormat.Minimal] = "I16";
			SystemBasicTypeMap[typeof(Int16)] = Int16NameMap;

			var Int32NameMap = new Dictionary<TypeStringFormat, string>();
			Int32NameMap[TypeStringFormat.Long] = "Signed 32-bit Integer";
			Int32NameMap[TypeStringFormat.Short] = "Signed 32-bit";
			Int32NameMap[TypeStringFormat.Compact] = "Int32";
			Int32NameMap[TypeStringFormat.Minimal] = "I32";
			SystemBasicTypeMap[typeof(Int32)] = Int32NameMap;

			var Int64NameMap = new Dictionary<TypeStringFormat, string>();
			Int64NameMap[TypeStringFormat.Long] = "Signed 64-bit Integer";
			Int64NameMap[TypeStringFormat.Short] = "Signed 64-bit";
			Int64NameMap[TypeStringFormat.Compact] = "Int64";
			Int64NameMap[TypeStringFormat.Minimal] = "I64";
			SystemBasicTypeMap[typeof(Int64)] = Int64NameMap;

			var ByteNameMap = new Dictionary<TypeStringFormat, string>();
			ByteNameMap[TypeStringFormat.Long] = "Unsigned 8-bit Integer";
			ByteNameMap[TypeStringFormat.Short] = "Unsigned 8-bit";
			ByteNameMap[TypeStringFormat.Compact] = "UInt8";
			ByteNameMap[TypeStringFormat.Minimal] = "U8";
			SystemBasicTypeMap[typeof(Byte)] = ByteNameMap;

			var UInt16NameMap = new Dictionary<TypeStringFormat, string>();
			UInt16NameMap[TypeStringFormat.Long] = "Unsigned 16-bit Integer";
			UInt16NameMap[TypeStringFormat.Short] = "Unsigned 16-bit";	
			UInt16NameMap[TypeStringFormat.Compact] = "UInt16";
			UInt16NameMap[TypeStringFormat.Minimal] = "U16";
			SystemBasicTypeMap[typeof(UInt16)] = UInt16NameMap;

			var UInt32NameMap = new Dictionary<TypeStringFormat, string>();
			UInt32NameMap[TypeStringFormat.Long] = "Unsigned 32-bit Integer";
			UInt32NameMap[TypeStringFormat.Short] = "Unsigned 32-bit";
			UInt32NameMap[TypeStringFormat.Compact] = "UInt32";
			UInt32NameMap[TypeStringFormat.Minimal] = "U32";
			SystemBasicTypeMap[typeof(UInt32)] = UInt32NameMap;

			var UInt64NameMap = new Dictionary<TypeStringFormat, string>();
			UInt64NameMap[TypeStringFormat.Long] = "Unsigned 64-bit Integer";
			UInt64NameMap[TypeStringFormat.Short] = "Unsigned 64-bit";
			UInt64NameMap[TypeStringFormat.Compact] = "UInt64";
			UInt64NameMap[TypeStringFormat.Minimal] = "U64";
			SystemBasicTypeMap[typeof(UInt64)] = UInt64NameMap;

			// String and Boolean get display names here but have no entry in the menu order table,
			// so TypeMenuOrder treats them as unlisted.
			var StringNameMap = new Dictionary<TypeStringFormat, string>();
			StringNameMap[TypeStringFormat.Long] = "String";
			StringNameMap[TypeStringFormat.Short] = "String";
			StringNameMap[TypeStringFormat.Compact] = "String";
			StringNameMap[TypeStringFormat.Minimal] = "STR";
			SystemBasicTypeMap[typeof(String)] = StringNameMap;

			var BooleanNameMap = new Dictionary<TypeStringFormat, string>();
			BooleanNameMap[TypeStringFormat.Long] = "Boolean";
			BooleanNameMap[TypeStringFormat.Short] = "Boolean";
			BooleanNameMap[TypeStringFormat.Compact] = "Bool";
			BooleanNameMap[TypeStringFormat.Minimal] = "T/F";
			SystemBasicTypeMap[typeof(Boolean)] = BooleanNameMap;

			return SystemBasicTypeMap;
		}

		/// <summary>
		/// Static field initializers run before the class's static methods are first used, so the
		/// table is filled before ToDisplayString reads it.
		/// </summary>
		private static readonly Dictionary<Type, Dictionary<TypeStringFormat, string>> _map = GenerateStaticMap();

		/// <summary>
		/// Converts a Type into a displayable string
		/// </summary>
		/// <param name="type"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		public static string ToDisplayString(Type type, TypeStringFormat format)
		{
			// A null type yields an empty string instead of an exception.
			if(type == null)
			{
				return String.Empty;
			}

			// Only one array level is stripped, so a jagged int[][] looks up int[], finds nothing
			// and falls back to ToString, giving System.Int32[][].
			var unarrayedType = type.IsArray ? type.GetElementType() : type;
			Dictionary<TypeStringFormat, string> names;
			if(_map.TryGetValue(unarrayedType, out names))
			{
				string name;
				// A format value other than the four stored in the inner map also falls through to
				// the ToString fallback.
				if(names.TryGetValue(format, out name))
				{
					if(type.IsArray)
					{
						int rank = type.GetArrayRank();
						// Rank minus one commas: a rank-2 double array in Minimal format gives
						// DBL[,], and a rank-1 array gives DBL[].
						string commaString = new string(',', rank-1);
						return name + "[" + commaString + "]";
					}
					else
					{
						return name;
					}
				}
			}

			// Unlisted types, such as System.DateTime, get the full framework type name.
			return type.ToString();
		}

		

		//menu order
		private static Dictionary<Type, string> GenerateTypeMenuOrderMap()
		{
			// The codes are two-digit strings so they still compare correctly as text once
			// prefixed; the order is floating point first, then signed integers from widest to
			// narrowest, then unsigned integers the same way.
			var typeMenuOrderDictionary = new Dictionary<Type, string>();
			typeMenuOrderDictionary[typeof(Double)] =  "00";
			typeMenuOrderDictionary[typeof(Single)] =  "10";
			typeMenuOrderDictionary[typeof(Decimal)] =  "20";
			typeMenuOrderDictionary[typeof(Int64)] =  "30";
			typeMenuOrderDictionary[typeof(Int32)] =  "40";
			typeMenuOrderDictionary[typeof(Int16)] =  "50";
			typeMenuOrderDictionary[typeof(SByte)] =  "60";
			typeMenuOrderDictionary[typeof(UInt64)] = "70";
			typeMenuOrderDictionary[typeof(UInt32)] = "80";
			typeMenuOrderDictionary[typeof(UInt16)] = "90";
			typeMenuOrderDictionary[typeof(Byte)] =   "99";
			
			return typeMenuOrderDictionary;
		}

		private static readonly Dictionary<Type, string> _typeMenuOrderDictionary = GenerateTypeMenuOrderMap();

		/// <summary>
		/// Gets the menu ordering for a given type.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static string TypeMenuOrder(Type type)
		{
			// A null type yields an empty key.
			if(type == null)
			{
				return String.Empty;
			}

			string value;
			var unarrayedType = type.IsArray ? type.GetElementType() : type;
			// Array rank is ignored, so double[] and double[,] both get the key 200.
			if(_typeMenuOrderDictionary.TryGetValue(unarrayedType, out value))
			{
				// Listed scalars get 0 plus their code, such as 040 for Int32, and listed arrays
				// get 2 plus it, such as 240 for Int32[].
				return type.IsArray ? "2" + value : "0" + value;
			}
			// Unlisted types get 100 or 300 plus their full name, so keys compared as strings put
			// listed scalars (0xx) first, then unlisted scalars (100...), then listed arrays
			// (2xx), then unlisted arrays (300...); for example, String gives 100System.String.
			return type.IsArray ? "300" + type.ToString() : "100" + type.ToString();
		}
	}
}
