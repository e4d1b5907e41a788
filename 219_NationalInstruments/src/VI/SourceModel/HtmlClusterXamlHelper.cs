using System;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Custom XAML helper to generate XAML for HtmlCluster
    /// </summary>
    public class HtmlClusterXamlHelper : HtmlXamlHelper
    {
        /// <summary>
        /// Control type
        /// </summary>
        public override Type ControlType => typeof(HtmlControls.Design.HtmlCluster);
    }
}
