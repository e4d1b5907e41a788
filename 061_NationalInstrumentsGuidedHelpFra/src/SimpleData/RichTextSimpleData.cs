using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// Defines a rich text block.
    /// </summary>
    /// <NIPriority>magenta</NIPriority>
    public class RichTextSimpleData : AbstractSimpleData, IParseGenerateRaw, IUsesMediaDictionary, IMediaSimpleData
    {
        /// <summary>
        /// The name of the <see cref="CreatedByMediaControl"/>.
        /// </summary>
        /// <NIExcludeFromCodeCoverage>True</NIExcludeFromCodeCoverage>
        public const string CreatedByMediaControlPropertyName = "CreatedByMediaControl";
        /// <summary>
        /// Holds the full XAML document including its XML declaration; Generate strips the
        /// declaration on write and TryParse puts it back on read.
        /// </summary>
        private string _text;
        private bool _userEditable;
        private bool _wideControl;
        private bool _createdByMediaControl;

        /// <summary>
        /// Gets the version of the <see cref="RichTextSimpleData"/>.
        /// </summary>
        /// <NIPriority>aqua</NIPriority>
        public override string Version
        {
            get { return "0"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextSimpleData"/> class.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public RichTextSimpleData()
        {
            UniqueID = "RichText";
            Text = null;
            UserEditable = false;
        }

        /// <summary>
        /// Gets or sets the rich text.  These are the XAML contents of the StackPanel element that
        /// contains the text and images.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                // Skips the change events when the value is unchanged, treating two nulls as
                // equal, so reassigning the same text does not mark the data as modified.
                if ((_text == null && value == null)
                    || (_text != null && value != null && _text.Equals(value)))
                {
                    return;
                }

                _text = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged("Text");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the RichTextSimpleData can be edited by
        /// end users for example, when shown in a GuideInstance by the Guide Utility.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public bool UserEditable
        {
            get
            {
                return _userEditable;
            }

            set
            {
                if (_userEditable == value)
                {
                    return;
                }

                _userEditable = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged("UserEditable");
            }
        }

        /// <summary>
        /// Sets <see cref="UserEditable"/> without calling
        /// <see cref="AbstractSimpleData.RaiseSimpleDataChanged"/>.
        /// </summary>
        /// <param name="value">True to set it to be editable, false otherwise.</param>
        /// <NIExcludeFromCodeCoverage/>
        internal void SetUserEditableWithoutSimpleDataChanged(bool value)
        {
            // Used by the owning table when it pushes its own editable flag into every cell, so
            // the table raises a single SimpleDataChanged instead of one per cell.
            if (_userEditable == value)
            {
                return;
            }

            _userEditable = value;
            RaisePropertyChanged("UserEditable");
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="ControlType.RichText"/> should be
        /// wide or narrow.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public bool WideControl
        {
            get
            {
                return _wideControl;
            }

            set
            {
                if (_wideControl == value)
                {
                    return;
                }

                _wideControl = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged("WideControl");
            }
        }

        /// <summary>
        /// Attempts to create a <see cref="IPartSimpleData"/> from the xmlReader.
        /// </summary>
        /// <param name="xmlReader">The XmlReader from which we are
        /// parsing the <see cref="IPartSimpleData"/>.</param>
        /// <returns>True if it creates the
        /// <see cref="IPartSimpleData"/> from the xmlReader, false otherwise.</returns>
        public bool TryParse(XmlReader xmlReader)
        {
            // Attributes come before the element content, so the editable and width flags are read
            // first; unparseable values leave the current setting unchanged.
            if (xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    bool tryOut;

                    // IsTextEditable is the old attribute name.
                    if (xmlReader.LocalName == "UserEditable" || xmlReader.LocalName == "IsTextEditable")
                    {
                        if (bool.TryParse(xmlReader.Value, out tryOut))
                        {
                            UserEditable = tryOut;
                        }
                    }
                    else if (xmlReader.LocalName == "WideControl" && bool.TryParse(xmlReader.Value, out tryOut))
                    {
                        WideControl = tryOut;
                    }
                }
                while (xmlReader.MoveToNextAttribute());
            }

            // Returns the reader from the attributes to the element itself so Read moves into the
            // element's children.
            xmlReader.MoveToElement();
            xmlReader.Read();

            // An initial whitespace is not an EndElement
            if (xmlReader.NodeType == XmlNodeType.Whitespace)
            {
                xmlReader.Read();
            }

            // If UserEditable is false, there would be nothing in the inner XML.
            if (!xmlReader.IsEmptyElement)
            {
                // We need to add the declaration to make this proper XAML because we omitted it when
                // we wrote it.
                Text = @"<?xml version=""1.0"" encoding=""utf-8""?>" + xmlReader.ReadInnerXml();
            }
            else
            {
                // With no content to read, this steps past the empty node so the caller's loop
                // continues from the next sibling.
                xmlReader.Read();
            }

            // A final whitespace is not an EndElement
            if (xmlReader.NodeType == XmlNodeType.Whitespace)
            {
                xmlReader.Read();
            }

            // Always reports success; malformed flag values are ignored rather than failing the
            // parse.
            return true;
        }

        /// <summary>
        /// Generates the necessary XML.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter with which to write.</param>
        public void Generate(XmlWriter xmlWriter)
        {
            // Written as "True" or "False", which bool.TryParse in TryParse reads back.
            xmlWriter.WriteAttributeString("UserEditable", UserEditable.ToString());
            xmlWriter.WriteAttributeString("WideControl", WideControl.ToString());

            xmlWriter.WriteStartElement("Text");

            // Build write the raw XML just without the declaration. This should be a StackPanel that contains text/images.  We
            // need to omit the XML declaration so that this will get loaded in as a StackPanel.  If we include it, we will get
            // it loaded in as a XmlDocument, which is a DependencyObject, but not a UIElement, and cannot get put into Grid.Row or
            // Grid.Column which we do.
            if (Text != null)
            {
                // When no "?>" is present IndexOf returns -1,
                // and the text is written whole.
                var declarationEnd = Text.IndexOf("?>", StringComparison.OrdinalIgnoreCase);
                xmlWriter.WriteRaw(declarationEnd < 0 ? Text : Text.Substring(declarationEnd + 2));
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Returns a list of file names that this SimpleData uses.  Used primarily for packaging up
        /// IGuide.
        /// </summary>
        /// <returns>A list of file names that this part uses.</returns>
        public IEnumerable<string> GetFileNameList()
        {
            if (Text == null)
            {
                return new List<string>();
            }

            // Text must be well-formed XML here; XDocument.Load throws on anything else.
            XDocument doc;
            using (var sr = new System.IO.StringReader(Text))
            {
                doc = XDocument.Load(sr);
            }
            
            // Element and attribute names are compared case-insensitively by upper-casing them, so
            // "img" and "Src" also match.
            var imgSrcAttributes = from e in doc.Descendants()
                                   where e.Name.LocalName.ToUpperInvariant() == "IMG"
                                   select e.Attributes().Where(a => a.Name.LocalName.ToUpperInvariant() == "SRC")
                                          .Select(a => a.Value).FirstOrDefault();
            
            var buttonImageAttributes = from e in doc.Descendants()
                                        where e.Name.LocalName.ToUpperInvariant() == "BUTTONIMAGE"
                                        select e.Attributes().Where(a => a.Name.LocalName.ToUpperInvariant() == "IMAGE")
                                               .Select(a => a.Value).FirstOrDefault();

            var buttonOverAttributes = from e in doc.Descendants()
                                        where e.Name.LocalName.ToUpperInvariant() == "BUTTONIMAGE"
                                        select e.Attributes().Where(a => a.Name.LocalName.ToUpperInvariant() == "SCROLLOVERIMAGE")
                                               .Select(a => a.Value).FirstOrDefault();
            
            // Elements that lack the attribute yield null from FirstOrDefault and are filtered out
            // here; duplicate file names are kept.
            return imgSrcAttributes.Concat(buttonImageAttributes).Concat(buttonOverAttributes).Where(a => a!=null);
        }

        /// <summary>
        /// Sets the CreatedByMediaControl so our simple data parser doesn't interpret this part as a RichText.
        /// </summary>
        public void SetToCreatedByMediaControl()
        {
            _createdByMediaControl = true;
        }

        /// <summary>
        /// Gets a value indicating whether this part was created by media control.
        /// </summary>
        public bool CreatedByMediaControl
        {
            get
            {
                return _createdByMediaControl;
            }
        }
    }
}
