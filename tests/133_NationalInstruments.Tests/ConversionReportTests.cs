/*
 * Tests the conversion report's show-completed filter on its own, without building the toolbar
 * view model or its severity object through their constructors.
 */
using System.Reflection;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.ConversionReport;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    // The conversion report's message table filters, below its window.
    public class ConversionReportTests
    {
        // A completed message shows while the show-completed toggle is checked and hides while it is clear.
        [Fact]
        public void TheShowCompletedToggleShowsCompletedMessagesOnlyWhenChecked()
        {
            // Both objects are created without running their constructors; only the severity field
            // is set by reflection, because the private filter reads ShowCompletedMessages through
            // it.
            var toolBar = (ConversionMessagesToolBarViewModel)FormatterServices.GetUninitializedObject(typeof(ConversionMessagesToolBarViewModel));
            var severity = (ConversionMessagesSeverity)FormatterServices.GetUninitializedObject(typeof(ConversionMessagesSeverity));
            typeof(ConversionMessagesToolBarViewModel).GetField("_conversionMessagesSeverity", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(toolBar, severity);
            var filter = typeof(ConversionMessagesToolBarViewModel).GetMethod("FilterShowCompletedMessages", BindingFlags.NonPublic | BindingFlags.Instance);
            // A resolved message counts as completed for the filter.
            var completed = new MessageRow(new ConversionUserMessage { Resolved = true, NextGenFileAbsoluteQualifiedName = new QualifiedName("a.gvi") });

            severity.ShowCompletedMessages = true;
            Assert.True((bool)filter.Invoke(toolBar, new object[] { completed }));
            severity.ShowCompletedMessages = false;
            Assert.False((bool)filter.Invoke(toolBar, new object[] { completed }));
        }
    }
}
