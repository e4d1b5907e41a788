/*
 * Reads a LabVIEW 128-bit timestamp from a tagged heap stream and returns it as a
 * PrecisionDateTime, ignoring the data argument. Parse repeatedly asks the heap parser for the
 * next tag, limited to ids 0 and 1 by Time128ExpectedTags; tag 0 gives the signed seconds, tag 1
 * the unsigned fraction, and an End-scope tag stops the loop.
 */
using System.ComponentModel.Composition;
using System.IO;
using System;
using System.Linq;
using System.Text;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Parsers
{
    /// <summary>
    /// Time128
    /// </summary>
    [Export("Time128Parser",typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class Time128Parser : ISpecialParser
    {
        /// <summary>
        /// Shared error log.
        /// </summary>
        public IMessageLog ErrorLog { get; set; }
        /// <summary>
        /// Shared string encoding.
        /// </summary>
        public System.Text.Encoding StringEncoding { get; set; }

        /// <summary>
        /// Parses Time128.  Can be used as a global or as an object.
        /// </summary>
        /// <param name="data">ignored</param>
        /// <param name="heapParser">parser to read data from.</param>
        /// <returns>Appended <see cref="NationalInstruments.PrecisionDateTime"/>.</returns>
        public object Parse(object data, ITagParser heapParser) 
        {
            // Both parts start at zero, so a missing tag leaves that part zero; for example, only
            // tag 0 with value 5 gives seconds 5 and fraction 0.
            long seconds = 0;
            ulong fraction = 0;

            // The kind never changes, so the result is always built as UTC.
            DateTimeKind kind = DateTimeKind.Utc;
            while (true)
            {
                // A failed tag read throws instead of returning a partial timestamp.
                if (!heapParser.Parse(new Time128ExpectedTags()))
                    throw new InvalidDataException("Could not parse Time128 value");

                // Tags with any other scope are passed over and the loop reads the next tag; a
                // repeated id overwrites the earlier value.
                if (heapParser.Scope == TagScope.SelfContained)
                {
                    switch (heapParser.Name)
                    {
                        case 0:
                            seconds = heapParser.GetInt64();
                            break;
                        case 1:
                            fraction = heapParser.GetUInt64();
                            break;
                        default:
                            throw new InvalidDataException("Invalid tag name when reading Time128");
                    }
                }
                else if (heapParser.Scope == TagScope.End)
                {
                    break;
                }
            }

            return PrecisionDateTime.FromLabViewTime(seconds, fraction, kind);
        }

        /// <summary>
        /// Content tags of Time128.
        /// </summary>
        private class Time128ExpectedTags : IValidTags
        {
            /// <summary>
            /// Only ids 0 and 1 count as valid Time128 content tags.
            /// </summary>
            public bool HasTag(int tagID)
            {
                switch (tagID)
                {
                    case 0:
                    case 1:
                        return true;

                    default:
                        return false;
                }
            }
        }
    }
}
