using System.ComponentModel.Design;

using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
  /// <summary>
  /// Designer for a knob
  /// </summary>
  class KnobDesigner : RadialNumericPointerDesigner
  {
    /// <summary>
    /// Gets if Designer supports Autoformat. Always returns true
    /// </summary>
    public override bool SupportsAutoFormat
    {
      get { return true; }
    }

    /// <summary>
    /// Creates <see cref="AutoFormatEditor"/> for this designer
    /// </summary>
    public override AutoFormatEditor CreateAutoFormatEditor()
    {
      return new KnobAutoFormatEditor(typeof(KnobAutoFormat), Site);
    }

    /// <summary>
    /// Initializes the actionList for the designer.
    /// </summary>
    protected override void InitializeDesignerActionList()
    {
        // The as cast yields null if Control is not a Knob, and that null is passed to the action
        // list as it is.
        Knob knob = Control as Knob;
        // The list is built once here. GetDesignerActionList returns null until this method has
        // run.
        _actionList = new DesignerActionList[]{new KnobDesignerActionList<Knob, KnobDesigner>(knob, this)};
    }

    /// <summary>
    /// Actionlist for knob designer to support context menu items.
    /// </summary>
    DesignerActionList[] _actionList;

    /// <summary>
    /// Gets list of designeractions
    /// </summary>
    protected override DesignerActionList[] GetDesignerActionList()
    {
      return _actionList;
    }
  }
}
