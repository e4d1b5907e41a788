using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace NationalInstruments.MeasurementStudio
{
    /// <summary>
    /// Parameter checks for consistency within methods.
    /// </summary>
    public static class ParameterCheck
    {
        /// <summary>
        /// The invariant culture is used so that these messages format the same way on every
        /// machine, whatever the user's locale.
        /// </summary>
        static readonly CultureInfo usCulture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Performs no validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        public static void NoValidation(object value, string parameterName)
        {
            // Purely for readability
        }

        /// <summary>
        /// Performs <see langword="null" /> validation on the specified parameter.
        /// </summary>
        /// <typeparam name="TValue">The type of value to validate on.</typeparam>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        public static void ValidateNotNull<TValue>(TValue value, string parameterName)
            where TValue : class
        {
            // Compares the reference only. A class constraint keeps value types out, so a struct
            // can never reach this check boxed.
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Performs <see langword="null" /> validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        public static void ValidateNotNull(string value, string parameterName)
        {
            // This separate string overload lets ValidateNotEmpty call a null check without going
            // through the generic path.
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Performs <see langword="null" /> validation on the specified parameter.
        /// </summary>
        /// <typeparam name="T">The type of element in the array to validate.</typeparam>
        /// <param name="list">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        public static void ValidateNotNull<T>(List<T> list, string parameterName)
        {
            if (list == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Performs <see langword="null" /> validation on the specified parameter.
        /// </summary>
        /// <typeparam name="T1">The type of key in the dictionary to validate.</typeparam>
        /// <typeparam name="T2">The type value in the dictionary to validate.</typeparam>
        /// <param name="dictionary">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        public static void ValidateNotNull<T1, T2>(Dictionary<T1, T2> dictionary, string parameterName)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Performs <see langword="null" /> validation on the specified parameter.
        /// </summary>
        /// <typeparam name="T">The type of element in the array to validate.</typeparam>
        /// <param name="array">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        public static void ValidateNotNull<T>(T[] array, string parameterName)
        {
            if (array == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Performs <see langword="null" /> validation on the specified parameter.
        /// </summary>
        /// <param name="arrayList">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        public static void ValidateNotNull(ArrayList arrayList, string parameterName)
        {
            if (arrayList == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Performs enum validation on the specified parameter.
        /// </summary>
        /// <param name="enumValue">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Parameter is not defined in the enum type.</exception>
        public static void ValidateEnum(object enumValue, string parameterName)
        {
            // enumValue must not be null, or GetType throws NullReferenceException before any
            // argument exception. A combined flags value with no single matching name also counts
            // as undefined and throws.
            if (!Enum.IsDefined(enumValue.GetType(), enumValue))
            {
                // The parameter name doubles as the message, so the exception text names the
                // argument twice and does not say which value was wrong.
                throw new ArgumentOutOfRangeException(parameterName, enumValue, parameterName);
            }
        }

        /// <summary>
        /// Performs boolean validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        public static void ValidateBool(bool value, string parameterName)
        {
            // Purely for readability
        }

        /// <summary>
        /// Performs character validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        public static void ValidateChar(char value, string parameterName)
        {
            // Purely for readability
        }
        
        /// <summary>
        /// Performs <see langword="null" /> and empty string validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter is empty string.</exception>
        public static void ValidateNotEmpty(string value, string parameterName)
        {
            // The null check runs first, so a null string throws ArgumentNullException rather than
            // the empty-string ArgumentException.
            ValidateNotNull(value, parameterName);
            // Whitespace is not treated as empty, so "   " passes this check.
            if (value == String.Empty)
            {
                throw new ArgumentException(string.Format(usCulture, Resources.EmtpyMessageFormat, parameterName));
            }
        }

        /// <summary>
        /// Performs <see langword="null" /> and empty string validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="message">The error message thrown.</param>
        /// <exception cref="System.ArgumentException">Parameter is empty string.</exception>
        public static void ValidateNotEmptyWithCustomErrorMessage(string value, string message)
        {
            // Null and empty both throw ArgumentException here, unlike ValidateNotEmpty, which
            // throws ArgumentNullException for null.
            if (value == String.Empty || value == null)
            {
                // The message is passed as a format string with no arguments. Braces inside it
                // must be doubled, or String.Format throws FormatException.
                throw new ArgumentException(String.Format(usCulture, message));
            }
        }

        /// <summary>
        /// Performs no empty validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        public static void NoValidation(Guid value, string parameterName)
        {
            // Purely for readability
        }

        /// <summary>
        /// Performs <see cref="System.Guid.Empty" /> validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        public static void ValidateNotEmpty(Guid value, string parameterName)
        {
            // Only the all-zero Guid is rejected. Any other value passes without further checks.
            if (value == Guid.Empty)
            {
                throw new ArgumentException(string.Format(usCulture, Resources.GuidEmtpyMessageFormat, parameterName));
            }
        }

        /// <summary>
        /// Performs <see langword="null" /> and empty validation on the specified parameter.
        /// </summary>
        /// <typeparam name="T">The type of element in the list to validate.</typeparam>
        /// <param name="list">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter is empty.</exception>
        public static void ValidateNotEmpty<T>(List<T> list, string parameterName)
        {
            ValidateNotNull(list, parameterName);
            // An empty list is rejected after the null check, so callers get ArgumentNullException
            // for null and ArgumentException for empty.
            if (list.Count == 0)
            {
                // The message carries only the parameter name. It is not formatted like the string
                // and Guid checks.
                throw new ArgumentException(parameterName);
            }
        }

        /// <summary>
        /// Performs <see langword="null" /> and empty validation on the specified parameter.
        /// </summary>
        /// <typeparam name="T1">The type of key in the dictionary to validate.</typeparam>
        /// <typeparam name="T2">The type value in the dictionary to validate.</typeparam>
        /// <param name="dictionary">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter is empty.</exception>
        public static void ValidateNotEmpty<T1, T2>(Dictionary<T1, T2> dictionary, string parameterName)
        {
            ValidateNotNull(dictionary, parameterName);
            // Same pattern as the list overload: null first, then zero entries.
            if (dictionary.Count == 0)
            {
                throw new ArgumentException(parameterName);
            }
        }

        /// <summary>
        /// Performs <see langword="null" /> and empty validation on the specified parameter.
        /// </summary>
        /// <typeparam name="T">The type of element in the array to validate.</typeparam>
        /// <param name="array">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter is empty.</exception>
        public static void ValidateNotEmpty<T>(T[] array, string parameterName)
        {
            ValidateNotNull(array, parameterName);
            // A length of zero is rejected. Elements that are null are not inspected.
            if (array.Length == 0)
            {
                throw new ArgumentException(parameterName);
            }
        }
        
        /// <summary>
        /// Performs <see langword="null" /> and empty validation on the specified parameter.
        /// </summary>
        /// <param name="arrayList">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter is empty.</exception>
        public static void ValidateNotEmpty(ArrayList arrayList, string parameterName)
        {
            ValidateNotNull(arrayList, parameterName);
            // Same pattern for the non-generic ArrayList.
            if (arrayList.Count == 0)
            {
                throw new ArgumentException(parameterName);
            }
        }

        /// <summary>
        /// Performs comparable range validation on the specified parameter.
        /// </summary>
        /// <typeparam name="T">The type of comparable element to validate.</typeparam>
        /// <param name="value">The value to validate.</param>
        /// <param name="min">The minimum value, inclusive.</param>
        /// <param name="max">The maximum value, inclusive.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Parameter is not within range.</exception>
        public static void ValidateRange<T>(T value, T min, T max, string parameterName)
            where T : IComparable<T>
        {
            // Both bounds are inclusive. For min 0 and max Int32.MaxValue, every non-negative int
            // passes and -1 throws.
            if (value.CompareTo(min) < 0 || value.CompareTo(max) > 0)
            {
                throw new ArgumentOutOfRangeException(parameterName, value, parameterName);
            }
        }

        /// <summary>
        /// Performs <see cref="System.Int32" /> = 0 validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Parameter is zero.</exception>
        public static void ValidateNotZero(int value, string parameterName)
        {
            // Negative values pass. Only exactly zero is rejected.
            if (value == 0)
            {
                // This uses the current culture, unlike the usCulture-formatted messages above.
                throw new ArgumentOutOfRangeException(parameterName, value, string.Format(Resources.ParameterEqualsZeroMessageFormat, parameterName));
            }
        }

        /// <summary>
        /// Performs <see cref="System.IntPtr" /> validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        public static void ValidateIntPtr(IntPtr value, string parameterName)
        {
            // Purely for readability
        }

        /// <summary>
        /// Performs <see cref="System.IntPtr" /> = <see cref="System.IntPtr.Zero" /> validation on the specified parameter.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Parameter is <see cref="System.IntPtr.Zero" />.</exception>
        public static void ValidateNotZero(IntPtr value, string parameterName)
        {
            // Rejects only the null pointer. Any other handle value is accepted without checking
            // that it is valid.
            if (value == IntPtr.Zero)
            {
                throw new ArgumentOutOfRangeException(parameterName, value, string.Format(Resources.IntPtrZeroMessageFormat, parameterName));
            }
        }

        /// <summary>
        /// Performs length validation on the specified parameter. 
        /// </summary>
        /// <typeparam name="T">The type of element in the array to validate.</typeparam>
        /// <param name="array">The value to validate.</param>
        /// <param name="length">The length to validate against.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter doesn't have the specifed length.</exception>
        public static void ValidateLength<T>(T[] array, int length, string parameterName)
        {
            ValidateNotNull(array, parameterName);
            // An exact match is required. For length 8, arrays of 7 or 9 elements both throw.
            if (array.Length != length)
            {
                throw new ArgumentException(parameterName);
            }
        }

        /// <summary>
        /// Performs length validation on the specified parameter. 
        /// </summary>
        /// <typeparam name="T">The type of element in the list to validate.</typeparam>
        /// <param name="list">The value to validate.</param>
        /// <param name="length">The length to validate against.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter doesn't have the specifed length.</exception>
        public static void ValidateLength<T>(List<T> list, int length, string parameterName)
        {
            ValidateNotNull(list, parameterName);
            // The list variant of the exact-count check.
            if (list.Count != length)
            {
                throw new ArgumentException(parameterName);
            }
        }

        /// <summary>
        /// Performs length validation on the specified parameter. 
        /// </summary>
        /// <param name="collection">The value to validate.</param>
        /// <param name="length">The length to validate against.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter doesn't have the specifed length.</exception>
        public static void ValidateLength(ICollection collection, int length, string parameterName)
        {
            // ICollection is a reference type, so this binds to the generic class-constrained
            // ValidateNotNull.
            ValidateNotNull(collection, parameterName);
            if (collection.Count != length)
            {
                throw new ArgumentException(parameterName);
            }
        }

        /// <summary>
        /// Performs minimum length validation on the specified parameter. 
        /// </summary>
        /// <typeparam name="T">The type of element in the array to validate.</typeparam>
        /// <param name="array">The value to validate.</param>
        /// <param name="length">The length to validate against.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter doesn't have the specifed length.</exception>
        public static void ValidateLengthAtLeast<T>(T[] array, int length, string parameterName)
        {
            ValidateNotNull(array, parameterName);
            // This is a minimum only. For length 6, an array of 7 or more passes.
            if (array.Length < length)
            {
                throw new ArgumentException(parameterName);
            }
        }

        /// <summary>
        /// Performs minimum length validation on the specified parameter. 
        /// </summary>
        /// <typeparam name="T">The type of element in the list to validate.</typeparam>
        /// <param name="list">The value to validate.</param>
        /// <param name="length">The length to validate against.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter doesn't have the specifed length.</exception>
        public static void ValidateLengthAtLeast<T>(List<T> list, int length, string parameterName)
        {
            ValidateNotNull(list, parameterName);
            // The list variant of the minimum-count check.
            if (list.Count < length)
            {
                throw new ArgumentException(parameterName);
            }
        }

        /// <summary>
        /// Performs minimum length validation on the specified parameter. 
        /// </summary>
        /// <param name="collection">The value to validate.</param>
        /// <param name="length">The length to validate against.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter doesn't have the specifed length.</exception>
        public static void ValidateLengthAtLeast(ICollection collection, int length, string parameterName)
        {
            ValidateNotNull(collection, parameterName);
            // The ICollection variant of the minimum-count check.
            if (collection.Count < length)
            {
                throw new ArgumentException(parameterName);
            }
        }

        /// <summary>
        /// Performs file existance validation on the specified parameter.
        /// </summary>
        /// <param name="path">The path to check for existance.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter is empty string.</exception>
        /// <exception cref="System.IO.FileNotFoundException">File doesn't exist.</exception>
        public static void ValidateFileExists(string path, string parameterName)
        {
            // Null or empty paths are rejected before the file system is touched.
            ValidateNotEmpty(path, parameterName);
            // File.Exists returns false for a directory path, and also when permission to the file
            // is denied. Both report as not found.
            if (!File.Exists(path))
            {
                throw new System.IO.FileNotFoundException(path);
            }
        }

        /// <summary>
        /// Performs file must not exist validation on the specified parameter.
        /// </summary>
        /// <param name="path">The path to check for existance.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter is empty string.</exception>
        /// <exception cref="NationalInstruments.MeasurementStudio.IO.FileFoundException">File exists.</exception>
        public static void ValidateFileDoesNotExist(string path, string parameterName)
        {
            ValidateNotEmpty(path, parameterName);
            // Existence is checked here and the file is created later, so a file that appears in
            // between is not caught by this check.
            if (File.Exists(path))
            {
                throw new NationalInstruments.MeasurementStudio.IO.FileFoundException(path);
            }
        }

        /// <summary>
        /// Performs directory existance validation on the specified parameter.
        /// </summary>
        /// <param name="path">The path to check for existance.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter is empty string.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">Directory doesn't exist.</exception>
        public static void ValidateDirectoryExists(string path, string parameterName)
        {
            ValidateNotEmpty(path, parameterName);
            // Directory.Exists returns false for a file path.
            if (!Directory.Exists(path))
            {
                throw new System.IO.DirectoryNotFoundException(path);
            }
        }

        /// <summary>
        /// Performs directory must not exist validation on the specified parameter.
        /// </summary>
        /// <param name="path">The path to check for existance.</param>
        /// <param name="parameterName">The name of the parameter being validated.</param>
        /// <exception cref="System.ArgumentNullException">Parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Parameter is empty string.</exception>
        /// <exception cref="NationalInstruments.MeasurementStudio.IO.DirectoryFoundException">Directory exists.</exception>
        public static void ValidateDirectoryDoesNotExist(string path, string parameterName)
        {
            ValidateNotEmpty(path, parameterName);
            // Rejects the path only when a directory already exists there.
            if (Directory.Exists(path))
            {
                throw new NationalInstruments.MeasurementStudio.IO.DirectoryFoundException(path);
            }
        }
    }
}
