using NationalInstruments.LicenseManagement.UI.Common;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
  /// <summary>
  /// Ribbon page group whose caption lookup string is resolved through Localizer, with the caption
  /// button hidden by default.
  /// </summary>
  public sealed class IxridexRibbonPageGroup : DevExpress.XtraBars.Ribbon.RibbonPageGroup, ILocalizable, IResourceOwnerProvider
  {
    //----------------------------------------------------------------------------------
    // Constants
    //----------------------------------------------------------------------------------
    #region Constants

    private const bool DefaultShowCaptionButton = false;

    #endregion

    //----------------------------------------------------------------------------------
    // Member variables
    //----------------------------------------------------------------------------------
    #region Member Variables

    private string storedLookupString;

    #endregion

    //----------------------------------------------------------------------------------
    // Constructors
    //----------------------------------------------------------------------------------
    #region Constructors

    public IxridexRibbonPageGroup()
      : base()
    {
      // Must match the DefaultValue on ShowCaptionButton, so the designer treats false as
      // unchanged and does not write it out.
      this.ShowCaptionButton = DefaultShowCaptionButton;
    }

    #endregion //Constructors

    //----------------------------------------------------------------------------------
    // Public properties
    //----------------------------------------------------------------------------------
    #region Public properties

    [DefaultValue("[Default]")]
    public string ResourceLookupString
    {
      // The getter resolves the stored string through Localizer with this group as context, so it
      // can return a different value from the one set.
      get { return Localizer.GetLookupString(storedLookupString, this, null); }
      set { storedLookupString = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether a button to dismiss or restore the current page group is displayed in its caption.
    /// </summary>
    /// <remarks>
    /// This member overrides DevExpress.XtraBars.Ribbon.RibbonPageGroup.ShowCaptionButton.
    /// </remarks>
    [DefaultValue(DefaultShowCaptionButton)]
    public new bool ShowCaptionButton
    {
      // Re-declared only to attach a DefaultValue of false. The value is still stored in the base
      // group.
      get { return base.ShowCaptionButton; }
      set { base.ShowCaptionButton = value; }
    }

    #endregion //Public properties

    //----------------------------------------------------------------------------------
    // Explicit Implementation  --  Interface Properties
    //----------------------------------------------------------------------------------
    #region Interface Properties

    Control IResourceOwnerProvider.Owner { get { return this.Ribbon; } }

    #endregion //Interface Properties

    //----------------------------------------------------------------------------------
    // Protected methods
    //----------------------------------------------------------------------------------
    #region Protected methods

    /// <summary>
    /// Creates a new instance of the IxridexRibbonPageGroup.
    /// </summary>
    /// <returns>A IxridexRibbonPageGroup.</returns>
    /// <remarks>
    /// This member overrides DevExpress.XtraBars.Ribbon.RibbonPageGroup.CreateGroup.
    /// </remarks>
    protected override DevExpress.XtraBars.Ribbon.RibbonPageGroup CreateGroup()
    {
      // Any group the base creates through this method is a IxridexRibbonPageGroup rather than a
      // plain RibbonPageGroup.
      return new IxridexRibbonPageGroup();
    }

    #endregion //Protected methods
  }

}
