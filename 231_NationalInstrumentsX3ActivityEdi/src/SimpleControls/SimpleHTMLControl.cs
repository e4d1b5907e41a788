/*
 * Shows an embedded web browser as a simple control in an editor with edit and view modes. The
 * type class gives the selector its name, image and weight, and the control switches between the
 * "EditMode" and "ViewMode" visual states. Script in a hosted page calls notify on the scripting
 * object, which hands the value to the control, which passes it to the imported ActivityAPI. That
 * import is filled only on the control's first Loaded event, through the edit site's composition
 * container.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.SourceModel.Shell;
 
namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
	/*******************************************
		Class Definition
	 *******************************************/
	public sealed class SimpleHTMLControlType : SimpleControlType<SimpleHTMLControl>, ISimpleControlButtonSelectorsType
	{
        public SimpleHTMLControlType()
        {
			Name = "HTML";
			SelectorImagePath = "Resources/simple-control-HTML.png";
			Weight = 8d;
        }

		/// <summary>
		/// Explicit implementation for the selector interface; it returns the same Weight set in
		/// the constructor, so 8.
		/// </summary>
		double ISimpleControlButtonSelectorsType.Weight
		{
			get { return Weight; }
		}
	}

	public partial class SimpleHTMLControl : UserControl, ISimpleControl
	{
		#region Properties
		[Import]
		public InternalGuidedHelpAPI ActivityAPI
		{ get; set; }
		#endregion

		#region Class Specific
		/******************************************************
			InitializeComponent
		 ******************************************************/
		public SimpleHTMLControl()
		{
			InitializeComponent();
			// Calls from page script reach WebBrowser_ScriptNotify through this object.
			_webBrowser.ObjectForScripting = new SimpleHTMLControlScriptNotify(this);
			Loaded += SimpleHTMLControl_FirstLoaded;
		}

		void SimpleHTMLControl_FirstLoaded(object sender, RoutedEventArgs e)
		{
			// Unsubscribing first means imports are satisfied at most once, since Loaded fires
			// again each time the control re-enters the visual tree.
			Loaded -= SimpleHTMLControl_FirstLoaded;

			// When this returns true, imports are skipped and ActivityAPI stays null.
			if (DocumentEditSite.DoNotUseMe(this))
			{
				return;
			}

			DocumentEditSite.GetEditSite(this).Host.CompositionContainer.SatisfyImportsOnce(this);
		}
		#endregion

		#region Methods
		/******************************************************
			Sets the mode between edit and view
		 ******************************************************/
		public void SetMode(bool editMode)
		{
			if (editMode)
			{
				VisualStateManager.GoToState(this, "EditMode", false);
			}
			else
			{
				VisualStateManager.GoToState(this, "ViewMode", false);
			}
		}

		public void TextBoxUri_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Enter)
			{
				_dummyTextBox.Focus();
			}
		}

		internal void WebBrowser_ScriptNotify(string value)
		{
			// ActivityAPI is null unless the first Loaded handler satisfied the imports.
			ActivityAPI.JavascriptFunction(value);
		}
		#endregion
	}

	/// <summary>
	/// The page's window.external.notify(value): WPF's browser hands script calls to its scripting object.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class SimpleHTMLControlScriptNotify
	{
		private readonly SimpleHTMLControl _control;

		internal SimpleHTMLControlScriptNotify(SimpleHTMLControl control) { _control = control; }

		public void notify(string value) { _control.WebBrowser_ScriptNotify(value); }
	}
}
