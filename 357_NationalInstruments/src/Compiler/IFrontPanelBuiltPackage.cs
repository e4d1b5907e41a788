using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Indicates that the built package contains a front panel.
    /// </summary>
    public interface IFrontPanelBuiltPackage : IBuiltPackage
    {
        /// <summary>
        /// Gets the front panel.
        /// </summary>
        string FrontPanel { get; }

        /// <summary>
        /// Gets the type of the front panel. See <see cref="Compiler.FrontPanelType"/> for description.
        /// </summary>
        FrontPanelType FrontPanelType { get; }
    }
}
