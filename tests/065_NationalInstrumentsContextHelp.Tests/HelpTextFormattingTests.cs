/*
 * Fills help-text annotation spans through an adapter that records each annotation it is asked for
 * and answers "[name/parameter]", then checks which parts of the text changed.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.ContextHelp.HelpBroker;
using NationalInstruments.ContextHelp.HelpContent;
using Xunit;

namespace NationalInstruments.ContextHelp.Tests
{
    /// <summary>
    /// Formatting of help text: the annotation spans of the title and long help are filled by the broker.
    /// </summary>
    public class HelpTextFormattingTests
    {
        private class Adapter : IAnnotationAdapter
        {
            /// <summary>
            /// These are the annotations in the order the content asked for them, one per span it
            /// filled.
            /// </summary>
            public readonly List<Annotation> Asked = new List<Annotation>();

            public string GetValueForAnnotation(Annotation annotation)
            {
                Asked.Add(annotation);
                return "[" + annotation.AnnotationName + "/" + annotation.AnnotationParameter + "]";
            }
        }

        [Fact]
        public void EveryLowercaseSpanOfTitleAndLongHelpIsFilledAndHotKeysStay()
        {
            var content = new RichTextHelpContent(Tuple.Create(
                "<span data-annotation=\"Name\">x</span> block",
                "<span data-parameter=\"2\" data-annotation=\"Port\">p</span>, <span class=\"plain\">q</span>, <SPAN data-annotation=\"Up\">u</SPAN>",
                "<span data-annotation=\"Key\">F1</span>"));
            var adapter = new Adapter();

            content.ProcessDynamicHelp(adapter);

            var text = (Tuple<string, string, string>)content.HelpContent;
            // Only the opening tag is replaced and the closing tag stays. A missing parameter
            // prints as nothing.
            Assert.Equal("[Name/]x</span> block", text.Item1);
            // Attribute order does not matter. A lowercase span with no data-annotation is still
            // filled, with a null name. The uppercase SPAN is left as written.
            Assert.Equal("[Port/2]p</span>, [/]q</span>, <SPAN data-annotation=\"Up\">u</SPAN>", text.Item2);
            Assert.Equal("<span data-annotation=\"Key\">F1</span>", text.Item3);
            // The title gives one call and the long help two; the third element, the hot key, is
            // never processed.
            Assert.Equal(3, adapter.Asked.Count);
            Assert.Null(adapter.Asked[2].AnnotationName);
        }

        [Fact]
        public void ContentWithoutTextIsLeftAlone()
        {
            var content = new RichTextHelpContent();
            var adapter = new Adapter();

            // With null HelpContent the adapter is never called and nothing throws.
            content.ProcessDynamicHelp(adapter);

            Assert.Null(content.HelpContent);
            Assert.Empty(adapter.Asked);
        }
    }
}
