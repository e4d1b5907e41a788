/*
 * Turns System.Json values into runtime data values for an expected ValriTor and throws
 * ArgumentException when the JSON shape or content does not fit. ParseValue dispatches on the type
 * to scalar, array, cluster, typedef and analog waveform parsers. The array and cluster parsers
 * call back into ParseValue for every element or field, so nested types are handled by recursion.
 * ParseArray sizes its target with ParseArraySizes and then fills it with ParseSubarray.
 * ParseHistoryBuffer reads width, capacity and count, parses the data as a 1D or 2D array, and
 * hands it to the BuildHistoryBuffer overload that matches the array's rank at runtime.
 */
using NationalInstruments.SourceModel;
using System.Json;
using System;
using System.Dynamic;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// A class with methods for parsing data types sent as JSON from HTML UIs.
	/// </summary>
	public static class JsonModelDataTypeParser
	{
		/// <summary>
		/// Given a ValriTor and a value that is in an serialized and plain C# (not strongly typed class) format parses it
		/// into the requested ValriTor.
		/// </summary>
		/// <param name="value">Value that needs to be parsed</param>
		/// <param name="expectedType">ValriTor to which you wish to parse it into</param>
		public static dynamic ParseValue(JsonValue value, ValriTor expectedType)
		{
			// The tests run in this order and the first match decides the parser, so reordering
			// them changes the result for any type that passes more than one test; a type that
			// passes none reaches the ArgumentException at the end.
			if (expectedType.IsArray())
			{
				return ParseArray(value, expectedType);
			}
			if (expectedType.IsBoolean())
			{
				return ParseBoolean(value);
			}
			if (expectedType.IsNumeric())
			{
				return ParseDataTypeNumeric(value, expectedType);
			}
			if (expectedType.IsPath())
			{
				return ParsePath(value);
			}
			if (expectedType.IsString())
			{
				return ParseString(value);
			}
			if (expectedType.IsTimestamp())
			{
				return ParsePrecisionDateTime(value);
			}
			if (expectedType.IsCluster())
			{
				return ParseCluster(value, expectedType);
			}
			if(expectedType.IsTypedef())
			{
				return ParseTypeDef(value, expectedType);
			}
			if (expectedType.IsAnalogWaveform())
			{
				return ParseAnalogWaveform(value, expectedType);
			}
			throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Can't parse data {0} as type {1}", value, expectedType), "value");
		}

		/// <summary>
		/// Given a JsonValue and a HistoryBuffer type, parses the JsonValue into
		/// a IHistoryBuffer and returns it.
		/// </summary>
		public static IHistoryBuffer ParseHistoryBuffer(JsonValue historyBuffer, ValriTor expectedType)
		{
			// Only a JSON object is accepted and it must carry all four keys; any extra keys are
			// ignored.
			if (historyBuffer.JsonType != JsonType.Object) { throw new ArgumentException("HistoryBuffer must be a JsonObject", "historyBuffer"); }
			var historyBufferJsonObject = (JsonObject)historyBuffer;

			if (!historyBufferJsonObject.ContainsKey("width") || !historyBufferJsonObject.ContainsKey("capacity") || !historyBufferJsonObject.ContainsKey("count") || !historyBufferJsonObject.ContainsKey("data"))
			{
				throw new ArgumentException("A historyBuffer must have a width, capacity, count and data", "historyBuffer");
			}

			var width = ParseInt(historyBufferJsonObject["width"]);
			var capacity = ParseInt(historyBufferJsonObject["capacity"]);
			var totalCount = ParseInt(historyBufferJsonObject["count"]);
			// With capacity 100 and count 250, elementCount is 100; with count 30 it is 30. Only
			// the cluster path uses elementCount, the other paths take whatever length the JSON
			// data has, and totalCount is still passed on unchanged.
			var elementCount = Math.Min(totalCount, capacity);
			var data = historyBufferJsonObject["data"];

			dynamic parsedHbData;
			if (expectedType.IsOrContainsCluster())
			{
				// For an array of clusters the element type is used, so the cluster parsers always
				// receive a plain cluster type.
				var clusterType = expectedType.IsCluster() ? expectedType : expectedType.GetElementType();
				parsedHbData = ParseClusteredHistoryBuffer(data, width, elementCount, clusterType);
			}
			else if (width == 1)
			{
				// If width is 1 we can parse it as the array type that is passed in
				var arrayType = expectedType.IsArray() ? expectedType.GetElementType().MakeArray() : expectedType.MakeArray();
				parsedHbData = ParseArray(data, arrayType);
			}
			else if (expectedType.GetElementType().IsAnalogWaveform())
			{
				// Waveform data keeps its JSON layout: the type is rewritten to a 2D waveform
				// array and, unlike the numeric branch below, the result is not transposed.
				expectedType = expectedType.GetElementType().MakeArray(2);
				parsedHbData = ParseArray(data, expectedType);
			}
			else // make a 2D array out of it.
			{
				// This throws if there is a mismatch
				var dynamicArray = ParseArray(data, expectedType);
				// Transpose it to a 2D array
				var transpose = TransposeMatrix(dynamicArray);
				// Dynamic binding picks TransposeMatrix<T> for the runtime element type, so the
				// parsed array must be two-dimensional; the JSON's outer index ends up as the
				// second dimension.
				parsedHbData = transpose;
			}
			// parsedHbData is dynamic, so the overload is chosen at runtime from the array's rank:
			// a 1D array goes to the width-1 builder and a 2D array to the width>1 builder, and
			// each throws if width does not match.
			var resHistoryBuffer = BuildHistoryBuffer(width, capacity, totalCount, parsedHbData);

			return resHistoryBuffer;
		}

		private static dynamic ParseClusteredHistoryBuffer(JsonValue value, int width, int elementCount, ValriTor expectedType)
		{
			if (value.JsonType != JsonType.Array)
			{
				throw new ArgumentException("Expected array value", "value");
			}

			// A width of zero or less reaches the final else and throws.
			if (width == 1)
			{
				return ParseJsonAs1DClusterArray(value, elementCount, expectedType);
			}
			else if (width > 1)
			{
				return ParseJsonAs2DClusterArray(value, width, elementCount, expectedType);
			}
			else
			{
				throw new ArgumentException("Expected width to be a positive number", "width");
			}
		}

		private static NationalInstruments.DataValues.ICluster[] ParseJsonAs1DClusterArray(JsonValue value, int elementCount, ValriTor expectedType)
		{
			var jsonArray = (JsonArray)value;
			var cluster = new NationalInstruments.DataValues.ICluster[elementCount];
			// Only the first field's name is used, and each element becomes a one-key object, so
			// ParseCluster's key-count check passes only when the cluster type has exactly one
			// field.
			var fieldName = expectedType.GetFields().First().GetName();
			// The JSON array must hold at least elementCount items, since indices up to
			// elementCount - 1 are read.
			for (var i = 0; i < elementCount; i++)
			{
				var elem = jsonArray[i];
				// We have to construct a JsonObject since the describe code uses the name

				var jsonObject = new JsonObject(new KeyValuePair<string, JsonValue>(fieldName, elem)); 
				cluster[i] = ParseCluster(jsonObject, expectedType);
			}
			return cluster;
		}

		private static NationalInstruments.DataValues.ICluster[,] ParseJsonAs2DClusterArray(JsonValue value, int width, int elementCount, ValriTor expectedType)
		{
			var jsonArray = (JsonArray)value;
			var fieldTypes = expectedType.GetFields();
			var cluster = new NationalInstruments.DataValues.ICluster[elementCount, width];
			// Column i gets its own one-field cluster type built from field i, so expectedType
			// needs at least width fields; JSON entry [i][j] is stored at cluster[j, i], giving
			// one row per element and one column per field.
			for (var i = 0; i < width; i++)
			{
				var dynamicClusterBuilder = PFTypes.Factory.DefineCluster();
				dynamicClusterBuilder.DefineField(fieldTypes.ElementAt(i).GetDataType(), fieldTypes.ElementAt(i).GetName());
				var fieldName = (expectedType.GetFields().ElementAt(i)).GetName();
				for (var j = 0; j < elementCount; j++)
				{
					var elem = width > 1 ? jsonArray[i][j] : jsonArray[j];
					// We have to construct a JsonObject since the describe code uses the name
					var jsonObject = new JsonObject(new KeyValuePair<string, JsonValue>(fieldName, elem));
					// A new cluster type is created from the builder for every element of the
					// column.
					cluster[j, i] = ParseCluster(jsonObject, dynamicClusterBuilder.CreateType());
				}
			}
			return cluster;
		}

		private static dynamic TransposeMatrix<T>(T[,] srcArr)
		{
			int srcRows = srcArr.GetLength(0);
			int srcCols = srcArr.GetLength(1);

			// Rows and columns swap: a 2x3 source yields a 3x2 result.
			T[,] dstArr = new T[srcCols, srcRows];

			for (int row = 0; row < srcCols; row++)
			{
				for (int col = 0; col < srcRows; col++)
				{
					// For example, source [0, 2] is copied to destination [2, 0].
					dstArr[row, col] = srcArr[col, row];
				}
			}

			return dstArr;
		}
		private static IHistoryBuffer BuildHistoryBuffer<T>(int width, int capacity, int totalCount, T[] parsedHbData)
		{
			if (width == 1)
			{
				// Reached only for a 1D array; a 1D array with a width other than 1 throws below.
				return new NationalInstruments.DataValues.HistoryBuffer<T>(capacity, totalCount, parsedHbData);
			}
			else
			{
				throw new ArgumentException("Expected width to be 1", "width");
			}
		}

		private static IHistoryBuffer BuildHistoryBuffer<T>(int width, int capacity, int totalCount, T[,] parsedHbData)
		{
			if(width > 1)
			{
				// Reached only for a 2D array; a 2D array with width 1 or less throws below.
				return new NationalInstruments.DataValues.HistoryBuffer2D<T>(capacity, totalCount, parsedHbData);
			}
			else
			{
				throw new ArgumentException("Expected width to be greater than 1", "width");
			}
		}

		internal static SMOrientation ParseSMOrientation(JsonValue orientation)
		{
			if (orientation.JsonType != JsonType.String)
			{
				throw new ArgumentException("Orientation must be a string", "orientation");
			}
			// Matching is exact and case-sensitive, so "Horizontal" is rejected.
			switch ((string)orientation)
			{
				case "horizontal":
					return SMOrientation.Horizontal;
				case "vertical":
					return SMOrientation.Vertical;
				default:
					throw new ArgumentException("Orientation must be either 'horizontal' or 'vertical'", "orientation");
			}
		}

		internal static SMStretch ParseSMStretch(JsonValue stretch)
		{
			if (stretch.JsonType != JsonType.String)
			{
				throw new ArgumentException("Stretch must be a string", "stretch");
			}
			// Only these four lowercase spellings are accepted; "UniformToFill" throws.
			switch ((string)stretch)
			{
				case "none":
					return SMStretch.None;
				case "fill":
					return SMStretch.Fill;
				case "uniform":
					return SMStretch.Uniform;
				case "uniformtofill":
					return SMStretch.UniformToFill;
				default:
					throw new ArgumentException("Stretch must be one of 'none', 'fill', 'uniform', or 'uniformtofill'", "stretch");
			}
		}

		internal static double ParseDouble(JsonValue value)
		{
			if (value.JsonType == JsonType.Number)
			{
				// A JSON number is returned through JsonValue's implicit conversion to double.
				return value;
			}
			else if (value.JsonType == JsonType.String)
			{
				// Strings are accepted only for the special values, so a numeric string such as
				// "1.5" throws.
				return ConvertNaNInfinityStringToDouble(value);
			}
			
			throw new ArgumentException("Expected double value", "value");
		}

		private static double ConvertNaNInfinityStringToDouble(string value)
		{
			switch (value)
			{
				case "NaN":
					return double.NaN;

				case "Infinity":
					return double.PositiveInfinity;

				case "-Infinity":
					return double.NegativeInfinity;

				default:
					throw new ArgumentException("Expected a string equaling NaN, Infinity, or - Infinity", "value");
			}
		}

		internal static int ParseInt(JsonValue value)
		{
			if (value.JsonType == JsonType.Number)
			{
				// This cast is the way this Json library handles it and there is not 
				// a more direct way to cast a value to an int
				double doubleValue = value;
				// The value must be a whole number: 3.0 gives 3, while 3.5 casts to 3, fails the
				// comparison and throws.
				int intValue = (int)doubleValue;
				if (intValue != doubleValue)
				{
					throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Loss of precision converting from double value {0}", value), "value");
				}
				return intValue;
			}
			
			throw new ArgumentException("Expected int value", "value");
		}

		internal static string ParseString(JsonValue value)
		{
			if (value.JsonType == JsonType.String)
			{
				return value;
			}

			throw new ArgumentException("Expected string value", "value");
		}

		internal static NIPath ParsePath(JsonValue value)
		{
			return value.ParseJsonToNIPath();
		}

		internal static bool ParseBoolean(JsonValue value)
		{
			if (value.JsonType == JsonType.Boolean)
			{
				return value;
			}

			throw new ArgumentException("Expected boolean value", "value");
		}

		internal static PrecisionDateTime ParsePrecisionDateTime(JsonValue value)
		{
			if (value.JsonType == JsonType.String)
			{
				// A valid input looks like "3600:0", which gives seconds 3600 and fractional part
				// 0; an input with no colon or with more than one colon yields a length other than
				// 2 and falls to the throw.
				var times = ((string)value).Split(new char[] { ':' });
				if (times.Length == 2)
				{
					var seconds = times[0];
					var fractionalSeconds = times[1];
					// NumberStyles.Integer allows surrounding whitespace and a leading sign, so
					// "-5:0" parses, but a negative fractional part fails ulong.TryParse.
					var numberStyle = NumberStyles.Integer;
					long secondsValue;
					ulong fractionalSecondsValue;
					if (long.TryParse(seconds, numberStyle, CultureInfo.InvariantCulture, out secondsValue)
							&& ulong.TryParse(fractionalSeconds, numberStyle, CultureInfo.InvariantCulture, out fractionalSecondsValue))
					{
						return PrecisionDateTime.FromLabViewTime(secondsValue, fractionalSecondsValue, DateTimeKind.Utc);
					}
				}
			}
			// Every failed check (not a string, wrong piece count, unparsable number) ends at this
			// single exception.
			throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Expected date time stored in string value with two numbers separated by ':' , was {0}", value), "value");
		}

		internal static dynamic ParseDataTypeNumeric(JsonValue value, ValriTor type)
		{
			Verifier.VerifyArgumentIsNotNull(value, "value");
			if (value.JsonType == JsonType.Number)
			{
				// Every JSON number reaches ConvertData as a double, whatever the target numeric
				// type.
				return DataServices.ConvertData((double)value, type);
			}
			if (value.JsonType == JsonType.String)
			{
				var valueAsString = (string)value;
				try
				{
					// Long and UInt64 values are sent as strings from the UI, since JSON cannot transmit
					// a 64-bit number precisely.
					if (type.IsInt64() || type.IsUInt64())
					{
						// For example "9223372036854775807" parses for Int64, while "-1" for
						// UInt64 raises OverflowException, which is caught below and turned into
						// the final ArgumentException.
						return DataServices.ConvertData(type.IsInt64() ? (object)long.Parse(valueAsString, CultureInfo.InvariantCulture) : ulong.Parse(valueAsString, CultureInfo.InvariantCulture), type);
					}
					if (type.IsComplex())
					{
						return DataServices.ConvertData(type.IsComplexSingle() ? (object)ComplexSingle.Parse(valueAsString, CultureInfo.InvariantCulture) : ComplexDouble.Parse(valueAsString, CultureInfo.InvariantCulture), type);
					}

					// NaN, Infinity and - Infinity values are sent as string from the UI
					// since they are not possible to represent with JSON
					if(type.IsDouble() || type.IsSingle())
					{
						// An unrecognized string makes ConvertNaNInfinityStringToDouble throw
						// ArgumentException, which the catches below do not handle, so the caller
						// sees that message instead of the one at the end.
						return DataServices.ConvertData(ConvertNaNInfinityStringToDouble(valueAsString), type);
					}

				}
				// parsing failed, fall through to error
				catch (FormatException) { }
				catch (OverflowException) { }
			}

			// Strings for any other numeric type, such as "5" for Int32, also end here, as do JSON
			// types other than number and string.
			throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Numeric values must be a string (for 64-bit) or a number and must fit in the requested type <{0}, {1}>.", value, type), "value");
		}

		internal static dynamic ParseSelectorValue(JsonValue value)
		{
			if (value.JsonType == JsonType.Number)
			{
				// A single selection must be a whole number, as ParseInt enforces.
				return ParseInt(value);
			}
			if (value.JsonType == JsonType.Array)
			{
				// Several selections are parsed as a 1D Int32 array whose elements pass through
				// ParseValue.
				return ParseArray(value, PFTypes.Int32Array1D);
			}
			
			throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Selector value can only be int or int[], not {0}.", value.JsonType), "value");
		}

		internal static SwitchShape ParseSwitchShape(JsonValue shape)
		{
			if (shape.JsonType != JsonType.String)
			{
				throw new ArgumentException("Switch shape must be a string", "shape");
			}
			// Matching is exact and case-sensitive.
			switch ((string)shape)
			{
				case "slider":
					// The JSON name "slider" maps to SwitchShape.Slider.
					return SwitchShape.Slider;
				case "round":
					return SwitchShape.Round;
				case "power":
					return SwitchShape.Power;
				default:
					throw new ArgumentException("Switch shape must be one of 'slider', 'round', or 'power'", "shape");
			}
		}

		internal static DynamicCluster ParseCluster(JsonValue value, ValriTor type)
		{
			if (value.JsonType != JsonType.Object)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Value must be an object but is {0}", value.JsonType), "value");
			}
			if(!type.IsCluster())
			{
				throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Type must be cluster but is {0}", type), "type");
			}

			var names = new List<string>();
			var values = new List<object>();

			var fieldTypes = type.GetFields().ToArray();
			var objectValue = (JsonObject)value;

			// Because JSON keys are unique, matching counts plus finding every field name below
			// means the object has no unknown keys, as long as the field names are distinct.
			if(fieldTypes.Length != objectValue.Keys.Count)
			{
				throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Cluster value has {0} fields but type has {1}", objectValue.Keys.Count, fieldTypes.Length), "value");
			}

			for (var i = 0; i < fieldTypes.Length; i++)
			{
				if (objectValue.ContainsKey(fieldTypes[i].GetName()))
				{
					names.Add(fieldTypes[i].GetName());
					// Values are stored in the type's field order, not the JSON key order, and
					// nested fields are parsed recursively through ParseValue.
					values.Add(ParseValue(objectValue[fieldTypes[i].GetName()], fieldTypes[i].GetDataType()));
				}
				else
				{
					throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Cannot find field name {0} in Cluster", fieldTypes[i].GetName()), "value");
				}
			}
			return new DynamicCluster(names, values);
		}

		internal static dynamic ParseTypeDef(JsonValue value, ValriTor type)
		{
			// Only supports refnums right now
			if (type.HasRefnumAttribute())
			{
				// If it's a refnum
				var refnumType = type.GetRefnumOrTag();
				// Only the Tag kind is handled, and its value must be a JSON string; any other
				// refnum kind throws, and non-refnum typedefs throw NotImplementedException.
				if(refnumType == RefnumOrTag.Tag)
				{
					return new TagRefnum(ParseString(value));
				}
				throw new ArgumentException("Unexpected RefnumOrTag value while getting default value for refnum type.");
			}
			throw new NotImplementedException("Type is not supported yet!");
		}
		
		private static void ParseSubarray(JsonValue value, Array arrayReturn, long[] indices, int dimension, ValriTor elementType)
		{
			var jsonArray = (JsonArray) value;

			for (var index = 0; index < jsonArray.Count; index++)
			{
				// indices is shared by every recursion level; each level writes its own slot
				// before it descends or stores a value.
				indices[dimension] = index;
				var elem = jsonArray[index];
				if (elem is JsonArray)
				{
					ParseSubarray(elem, arrayReturn, indices, dimension + 1, elementType);
				}
				else
				{
					var parsedValue = ParseValue(elem, elementType);
					// SetValue needs the parsed value to be assignable to the array's runtime
					// element type.
					arrayReturn.SetValue(parsedValue, indices);
				}
			}
		}

		private static void ParseArraySizes(JsonValue value, long[] rankSizes, int dimension)
		{
			if (value is JsonArray)
			{
				var maxDimensionSize = 0L;
				var jsonArray = (JsonArray) value;
				// Each dimension keeps the largest length seen. For [[1,2],[3]], dimension 0
				// becomes 2; the rows set dimension 1 to 2 and then max(2,1) = 2, so the sizes are
				// [2,2].
				rankSizes[dimension] = Math.Max(rankSizes[dimension], jsonArray.Count);
				// Whether to go deeper is decided from the first element only; an empty array adds
				// no deeper sizes, so [] gives size 0.
				if (jsonArray.Count > 0 && jsonArray[0] is JsonArray)
				{
					for (var i = 0; i < jsonArray.Count; i++)
					{
						ParseArraySizes(jsonArray[i], rankSizes, dimension + 1);
						if (rankSizes[dimension + 1] > maxDimensionSize)
						{
							maxDimensionSize = rankSizes[dimension + 1];
						}
					}
					// The running maximum over all sub-arrays becomes the size of the next
					// dimension.
					rankSizes[dimension + 1] = maxDimensionSize;
				}
			}
		}

		/// <summary>
		/// Takes a JSON array and converts it into an Array object of the correct element type, dimensions and size in each dimension.
		/// </summary>
		/// <param name="value">JSON array</param>
		/// <param name="expectedType">Array ValriTor</param>
		/// <returns>An array if the JSON element is an array, null if value is null</returns>
		public static dynamic ParseArray(JsonValue value, ValriTor expectedType)
		{
			// A null value gives null here, whereas ParseAnalogWaveform throws on null.
			if (value == null)
			{
				return null;
			}
			if (value.JsonType == JsonType.Array)
			{
				var dimension = 0;
				var convertedArray = (JsonArray) value;
				var rank = expectedType.GetRank();
				// The rank comes from the type, not from the JSON, so the JSON must not nest
				// deeper than that rank.
				var rankSizes = new long[rank];
				var indices = new long[rank];
				ParseArraySizes(value, rankSizes, dimension);
				var elementType = expectedType.GetElementType();
				// Ragged input is padded: for an Int32 2D type, [[1,2],[3]] creates a 2x2 array in
				// which [1,1] keeps the default 0.
				var newArrayReturn = Array.CreateInstance(PFTypes.ValriTorToRuntimeType(elementType), rankSizes);
				// because this is a multidimentional array, we only provide the initial index.
				dimension = 0;
				ParseSubarray(value, newArrayReturn, indices, dimension, elementType);
				return newArrayReturn;
			}
			else
			{
				throw new ArgumentException("Expected array value", "value");
			}
		}

		internal static AnalogWaveform<T> ParseWaveformHelper<T>(JsonValue value, ValriTor expectedType)
		{
			if (!expectedType.IsAnalogWaveform())
			{
				throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "expectedType must be analog waveform but is {0}", expectedType), "expectedType");
			}
			// The JSON must be an object with t0, dt and Y keys; other keys are not read.
			if (value.JsonType != JsonType.Object || !value.ContainsKey("t0") || !value.ContainsKey("dt") || !value.ContainsKey("Y"))
			{
				throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "value must be a valid JSON serialized analogWaveform but is {0}", value), "value");
			}

			// Y is parsed as a 1D array of the waveform's sample type, and the cast needs that
			// runtime element type to be T.
			var data = (T[])ParseArray(value["Y"], expectedType.GetAnalogWaveformSampleType().MakeArray());
			var t0 = ParsePrecisionDateTime(value["t0"]);
			// dt goes through ParseDouble, so it may be a number or one of the NaN or Infinity
			// strings, while t0 uses the "seconds:fraction" string form.
			var dt = new PrecisionTimeSpan(ParseDouble(value["dt"]));
			var precisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(dt, t0);

			var waveform = WaveformHelpers.CreateAnalogWaveform<T>(data);
			// The timing is applied after the waveform is built from the samples, giving samples
			// evenly spaced by dt from t0.
			waveform.PrecisionTiming = precisionTiming;
			return waveform;
		}

		/// <summary>
		/// Takes a JSON analog waveform and converts it into an analog waveform of the expected type.
		/// </summary>
		/// <param name="value">JSON value of an analog waveform.
		/// This method will not parse the value of an attribute modifier that is set on the expectedType.
		/// The input value must be an analog waveform created with the t0, dt, and Y fields.</param>
		/// <param name="expectedType">Expected ValriTor. It can be any of the analog waveform types.</param>
		/// <returns>A parsed analog waveform</returns>
		public static dynamic ParseAnalogWaveform(JsonValue value, ValriTor expectedType)
		{
			if(value == null)
			{
				throw new ArgumentNullException("value", "AnalogWaveform JSON value cannot be null");
			}
			if (value.JsonType == JsonType.Object)
			{
				dynamic convertedValue = null;
				// This chain maps each analog waveform type to its sample type T; a waveform type
				// that none of the branches cover throws below.
				if (expectedType.IsDoubleAnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<double>(value, expectedType);
				}
				else if (expectedType.IsSingleAnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<float>(value, expectedType);
				}
				else if (expectedType.IsInt8AnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<SByte>(value, expectedType);
				}
				else if (expectedType.IsUInt8AnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<byte>(value, expectedType);
				}
				else if (expectedType.IsUInt16AnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<UInt16>(value, expectedType);
				}
				else if (expectedType.IsInt16AnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<Int16>(value, expectedType);
				}
				else if (expectedType.IsUInt32AnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<UInt32>(value, expectedType);
				}
				else if (expectedType.IsInt32AnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<Int32>(value, expectedType);
				}
				else if (expectedType.IsComplexSingleAnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<ComplexSingle>(value, expectedType);
				}
				else if (expectedType.IsComplexDoubleAnalogWaveform())
				{
					convertedValue = ParseWaveformHelper<ComplexDouble>(value, expectedType);
				}
				else
				{
					throw new System.ArgumentException("Can't parse this type of analog waveform", "expectedType");
				}
				return convertedValue;
			}

			throw new ArgumentException("Expected analogWaveform value", "value");
		}
	}
}
