using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Describes an interface that can be implemented to provide a general framework element that
    /// can be sized based on a ModelControlsSize mode.
    /// </summary>
    public interface IGetSizableFrameworkElement
    {
        /// <summary>
        /// The framework element that can be sized based on a ModelControlsSize mode.
        /// </summary>
        FrameworkElement SizableFrameworkElement { get; }
    }
}
