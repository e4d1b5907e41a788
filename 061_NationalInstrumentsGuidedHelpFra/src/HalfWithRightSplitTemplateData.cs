using System;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The Content object for Half with right split.
    /// </summary>
    public class HalfWithRightSplitTemplateData : TemplateData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HalfWithRightSplitTemplateData()
        {
            // This ID must match the TemplateDataUniqueID of HalfWithRightSplitContainer, which is
            // the key used to fetch this template through MEF.
            UniqueID = "HalfWithRightSplit";
        }

        /// <summary>
        /// Initializes the content objects.
        /// </summary>
        public override void InitializeParts()
        {
            // Three content areas, one for the half and two for the split side.
            InitializeParts(3);
        }
    }
}
