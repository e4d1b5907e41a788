using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): 309's type definition and 259's component document types mark themselves with it;
    // the MEF caches of their assemblies record the metadata (RequiresItemFolder = true).

    /// <summary>
    /// Marks a document type whose files are kept in a folder of their own, under the export's metadata RequiresItemFolder.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class RequiresItemFolderAttribute : Attribute
    {
        /// <summary>Gets that the files need their own folder.</summary>
        public bool RequiresItemFolder => true;
    }
}
