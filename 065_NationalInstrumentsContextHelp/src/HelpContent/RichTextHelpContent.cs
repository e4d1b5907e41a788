using System;
using System.Text.RegularExpressions;
using NationalInstruments.ContextHelp.HelpBroker;
namespace NationalInstruments.ContextHelp.HelpContent
{
    /// <summary>
    /// Initializes a RichTextHelpContent with generic type Tuple of HelpString
    /// </summary>
    public class RichTextHelpContent:IHelpContent
    {
        /// <summary>
        /// Not referenced anywhere in this class; span matching below uses a lowercase literal
        /// pattern instead.
        /// </summary>
        private const string SpanTagUpperCase = "SPAN";
        private const string AnnotationAttribute = "data-annotation";
        private const string ParameterAttribute = "data-parameter";

        /// <summary>
        /// Holds title, long help and hot keys, in that order. It stays null until assigned, and
        /// ProcessDynamicHelp does nothing while it is null.
        /// </summary>
        private Tuple<string, string, string> _helpContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextHelpContent"/> class.
        /// </summary>
        public RichTextHelpContent()
        {
        }

        /// <summary>
        /// Initializes a new instance of self-contained <see cref="RichTextHelpContent"/> class.
        /// </summary>
        /// <param name="content">contents of the help</param>
        public RichTextHelpContent(Tuple<string, string, string> content)
        {
            _helpContent = content;
        }

        /// <summary>
        /// Returns the Help type that the class represents.
        /// </summary>
        public string HelpType
        {
            get
            {
                return "RichTextHelpContent";
            }
        }

        /// <summary>
        /// Gets or sets HelpContent Tuple object of contextual help
        /// </summary>
        public object HelpContent
        {
            get
            {
                return _helpContent;
            }

            set
            {
                // Any value that is not a Tuple of three strings throws InvalidCastException. Null
                // passes the cast and leaves the content empty.
                _helpContent = (Tuple<string, string, string>)value;
            }
        }

        /// <summary>
        /// Modify the Help Content with additional dynamic information
        /// through AnnotationAdapter
        /// </summary>
        /// <param name="annotationParser"> An object of type IAnnotationAdapter.
        /// It contains the information that needs to be added to the help content
        /// and is used to update the existing help content.</param>
        public void ProcessDynamicHelp(IAnnotationAdapter annotationParser)
        {
            if (_helpContent == null)
            {
                return;
            }

            string title = _helpContent.Item1;
            string longHelp = _helpContent.Item2;
            // Hot keys are carried over unchanged; only title and long help get annotation values.
            string hotKeys = _helpContent.Item3;

            title = AddDynamicText(title, annotationParser);
            longHelp = AddDynamicText(longHelp, annotationParser);

            // Tuple items are read-only, so a new tuple replaces the old one.
            _helpContent = new Tuple<string, string, string>(title, longHelp, hotKeys);
        }

        /// <summary>
        /// Adds value to HelpString corresponding to a particular annotation filter
        /// </summary>
        /// <param name="text">Contains HelpString object</param>
        /// <param name="annotationParser">IAnnotationAdapter objects having filter options</param>
        private static string AddDynamicText(string text, IAnnotationAdapter annotationParser)
        {
             // Matches only a lowercase opening span tag, up to its first '>'. The whole opening
             // tag is replaced by the adapter's value, while the inner text and closing tag stay.
             // For example, <span data-annotation="Name"> becomes whatever the adapter returns for
             // "Name".
             Regex tagsPrimary = new Regex("<span[^<]+?>");
             // A null title or long help makes Regex.Replace throw ArgumentNullException.
             text = tagsPrimary.Replace(text, (match) =>
            {
                Annotation annotation = new Annotation();
                Match matchedName = Regex.Match(match.Value, AnnotationAttribute + @"=""([^>""]+)""", RegexOptions.Multiline);
                if (matchedName.Success && matchedName.Groups.Count > 1)
                {
                    annotation.AnnotationName = matchedName.Groups[1].Value;
                }

                Match matchedParameter = Regex.Match(match.Value, ParameterAttribute + @"=""([^>""]+)""", RegexOptions.Multiline);
                if (matchedParameter.Success && matchedParameter.Groups.Count > 1)
                {
                    annotation.AnnotationParameter = matchedParameter.Groups[1].Value;
                }

                // Every span tag is replaced, even one without either attribute. In that case the
                // adapter receives an Annotation whose name and parameter were never set.
                return annotationParser.GetValueForAnnotation(annotation);
            });
            return text;
        }
    }
}
