using System;

namespace NationalInstruments.ModularInstruments.Interop
{
    /// <summary>
    /// Names the help topic (a compiled-help file and page, "file.chm::/page.htm") that documents the member it marks.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class HelpKeywordAttribute : Attribute
    {
        public HelpKeywordAttribute(string keyword)
        {
            Keyword = keyword;
        }

        public string Keyword { get; }
    }
}
