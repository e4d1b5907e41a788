using NationalInstruments.Restricted.TextCode.Editor.Dfir;
using Xunit;

namespace NationalInstruments.TextCode.Tests
{
    /// <summary>
    /// The text node's compile messages are described through the string provider the message list finds by its dictionary
    /// name: a message key gives its description and an attribute name its title.
    /// </summary>
    public class TextNodeMessageTests
    {
        [Fact]
        public void MessageProviderDescribesTheTextNodesMessagesAndTheirAttributes()
        {
            var provider = new ErrorMessageProvider();

            Assert.Equal("Terminal name is invalid", provider.Descriptions.GetString("TerminalNameIsInvalid"));
            Assert.Equal("Line number", provider.AttributeTitles.GetString("LineNumber"));
            Assert.Equal(string.Empty, provider.AttributeValuesTranslator("LineNumber", null));
        }
    }
}
