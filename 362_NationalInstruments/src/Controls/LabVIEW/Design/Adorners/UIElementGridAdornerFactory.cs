using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;

//!dotnet format
namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
	/// <summary>
	/// The factory object which creates a <see cref="UIElementGridAdorner"/>.
	/// </summary>
	[Export(typeof(IPushAdornerFactory))]
	[ExportMetadata("AdornedType", typeof(FrameworkElement))]
	[ExportMetadata("ModelType", typeof(XamlElement))]
	[ExportMetadata("CanvasType", typeof(System.Windows.Controls.Grid))]
	public class UIElementGridAdornerFactory : IPushAdornerFactory
	{
		/// <summary>
		/// Creates an instance of the adorner.
		/// </summary>
		/// <param name="adornedElement">The adorned element.</param>
		public Adorner CreateInstance(UIElement adornedElement)
		{
			// Only FrameworkElement instances get an adorner; any other UIElement yields null, so
			// callers of this factory must handle a null result.
			if (adornedElement is FrameworkElement)
			{
				return new UIElementGridAdorner(adornedElement as FrameworkElement);
			}
			return null;
		}
	}
}
