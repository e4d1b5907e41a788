using System.Drawing;

using NationalInstruments.VSDesigner.UI;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// A wizard step that lists the .NET components in a component view, for a new project or for one that exists.
	/// </summary>
	public class DotNETComponentStepWindow : WizardStepWindow
	{
		protected DotNETComponentView _componentView;

		public DotNETComponentStepWindow() : this(false, string.Empty)
		{
		}

		public DotNETComponentStepWindow(bool isExistingProject, string helpKeyword) : base(helpKeyword)
		{
			_componentView = new DotNETComponentView();
			_componentView.IsExistingProject = isExistingProject;
			_componentView.Location = new Point(8, 64);
			_componentView.Size = new Size(480, 272);
			Controls.Add(_componentView);
		}
	}
}
