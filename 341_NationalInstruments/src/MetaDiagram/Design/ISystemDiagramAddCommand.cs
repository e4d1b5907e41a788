/*
 * Runs an add action for a process, given a facade, host and edit site.
 */
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
	public interface ISystemDiagramAddCommand
	{
		void Execute(IFacade facade, IProcess process, ICompositionHost host, DocumentEditSite editSite);
	}
}
