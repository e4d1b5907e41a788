/*
 * Static helpers for the service's XML wire format: spotting status responses by content type,
 * turning a stream into an object with XmlSerializer and back, and reading the service's
 * timestamps. The serialize and deserialize methods report failure through an out ServiceException
 * instead of throwing, so callers must check that value before using the result. Both wrap the
 * stream in a reader or writer whose disposal also closes the stream.
 */
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Net;
using System;

namespace NationalInstruments.Web.RalmeMex.Base
{

    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ni", Justification = "TODO")]
    public sealed class FenraRo
    {
        /// <summary>
        /// Private so the type is used only through its static members.
        /// </summary>
        private FenraRo()
        {
        }

        public static bool IsStatusResponse(WebResponse response)
        {
            // Compares only the media type before the first ';' or space, so parameters such as a
            // charset are ignored; the comparison is exact and case-sensitive.
            return response.ContentType.Split(new [] { ';', ' ' })[0] == "application/vnd.vendor.example.wlv.status+xml";
        }

        public static StatusXml GetStatusXml(Stream stream)
        {
            var xmlStatus = default(StatusXml);
            TextReader textRdr = new StreamReader(stream);
            XmlReader xmlRdr = XmlReader.Create(textRdr);
            var xmlSer = new XmlSerializer(typeof(StatusXml));
            try
            {
                // A body that is not a valid Status document makes Deserialize throw
                // InvalidOperationException, which is swallowed so the method returns null
                // instead.
                xmlStatus = xmlSer.Deserialize(xmlRdr) as StatusXml;
            }
            catch (InvalidOperationException)
            { }

            return xmlStatus;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2202:Donotdisposeobjectsmultipletimes", Justification = "Ifyoutakeouttheusing, thenthecodefails")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#", Justification = "TODO")]
        public static void SerializeXmlToStream<TXmlType>(System.IO.Stream stream, TXmlType input, out ServiceException error) where TXmlType : class
        {
            // Error stays null for a null stream, so in that case nothing is written and no error
            // is reported.
            error = null;
            if (stream != null)
            {
                if (stream.CanWrite)
                {
                    try
                    {
                        // Disposing the StreamWriter flushes it and also closes the underlying
                        // stream, so the stream cannot be used after this call.
                        using (TextWriter txtWriter = new StreamWriter(stream))
                        {
                            XmlWriter xmlWriter = XmlWriter.Create(txtWriter);
                            var xmlSer = new XmlSerializer(typeof(TXmlType));
                            xmlSer.Serialize(xmlWriter, input);
                            // Closing the XmlWriter before the StreamWriter is disposed pushes the
                            // serialized XML into the text writer.
                            xmlWriter.Close();
                        }
                    }
                    catch (ArgumentException e)
                    {
                        // Only these two exception types become a ServiceException; any other
                        // exception propagates to the caller.
                        error = new ServiceException("Error writing to input stream", e, ErrorCode.InternalError);
                    }
                    catch (System.InvalidOperationException e)
                    {
                        error = new ServiceException("Error writing to input stream", e, ErrorCode.InternalError);
                    }
                }
                else
                {
                    error = new ServiceException("Cannot write to input stream", ErrorCode.InternalError);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "If you take out the using, then the code fails")]
        public static TXmlType DeserializeXmlFromStream<TXmlType>(System.IO.Stream stream, out ServiceException error) where TXmlType : class
        {
            // The result is null whenever error is set, and also when the stream is null, where
            // error stays null as well.
            var output = default(TXmlType);
            error = null;
            if (stream != null)
            {
                if (stream.CanRead)
                {
                    using (TextReader txtRdr = new StreamReader(stream))
                    {
                        XmlReader xmlRdr = XmlReader.Create(txtRdr);
                        var xmlSer = new XmlSerializer(typeof(TXmlType));
                        try
                        {
                            output = xmlSer.Deserialize(xmlRdr) as TXmlType;

                        }
                        catch (System.InvalidOperationException e)
                        {
                            // Malformed or mismatched XML surfaces as InvalidOperationException,
                            // which is reported here as an error with a null result rather than
                            // thrown.
                            error = new ServiceException("Malformed response", e, ErrorCode.InternalError);
                        }
                        xmlRdr.Close();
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
            // Ordinal LastIndexOf finds the last " UTC" marker, and that marker and everything
            // after it are cut off before parsing.
            int utcIndex = dateTime.LastIndexOf(" UTC", StringComparison.Ordinal);
            if (utcIndex >= 0)
            {
                dateTime = dateTime.Substring(0, utcIndex);
                // AssumeUniversal reads the remaining text as UTC; without the marker, a value
                // with no offset is parsed with no assumed zone.
                style = DateTimeStyles.AssumeUniversal;
            }

            if (DateTime.TryParse(dateTime, CultureInfo.InvariantCulture, style, out parsedDateTime))
            {
                return new DateTimeOffset(parsedDateTime);
            }
            else
            {
                // Unparseable input yields MinValue instead of an exception, so callers test for
                // that value; a null dateTime throws at LastIndexOf.
                return DateTimeOffset.MinValue;
            }
        }
    }

}
