/*
 * Read-only holder for a compiled front-panel string and its FrontPanelType; the parameterless
 * constructor gives an empty panel of type None.
 */
namespace NationalInstruments.Compiler
{
  public class CompiledFrontPanel : ICompiledPanel
  {
    public CompiledFrontPanel()
    {
      CompiledPanel = string.Empty;
      CompiledPanelType = FrontPanelType.None;
    }

    public CompiledFrontPanel(string panel, FrontPanelType type)
    {
      CompiledPanel = panel;
      CompiledPanelType = type;
    }

    public string CompiledPanel { get; private set; }
    public FrontPanelType CompiledPanelType { get; private set; }
  }
}
