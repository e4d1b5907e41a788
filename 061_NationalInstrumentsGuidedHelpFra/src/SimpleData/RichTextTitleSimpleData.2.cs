using System;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// Defines a rich text title such as in a table.
    /// </summary>
    /// <NIPriority>magenta</NIPriority>
    public class RichTextTitleSimpleData : RichTextSimpleData
    {
        /// <summary>
        /// Gets the version of the <see cref="RichTextTitleSimpleData"/>.
        /// </summary>
        /// <NIPriority>aqua</NIPriority>
        public override string Version
        {
            get { return "0"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextTitleSimpleData"/> class.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public RichTextTitleSimpleData()
        {
            // Only the UniqueID differs from the base class, so text, editing and XML handling are
            // inherited unchanged.
            UniqueID = "RichTextTitle";
        }
    }
}
