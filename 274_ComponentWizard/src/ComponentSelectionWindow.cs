using System;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.DotNET.Common;
using NationalInstruments.VSDesigner.GUIDs;

/// <summary>
/// Wizard step window for selecting the components to add.
/// </summary>
[System.CLSCompliant(false)]
internal class ComponentSelectionWindow : DotNETComponentStepWindow
{
    private System.Windows.Forms.Button m_setToDefaultsButton;

    public ComponentSelectionWindow(): this(String.Empty)
	{

    }

	public ComponentSelectionWindow(string helpKeyword) : base(true, helpKeyword)
	{
		// This call is required by the Windows Form Designer.
		InitializeComponent();

        _wizardTitle.Text = ResourceStrings.Text2.Messages.WizardMessages.WizardStepMessages.GetStepText();

        BackButton.Visible = false;
        NextButton.Visible = false;      

        m_setToDefaultsButton.Click +=new EventHandler(this.SetToDefaultClicked);
	}

    /// <summary>
    /// Create the SetToDefault button and initialize the location in the forms.
    /// </summary>
    #region Designer Generated Code
    private void InitializeComponent()
    {
        this.m_setToDefaultsButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // _componentView
        // 
        this._componentView.Name = StringCodec.DecodeString("\u0005957*54?4.\u000C3?-");
        // 
        // _wizardTitle
        // 
        this._wizardTitle.Name = StringCodec.DecodeString("\u0005-3 ;(>\u000E3.6?");
        // 
        // _wizardDescription
        // 
        this._wizardDescription.Name = StringCodec.DecodeString("\u0005-3 ;(>\u001E?)9(3*.354");
        // 
        // m_setToDefaultsButton
        // 
        this.m_setToDefaultsButton.Location = new System.Drawing.Point(224, 344);
        this.m_setToDefaultsButton.Name = StringCodec.DecodeString("\u0005>?<;/6.\u0018/..54");
        this.m_setToDefaultsButton.Size = new System.Drawing.Size(96, 24);
        this.m_setToDefaultsButton.TabIndex = 2;
        this.m_setToDefaultsButton.Text = StringCodec.DecodeString("\t?.z\u000E5z|\u001E?<;/6.");
        // 
        // ComponentSelectionWindow
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(496, 376);
        this.Controls.Add(this.m_setToDefaultsButton);
        this.Name = StringCodec.DecodeString("\u001E5.\u0014\u001F\u000E\u001957*54?4.\r3 ;(>\t.?*\r34>5-");
        this.Controls.SetChildIndex(this._wizardTitle, 0);
        this.Controls.SetChildIndex(this._wizardDescription, 0);
        this.Controls.SetChildIndex(this.m_setToDefaultsButton, 0);
        this.Controls.SetChildIndex(this._componentView, 0);
        this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Initialize Wizard Setting and make sure there is a known GUID
    /// </summary>
    public override void InitializeWizardSettings()
    {
        AddWizardSetting(WizardGUIDs.ComponentWizardSettings, _componentView.DirtyComponents);
    }

    /// <summary>
    /// Persist wizard settings
    /// </summary>
    public override void SaveWizardSettings()
    {
        UpdateWizardSetting(WizardGUIDs.ComponentWizardSettings, _componentView.DirtyComponents);
    }

    /// <summary>
    /// Set all to default locations
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SetToDefaultClicked(object sender, EventArgs e)
    {
        // Set to default components
        _componentView.SetToDefault();
    }
}
