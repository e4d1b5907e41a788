/*
 * Holds the message, link text and address an options filter reports for an unsupported node, each
 * starting non-null from the constructor.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.TestPanel.Design
{
	public class TestPanelOptionsMessages
	{
        public TestPanelOptionsMessages()
        {
            Message = String.Empty;
            LinkText = String.Empty;
            Url = new Uri("http://www.vendor.example");
        }
		public string Message { get; set; }
        public string LinkText { get; set; }
		public Uri Url  { get; set; }
	}
}
