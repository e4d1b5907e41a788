using NationalInstruments.DataTypes;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Core;
using NationalInstruments.Core.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
	/// <summary>
	/// This class contains helpful extensions related to diplaying data values in the user interface.
	/// </summary>
	public static class DataDisplayHelper
	{
		/// <summary>
		/// The maximum number of characters to include before truncating probe data strings.
		/// </summary>
		public const int MaxProbeDataStringLength = 10000;

		/// <summary>
		/// The maximum number of characters to include before truncating execution highlight strings.
		/// </summary>
		public const int MaxExecutionHighlightStringLength = 12;

		/// <summary>
		/// The tag refnum data delimiter.
		/// </summary>
		public const string TagRefnumDataDelimiter = "\x001D";

		/// <summary>
		/// Gets or sets the path display formatter.
		/// </summary>
		/// <value>
		/// The path display formatter.
		/// </value>
		public static NIPathDisplayFormatter PathDisplayFormatter
		{
			get; set;
		}

		/// <summary>
		/// This method converts a data value to a string representation without a defined type.
		/// </summary>
		/// <param name="data">The data to convert to a string representation.</param>
		/// <param name="maxLength">The maximum number of characters to return.</param>
		/// <returns>A string representation of the data of length less than or equal to maxLength.</returns>
		public static string DataToDisplayString(object data, int maxLength)
		{
			return DataToDisplayString(data, maxLength, ValriTor.Unset);
		}

		/// <summary>
		/// This method converts a data value to a string representation taking into consideration the defined type.
		/// </summary>
		/// <param name="data">The data to convert to a string representation.</param>
		/// <param name="maxLength">The maximum number of characters to return.</param>
		/// <param name="valriTor">The defined type of the data value.</param>
		/// <returns>A string representation of the data of length less than or equal to maxLength.</returns>
		public static string DataToDisplayString(object data, int maxLength, ValriTor valriTor)
		{
			var results = false;
			return DataToDisplayString(data, maxLength, valriTor, out results);
		}

		/// <summary>
		/// This method converts a data value to a string representation taking into consideration the defined type.
		/// </summary>
		/// <param name="data">The data to convert to a string representation.</param>
		/// <param name="maxLength">The maximum number of characters to return.</param>
		/// <param name="valriTor">The defined type of the data value.</param>
		/// <param name="condensed">Set to true if the string representation had to be condensed.</param>
		/// <returns>A string representation of the data of length less than or equal to maxLength.</returns>
		public static string DataToDisplayString(object data, int maxLength, ValriTor valriTor, out bool condensed)
		{
			condensed = false;
			string displayData = null;
			if (data == null)
			{
				// A null path-typed value shows a "not a path" text rather than the generic null
				// reference text.
				if (!valriTor.IsUnset() && valriTor.IsComposite() && valriTor.GetName() == LocalizationHelpers.NotLocalized("Path"))
				{
					displayData = LocalizedStrings.DataDisplayHelper_NotAPath;
				}
				else if (!valriTor.IsUnset() && valriTor.IsArray())
				{
					// A null array still gets its rank from the type, so it shows as empty
					// dimensions such as "[0, 0]{}".
					displayData = ArrayToDisplayString(null, valriTor, maxLength, out condensed);
				}
				else if(valriTor.IsString())
				{
					displayData = string.Empty;
				}	
				else
				{
					// Falls back to the short form when the full text would exceed maxLength, so
					// the final truncation does not cut it.
					displayData = LocalizedStrings.DataDisplayHelper_NotAReference;
					if (displayData.Length > maxLength)
					{
						displayData = LocalizedStrings.DataDisplayHelper_NotARef;
					}
				}
			}
			else if (!valriTor.IsUnset() && valriTor.IsEnumeration())
			{
				// No break, so if several members share a value the last match wins; an unmatched
				// value falls back to its raw number.
				foreach (var enumMember in valriTor.GetMembers())
				{
					if (enumMember.GetValue().Equals(Convert.ToUInt32(data, CultureInfo.CurrentCulture)))
					{
						displayData = enumMember.GetUserDefinedName();
					}
				}
				if (displayData == null)
					displayData = data.ToString();
			}
			else if (data is Array)
			{
				displayData = ArrayToDisplayString((Array)data, valriTor, maxLength, out condensed);
			}
			else if (data is ICluster)
			{	
				var cluster = (ICluster) data;
				var display = new StringBuilder("{");
				// Field types are only known when the declared type is a cluster; otherwise each
				// field is formatted untyped.
				var fieldTypes = (!valriTor.IsUnset() && valriTor.IsCluster() ? valriTor.GetFields().Select((f) => f.GetDataType()).ToList() : null);
				int element = 0;
				foreach (object clusterItem in cluster)
				{
					if (element != 0)
						display.Append(", ");
						
					string fieldName = cluster.Names.ElementAt(element);
					if (!string.IsNullOrEmpty(fieldName))
					{
						display.Append(fieldName);
						display.Append(": ");
					}
					
					// Six characters are kept back for the ", " separator, the "..." marker and
					// the closing brace.
					condensed = AppendElementString(display, clusterItem, maxLength - 6, fieldTypes != null ? fieldTypes[element] : ValriTor.Unset);
					++element;
	
					if (condensed)
					{
						display.Append("...");
						break;
					}
				}
				
				display.Append("}");
				// A cluster of exactly boolean, Int32 and string is treated as an error cluster,
				// and only when condensed is it shown as a status word plus code.
				bool isCollapsed = ((fieldTypes != null) && (fieldTypes.Count == 3) && (fieldTypes[0].IsBoolean()) && (!(fieldTypes[1].IsUnset()) && fieldTypes[1].IsInt32()) && (!(fieldTypes[2].IsUnset()) && fieldTypes[2].IsString()));
				if (condensed && isCollapsed)
				{
					var isError = (bool)(cluster[0]);								
					display.Clear();
					
					display.Append(isError
						? LocalizedStrings.DataDisplayHelper_ErrorCluster_Error_Condensed
						: LocalizedStrings.DataDisplayHelper_ErrorCluster_NoError_Condensed);						
						
					// The code is shown whenever it is nonzero, so a warning with no error still
					// shows e.g. "(1234)".
					if (isError || (int)(cluster[1]) != 0)
					{
						display.AppendFormat(CultureInfo.CurrentCulture, "({0})", cluster[1]);
					}
				}							
				displayData = display.ToString();
			}
			else if (data.GetType().IsGenericType && data.GetType().GetGenericTypeDefinition() == typeof(AnalogWaveform<>))
			{
				var display = new StringBuilder();
				if (data.GetType().GetGenericArguments()[0] == typeof(double))
				{
				    var analogWaveformDbl = (AnalogWaveform<double>) data;
				    display.Append(LocalizedStrings.DataDisplayHelper__Waveform_DBL_Prefix);
				    // The timestamp is shown only when the timing carries one.
				    if (analogWaveformDbl.PrecisionTiming.HasTimeStamp)
				    {
				        var timestamp = analogWaveformDbl.PrecisionTiming.GetTimeStamps(1).First();
				        display.Append(
				            TimeZoneInfo.ConvertTimeFromUtc(timestamp.ToDateTime(), TimeZoneInfo.Local)
				                .ToString(CultureInfo.CurrentCulture));
				        display.Append(", ");
				    }
				    // An override stored in the extended properties replaces the sample interval
				    // as the displayed delta time.
				    display.Append(
				        analogWaveformDbl.ExtendedProperties.Contains("NI.DeltaTimeOverride")
				            ? analogWaveformDbl.ExtendedProperties["NI.DeltaTimeOverride"]
				            : analogWaveformDbl.PrecisionTiming.SampleInterval.Seconds);
				    display.Append(", [");
				    display.Append(analogWaveformDbl.Samples.Count);
				    display.Append("], {...}}>");
				}
				else if (data.GetType().GetGenericArguments()[0] == typeof(float))
				{
				    var analogWaveformSgl = (AnalogWaveform<float>) data;
				    display.Append(LocalizedStrings.DataDisplayHelper__Waveform_SGL_Prefix);
				    if (analogWaveformSgl.PrecisionTiming.HasTimeStamp)
				    {
				        PrecisionDateTime timestamp = analogWaveformSgl.PrecisionTiming.GetTimeStamps(1).First();
				        display.Append(
				            TimeZoneInfo.ConvertTimeFromUtc(timestamp.ToDateTime(), TimeZoneInfo.Local)
				                .ToString(CultureInfo.CurrentCulture));
				        display.Append(", ");
				    }
				    display.Append(
				        analogWaveformSgl.ExtendedProperties.Contains("NI.DeltaTimeOverride")
				            ? analogWaveformSgl.ExtendedProperties["NI.DeltaTimeOverride"]
				            : analogWaveformSgl.PrecisionTiming.SampleInterval.Seconds);
				    display.Append(", [");
				    display.Append(analogWaveformSgl.Samples.Count);
				    display.Append("], {...}}>");
				}

                displayData = display.ToString();
			}
			else if ((data is IEnumerable) && !(data is string))
			{
				var displayableCol = (IEnumerable) data;
				var clusterFieldCollection = data as ClusterFieldCollection;
				var collection = new StringBuilder();

				// This scenario exists for clusters, but doesn't have a 1:1 mapping with IEnumerable. Clusters
				// contain elements of various types.
				if (clusterFieldCollection != null)
				{
					// The element count is prefixed only for cluster field collections, e.g.
					// "[3]{1, 2, 3}".
					collection.Append("[" + clusterFieldCollection.Count + "]");
				}

				collection.Append("{");
				var first = true;
				foreach (var element in displayableCol)
				{
					if (!first)
						collection.Append(", ");
					first = false;
					condensed = AppendElementString(collection, element, maxLength - 6, ValriTor.Unset);
					if (condensed)
					{
						collection.Append("...");
						break;
					}
				}

				collection.Append("}");
				displayData = collection.ToString();
			}
			else if (data is double || data is float || data.GetType().Equals(typeof(Number)))
			{
				// Negative zero goes through the type descriptor so that the sign survives; plain
				// G formatting would print "0".
				if (data.IsNegativeZero())
				{
					displayData = NegativeZeroToDisplayString(data, maxLength);
				}
				else
				{
					displayData = FloatingPointNumericToDisplayString(data, maxLength);
				}
			}
			else if (data is PrecisionDateTime)
			{
				displayData = TimeZoneInfo.ConvertTimeFromUtc(((PrecisionDateTime)data).ToDateTime(), TimeZoneInfo.Local).ToString(CultureInfo.CurrentCulture);
			}
			else if (data is DateTime)
			{
				displayData = TimeZoneInfo.ConvertTimeFromUtc((DateTime)data, TimeZoneInfo.Local).ToString(CultureInfo.CurrentCulture);
			}
			else if (data is Refnum)
			{
				// Refnums are displayed in hex
				displayData = LocalizedStrings.DataDisplayHelper_Refnum_HexDisplayPrefix + ((Refnum)data).Value.ToString("X", CultureInfo.CurrentCulture);
			}
			else if (data is TagRefnum)
			{
				displayData = TagRefnumToDisplayString((TagRefnum)data);
			}
			else if (data is NIVariant)
			{
				displayData = VariantToDisplayString((NIVariant)data, valriTor, maxLength, out condensed);
			}
			else if (data is string)
			{
				displayData = data.ToString();
			}
			else if (data is NIPath)
			{
				displayData = NIPathToDisplayString((NIPath)data);
			}
            else if (data is IDataValueDisplayProvider)
            {
                displayData = ((IDataValueDisplayProvider)data).GetDisplayString(valriTor, maxLength, out condensed);
            }
			else
			{
				// Unknown types use their own ToString, lowercased, so booleans show as "true" and
				// "false".
				displayData = data.ToString().ToLower(CultureInfo.CurrentCulture);
			}

			// Some additional truncating to ensure that strings conform to the specified max length (this is an addition
			// for display in the UI (and not in the help windows) hence not all code paths above need this done...)
			if (displayData != null && displayData.Length > maxLength)
			{
				condensed = true;
				// With room for three characters or fewer no ellipsis fits, so the result is empty
				// rather than partial.
				if (maxLength > 3)
				{
					displayData = displayData.Substring(0, maxLength - 3) + "...";
				}
				else
				{
					displayData = string.Empty;
				}
			}

			return displayData;
		}

		private static bool IsNegativeZero(this object data)
		{
			if (data is Number)
			{
				return ((Number)data).IsNegativeZero;
			}
			if (data is double)
			{
				return ((double)data).IsNegativeZero();
			}

			if (data is float)
			{
				return ((float)data).IsNegativeZero();
			}
			return false;
		}

		private static string NegativeZeroToDisplayString(object data, int maxLength)
		{
			// Use standard (GE21) formatting for special double/single values
			// to get nan, inf and -0 display as desired. Show full precision.
			if (data is double)
			{
				IOpFormat<double> descriptor = DataTypeDescriptors.GetDescriptorInstance<double>() as IOpFormat<double>;
				if (descriptor != null)
				{
					return descriptor.ToString((double)data, null, null);
				}
			}
			else if (data is float)
			{
				IOpFormat<float> descriptor = DataTypeDescriptors.GetDescriptorInstance<float>() as IOpFormat<float>;
				if (descriptor != null)
				{
					return descriptor.ToString((float)data, null, null);
				}
			}
			else if (data.GetType().Equals(typeof(Number)))
			{
				IOpFormat<Number> descriptor = DataTypeDescriptors.GetDescriptorInstance<Number>() as IOpFormat<Number>;
				if (descriptor != null)
				{
					return descriptor.ToString((Number)data, null, null);
				}
			}
			return FloatingPointNumericToDisplayString(data, maxLength);
		}

		private static string FloatingPointNumericToDisplayString(object data, int maxLength)
		{
			// show all the digits for maximum decimal digits for double/single
			int digits = Math.Min(15, maxLength);
			int excess = 0;
			string displayData = null;
			do
			{
				// Subtracting the full excess each pass makes e.g. 16 characters against a limit
				// of 12 drop straight from 15 to 11 digits.
				digits = Math.Max(1, digits - excess);
				string format = string.Format(CultureInfo.CurrentCulture,
					LocalizationHelpers.NotLocalized("G{0}"),
					digits);
				displayData = (data as IFormattable).ToString(format, null);
				excess = displayData.Length - maxLength;
			} while (excess > 0 && digits > 1);
			return displayData;
		}

		private static string ArrayToDisplayString(Array data, ValriTor valriTor, int maxLength, out bool condensed)
		{
			int rank;
            if (data != null)
            {
                rank = data.Rank;
            }
            else if (!valriTor.IsUnset() && valriTor.IsArray())
            {
                rank = valriTor.GetRank();
            }
            else
            {
                // Neither the value nor the type gives a rank, so the general conversion handles
                // the null instead.
                return DataToDisplayString((object)data, maxLength, valriTor, out condensed);
            }

			var display = new StringBuilder("[");
			var indices = new int[rank];

			// The header lists every dimension length, e.g. a 2x3 array starts as "[2, 3]".
			display.Append((data != null) ? data.GetLength(0) : 0);
			for (var i = 1; i < rank; i++)
			    display.Append(", " + ((data != null) ? data.GetLength(i) : 0));

			display.Append("]");
			
			ValriTor elementType = (!valriTor.IsUnset() && valriTor.IsArray()) ? valriTor.GetElementType() : ValriTor.Unset;
			condensed = ArrayElementsToDisplayString(display, data, 0, indices, maxLength, elementType);

			return display.ToString();
		}

		private static string VariantToDisplayString(NIVariant data, ValriTor valriTor, int maxLength, out bool condensed)
		{
			var variantData = data;
			var display = new StringBuilder(string.Empty);
			condensed = AppendElementString(display, variantData.Data, maxLength - 6, variantData.InnerType);

			int attributeCount = variantData.NumberOfAttributePairs;
			if (attributeCount == 0)
			{
				return display.ToString();
			}
			display.Append("\n\n");
			display.Append(attributeCount);
			display.Append(LocalizedStrings.DataDisplayHelper_VariantAttributes);
			display.Append("\n");

			foreach (string attribute in variantData.GetAttributeNames())
			{
				display.Append("   \"");
				display.Append(attribute);
				display.Append("\": ");
				condensed = AppendElementString(display, variantData.GetAttribute(attribute).Data, maxLength - 6, variantData.GetAttribute(attribute).InnerType);
				display.Append("\n");
				if (condensed)
				{
					break;
				}
			}
			return display.ToString();
		}

		private static string TagRefnumToDisplayString(TagRefnum data)
		{
			string displayData;
			int index = data.Value.IndexOf(TagRefnumDataDelimiter, StringComparison.Ordinal);
			// The part after the delimiter is shown; without the delimiter the whole value is
			// shown.
			if (index != -1 && index + 1 <= data.Value.Length)
				displayData = data.Value.Substring(index + 1).Trim();
			else
				displayData = data.Value;

			// don't return empty strings;
			if (displayData.IsEmpty<char>())
				return LocalizedStrings.DataDisplayHelper_TagRefnum_NoValue;

			return displayData;
		}

		private static string NIPathToDisplayString(NIPath data)
		{
			return PathParserFactory.CreateOrGetPathParser(PathDisplayFormatter).ToString(data);
		}

		/// <summary>
		/// Returns the format specifier without the precision specifier and
		/// pulls out the precision specifier and places it in the out variable.
		/// </summary>
		public static string ParseFormatString(string format, out int precision)
		{
			precision = -1;
			if (string.IsNullOrWhiteSpace(format))
			{
				return "G";
			}

			// Only a single letter optionally followed by digits is accepted; anything else,
			// including "G" with a sign or spaces, yields "G" with precision -1.
			Match match = Regex.Match(format, @"^((?i)[g|n|d|x|e|f|r])(\d+)?$");
			if (!match.Success)
			{
				return "G";
			}

			string precisionString = match.Groups[2].Value;
			if (!string.IsNullOrEmpty(precisionString))
			{
				precision = int.Parse(precisionString, CultureInfo.InvariantCulture);
			}
			
			return match.Groups[1].Value;
		}

		private static bool ArrayElementsToDisplayString(
			StringBuilder display,
			IList array,
			int dimension,
			int[] indices,
			int maxLength,
			ValriTor elementType)
		{
			bool condensed = false;
			// Five characters or fewer left is too little for even one element, so the nested
			// level is marked condensed without opening a brace.
			if ((maxLength - display.Length) <= 5)
			{
				// There's not enough room to make even one string for a potententially-long
				// element, plus maybe recursion of the above length's worth, so just bail out
				condensed = true;
			}
			else
			{
				display.Append("{");
				if (array != null)
				{
					int length = ListHelper.GetLength(array, dimension);
					bool inner = (dimension == ListHelper.GetRank(array) - 1);
					for (int element = 0; element < length; element++)
					{
						// The shared index array is filled in per dimension and reset to 0 on
						// exit, so sibling recursions start from a clean slate.
						indices[dimension] = element;
						if (element != 0)
							display.Append(", ");

						// append the closing curly brace as we go so that we can use the maxLength param as an effective
						// validation operator for the nested brace depth through recursion
						int len = element + 1 == length ? 1 : 6;

						if (inner)
						{
							condensed = AppendElementString(display, ListHelper.GetValue(array, indices), maxLength - len,
								elementType);
						}
						else
						{
							condensed = ArrayElementsToDisplayString(display, array, dimension + 1, indices,
								maxLength - len, elementType);
						}

						if (condensed)
						{
							display.Append("...");
							break;
						}
					}
				}

				display.Append("}");
				indices[dimension] = 0;
			}

			return condensed;
		}

		/// <summary>
		/// Appends the string rep of an element to a stringbuilder.
		/// </summary>
		/// <param name="display">The stringbuilder to append to.</param>
		/// <param name="element">The element that will be turned into a string.</param>
		/// <param name="maxLength">The maximum length of the stringbuilders display.</param>
		/// <param name="valriTor">The type of valriTor.</param> 
		/// <returns>true if the string rep of the element had to be condensed.</returns> 
		public static bool AppendElementString(StringBuilder display, object element, int maxLength, ValriTor valriTor)
		{
			string elementDisplay = element as string;
			int condensedRemaining = maxLength - display.Length;			
			bool condensed = false;
			if (elementDisplay != null)
			{
				// The two extra characters are the surrounding quotes.
				if (elementDisplay.Length + 2 > condensedRemaining)
				{
					condensed = true;
					if (condensedRemaining < 5)
					{
						elementDisplay = string.Empty;
					}
					else
					{
						// Five characters are reserved for the opening quote and the closing quote
						// plus "...".
						elementDisplay = "\"" + elementDisplay.Substring(0, condensedRemaining - 5) + "\"...";
					}
				}
				else
				{
					elementDisplay = "\"" + element + "\"";
				}
			}
			else
			{
				elementDisplay = DataToDisplayString(element, condensedRemaining, valriTor, out condensed);
			}
			// A rendered element that would overflow the remaining room is dropped entirely
			// instead of being appended partially.
			if (!string.IsNullOrEmpty(elementDisplay) && (elementDisplay.Length <= condensedRemaining))
			{
				display.Append(elementDisplay);
			}
			return condensed;
		}

		/// <summary>
		/// Helper method to trim all characters from the beginning of a string, using the given maxLength, and also
		/// inserts the standard ellipsis '...' at the start to indicate elision. If the string is condensed,
		/// condensed is set to true in the out param. If none of the string is condensed, then condensed is set to false.
		/// </summary>
		/// <param name="displayString">The string to be (potentially) condensed.</param>
		/// <param name="maxLength">The maximum number of allowed characters in displayString.</param>
		/// <param name="condensed">If the string is condensed, out condensed is true, else it is false.</param>
		/// <returns>The displayString, potentially condensed to length maxLength.</returns>
		public static string CondenseStringIfNeededTrimFromBeginning(string displayString, int maxLength, out bool condensed)
		{
			condensed = false;
			if (displayString != null && displayString.Length > maxLength)
			{
				condensed = true;
				if (maxLength > "...".Length)
				{
					var indexStart = maxLength - "...".Length;
					// Keeps the tail, e.g. "C:\dir\file.txt" with maxLength 10 becomes
					// "...ile.txt".
					displayString = "..." + displayString.Substring(displayString.Length - indexStart, indexStart);
				}
				else
				{
					displayString = string.Empty;
				}
			}
			return displayString;
		}
	}
}
