/*
 * Base for MEF-exported factories: the composition host is imported, and SatisfyImportsOnce lets
 * each created object receive its own imports.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
	public abstract class ComposingFactory
	{
		[Import]
		public ICompositionHost Host { get; set; }

		protected virtual void SatisfyImportsOnce(object instance)
		{
			Host.SatisfyImportsOnce(instance);
		}
	}
}
