using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CCode.Modeling
{
    /// <summary>
    /// Implements the interface IFilesAndFoldersBlacklist
    /// </summary>
    [Export(typeof(IFilesAndFoldersBlacklist))]
    internal class DllManagerFilesAndFoldersBlacklist : IFilesAndFoldersBlacklist
    {
        /// <summary>
        /// The pattern matches any file or folder name ending in "CNode", so generated node folders
        /// are left out of dependency scanning.
        /// </summary>
        public IEnumerable<string> BlacklistedFilesAndFolders
        {
            get
            {
                return new[]
				{
			    	// Return an array with a wildcard for each file and folder on the blacklist 
			   		"*CNode"
               	};
            }
        }
    }
}
