using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using System.Windows.Forms;
namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Holds the mapping between the source types to target types and 
	/// handlers that converts source types to target types.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class TypeConversionMap
	{
		/// <summary>
		///					Defines a mehtod that converts "source" parameter to the "target"
		///					parameter. The original target type is defined by the parameter
		///					"targetType".
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public delegate object ConversionHandler(object source, Type targetType);
		/// <summary>
		/// Maps each source Type to an inner Hashtable of target Type to ConversionHandler.
		/// </summary>
		private Hashtable conversionTable;
		/// <summary>
		/// Initializes an instance of the TypeConversionMap.
		/// </summary>
		public TypeConversionMap()
		{
			conversionTable = new Hashtable();
		}

		private static readonly ConversionHandler defaultConversionHandler = new ConversionHandler(DefaultHandlerImpl);

		/// <summary>
		/// Handler that converts one object to another object of the type targetType.
		/// This handler is used when a handler has not been registered for the 
		/// specific "source" parameter and the "target" parameter.
		/// </summary>
		public static ConversionHandler DefaultHandler
		{
			get
			{
				return defaultConversionHandler;
			}
		}

		private static object DefaultHandlerImpl(object source, Type targetType)
		{
			// Invariant culture makes parsing independent of the thread culture; "1.5" to double
			// gives 1.5 everywhere. Sources that are not IConvertible throw InvalidCastException.
			return Convert.ChangeType(source, targetType, CultureInfo.InvariantCulture);			
		}

		/// <summary>
		/// Register the handler to convert an object of type "sourceType"
		/// to an object of type "targetType".
		/// </summary>
		public void AddEntry(Type sourceType, Type targetType, ConversionHandler handler)
		{
			if (!conversionTable.ContainsKey(sourceType))
			{
				conversionTable.Add(sourceType,new Hashtable());
			}
			Hashtable targetTable = (Hashtable)conversionTable[sourceType];
			
			// Registering the same pair again replaces the handler. A null handler is stored too,
			// which makes HasEntry true while the indexer returns null.
			if (!targetTable.ContainsKey(targetType))
			{
				targetTable.Add(targetType,handler);
			}
			else
			{
				targetTable[targetType] = handler;
			}
		}

		/// <summary>
		/// Removes an entry from the conversion map.
		/// </summary>
		public void RemoveEntry(Type sourceType, Type targetType)
		{
			if (conversionTable.ContainsKey(sourceType))
			{
				Hashtable targetTable = (Hashtable)conversionTable[sourceType];
				if (targetTable.ContainsKey(targetType))
				{
					// The inner table stays even when emptied, so the indexer then returns null
					// for this source type instead of throwing.
					targetTable.Remove(targetType);
				}
				
			}
		}

		/// <summary>
		/// Returns true if the entry from the given source type to the given target type 
		/// is registered with the conversion map. False otherwise.
		/// </summary>
		public bool HasEntry(Type sourceType, Type targetType)
		{
			if (conversionTable.ContainsKey(sourceType))
			{
				Hashtable targetTable = (Hashtable)conversionTable[sourceType];
				if (targetTable.ContainsKey(targetType))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the handler that converts source type to the target type.
		/// </summary>
		public ConversionHandler this[Type sourceType, Type targetType]
		{
			get
			{
				// An unregistered source type leaves the outer lookup null, so indexing it throws
				// NullReferenceException; a registered source with an unregistered target returns
				// null.
				return (ConversionHandler)(((Hashtable)conversionTable[sourceType])[targetType]);
			}
		}

	}
}
