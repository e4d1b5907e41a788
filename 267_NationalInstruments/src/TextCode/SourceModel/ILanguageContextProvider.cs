namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Gives services with information about the code in which it is executing.
	/// </summary>
	public interface ILanguageContextProvider
	{
		/// <summary>
		/// Gets the disk location of the LLB for this node.  
		/// </summary>
		string SourceFileDiskLocation { get; }

		/// <summary>
		/// Gets the name of the .llb or .lvproj file for this node with the file extension excluded.  If
		/// the file is unsaved, then the name returned be unsaved.
		/// </summary>
		string SourceFileName { get; }

		/// <summary> returns true if the containing llb is unsaved or not found </summary>
		bool SourceFileIsUnsaved { get; }

		/// <summary>
		/// Gets the name of the LabVIEW Project for this node without the file extension 
		/// </summary>
		string ProjectName { get; }

		/// <summary> Gets a value describing whether this LabVIEW Project is saved. </summary>
		bool ProjectIsUnsaved { get; }

		/// <summary> Returns the explicitly selected value of platform to target </summary>
		PlatformTarget PlatformTarget { get; }
	}
}
