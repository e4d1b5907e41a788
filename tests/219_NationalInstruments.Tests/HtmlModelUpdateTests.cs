/*
 * Feeds three attributes to a new URL image model's UpdateFromHtmlAttribute. The model takes
 * "stretch" and "control-resize-mode" itself, and only the unknown "data-note" is stored in
 * Extras, with its value.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    public class HtmlModelUpdateTests
    {
        [Fact]
        public void UpdateFromHtmlAttribute_UrlImage_KeepsOnlyUnknownNamesInExtras()
        {
            var model = HtmlUrlImageModel.Create(ElementCreateInfo.ForNew);
            // Extras starts empty, so the final dictionary holds exactly what the three updates
            // put there.
            model.Extras = new Dictionary<string, string>();

            model.UpdateFromHtmlAttribute("stretch", "fill");
            model.UpdateFromHtmlAttribute("control-resize-mode", "fill");
            model.UpdateFromHtmlAttribute("data-note", "kept");

            Assert.Equal(new Dictionary<string, string> { ["data-note"] = "kept" }, model.Extras);
        }
    }
}
