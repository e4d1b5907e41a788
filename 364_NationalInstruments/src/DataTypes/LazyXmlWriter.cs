using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A wrapper around an XmlWriter that adds the ability to write
    /// an Xml element start handle that only gets written if the element has
    /// child content, and to write an element start that will become an attribute
    /// if all the following writes result in a single attribute value to be
    /// written
    /// </summary>
    public class LazyXmlWriter
    {
        #region Fields
        private readonly XmlWriter _writer;
        /// <summary>
        /// The element names wait in this list, in order, until some content forces them to be
        /// written. When an element is ended while still pending, it is dropped, so empty elements
        /// never appear in the output.
        /// </summary>
        private readonly List<string> _pendingStartElements = new List<string>();
        /// <summary>
        /// This is true only when the last pending name was added while the underlying writer sat
        /// inside an open start tag, the only state in which an attribute can still be written.
        /// </summary>
        private bool _pendingStartCanBeAttribute;
        #endregion

        #region Construction
        /// <summary>
        /// Creates a new LaxyWriter wrapping the given XmlWriter
        /// </summary>
        public LazyXmlWriter(XmlWriter toWrap)
        {
            _writer = toWrap;
        }

        #endregion

        #region Implementation
        /// <summary>
        /// Writes any pending XML elements
        /// </summary>
        private void CommitLazyStartElements()
        {
            foreach (var localName in _pendingStartElements)
            {
                _writer.WriteStartElement(localName);
            }

            _pendingStartElements.Clear();
            // Once anything has been written, a pending name can no longer turn into an attribute.
            _pendingStartCanBeAttribute = false;
        }
        #endregion

        #region Write Methods

        /// <summary>
        /// Writes a new start element that will only be emitted if child content is written
        /// or nested element start/end writes occur
        /// </summary>
        /// <param name="localName">The name of the element</param>
        public void WriteLazyStartElement(string localName)
        {
            // A plain lazy element always becomes an element, so it cancels any pending attribute
            // option.
            _pendingStartCanBeAttribute = false;
            _pendingStartElements.Add(localName);
        }

        /// <summary>
        /// Writes a new start element that will be interpreted as a start attribute if
        /// the following content is a single element or an attribute value.
        /// </summary>
        /// <param name="localName">The name of the element</param>
        public void WriteLazyStartElementOrAttribute(string localName)
        {
            // A second or-attribute start means the earlier one has nested content, so the earlier
            // one has to become a real element.
            if (_pendingStartCanBeAttribute)
            {
                CommitLazyStartElements();
            }

            // An attribute is possible only if the writer is still inside an open start tag, that
            // is, if no content has been written after it yet.
            if (_writer.WriteState == WriteState.Element)
            {
                _pendingStartCanBeAttribute = true;
            }

            _pendingStartElements.Add(localName);
        }

        /// <summary>
        /// Writes the end of a lazy element. If the element has not yet been written, then it will be dropped
        /// instead.
        /// </summary>
        public void WriteLazyEndElement()
        {
            _pendingStartCanBeAttribute = false;
            // A pending start is removed together with its end, so nothing is emitted for an
            // element that was never committed.
            if (_pendingStartElements.Any())
            {
                _pendingStartElements.RemoveAt(_pendingStartElements.Count - 1);
            }
            else
            {
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        ///  Writes an XStartElement and disables the possibility of writing an attribute instead.
        /// </summary>
        /// <param name="localName">The name of the element</param>
        public void WriteStartElement(string localName)
        {
            CommitLazyStartElements();
            _writer.WriteStartElement(localName);
        }

        /// <summary>
        /// Writes a regular end element
        /// </summary>
        public void WriteEndElement()
        {
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element string and disabled the possibility of writing an attribute value
        /// </summary>
        /// <param name="localName"></param>
        /// <param name="value"></param>
        public void WriteElementString(string localName, string value)
        {
            CommitLazyStartElements();
            _writer.WriteElementString(localName, value);
        }

        /// <summary>
        /// Writes either an element or an attribute value, depending on the current state of the writer
        /// </summary>
        /// <param name="localNameOrValue"></param>
        public void WriteElementStringOrAttributeValue(string localNameOrValue)
        {
            if (_pendingStartCanBeAttribute)
            {
                _pendingStartCanBeAttribute = false;
                // The pending name is taken off before WriteAttributeString commits the others, so
                // it is written as an attribute name instead of as an element. It is then put back
                // so that the following WriteLazyEndElement drops it instead of closing a real
                // element.
                var localName = _pendingStartElements.Last();
                _pendingStartElements.RemoveAt(_pendingStartElements.Count - 1);
                WriteAttributeString(localName, localNameOrValue);
                _pendingStartElements.Add(localName);

            }
            else
            {
                // An empty element is written here, so the value serves as the element's name.
                WriteStartElement(localNameOrValue);
                WriteEndElement();
            }
        }

        /// <summary>
        /// Writes either a text value or an attribute value, depending on the current state of the writer
        /// </summary>
        /// <param name="localNameOrValue"></param>
        public void WriteElementValueOrAttributeValue(string localNameOrValue)
        {
            if (_pendingStartCanBeAttribute)
            {
                _pendingStartCanBeAttribute = false;
                var localName = _pendingStartElements.Last();
                _pendingStartElements.RemoveAt(_pendingStartElements.Count - 1);
                WriteAttributeString(localName, localNameOrValue);
                _pendingStartElements.Add(localName);
            }
            else
            {
                CommitLazyStartElements();
                // Pending elements are committed first so that the text goes inside them.
                _writer.WriteValue(localNameOrValue);
            }
        }

        /// <summary>
        /// Writes a complete attribute
        /// </summary>
        /// <param name="localName">Name of the attribute</param>
        /// <param name="value">Value of the attribute</param>
        public void WriteAttributeString(string localName, string value)
        {
            CommitLazyStartElements();
            _writer.WriteAttributeString(localName, value);
        }

        /// <summary>
        /// Starts building an Xml attribute
        /// </summary>
        /// <param name="localName">The name of the attribute being created.</param>
        public void WriteStartAttribute(string localName)
        {
            CommitLazyStartElements();
            _writer.WriteStartAttribute(localName);
        }

        /// <summary>
        /// Finishes building an Xml attribute
        /// </summary>
        public void WriteEndAttribute()
        {
            _writer.WriteEndAttribute();
        }

        /// <summary>
        /// Flushes the contents of the current writer
        /// </summary>
        public void Flush()
        {
            _writer.Flush();
        }

        #endregion
    }
}
