using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.DAQmx
	{
	/// <summary>
	/// DAQmxException is a custom exception raised for DAQmx error and warning codes.
	/// </summary>
	[Serializable]
	public sealed class DAQmxException : InvalidOperationException
		{
		#region Constructors

		private DAQmxException(int code, string debugMessage, string extendedErrorString)
			: base(debugMessage)
			{
			Code = code;
			ExtendedErrorDescription = extendedErrorString;
			}

		private DAQmxException(string message)
			: base(message)
			{
			}

		private DAQmxException(string message, Exception innerException)
			: base(message, innerException)
			{
			}

		#region Serialization constructor

		private DAQmxException(SerializationInfo info, StreamingContext context)
			: base(info, context)
			{
			}

		#endregion Serialization constructor 
		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the DAQmx error code associated with the error that caused this exception.
		/// </summary>
		public int Code
			{
			get;
			private set;
			}

		/// <summary>
		/// Gets detailed description of detected and extended errors.
		/// </summary>
		public string ExtendedErrorDescription
			{
			get;
			private set;
			}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Throws a new DAQmxException if the error code is set to a non-success value.
		/// </summary>
		/// <param name="code">Any DAQmx function's return value.</param>
		/// <param name="host">The composition host.</param>
		public static void ThrowOnError(int code, ICompositionHost host)
			{
			// Only a zero code returns quietly; positive warning codes throw just like negative
			// errors.
			if (!IsError(code) && !IsWarning(code))
				{
				return;
				}

			Language daqLanguage = GetDaqLanguage(host);
			var message = GetDescription(code, daqLanguage);
			// The same localized text serves as both the exception message and the extended
			// description.
			throw new DAQmxException(code, message, message);
			}

		/// <summary>
		/// Determines whether a DAQmx return code is a fatal error.
		/// </summary>
		/// <param name="code">Any DAQmx function's return value.</param>
		/// <returns>Returns true for a return value that indicates a fatal error.</returns>
		private static bool IsError(int code)
			{
			return code < 0;
			}

		/// <summary>
		/// Determines whether a DAQmx return code is a warning.
		/// </summary>
		/// <param name="code">Any DAQmx function's return value.</param>
		/// <returns>Returns true for a return value that indicates a warning.</returns>
		private static bool IsWarning(int code)
			{
			return code > 0;
			}

		/// <summary>
		/// Gets the string description of a DAQmx API error code.
		/// </summary>
		private static string GetDescription(int code, Language daqLanguage)
			{
			// Codes listed in the override table use the application's own localized text instead
			// of the driver's string.
			if (!_codeToMessageOverrides.TryGetValue(code, out var text))
				{
				DaqSystem.InternalGetLocalizedErrorString(daqLanguage, code, out text, _nullLogger);
				}
			return text;
			}

		private static Language GetDaqLanguage(ICompositionHost host)
			{
			var currentLanguage = LocalizationSettings.GetApplicationLanguagePreference();
			// The composition host is consulted only when no application language preference is
			// set, and is skipped when host is null.
			if ((host != null) && String.IsNullOrEmpty(currentLanguage))
				{
				currentLanguage = host.GetSharedExportedValue<IApplicationFeatureSet>().FindClosestMatchingUICultureNameOrDefault(currentLanguage);
				}

			// The table is keyed by the culture's three-letter Windows language name.
			var twoLetterLanguage = new CultureInfo(currentLanguage).ThreeLetterWindowsLanguageName;
			if (!_windowsLanguageToDAQLanguage.ContainsKey(twoLetterLanguage))
				{
				// Unknown languages fall back to a key taken from the table, so the lookup below
				// cannot miss.
				twoLetterLanguage = _windowsLanguageToDAQLanguage.Keys.FirstOrDefault();
				}
			return _windowsLanguageToDAQLanguage[twoLetterLanguage];
			}

		[NonSerialized]
		private static readonly NullLogger _nullLogger = new NullLogger();

		private static readonly IDictionary<string, Language> _windowsLanguageToDAQLanguage = new Dictionary<string, Language>
			{
				{"ENU", Language.Eng},
				{"CHS", Language.Chs},
				{"DEU", Language.Deu},
				{"FRA", Language.Fra},
				{"JPN", Language.Jpn},
				{"KOR", Language.Kor}
			};

		private static readonly IDictionary<int, string> _codeToMessageOverrides = new Dictionary<int, string>()
			{
				{ -201399, LocalizedStrings.ModuleMismatchErrorMessage }
			};

		private static class Utf8
			{
			private static readonly byte _nullChar = 0;
			internal static readonly byte[] Empty = new[] { _nullChar };

			/// <summary>
			/// Always returns a null-terminated buffer; a terminator is appended only when the last
			/// byte is not already zero, e.g. "ab" gives 3 bytes.
			/// </summary>
			internal static byte[] ConvertString(string s)
				{
				var u = Encoding.UTF8.GetBytes(s);
				if ((u.Length == 0) || u[u.Length - 1] != _nullChar)
					{
					Array.Resize(ref u, u.Length + 1);
					u[u.Length - 1] = _nullChar;
					}
				return u;
				}

			private static string ConvertString(byte[] u)
				{
				// Decoding stops at the first zero byte, or uses the whole array when none is
				// found.
				var len = Array.IndexOf(u, _nullChar);
				if (len < 0)
					{
					len = u.Length;
					}
				return Encoding.UTF8.GetString(u, 0, len);
				}

			internal class Builder
				{
				private byte[] _data;

				public byte[] Bytes
					{
					get
						{
						return _data;
						}
					}

				/// <summary>
				/// Capacity excludes the terminator byte; setting it reallocates and discards the
				/// existing contents.
				/// </summary>
				public int Capacity
					{
					get
						{
						return _data.Length - 1;
						}
					set
						{
						if (value < 0)
							throw new ArgumentOutOfRangeException("value");
						_data = new byte[value + 1];
						}
					}

				public Builder(int capacity)
					{
					if (capacity < 0)
						throw new ArgumentOutOfRangeException("capacity");
					// One extra byte is reserved for the null terminator, so capacity 0 yields a
					// 1-byte buffer.
					_data = new byte[capacity + 1];
					}

				public override string ToString()
					{
					return ConvertString(_data);
					}
				}
			}
		#endregion // Methods
		}
	}
