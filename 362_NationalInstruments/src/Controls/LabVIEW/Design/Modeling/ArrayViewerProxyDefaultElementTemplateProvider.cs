/*
 * Supplies a DataTemplate through the DataTemplateProvider base, whose DataTemplate is its content
 * property; the constructor runs InitializeComponent, defined in the other part of this partial
 * class.
 */
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	public partial class ArrayViewerProxyDefaultElementTemplateProvider : DataTemplateProvider
	{

		public ArrayViewerProxyDefaultElementTemplateProvider()
		{
			this.InitializeComponent();
		}


	}
}
