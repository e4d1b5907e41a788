using System;
using System.Web.Script.Serialization;

namespace NationalInstruments.SystemsManagement.Sms
{
	internal static class Utilities
	{
		/// <summary>
		/// Negative codes count as fatal; zero and positive codes, such as warnings, do not.
		/// </summary>
		internal static bool IsFatal(int errorCode)
		{
			return errorCode < 0;
		}

		internal static void CheckResponseNonNullAndThrow(object obj)
		{
			if (obj == null)
			{
				throw new SystemsManagementException(ErrorCode.SystemsManagementException);
			}
		}

		#region JSON Utilities

		/// <summary>
		/// Null or empty input returns null instead of throwing, so callers must null-check the
		/// result.
		/// </summary>
		public static T Deserialize<T>(string jsonString) where T : class
		{
			if (string.IsNullOrEmpty(jsonString))
			{
				return null;
			}

			try
			{
				// Use the JsonSerializer since the DataContractJsonSerializer doesn't
				// support values with slashes, i.e. "/network/dhcp_enabled" in SystemAPI
				// properties.
				var serializer = new JavaScriptSerializer();

				// Jsons can be very large, by default only jsons with 2 MB are serializable
#pragma warning disable CS0618 // Type or member is obsolete
                if (jsonString.Length > serializer.MaxJsonLength)
#pragma warning restore CS0618 // Type or member is obsolete
                {
					// The limit grows to the input length, so large payloads deserialize instead
					// of failing on the default cap.
					serializer.MaxJsonLength = jsonString.Length;
				}
					
				// Deserialization failures are rethrown with the generic error code, which
				// GetSpecificType converts to FormatException.
				return serializer.Deserialize<T>(jsonString);
			}
			// Implementation based on the JavaScriptObjectDeserializer:
			// ArgumentException, thrown on other improper uses of this function.
			catch (ArgumentException)
			{
				throw new SystemsManagementException(ErrorCode.SystemsManagementException,
					string.Format("Could not deserialize\n{0}", jsonString));
			}

			// Implementation based on the JavaScriptObjectDeserializer:
			// InvalidOperationException, thrown on nesting structure that went too deep in the JSON object.
			catch (InvalidOperationException)
			{
				throw new SystemsManagementException(ErrorCode.SystemsManagementException,
					string.Format("Could not deserialize\n{0}", jsonString));
			}

			// Implementation based on the JavaScriptObjectDeserializer:
			// MissingMethodException, thrown if the constructor that takes a Boolean parameter is not present
			catch (MissingMethodException)
			{
				throw new SystemsManagementException(ErrorCode.SystemsManagementException,
					string.Format("Could not deserialize\n{0}", jsonString));
			}
			catch (InvalidCastException)
			{
				// Mono's serializer reports a value of the wrong type this way.
				throw new SystemsManagementException(ErrorCode.SystemsManagementException,
					string.Format("Could not deserialize\n{0}", jsonString));
			}
		}

		internal static string Serialize(object jsonObject)
		{
			try
			{
                // Use the JsonSerializer since the DataContractJsonSerializer doesn't
                // support values with slashes, i.e. "/network/dhcp_enabled" in SystemAPI
                // properties.
                var serializer = new JavaScriptSerializer();

#pragma warning disable CS0618 // Type or member is obsolete
                // Raised to the maximum so that large resource collections do not exceed the
                // serializer's default limit.
                serializer.MaxJsonLength = Int32.MaxValue;
#pragma warning restore CS0618 // Type or member is obsolete

                return serializer.Serialize(jsonObject);
			}
			// Implementation based on the JavaScriptObjectSerializer:
			// ArgumentException, looping data structures are unsupported
			catch (ArgumentException)
			{
				throw new SystemsManagementException(ErrorCode.SystemsManagementException);
			}
			// Implementation based on the JavaScriptObjectSerializer:
			// InvalidOperationException, this is thrown if "MaxJsonLength" is set to less or equal
			// to 0 or recursion level is exceeded.
			catch (InvalidOperationException)
			{
				throw new SystemsManagementException(ErrorCode.SystemsManagementException);
			}
		}
		#endregion JSON Utilities

		/// <summary>
		/// Only SystemsManagementException with the generic error code becomes FormatException;
		/// other codes and other exception types pass through unchanged.
		/// </summary>
		internal static T2 GetSpecificType<T1, T2>(T1 genericObject, Func<T1, T2> convertFunc)
		{
			try
			{
				return convertFunc(genericObject);
			}
			catch (SystemsManagementException e)
			{
				if (e.ErrorCode == ErrorCode.SystemsManagementException)
				{
					throw new FormatException($"{e.Message}", e);
				}
				// A bare throw preserves the original stack trace.
				throw;
			}
		}

    }
}
