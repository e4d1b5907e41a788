using System;
using System.Resources;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Flags values that can be combined, e.g. WPF | Silverlight = 0x0003. All covers the three
    /// single bits.
    /// </summary>
    [Flags]
    public enum Platform
    {
        None = 0x0000,
        WPF = 0x0001,
        Silverlight = 0x0002,
        SilverlightOutOfBrowser = 0x0004,
        All = 0x0007
    }

    [Flags]
    public enum Target
    {
        /// <summary>
        /// Tablet | Desktop equals All (0x3).
        /// </summary>
        None = 0x0,
        Tablet = 0x00001,
        Desktop = 0x0002,
        All = 0x0003
    }

    /// <summary>
    /// Values take implicit numbers by position, so inserting or reordering members changes the
    /// number of every later member.
    /// </summary>
    public enum Operation
    {
        LoadVI,
        FrontPanelBlockDiagramSwitch,
        DropNodeKeepPace,
        ClickClickPlaceNodeKeepPace,
        WireNode,
        WireNodeFPS,
        DragMoveElements,
        MakeSpace,
        SwitchRibbonTab,
        ChangeNodeValue,
        RunToExecute,
        OpenPropertiesPane,
        CreateNewVi,
        SelectDeselectAll,
        BaseFileIOBenchmark,
        MoveWiredNodes,
        SaveVI,
        DragMoveElementsKeyboard,
        NoOutput,
        LoadProject,
        DialogLoad,
        CopyPaste,
        SwitchToIconEditor,
        AddFilesToProject,
        ShowAdornment,
        ProjectExplorerItemDragAndDrop
    }

    public enum Complexity
    {
        /// <summary>
        /// Numbers are explicit, so new members need new values rather than a change to existing
        /// ones.
        /// </summary>
        None = 0,           // Constructed without specifying complexity.  Silverlight complexity not supported.
        Simple = 1,         // Comparable to hello world example.
        Typical = 2,        // Average system load.
        LargeProject = 3,       // Like typical but gigantic project.
        Deep = 4,           // Typical but with deep modularity and composition.
        Flat = 5,           // Typical but broken out into a flat/linear dependency.
        Arrayed = 6         // Typical but broken up across a bunch of arraying VIs or controls/indicators .
    }
}
