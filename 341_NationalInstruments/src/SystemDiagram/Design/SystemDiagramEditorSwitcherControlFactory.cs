/*
 * Creates a new SystemDiagramEditorSwitcherControl on each CreateVisual call, so each control
 * keeps its own cached command list.
 */
using NationalInstruments.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design;

internal sealed class SystemDiagramEditorSwitcherControlFactory : EditorSwitcherFactory
{
    protected override PlatformVisual CreateVisual()
    {
        return new SystemDiagramEditorSwitcherControl();
    }
}
