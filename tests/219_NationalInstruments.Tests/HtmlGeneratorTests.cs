/*
 * Generates the JSON for a boolean button and checks that its content and glyph are sent as HTML
 * fragments: the text "A<b" is escaped to "A&lt;b", and glyph code 65 is written as the character
 * A.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    public class HtmlGeneratorTests
    {
        [Fact]
        public void GenerateHtmlForModel_BooleanButton_SendsItsTextComponentsAsJson()
        {
            var button = HtmlBooleanButtonModel.Create(ElementCreateInfo.ForNew);
            button.Content = "A<b";
            button.Glyph = 65;

            var json = ((IControlBuilderProvider)HtmlGenerationHelper2.GenerateHtmlForModel(button, new HtmlGenerationContext(HtmlGenerationHints.None))).ControlBuilder;
            Assert.Equal("<span class='ni-text '>A&lt;b</span>", (string)json["content"]);
            Assert.Equal("<div class='ni-glyph '>A</div>", (string)json["glyph"]);
        }
    }
}
