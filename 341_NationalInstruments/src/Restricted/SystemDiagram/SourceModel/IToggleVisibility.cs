/*
 * Exposes a read-only visibility flag, changed through a separate setter method.
 */
namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  public interface IToggleVisibility
  {
    bool Visible { get; }
    void SetVisibility(bool isVisible);
  }
}
