/*
 * Registers a placeholder control for MEF under the UniqueID "NoControlFound", with a new instance
 * for each import; its SetMode ignores the edit/view switch.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;
 
namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
	[PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
	[ExportMetadata("UniqueID", "NoControlFound")]
	[Export(typeof(ISimpleControlType))]
	public sealed class SimpleNoControlFoundEditType : SimpleControlType<SimpleNoControlFound>
	{
	}

	public partial class SimpleNoControlFound : UserControl,ISimpleControl
	{
		public SimpleNoControlFound()
		{
			InitializeComponent();
		}

		public void SetMode(bool editMode)
		{}
	}
}
