using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

// Contracts of the designer's view models that the Design folder's interfaces name: written from their users in this
// folder and in 351 and 381 (the docked palette controls, the fixed-point configurator, the test panel preview: the
// members 205's test panel calls), as no part held them.
namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a docked palette.
    /// </summary>
    public interface IDockedPaletteViewModel
    {
        /// <summary>Gets the control that shows the palette.</summary>
        IDockedPaletteControl DockedPaletteControl { get; }
    }

    /// <summary>
    /// A control that shows a docked palette.
    /// </summary>
    public interface IDockedPaletteControl
    {
        /// <summary>Gets the view model of the palette.</summary>
        IDockedPaletteViewModel ViewModel { get; }

        /// <summary>Gets the control's visual.</summary>
        PlatformVisual Visual { get; }

        /// <summary>Gets the sub-palette (the items of the open category), or null while none is made.</summary>
        SubPalette SubPalette { get; }
    }

    /// <summary>
    /// The view model of a fixed-point type being configured (the rulers and the float-to-fixed analysis edit it).
    /// </summary>
    public interface IFixedPointViewModel : INotifyPropertyChanged
    {
        /// <summary>Gets the composition host of the editor.</summary>
        ICompositionHost Host { get; }

        /// <summary>Gets whether a scalar (rather than an array) is configured.</summary>
        bool IsScalarView { get; }

        /// <summary>Gets or sets the fixed-point type being configured.</summary>
        ValriTor FixedPointType { get; set; }

        /// <summary>Gets the type the configuration started from.</summary>
        ValriTor InitialFixedPointType { get; }

        /// <summary>Gets or sets whether the type is signed.</summary>
        bool IsSigned { get; set; }

        /// <summary>Gets whether the type is complex.</summary>
        bool IsComplex { get; }

        /// <summary>Gets or sets the number of bits.</summary>
        uint WordLength { get; set; }

        /// <summary>Gets or sets the number of integer bits.</summary>
        int IntegerBits { get; set; }

        /// <summary>Gets or sets the number of fractional bits.</summary>
        int FractionalBits { get; set; }
    }

    /// <summary>
    /// Provides the preview of a diagram in a test panel; the panel follows its property changes.
    /// </summary>
    public interface ITestPanelDiagramPreviewProvider : INotifyPropertyChanged
    {
        /// <summary>Gets the visual of the preview.</summary>
        PlatformVisual Visual { get; }

        /// <summary>Gets the warning the preview shows, or null.</summary>
        string DiagramPreviewWarning { get; }

        /// <summary>Gets the image of the preview's warning.</summary>
        PlatformImage PreviewWarningImage { get; }

        /// <summary>Gets the clipboard format the preview's diagram is copied in.</summary>
        string ClipboardFormat { get; }

        /// <summary>Loads the diagram of a source file that shows a node configured.</summary>
        /// <param name="targetNode">The node.</param>
        /// <param name="sourceFileName">The source file.</param>
        /// <returns>The load.</returns>
        Task LoadDiagramAsync(Node targetNode, QualifiedName sourceFileName);

        /// <summary>Applies the configuration of the preview's terminals to a node in a designer.</summary>
        /// <param name="targetNode">The node.</param>
        /// <param name="designer">The designer of the node.</param>
        /// <returns>The work.</returns>
        Task ApplyTerminalConfigurationToNodeAsync(Node targetNode, DesignerEditControlViewModel designer);

        /// <summary>Gets the names of the preview's terminal constants that a test panel configures (278's analysis panels).</summary>
        IEnumerable<string> ConfigurableConstants { get; }

        /// <summary>Gets or sets the value of a configurable terminal constant of the preview.</summary>
        /// <param name="terminalConstantName">The constant's name.</param>
        object this[string terminalConstantName] { get; set; }

        /// <summary>Gets or sets the names the test panel gives the preview's terminals (terminal identifier to alias).</summary>
        IDictionary<string, string> TerminalAliases { get; set; }

        /// <summary>Gets the name of the source file whose diagram the preview shows.</summary>
        QualifiedName LoadedPreviewVI { get; }

        /// <summary>Gets or sets the warning about the initial input values that the preview shows.</summary>
        string CheckInitialInputValuesWarning { get; set; }

        /// <summary>Sets a terminal constant to a value within its range, showing a message why.</summary>
        /// <param name="terminalName">The terminal's name.</param>
        /// <param name="value">The value.</param>
        /// <param name="message">The message.</param>
        void SetValueWithinRange(string terminalName, object value, string message);

        /// <summary>Starts tracking the user's changes of a terminal's value.</summary>
        /// <param name="terminalName">The terminal's name.</param>
        void BeginTrackingTerminalModification(string terminalName);

        /// <summary>Ends tracking the user's changes of a terminal's value.</summary>
        /// <param name="terminalName">The terminal's name.</param>
        void EndTrackingTerminalModification(string terminalName);

        /// <summary>Gets the merge script of the preview's diagram for the clipboard.</summary>
        /// <param name="cookies">The cookies the script refers to.</param>
        /// <returns>The merge script.</returns>
        string GetNodeMergeScriptForCopy(out IEnumerable<object> cookies);

        /// <summary>Adds the preview's command content.</summary>
        /// <param name="context">The context.</param>
        void CreateCommandContent(ICommandPresentationContext context);

        /// <summary>Detaches the preview from the container that shows it.</summary>
        void DetachFromContainer();
    }
}
