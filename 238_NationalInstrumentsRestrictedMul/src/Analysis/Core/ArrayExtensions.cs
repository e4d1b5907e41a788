using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
   public static class ArrayExtensions
   {
       /// <summary>
       /// Takes everything from startIndex through the last element.
       /// </summary>
       public static IList<T> SubArray<T>(this IList<T> array, int startIndex)
       {
           return array.SubArray(startIndex, array.Count - startIndex);
       }

       public static IList<T> SubArray<T>(this IList<T> array, int startIndex, int length)
       {
           // An empty source always throws, even when the requested length is 0.
           if (array.Count == 0)
               throw new ArgumentException("cannot take sub-array of an empty array", "array");

           // startIndex must be an existing index, so startIndex == Count is rejected even for a
           // zero length.
           if (startIndex < 0 || startIndex > array.Count - 1)
               throw new ArgumentOutOfRangeException("startIndex");

           // The last copied index, startIndex + length - 1, must be in range. For example, with
           // Count 5, start 2 and length 3, indices 2..4 are copied.
           if (length < 0 || startIndex + length - 1 > array.Count - 1)
               throw new ArgumentOutOfRangeException("length");

           T[] newArray = new T[length];
           for (int i = startIndex; i < startIndex + length; i++)
           {
               newArray[i - startIndex] = array[i];
           }

           return newArray;
       }

       /// <summary>
       /// 'Deep clone' a 1D array
       /// </summary>
       public static IList<T> Clone1<T>(this IList<T> array)
       {
           // A null list throws here. Element values are copied into a new array that is
           // independent of the source list.
           T[] newArray = new T[array.Count];
           array.CopyTo(newArray, 0);
           return newArray;
       }

       /// <summary>
       /// Clone a 1 dimensional array.
       /// </summary>
       public static T[] Clone1<T>(this T[] array)
       {
           // Null in gives null out.
           if (array == null)
           {
               return null;
           }

           var result = new T[array.Length];
           array.CopyTo(result, 0);
           return result;
       }

       /// <summary>
       /// 'Deep clone' a 2D array
       /// </summary>
       public static T[][] Clone2<T>(this T[][] array)
       {
           if (array == null)
           {
               return null;
           }

           var result = new T[array.Length][];

           for (var i = 0; i < array.Length; i++)
           {
               // Each row becomes a new array, so rows are not shared with the source. A null row
               // stays null.
               result[i] = array[i].Clone1();
           }

           return result;
       }

       /// <summary>
       /// Create an array by parsing a space-delimited string
       /// </summary>
       public static IList<T> ToList1<T>(this string input, Func<string, T> stringToT)
       {
           return input.ToList1(stringToT, " ");
       }

       /// <summary>
       /// Create an array by parsing a delimited string
       /// </summary>
       public static IList<T> ToList1<T>(this string input, Func<string, T> stringToT, string delimiter)
       {
           // The literal text "null" parses to a null list rather than to an array.
           if (input == "null")
           {
               return null;
           }

           // Empty entries are dropped. For example, " 1  2 " split on a space yields two items.
           var strings = input.Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);

           var result = new T[strings.Length];
           for (var i = 0; i < strings.Length; i++)
           {
               result[i] = stringToT(strings[i]);
           }

           return result;
       }

       /// <summary>
       /// Converts an array into a space-delimited string
       /// </summary>
       public static string ToString1<T>(this ICollection<T> array)
       {
           return array.ToString1(" ");
       }

       /// <summary>
       /// Convert an array into a string by joining a delimited string together using the array values
       /// </summary>
       public static string ToString1<T>(this ICollection<T> array, string delimiter)
       {
           return array.ToString1(delimiter, string.Empty, string.Empty);
       }

       /// <summary>
       /// Convert an array into a string by joining a delimited string together using the array values
       /// </summary>
       public static string ToString1<T>(this ICollection<T> collection, string delimiter, string leftBracket, string rightBracket)
       {
           // A null delimiter or bracket counts as empty.
           delimiter = (delimiter == null ? String.Empty : delimiter);
           leftBracket = (leftBracket == null ? String.Empty : leftBracket);
           rightBracket = (rightBracket == null ? String.Empty : rightBracket);

           var strings = new string[collection.Count];
           var i = 0;
           foreach (var element in collection)
           {
               // A null reference element throws NullReferenceException.
               strings[i++] = element.ToString();
           }

           return leftBracket + string.Join(delimiter, strings) + rightBracket;
       }

       /// <summary>
       /// Convert a 2D array into a string by joining the '1D array to string' using space as the delimiter.
       /// </summary>
       public static string ToString2<T>(this T[][] array)
       {
           return array.ToString2(" ");
       }

       /// <summary>
       /// Convert a 2D array into a string by joining the '1D array to string' together using the provided delimiter.
       /// </summary>
       public static string ToString2<T>(this T[][] array, string delimiter)
       {
           return array.ToString2(delimiter, string.Empty, string.Empty);
       }

       /// <summary>
       /// Convert a 2D array into a string by joining the '1D array to string' together using the provided delimiter.
       /// </summary>
       public static string ToString2<T>(this T[][] array, string delimiter, string leftBracket, string rightBracket)
       {
           delimiter = (delimiter == null ? String.Empty : delimiter);
           leftBracket = (leftBracket == null ? String.Empty : leftBracket);
           rightBracket = (rightBracket == null ? String.Empty : rightBracket);

           var strings = new string[array.Length];
           for (var i = 0; i < array.Length; i++)
           {
               // Each row gets its own brackets, and so does the whole. For example, {{1,2},{3}}
               // with ",", "[", "]" gives "[[1,2],[3]]".
               strings[i] = array[i].ToString1(delimiter, leftBracket, rightBracket);
           }

           return leftBracket + string.Join(delimiter, strings) + rightBracket;
       }
   }
}
