using System;
using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Accumulates "key: value" lines for an exception message; each Add call returns this so calls
    /// can be chained.
    /// </summary>
    internal sealed class StatusDescription
    {
        private StringBuilder m_stringBuilder = new StringBuilder();

        public StatusDescription()
        {
        }
        
        /// <summary>
        /// Adds a new line to a StatusDescription.
        /// </summary>
        public StatusDescription AddNewline()
        {
            // Always a bare line feed, never Environment.NewLine, so messages look the same on
            // every platform.
            const String newLial = "\n";

            m_stringBuilder.Append(newLial);
            return this;
        }

        /// <summary>
        /// Adds a 32-bit unsigned int array description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, UInt32[] value)
        {
            return AddUsageEnumerableCore(key, value);
        }

        /// <summary>
        /// Adds a string array description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, string[] value)
        {
            return AddUsageEnumerableCore(key, value);
        }

        /// <summary>
        /// Adds a 64-bit signed int array to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, Int64[] value)
        {
            return AddUsageEnumerableCore(key, value);
        }
        
        /// <summary>
        /// Adds a 32-bit int signed array description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, Int32[] value)
        {
            return AddUsageEnumerableCore(key, value);
        }

        /// <summary>
        /// Adds a double array description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, double[] value, int precision)
        {
            // The cast picks the IEnumerable<double> overload so doubles get engineering
            // formatting, not the generic Append path.
            return AddUsage(key, (IEnumerable<double>)value, precision);
        }

        /// <summary>
        /// Adds a double array description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, double[] value)
        {
            return AddUsage(key, (IEnumerable<double>)value);
        }

        /// <summary>
        /// Adds a 32 bit unsigned IEnumerable description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, IEnumerable<UInt32> value)
        {
            return AddUsageEnumerableCore<UInt32>(key, value);
        }

        /// <summary>
        /// Adds a string IEnumerable description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, IEnumerable<string> value)
        {
            return AddUsageEnumerableCore<string>(key, value);
        }
        /// <summary>
        /// Adds a 64 bit signed IEnumerable description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, IEnumerable<Int64> value)
        {
             return AddUsageEnumerableCore<Int64>(key, value);
        }
        
        /// <summary>
        /// Adds a 32 bit signed IEnumerable description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, IEnumerable<Int32> value)
        {
            return AddUsageEnumerableCore<Int32>(key, value);
        }

        /// <summary>
        /// Adds a double IEnumerable description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, IEnumerable<double> value, int precision)
        {
            // A null sequence throws at the foreach after the key is already appended, leaving a
            // dangling "key: ".
            AddKey(key);
            
            bool firstIteration = true;
            foreach (double element in value)
            {
                // Separator goes before every element but the first, e.g. {1, 2, 3} gives "1, 2,
                // 3"; an empty sequence leaves just "key: ".
                if (!firstIteration)
                {
                    m_stringBuilder.Append(", ");
                }

                firstIteration = false;
                
                m_stringBuilder.Append(ParseUtilities.FormatEngineeringNotation(element, precision));
            }
            
            return this;
        }

        /// <summary>
        /// Adds a double IEnumerable with default format to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, IEnumerable<double> value)
        {
            // Six is the default precision, the same as the scalar double overload.
            return AddUsage(key, value, 6);
        }

        /// <summary>
        /// Adds a 32 bit unsigned description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, UInt32 value)
        {
            return AddUsageCore(key, value);
        }

        /// <summary>
        /// Adds a string description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, string value)
        {
            return AddUsageCore(key, value);
        }

        /// <summary>
        /// Adds a 64 bit signed description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, Int64 value)
        {
            return AddUsageCore(key, value);
        }
        
        /// <summary>
        /// Adds a 32 bit signed description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, Int32 value)
        {
            return AddUsageCore(key, value);
        }
        
        /// <summary>
        /// Adds a double description to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, double value, int precision)
        {
            AddKey(key);

            m_stringBuilder.Append(ParseUtilities.FormatEngineeringNotation(value, precision));
            return this;
        }

        /// <summary>
        /// Adds a double description with default format to a StatusDescription.
        /// </summary>
        public StatusDescription AddUsage(string key, double value)
        {
            // Kept equal to the default in the IEnumerable<double> overload so single values and
            // lists format alike.
            const int defaultPrecision = 6;
            
            AddKey(key);

            m_stringBuilder.Append(ParseUtilities.FormatEngineeringNotation(value, defaultPrecision));
            return this;
        }

        /// <summary>
        /// Returns a string containing the content of the StatusDescription.
        /// </summary>
        public override string ToString() 
        {
            return m_stringBuilder.ToString();
        }



        private StatusDescription AddKey(string key)
        {
            const string colon = ": ";
            const string newline = "\n";

            // A line break only separates entries, so the text never starts with a newline; e.g.
            // two keys give "A: 1\nB: 2".
            if (m_stringBuilder.Length > 0)
            {
                m_stringBuilder.Append(newline);
            }

            m_stringBuilder.Append(key);
            m_stringBuilder.Append(colon);

            return this;
        }

        /// <summary>
        /// Adds a generic description to a StatusDescription.
        /// </summary>
        private StatusDescription AddUsageCore<T>(string key, T value)
        {
            AddKey(key);
            
            // Append(object) boxes the value and uses its ToString under the current culture; a
            // null string appends nothing.
            m_stringBuilder.Append(value);
            
            return this;
        }

        /// <summary>
        /// Adds a generic IEnumerable{T} description to a StatusDescription.
        /// </summary>
        private StatusDescription AddUsageEnumerableCore<T>(string key, IEnumerable<T> value)
        {
            AddKey(key);
            
            bool firstIteration = true;
            foreach (T element in value)
            {
                if (!firstIteration)
                {
                    m_stringBuilder.Append(", ");
                }

                firstIteration = false;
                
                // Elements are formatted by ToString as-is, unlike the double overloads, which use
                // engineering notation.
                m_stringBuilder.Append(element);
            }
            
            return this;
        }

        public static StatusDescription Create()
        {
            return new StatusDescription();
        }

    }
}
