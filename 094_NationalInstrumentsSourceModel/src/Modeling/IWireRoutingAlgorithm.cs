/*
 * InitializeAlgorithm is given an IWireAutoRouter, and RouteWire returns nothing.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	public interface IWireRoutingAlgorithm
	{
		void RouteWire();
	
		void InitializeAlgorithm(IWireAutoRouter router);
	}
}
