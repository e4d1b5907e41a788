using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace NationalInstruments.HelpServer
{
    /// <summary>
    /// Object used to pass the data from a specialized context converter to the server.
    /// </summary>
    public class HelpServerContentProviderResponse
    {
        private byte[] _content;
        public const string DefaultMimeType = "application/octet-stream";

        /// <summary>
        /// Gets or sets the string describing the type of content of this response.
        /// </summary>
        /// <value>A string representing a MIME type.</value>
        public string MimeType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the content found.
        /// </summary>
        /// <value><c>true</c> if content was found; otherwise, <c>false</c>.</value>
        public bool ContentFound { get; set; }

        /// <summary>
        /// Gets the encoding of the webpage based on Http response.
        /// </summary>
        /// <value>The encoding of the content.</value>
        public Encoding ContentEncoding { get; private set; }

        /// <summary>
        /// Entire size of the object
        /// </summary>
        /// <value>The byte count of the object.</value>
        public long ContentSize { get; set; }

        /// <summary>
        /// The Beginning (Start) Byte offset of the content being sent.
        /// </summary>
        /// <value>The beginning (start) byte offset of the content being sent.</value>
        public long StartByte { get; set; }

        /// <summary>
        /// The Ending (Exclusive) Byte offset of the content being sent.
        /// </summary>
        /// <value>The ending (exclusive) byte offset of the content being sent.</value>
        public long EndByte { get; set; }

        /// <summary>
        /// The value to return as the cache-control of the asset.
        /// </summary>
        public string CacheControl { get; set; }

        /// <summary>
        /// Defaults describe an empty, not-found binary response; -1 in the size and byte offsets
        /// means the value has not been set.
        /// </summary>
        public HelpServerContentProviderResponse()
            : base()
        {
            _content = null;
            MimeType = DefaultMimeType;
            ContentFound = false;
            // Responses are not cached unless the provider overrides this.
            CacheControl = "no-cache";
            ContentSize = -1;
            StartByte = -1;
            EndByte = -1;
        }

        /// <summary>
        /// Sets the content that will be sent back to the caller.
        ///
        /// The default content encoding will be used.
        ///
        /// The default encoding is the UTF8 Encoding.
        /// </summary>
        /// <param name="value">The byte array content value to return.</param>
        public void SetContent(byte[] value)
        {
            // Passing null selects UTF-8 in the two-argument overload.
            Encoding defaultEncoding = null;
            SetContent(value, defaultEncoding);
        }

        /// <summary>
        /// Sets the content that will be sent back to the caller.
        ///
        /// The default content encoding will be used.
        ///
        /// The default encoding is the UTF8 Encoding.
        /// </summary>
        /// <param name="value">The byte array content value to return.</param>
        /// <param name="encoding">The encoding to use.</param>
        public void SetContent(byte[] value, Encoding encoding)
        {
            // A null encoding falls back to UTF-8 and is still recorded as the content encoding.
            if (encoding == null)
                encoding = Encoding.UTF8;

            _content = value;
            ContentEncoding = encoding;
        }

        /// <summary>
        /// Sets the content that will be sent back to the caller.
        /// </summary>
        /// <param name="value">The string content value to return.</param>
        public void SetContent(string value)
        {
            // This overload stores the BinaryFormatter serialization of the string rather than its
            // text bytes, and leaves ContentEncoding unchanged.
            _content = ConvertStringToByteArray(value);
        }

        /// <summary>
        /// Sets the content that will be sent back to the caller.
        /// </summary>
        /// <param name="value">The string content value to return.</param>
        /// <param name="encoding">The encoding to use.</param>
        public void SetContent(string value, Encoding encoding)
        {
            if (encoding == null)
                encoding = Encoding.UTF8;

            // The string is stored as plain text bytes in the given encoding, unlike the
            // single-argument overload.
            _content = encoding.GetBytes(value);
            ContentEncoding = encoding;
        }

        /// <summary>
        /// Gets the content in its raw byte[] form
        /// </summary>
        /// <returns></returns>
        public byte[] GetContent()
        {
            return _content;
        }

        /// <summary>
        /// Get the size of the content.
        /// </summary>
        /// <returns></returns>
        public int GetContentLength()
        {
            // Content that was never set reports a length of zero instead of throwing.
            if (_content == null)
            {
                return 0;
            }
            return _content.Length;
        }

        /// <summary>
        /// Legacy method used to return string content.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] ConvertStringToByteArray(string value)
        {
            byte[] buf = null;
            using (MemoryStream memStream = new MemoryStream())
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                // The output is the .NET binary serialization stream, which includes formatter
                // headers around the string, so it can only be read back with BinaryFormatter.
                bFormatter.Serialize(memStream, value);
                memStream.Seek(0, SeekOrigin.Begin);
                buf = memStream.ToArray();
            }
            return buf;
        }
    }
}
