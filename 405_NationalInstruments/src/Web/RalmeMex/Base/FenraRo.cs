/*
 * Static helpers used by the request and call classes. They decide from an HTTP status whether a
 * response body is a status document, deserialize that status document, write an object as XML to
 * a request stream, read an XML object back from a response stream and parse service time strings.
 * The serialize and deserialize helpers report their handled failures through an out
 * ServiceException instead of throwing, so callers can combine it with transport errors.
 */
using System;
using System.Net;
using System.IO;
using System.Globalization;
using System.Xml;

using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Core;
using System.Xml.Serialization;

namespace NationalInstruments.Web.RalmeMex.Base
{
    /// <summary>
    /// A sealed helper class
    /// </summary>
    public sealed class FenraRo
    {
        /// <summary>
        /// Private so the class, whose members are all static, cannot be instantiated.
        /// </summary>
        private FenraRo() 
        {
        }

        /// <summary>
        /// Returns true when the response status code is outside the 2xx range.
        /// </summary>
        public static bool ShouldPreParseAsStatusXml(HttpWebResponse response)
        {
            // Examples: 200 and 204 give false; 401 and 500 give true.
            int code = (int)response.StatusCode;
            return code < 200 || code >= 300;
        }

        /// <summary>
        /// Attempts to deserialize a status xml object
        /// </summary>
        public static StatusXml GetStatusXml(Stream stream)
        {
            StatusXml output = null;
            // The reader is left undisposed here; in HttpServiceRequest the caller disposes the
            // stream afterwards.
            TextReader reder = new StreamReader(stream);
            var xmlReader = reder.CreateReader();
            XmlSerializer serializer = new XmlSerializer(typeof(StatusXml));
            try
            {
                // XML and serializer failures are swallowed, so a body that is not a Status
                // document yields null instead of an exception.
                output = (StatusXml)serializer.Deserialize(xmlReader);
            }
            catch(XmlException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            return output;
        }

        public static void SerializeXmlToStream<TXmlType>(Stream stream, TXmlType input, out ServiceException error) where TXmlType : class
        {
            // A null stream is a no-op with no error; a stream that cannot be written gives a
            // ServiceException.
            error = null;
            if (stream != null)
            {
                if (stream.CanWrite)
                {
                    try
                    {
                        // Disposing the StreamWriter also closes the passed stream, so the request
                        // body is finished when this returns.
                        using (TextWriter writer = new StreamWriter(stream))
                        {
                            XmlWriter xmlWriter = writer.CreatePersistenceWriter();
                            XmlSerializer serializer = new XmlSerializer(typeof(TXmlType));
                            serializer.Serialize(xmlWriter, input);
                            xmlWriter.Close();
                        }
                    }
                    catch (ArgumentException ae)
                    {
                        // Failures of these two kinds become an InternalError ServiceException
                        // that carries the original exception; any other exception propagates to
                        // the caller.
                        error = new ServiceException("Error writing to input stream", ae, ErrorCode.InternalError);
                    }
                    catch (InvalidOperationException ioe)
                    {
                        error = new ServiceException("Error writing to input stream", ioe, ErrorCode.InternalError);
                    }
                }
                else
                {
                    error = new ServiceException("Cannot write to input stream", ErrorCode.InternalError);
                }
            }

        }

        public static TXmlType DeserializeXmlFromStream<TXmlType>(Stream stream, out ServiceException error) where TXmlType : class
        {
            // For a null stream the result is null and error stays null, so callers must check
            // their own transport error to detect that failure.
            TXmlType output = default(TXmlType);
            error = null;
            if (stream != null)
            {
                if (stream.CanRead)
                {
                    // Disposing the reader also closes the stream.
                    using (TextReader reader = new StreamReader(stream))
                    {
                        XmlReader xmlReader = reader.CreateReader();
                        XmlSerializer serializer = new XmlSerializer(typeof(TXmlType));
                        try
                        {
                            // XmlSerializer wraps XML parse errors in InvalidOperationException,
                            // so malformed or mismatched bodies end up as a Malformed response
                            // error with a null result.
                            output = (TXmlType)serializer.Deserialize(xmlReader);
                        }
                        catch (InvalidOperationException ioe)
                        {
                            error = new ServiceException("Malformed response", ioe, ErrorCode.InternalError);
                        }
                        xmlReader.Close();
                    }
                }
                else
                {
                    error = new ServiceException("Cannot read output stream", ErrorCode.InternalError);
                }
            }
            return output;
        }

        /// <summary>
        /// Parses the service's date time string into a DateTimeOffset.
        /// </summary>
        public static DateTimeOffset ParseDateTime(string dateTime)
        {
            DateTime parsedDateTime;
            DateTimeStyles style = DateTimeStyles.None;
            // A trailing " UTC" marker is stripped and the rest is parsed as universal time;
            // without it the string is parsed with no offset assumption. dateTime must not be
            // null.
            int utcIndex = dateTime.LastIndexOf(" UTC", StringComparison.Ordinal);
            if (utcIndex >= 0)
            {
                dateTime = dateTime.Substring(0, utcIndex);
                style = DateTimeStyles.AssumeUniversal;
            }

            // Invariant culture keeps the parse independent of the machine's locale. Text that
            // cannot be parsed yields DateTimeOffset.MinValue instead of an exception.
            if (DateTime.TryParse(dateTime, CultureInfo.InvariantCulture, style, out parsedDateTime))
            {
                return new DateTimeOffset(parsedDateTime);
            }
            else
            {
                return DateTimeOffset.MinValue;
            }
        }
    }
}
