using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Provides the ability to inject additional functionality into the envoy/source model merge process.
	/// </summary>
	/// <remarks>
	/// The Envoy must implement IAddStuffToMergeScripts in order to call EnlistMergeScriptAPIDelegate successfully.  This interface 
	/// will allow the envoy strategies to create merge scripts that they can pass to the catalog for instantiation.
	/// </remarks>
	public interface IAddStuffToMergeScripts
	{
		/// <summary>
		/// Signature for the envoy delegate used to enlist a merge script.
		/// </summary>
		MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api);
	}
}
