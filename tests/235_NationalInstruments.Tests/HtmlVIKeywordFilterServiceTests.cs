/*
 * Checks the HTML VI keyword filter: when keywords are added and the web VI keyword is present,
 * the MoC keyword is swapped for the HTML VI compiler service's keyword, and the inverse filter
 * restores the original pair.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.Compiler;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlVI.Tests
{
    public class HtmlVIKeywordFilterServiceTests
    {
        [Fact]
        public void FilterTargetedBindingKeywords_AddedHtmlVI_BindsToItsCompilerServiceAndBack()
        {
            var service = new HtmlVIKeywordFilterService();
            BindingKeyword moc = VirtualInstrument.VIMocIdentifier;
            BindingKeyword html = HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType;

            // Adding (last argument true): the MoC keyword in second place comes back as the
            // compiler service's keyword, with order kept.
            var added = service.FilterTargetedBindingKeywords(null, new BindingKeyword[0], new[] { html, moc }, true).ToList();
            Assert.Equal(new[] { html, HtmlVICompilerService.BindingKeyword }, added);

            // Removing keeps the keywords, and a plain VI keeps its own compiler.
            Assert.Equal(new[] { html, moc }, service.FilterTargetedBindingKeywords(null, new BindingKeyword[0], new[] { html, moc }, false));
            Assert.Equal(new[] { moc }, service.FilterTargetedBindingKeywords(null, new BindingKeyword[0], new[] { moc }, true));

            // Fed the filtered list, the inverse gives back exactly the input of the first call.
            Assert.Equal(new[] { html, moc }, service.InverseFilterTargetedBindingKeywords(null, added));
        }
    }
}
