using System.Windows;
namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Specifies what kind of adorned type we are trying to get style info for
    /// </summary>
    public enum AdornedTypeAcceptability
    {
        /// <summary>
        /// Use this value to specify the adorned type is acceptable
        /// </summary>
        Accept,

        /// <summary>
        /// Use this value to specify we should not accept exports of type
        /// IProvideShowHideRibbonContent or IProvideStyleRibbonContent
        /// for StyleRibbonWindows or ShowHideRibbonWindows
        /// </summary>
        Ignore,

        /// <summary>
        /// Use this value to specify we do not want to accept exports of type
        /// IProvideShowHideRibbonContent or IProvideStyleRibbonContent
        /// for the type under consideration
        /// </summary>
        Reject,
    }
}
