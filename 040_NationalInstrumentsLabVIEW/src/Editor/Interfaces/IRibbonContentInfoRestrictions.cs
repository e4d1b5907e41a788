using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Export and implement this interface to specify whether or not style info
    /// or show/hide info can be specified for an adorned type
    /// </summary>
    public interface IRibbonContentInfoRestrictions
    {
        /// <summary>
        /// Implement thi method to specify our action for a particular IProvide*RibbonContent
        /// export and FrameWorkElement
        /// combination
        /// </summary>
        /// <param name="element">An element exported with AdornedTypeAttribute</param>
        /// <returns>Either Accept, Ignore, or Reject</returns>
        AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element);
    }
}
