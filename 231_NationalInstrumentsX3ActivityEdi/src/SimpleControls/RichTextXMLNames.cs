/*
 * Names the elements and attributes of the rich text XML, each exposed as a static property that
 * returns a fixed string. The serializer uses them both as output names and, for formatting tags,
 * as entries in its list of open tags, which are compared by value. Most are short lowercase
 * HTML-like names.
 */
using System;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// This class contains commonly-used strings in the RichTextBox XML.
    /// </summary>
    public static class RichTextXMLNames
    {
        #region XML tags
        /// <summary>
        /// The two possible root elements; which one is used depends on the serializing method, not
        /// on the content.
        /// </summary>
        public static string RichTextDocument { get { return "RichTextDocument"; } }
        public static string ActivityCopyPaste { get { return "ActivityCopyPaste"; } }
        /// <summary>
        /// Used both for the root's default size and for a button's font size attribute.
        /// </summary>
        public static string FontSize { get { return "fontsize"; } }
        public static string FontFamily { get { return "fontfamily"; } }
        public static string Paragraph { get { return "p"; } }
        
        public static string Align { get { return "align"; } }

        /// <summary>
        /// The open-tag list holds this name for a font element, so it must stay distinct from the
        /// other formatting names below.
        /// </summary>
        public static string Font { get { return "font"; } }
        public static string Size { get { return "size"; } }
        public static string Face { get { return "face"; } }
        public static string Color { get { return "color"; } }
        /// <summary>
        /// These three also identify open formatting elements by value, so each must differ from
        /// every other tag name.
        /// </summary>
        public static string Bold { get { return "b"; } }
        public static string Italic { get { return "i"; } }
        public static string Underline { get { return "u"; } }

        /// <summary>
        /// Written as direction overrides relative to the document's own direction.
        /// </summary>
        public static string RTL { get { return "rtl"; } }
        public static string LTR { get { return "ltr"; } }

        public static string A { get { return "a"; } }
        public static string Br { get { return "br"; } }
        public static string Img { get { return "img"; } }
        public static string Src { get { return "src"; } }
        /// <summary>
        /// Width and height are shared by img and button elements.
        /// </summary>
        public static string Width { get { return "width"; } }
        public static string Height { get { return "height"; } }
        public static string ButtonText { get { return "buttontext"; } }
        public static string Content { get { return "content"; } }
        public static string ButtonImage { get { return "buttonimage"; } }

        public static string Image { get { return "image"; } }
        public static string ScrollOverImage { get { return "scrolloverimage"; } }
        /// <summary>
        /// Holds a hyperlink's string command parameter or a button's Tag.
        /// </summary>
        public static string Action { get { return "action"; } }
       
        #endregion
        
        #region XML tag attribute names
        public static string Tag { get { return "tag"; } }
        public static string Href { get { return "href"; } }

        #endregion
    }
}
