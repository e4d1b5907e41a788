/*
 * Holds support types for the virtual machine target: event-argument classes for target status and
 * memory reads, a symbol-table entry type, and ProjectFileHelper. ProjectFileHelper walks the
 * active project of an IDocumentManager breadth-first to list envoy names or to open an external
 * file by its file name alone. Each project query reads DocumentManager.ActiveProject again at
 * call time, so results follow whichever project is active then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.ExternalFileSupport.Modeling;
using NationalInstruments.SourceModel.Envoys;


namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    public class TargetStatusChangedEventArgs : EventArgs
    {
        public string TargetSerialNumber { get; set; }
        public string ModuleName { get; set; }
        public VIExecutionState State { get; set; }
    }

    public class ReadCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Keeps the caller's array itself, so later writes to that array show through Buffer.
        /// </summary>
        public ReadCompletedEventArgs(int startAddress, byte[] buffer)
        {
            Buffer = buffer;
            StartAddress = startAddress;
        }

        /// <summary>
        /// The data at the requested offset
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Its Fine")]
        public byte[] Buffer { get; private set; }
        
        /// <summary>
        /// The actaul start address of the data.  If this value is different from the
        /// offset provided you read in this event, it indicates that address did not exist
        /// In the lookup table and we returned all data leading up to the next available address
        /// </summary>
        public int StartAddress { get; private set; }
    }

    /// <summary>
    /// Query an SM or SEprojects for envoys and extract data
    /// </summary>
    public class ProjectFileHelper
    {
        public ProjectFileHelper(IDocumentManager documentManager)
        {
            DocumentManager = documentManager;            
        }

        public IDocumentManager DocumentManager { get; private set; }
       
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private DefinitionReference FindEnvoyInProject(string filename)
        {
            // The match compares the envoy name with the bare file name using case-sensitive
            // string equality. It accepts only DefinitionReference envoys whose definition is an
            // ExternalFileType, and takes the first hit in breadth-first order, or null.
            return DocumentManager.ActiveProject.GetDescendantsBreadthFirst().Where(
            (element) =>
            {
                return element is Envoy &&
                        ((Envoy)element).Name.ToString() == Path.GetFileName(filename) &&
                        element is DefinitionReference &&
                        ((Envoy)((DefinitionReference)element)).Definition is ExternalFileType;
            }).FirstOrDefault() as DefinitionReference;
        }

        private ExternalFileType FindFileInProject(string filename)
        {
            // Returns null both when no envoy matches and when the matched definition is not an
            // ExternalFileType.
            var foundFile = FindEnvoyInProject(filename);
            if (foundFile != null)
            {
                return foundFile.Definition as ExternalFileType;
            }
            return null;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filenames", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public IEnumerable<string> GetFilenamesInProject()
        {
            // Lists every envoy's name, not only external files, and keeps duplicates. ToList
            // makes a snapshot, so later project changes do not alter a returned result.
            return DocumentManager.ActiveProject.GetDescendantsBreadthFirst().Where(
            (element) =>
            {
                return element is Envoy;
            }).Select(element => ((Envoy)element).Name.ToString()).ToList();
        }

        public MemoryStream ReadFileFromProject(string relativeFilePath)
        {
             // Any folder part of relativeFilePath is dropped before the search. "sub/a.txt" and
             // "other/a.txt" both open the first a.txt found breadth-first, and null comes back
             // when none matches.
             var foundFile = FindFileInProject(System.IO.Path.GetFileName(relativeFilePath));
             if (foundFile != null)
             {
                 return foundFile.GetReadableStream();
             }
             return null;
        }
    }

    public class SymbolInfo
    {
        public int Segment { get; set; }
        /// <summary>
        /// ExecutionHighlighting reads this as a byte position and divides differences between
        /// offsets by 4 to get counter indexes.
        /// </summary>
        public int Offset { get; set; }

        public NationalInstruments.SourceModel.DataTypes.IDataType TargetDataType { get; set; }
        public string Comment { get; set; }
        public byte[] DefaultValue { get; set; }
    }
}
