/*
 * Wraps a COM data object that holds one value plus a dictionary of named attributes, each itself
 * a DataSocketData, and exposes it to .NET with disposal, serialization and value conversion.
 * Reads and writes of Value go through the nested ValueProxy, which checks that the parent is not
 * disposed, converts decimals, decimal arrays and colors to COM-friendly forms on write, and
 * implements IConvertible by handing conversions to DataConverter. Serialization walks the value
 * and its attributes recursively under keys built from a running counter and an entry kind, and
 * deserialization reads them back in the same order. Dispose releases the COM object only when
 * this instance created it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.Net.Internal;
using Win32 = NationalInstruments.Net.Internal.Win32;
using AxDataSocketData = NationalInstruments.Net.Internal.Win32.AxDataSocketData;
namespace NationalInstruments.Net
{
	/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/class[@name="DataSocketData"]/*' />
	[Serializable, TypeConverter(typeof(DataSocketDataConverter))]
	public sealed class DataSocketData : MarshalByRefObject, IDisposable, ISerializable
	{
		/// <summary>
		/// True only when the public constructor created the COM object; Dispose calls
		/// ReleaseComObject only in that case, so interfaces handed to the internal constructor are
		/// not released here.
		/// </summary>
		private bool _coCreated;
		/// <summary>Instance of the ActiveX object returned by CoCreateInstance</summary>
		private Win32.IAxDataSocketData _data;
		/// <summary>
		/// Always bound to this instance, so its ValueProperty reads and writes this object's COM
		/// value.
		/// </summary>
		private ValueProxy _dataProxy;
		/// <summary>
		/// Created on first access to Attributes and reused afterward.
		/// </summary>
		private DataSocketAttributeDictionary _attributes;

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.DataSocketData_5"]/*' />
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode=true)]
		public DataSocketData()
		{
			try
			{
				Win32.AxDataSocketData data= new AxDataSocketData();
				// The as cast yields null if the object lacks the interface, and the assertion
				// then turns that into an ObjectDisposed exception.
				_data = data as Win32.IAxDataSocketData;
				AssertObjectIsNotDisposed();
				_dataProxy = new ValueProxy( this );
				_coCreated = true;
			}
			catch (COMException ex)
			{
				// A COMException while creating the object is reported through the not-installed
				// exception instead of surfacing directly.
				throw ExceptionBuilder.DataSocketNotInstalled(ex);
			}
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.DataSocketData_6"]/*' />
		internal DataSocketData( Win32.IAxDataSocketData iaDataSocketData )
		{
			// The interface is used as given and not owned; passing null gives an instance that
			// reports IsDisposed at once and throws on use.
			_data = iaDataSocketData;
			_dataProxy = new ValueProxy( this );
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.DataSocketData_8"]/*' />
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode=true)]
		private DataSocketData(SerializationInfo info, StreamingContext context)
			:this()
		{
			// The chained parameterless constructor has already created a fresh COM object when
			// this runs, and deserialization then fills in its value and attributes.
			if(info == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("info");			
			// The counter starts at 0 and is shared by reference with every recursive call,
			// matching the numbering serialization used.
			int serializationItemIndex = 0;
			DeserializeDataSocketData(this, info, context, ref serializationItemIndex);			
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.DeserializeDataSocketData"]/*' />
		private static void DeserializeDataSocketData(DataSocketData obj, SerializationInfo info, StreamingContext stm, ref int serializationItemIndex)
		{
			// Entries are read in exactly the order SerializeDataSocketData writes them: value,
			// attribute count, then for each attribute its name followed by that attribute's own
			// nested entries.
			obj.Value = info.GetValue(ComputeSerializationEntryName(serializationItemIndex++, SerializationItems.Data), typeof(object)
				);

			int attrCount = 
				(int)info.GetValue(ComputeSerializationEntryName(serializationItemIndex++, SerializationItems.AttributeCount), typeof(int));

			for( int i = 0; i < attrCount; i++ )
			{
				string attrName = 
					(string)info.GetValue( ComputeSerializationEntryName( serializationItemIndex++, SerializationItems.AttributeName ), typeof( string ) );

				// Attributes.Add creates the attribute with a placeholder value of 0 and returns
				// its DataSocketData, which the recursive call then overwrites with the stored
				// value and attributes.
				DeserializeDataSocketData( obj.Attributes.Add( attrName, 0 ), info, stm, ref serializationItemIndex ); 
			}
		}
		/// <summary>GetObjectData</summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter = true )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			//Verify object has not been disposed
			AssertObjectIsNotDisposed();
			
			if(info == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("info");

			// A value with one attribute named a, which has no attributes of its own, writes the
			// keys 0-Data, 1-AttributeCount (1), 2-AttributeName (a), 3-Data and 4-AttributeCount
			// (0).
			int serializationItemIndex = 0;
			SerializeDataSocketData(this, info, context, ref serializationItemIndex);
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.SerializeDataSocketData"]/*' />
		private static void SerializeDataSocketData(DataSocketData obj, SerializationInfo info, StreamingContext stm, ref int serializationItemIndex)
		{
			// Each call advances the shared counter, so keys stay unique across the whole
			// recursive walk.
			info.AddValue( ComputeSerializationEntryName( serializationItemIndex++, SerializationItems.Data ), obj.Value, typeof( object ) );
			info.AddValue( ComputeSerializationEntryName( serializationItemIndex++, SerializationItems.AttributeCount ), obj.Attributes.Count );

			foreach( DataSocketAttribute attribute in obj.Attributes )
			{
				info.AddValue( ComputeSerializationEntryName( serializationItemIndex++, SerializationItems.AttributeName ), attribute.Name );
				// Attribute data goes through the same recursion, so attributes of attributes are
				// kept to any depth.
				SerializeDataSocketData(attribute.Data, info, stm, ref serializationItemIndex);
			}
		}


		/// <summary>
		/// Computes a serialization entry name.
		/// </summary>
		/// <param name="serializationItemIndex">
		/// Supplies the running entry index.
		/// </param>
		/// <param name="item">
		/// Supplies the entry identifier.
		/// </param>
		/// <returns>
		/// Returns the entry prefixed by a string.
		/// </returns>
		private static string ComputeSerializationEntryName( int serializationItemIndex, SerializationItems item )
		{
			// InvariantCulture keeps the number part of the key the same on every machine; the
			// kind part is the enum member's name, as in 2-AttributeName, so renaming a member
			// changes the keys written and expected.
			return string.Format( CultureInfo.InvariantCulture,
								  "{0}-{1}",
								  serializationItemIndex,
								  Enum.GetName( typeof( SerializationItems ), item ) );
		}

		//SerializationItems is ordinal. Do NOT reorder, insert, or delete entries.
		//Always APPEND new entries to the end
		/// <summary>SerializationItems</summary>
		private enum SerializationItems
		{
			/// <summary>Data</summary>
			Data = 0,
			/// <summary>AttributeCount</summary>
			AttributeCount,
			/// <summary>AttributeName</summary>
			AttributeName,			
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.ToString"]/*' />
		public override string ToString()
		{
			AssertObjectIsNotDisposed();
			// A null Value is formatted as an empty string.
			return string.Format(CultureInfo.CurrentCulture, "{0}: Value={1},# Attributes={2}",
				this.GetType().Name, this.Value, this.Attributes.Count);
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.Dispose"]/*' />
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>Dispose</summary>
		/// <param name="disposing"></param>
		private void Dispose(bool disposing)
		{
			// The lock serializes concurrent Dispose calls; a second call finds _data null and
			// does nothing.
			lock(this)
			{
				// The finalizer passes false and so does nothing; the COM object is released only
				// by an explicit Dispose.
				if( disposing )
				{
					if ((_data != null) && _coCreated)
						Marshal.ReleaseComObject(_data);
					// Clearing _data even for wrapped objects is what makes IsDisposed true and
					// makes every later checked member throw ObjectDisposed.
					_data = null;
				}
			}
		}

		void System.IDisposable.Dispose()
		{
			this.Dispose();
		}

		/// <summary>Finalize</summary>
		~DataSocketData()
		{
			Dispose(false);
		}

		internal Win32.IAxDataSocketData Data
		{
			get { return _data; }
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.IsDisposed"]/*' />
		public bool IsDisposed
		{
			// Disposal is tracked only by the COM reference being null.
			get { return _data == null; }
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.Attributes"]/*' />
		public DataSocketAttributeDictionary Attributes
		{
			get 
			{
				AssertObjectIsNotDisposed();
				if (_attributes == null)
				{
					// The dictionary is given this instance as its owner.
					_attributes = new DataSocketAttributeDictionary(this );
				}
				return _attributes;
			}			
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.Reset"]/*' />
		public void Reset()
		{
			AssertObjectIsNotDisposed();
			_data.Reset();
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketData.Value"]/*' />
		public object Value
		{ 
			get
			{			
				AssertObjectIsNotDisposed();
				// Reads return whatever the proxy gets from the COM object, with no reverse
				// conversion applied.
				return _dataProxy.ValueProperty;
			}
			set
			{
				AssertObjectIsNotDisposed();
				// Writes are checked and converted by ValueProxy.GetReturnValue before reaching
				// the COM object.
				_dataProxy.ValueProperty = value;
			}
		}

		internal ValueProxy DataProxy
		{
			get{return _dataProxy;}
		}

		/// <summary>AssertObjectIsNotDisposed</summary>
		private void AssertObjectIsNotDisposed()
		{
			if (_data == null)
			{
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ObjectDisposed(this);
			}
		}

		/// <summary>Proxy for DataSocketData.Value in .NET</summary>
		internal class ValueProxy : IConvertible, IConvertibleType
		{
			/// <summary>
			/// COM error code that the value setter translates into a read-only exception; any
			/// other code is rethrown.
			/// </summary>
			private const int E_PropertyIsReadOnly = -2146797888;

			private DataSocketData parent;
			/// <summary>
			/// True for the standalone constructor, in which case the proxy serves rawValue and
			/// ignores writes.
			/// </summary>
			private bool constructedOutsideOfParent;
			private object rawValue;			
			/// <summary>
			/// Maps each supported type to a default instance, keyed by exact runtime type, so
			/// derived types and enums other than OpcStatus are not found; the one- and
			/// two-dimensional array entries cover the scalar element types except long and ulong.
			/// </summary>
			private static readonly Hashtable TypesSupportedByDataSocketData;

			static ValueProxy()
			{
				//This hashtable exists solely to make determining supported types quick.
				TypesSupportedByDataSocketData = new Hashtable();
				TypesSupportedByDataSocketData.Add( typeof( bool ), false );
				TypesSupportedByDataSocketData.Add( typeof( byte ), (byte)0 );
				TypesSupportedByDataSocketData.Add( typeof( char ), ' ' );
				// DateTime.Today and SystemColors.Control are read once when the type initializes,
				// and those values stay the defaults for the rest of the process.
				TypesSupportedByDataSocketData.Add( typeof( DateTime ), System.DateTime.Today );
				TypesSupportedByDataSocketData.Add( typeof( decimal ), 0.0m );
				TypesSupportedByDataSocketData.Add( typeof( double ), 0.0 );
				TypesSupportedByDataSocketData.Add( typeof( short ), (short)0 );
				TypesSupportedByDataSocketData.Add( typeof( int ), 0 );
				TypesSupportedByDataSocketData.Add( typeof( long ), 0L );
				TypesSupportedByDataSocketData.Add( typeof( sbyte ), (sbyte)0 );
				TypesSupportedByDataSocketData.Add( typeof( float ), 0.0f );
				TypesSupportedByDataSocketData.Add( typeof( string ), string.Empty );
				TypesSupportedByDataSocketData.Add( typeof( ushort ), (ushort)0 );
				TypesSupportedByDataSocketData.Add( typeof( uint ), (uint)0 );
				TypesSupportedByDataSocketData.Add( typeof( ulong ), (ulong)0 );
				// DataSocketData maps to null, so GetTypeDefaultInstance returns null for it just
				// as for an unsupported type, while IsTypeSupported still returns true.
				TypesSupportedByDataSocketData.Add( typeof( DataSocketData ), null );
				TypesSupportedByDataSocketData.Add( typeof( Color ), SystemColors.Control );
				TypesSupportedByDataSocketData.Add( typeof( OpcStatus ), OpcStatus.Good );
				
				TypesSupportedByDataSocketData.Add( typeof( bool[] ), new bool[0] );
				TypesSupportedByDataSocketData.Add( typeof( byte[] ), new byte[0] );
				TypesSupportedByDataSocketData.Add( typeof( char[] ), new char[0] );
				TypesSupportedByDataSocketData.Add( typeof( DateTime[] ), new DateTime[0] );
				TypesSupportedByDataSocketData.Add( typeof( decimal[] ), new decimal[0] );
				TypesSupportedByDataSocketData.Add( typeof( double[] ), new double[0] );
				TypesSupportedByDataSocketData.Add( typeof( short[] ), new short[0] );
				TypesSupportedByDataSocketData.Add( typeof( int[] ), new int[0] );
				TypesSupportedByDataSocketData.Add( typeof( sbyte[] ), new sbyte[0] );
				TypesSupportedByDataSocketData.Add( typeof( float[] ), new float[0] );
				TypesSupportedByDataSocketData.Add( typeof( string[] ), new string[0] );
				TypesSupportedByDataSocketData.Add( typeof( ushort[] ), new ushort[0] );
				TypesSupportedByDataSocketData.Add( typeof( uint[] ), new uint[0] );

				TypesSupportedByDataSocketData.Add( typeof( bool[ , ] ), new bool[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( byte[ , ] ), new byte[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( char[ , ] ), new char[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( DateTime[ , ] ), new DateTime[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( decimal[ , ] ), new decimal[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( double[ , ] ), new double[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( short[ , ] ), new short[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( int[ , ] ), new int[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( sbyte[ , ] ), new sbyte[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( float[ , ] ), new float[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( string[ , ] ), new string[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( ushort[ , ] ), new ushort[0,0] );
				TypesSupportedByDataSocketData.Add( typeof( uint[ , ] ), new uint[0,0] );
			}

			/// <summary>ctor</summary>
			/// <param name="parent"></param>
			public ValueProxy(DataSocketData parent)
			{
				// Parent-bound mode: values are read from and written to the parent's COM object.
				this.parent = parent;
				this.constructedOutsideOfParent = false;
				this.rawValue = null;
			}

			/// <summary>ctor</summary>
			/// <param name="rawValue"></param>
			public ValueProxy( object rawValue )
			{
				// Standalone mode: wraps a fixed value with no parent, so writes are ignored and
				// ConvertTo(typeof(DataSocketData)) returns null.
				this.parent = null;
				this.constructedOutsideOfParent = true;
				this.rawValue = rawValue;
			}

			public override string ToString()
			{
				// A null value gives an empty string instead of throwing.
				object value = this.ValueProperty;
				if( value != null )
				{
					return value.ToString();
				}
				else
				{
					return string.Empty;
				}
			}

			#region Implementation of IConvertible
			/// <summary>
			/// Every IConvertible conversion ignores the provider, goes through ConvertTo and then
			/// unboxes; if the returned object is not exactly the requested type, the cast throws
			/// InvalidCastException.
			/// </summary>
			ulong System.IConvertible.ToUInt64(IFormatProvider provider)
			{
				return (ulong)((IConvertibleType)this).ConvertTo(typeof(ulong));
			}

			sbyte System.IConvertible.ToSByte(IFormatProvider provider)
			{
				return (sbyte)((IConvertibleType)this).ConvertTo(typeof(sbyte));
			}

			double System.IConvertible.ToDouble(IFormatProvider provider)
			{
				return (double)((IConvertibleType)this).ConvertTo(typeof(double));
			}

			DateTime System.IConvertible.ToDateTime(IFormatProvider provider)
			{
				return (DateTime)((IConvertibleType)this).ConvertTo(typeof(DateTime));
			}

			float System.IConvertible.ToSingle(IFormatProvider provider)
			{
				return (float)((IConvertibleType)this).ConvertTo(typeof(float));
			}

			bool System.IConvertible.ToBoolean(IFormatProvider provider)
			{
				return (bool)((IConvertibleType)this).ConvertTo(typeof(bool));
			}

			int System.IConvertible.ToInt32(IFormatProvider provider)
			{
				return (int)((IConvertibleType)this).ConvertTo(typeof(int));
			}

			ushort System.IConvertible.ToUInt16(IFormatProvider provider)
			{
				return (ushort)((IConvertibleType)this).ConvertTo(typeof(ushort));
			}

			short System.IConvertible.ToInt16(IFormatProvider provider)
			{
				return (short)((IConvertibleType)this).ConvertTo(typeof(short));
			}

			string System.IConvertible.ToString(IFormatProvider provider)
			{
				return (string)((IConvertibleType)this).ConvertTo(typeof(string));
			}

			byte System.IConvertible.ToByte(IFormatProvider provider)
			{
				return (byte)((IConvertibleType)this).ConvertTo(typeof(byte));
			}

			char System.IConvertible.ToChar(IFormatProvider provider)
			{
				return (char)((IConvertibleType)this).ConvertTo(typeof(char));
			}

			long System.IConvertible.ToInt64(IFormatProvider provider)
			{
				return (long)((IConvertibleType)this).ConvertTo(typeof(long));
			}

			System.TypeCode System.IConvertible.GetTypeCode()
			{
				// Reports the type code of the current value; a null value gives TypeCode.Empty.
				return System.Convert.GetTypeCode(this.ValueProperty);
			}

			decimal System.IConvertible.ToDecimal(IFormatProvider provider)
			{
				return (decimal)((IConvertibleType)this).ConvertTo(typeof(decimal));
			}

			uint System.IConvertible.ToUInt32(IFormatProvider provider)
			{
				return (uint)((IConvertibleType)this).ConvertTo(typeof(uint));
			}
			#endregion

			#region Implementation of IConvertibleType
			bool IConvertibleType.CanConvertTo(System.Type type)
			{
				// Cases are tried in order: a defined int to OpcStatus, then DataSocketData
				// (always allowed), then DataConverter for everything else; an int not defined in
				// OpcStatus falls through to DataConverter.
				bool retval = false;
				object value = this.ValueProperty;

				//If we're trying to convert an integer to an
				//OpcStatus enum, make sure the integer is defined.
				if( type == typeof( OpcStatus ) &&
					value is int && 
					Enum.IsDefined( typeof( OpcStatus ), value ) )
				{
					retval = true;
				}
				else if (type == typeof(DataSocketData))
				{
					retval = true;
				}
				else
				{
                    retval = DataConverter.CanConvert(value, type);
				}
				return retval; 
			}

			object IConvertibleType.ConvertTo(System.Type type)
			{
				object retval = null;
				object value = this.ValueProperty;

				//If we're trying to convert an integer to an OpcStatus enum, 
				//make sure the integer is defined.
				if( type == typeof( OpcStatus ) && 
					value is int && 
					Enum.IsDefined( typeof( OpcStatus ), value ) )
				{
					retval = Enum.ToObject( typeof( OpcStatus ), value );
				}
				else if (type == typeof(DataSocketData))
				{
					// Returns the owning object itself, which is null for a standalone proxy.
					retval = parent;
				}
				else
				{
                    retval = DataConverter.Convert(value, type);
				}
				return retval;
			}
			#endregion

			/// <summary>Determines if the type passed is DataSocket compatible</summary>
			/// <param name="type">Type that you are checking for DataSocket compatibility</param>
			/// <returns>true if the type is compatible with DataSocket</returns>
			public static bool IsTypeSupported( Type type )
			{
				// Exact-type lookup in the table; a null type makes Hashtable throw
				// ArgumentNullException.
				return TypesSupportedByDataSocketData.ContainsKey( type );
			}

			/// <summary>Returns a type default instance.</summary>
			/// <param name="type">The type that is wanted.</param>
			/// <returns>Returns an instance of type 'type', or null if the type is not supported.</returns>			
			public static object GetTypeDefaultInstance( Type type )
			{
				if( IsTypeSupported( type ) )
				{
					return TypesSupportedByDataSocketData[type];
				}
				return null;
			}

			object System.IConvertible.ToType(System.Type type, IFormatProvider provider)
			{
				return ((IConvertibleType)this).ConvertTo(type);
			}

			/// <summary>GetReturnValue</summary>
			/// <param name="var"></param>
			/// <returns></returns>
			public static object GetReturnValue( object var )
			{
				object retValue = null;
				// DBNull is stored as null; a plain null also passes through unchanged, because
				// every later branch is skipped for it.
				if( var is System.DBNull )
				{
					retValue = null;
				}
				else
				{
					// Types outside the table are rejected before any conversion, so a long[]
					// value, for example, throws here.
					if( var != null && !IsTypeSupported( var.GetType() ) )
					{
						throw ExceptionBuilder.DataSocketDataDoesNotSupportType( var.GetType() );
					}

					if (var is decimal)
					{
						// Decimals are wrapped in CurrencyWrapper so COM interop marshals them as
						// currency.
						retValue = new CurrencyWrapper((decimal)var);
					}
					else if( var is decimal[] )
					{
						decimal[] array = (decimal[])var;
						// Arrays are converted element by element into a new array of the same
						// shape, leaving the caller's array untouched.
						CurrencyWrapper[] currencyArray = new CurrencyWrapper[array.Length];
						for (int i = 0; i < array.Length; i++)
						{
							currencyArray[i] = new CurrencyWrapper(array[i]);
						}
						retValue = currencyArray;
					}
					else if (var is decimal[,])
					{
						decimal[,] array = (decimal[,])var;
						int i0 = array.GetLength(0);
						int i1 = array.GetLength(1);
						CurrencyWrapper[,] currencyArray = new CurrencyWrapper[i0, i1];
						for (int i = 0; i < i0; i++)
						{
							for (int j = 0; j < i1; j++)
							{
								currencyArray[i, j] = new CurrencyWrapper(array[i,j]);
							}
						}
						retValue = currencyArray;
					}
					else if (var is Color)
					{
						// Colors become a Win32 COLORREF integer with red in the low byte;
						// Color.Red becomes 255.
						retValue = ColorTranslator.ToWin32((Color)var);
					}
					else
					{
							retValue = var;
					}
				}
				return retValue;
			}
			#region Properties
			/// <summary>
			/// This is the DataSocketData.Value accessor.  This accessor performs 
			/// limited type checking and automatically converts between .NET and Win32 representations
			/// for colors and currency values.
			/// </summary>
			public object ValueProperty
			{
				get
				{
					object val = null;
					// Standalone proxies return their stored value without any disposal check.
					if (constructedOutsideOfParent)
					{
						val = this.rawValue;
					}
					else
					{
						parent.AssertObjectIsNotDisposed();
						// The disposal check guards the use of parent._data, which Dispose sets to
						// null.
						val = parent._data.Value;
					}
					return val;
				}
				set
				{
					// Writes to a standalone proxy are silently dropped.
					if( constructedOutsideOfParent )
						return;

					try
					{
						parent.AssertObjectIsNotDisposed();
						// Only COMException is caught, so an unsupported-type exception from
						// GetReturnValue propagates as it is.
						parent._data.Value = GetReturnValue(value);
					}
					catch (COMException cx)
					{
						// Only the read-only error code is translated; any other COM failure is
						// rethrown with its original stack by the bare throw.
						if (cx.ErrorCode == E_PropertyIsReadOnly)
						{
							throw ExceptionBuilder.DataSocketDataIsReadOnly(cx);
						}
						throw;
					}
				}
			}
			#endregion
		}
	}
}
