/*
 * Builds a base view that fills its parent and starts out hidden. The public constructor docks the
 * view to fill the given parent, attaches it there and hides it, so a caller only has to show it.
 * Dock is redeclared so the designer records Fill as the default. Size is redeclared so that size
 * assignments only take effect at design time, and at run time the docking sets the size.
 */
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using System.ComponentModel;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
  public class EmbeddedView : IxridexUserControl
  {
    //--------------------------------------------------------------------------
    // Designer Friendly Constructor
    //--------------------------------------------------------------------------
    #region Designer Friendly Constructor

    /// <summary>
    /// This constructor is needed for the view to be viewable in the Visual Studio Designer.
    /// </summary>
    protected EmbeddedView()
    {
      // This constructor leaves out docking, parenting and hiding, so the assertion checks that it
      // is used only while designing.
      Logger.AssertTrue(ControlUtils.IsDesignTime, "This constructor is for the designer only");
    }

    #endregion //Designer Friendly Constructor

    //--------------------------------------------------------------------------
    // Constructors
    //--------------------------------------------------------------------------
    #region Constructors

    //Constants
    private const DockStyle DefaultDock = DockStyle.Fill;

    public EmbeddedView(Control parent)
    {
      this.Dock = DockStyle.Fill;
      this.Parent = parent;
      // The view is hidden after it is attached, so it sits invisible inside the parent until a
      // caller shows it.
      Hide();
    }

    #endregion //Constructors

    //--------------------------------------------------------------------------
    // Public Properties
    //--------------------------------------------------------------------------
    #region Public Properties

    [DefaultValue(DefaultDock)]
    public new DockStyle Dock
    {
      get { return base.Dock; }
      set { base.Dock = value; }
    }

    public new Size Size
    {
      get
      {
        return base.Size;
      }
      set
      {
        // Outside design time the assigned value is dropped, so the Dock setting decides the
        // view's size.
        if (ControlUtils.IsDesignTime)
        {
          base.Size = value;
        }
      }
    }

    #endregion //Public Properties
  }
}
