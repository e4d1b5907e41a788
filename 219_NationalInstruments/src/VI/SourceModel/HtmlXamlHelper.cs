using System;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Custom XAML helper to generate XAML for HtmlProxy
    /// </summary>
    public class HtmlXamlHelper : PanelControlXamlGenerationHelper
    {
        /// <summary>
        /// Control type
        /// </summary>
        public override Type ControlType => typeof(HtmlControls.Design.HtmlProxy);
    }
}
