namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides labels for various SystemDesigner commands.
    /// </summary>
    public interface IHardwareMatchingCommandDisplayInfoService
    {
        /// <summary>
        /// Gets the label for the "Update Modules.." command.
        /// </summary>
        string LabelForUpdateModulesCommand { get; }
    }
}
