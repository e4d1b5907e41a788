using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// Provides the results for an import item operation call.
    /// </summary>
    public class ImportConfigurationResult
    {
        /// <summary>
        /// Constructor for <see cref="ImportConfigurationResult" />.
        /// </summary>
        /// <param name="returnCode">the integral code of the operation result</param>
        /// <param name="requiresRestart">
        /// indicates if an operating system restart is required 
        /// after committing the save operation
        /// </param>
        /// <param name="itemResults">
        /// a list of <see cref="ItemImportResult"/> describing each item import 
        /// operation attempted
        /// </param>
        public ImportConfigurationResult(int returnCode, bool requiresRestart, IEnumerable<ItemImportResult> itemResults)
        {
            // This result does not derive from HardwareOperationResult, so it carries no detail
            // text; per-item text lives in each ItemImportResult.
            ReturnCode = returnCode;
            RequiresRestart = requiresRestart;
            // ToList copies the sequence once, so later changes to the caller's collection do not
            // show here, and a lazy query runs only at this point. A null argument throws
            // ArgumentNullException from ToList.
            ItemResults = itemResults.ToList();
        }

        /// <summary>
        /// The return code for the operation
        /// </summary>
        public int ReturnCode { get; private set; }

        /// <summary>
        /// indicates if an operating system restart is required 
        /// after committing the save operation
        /// </summary>
        public bool RequiresRestart { get; private set; }

        /// <summary>
        /// list of <see cref="ItemImportResult"/> describing each item import 
        /// operation attempted
        /// </summary>
        public IEnumerable<ItemImportResult> ItemResults { get; private set; }
    }

    /// <summary>
    /// This class contains the results for a single item import operation
    /// </summary>
    public class ItemImportResult : HardwareOperationResult
    {
        /// <summary>
        /// Constructor for <see cref="ItemImportResult" />.
        /// </summary>
        /// <param name="returnCode">the integral code of the operation result</param>
        /// <param name="detailedResults">detailed string text describing the result</param>
        /// <param name="sourceItemUri">sourceItemUri</param>
        /// <param name="destinationUri">destinationUri</param>
        public ItemImportResult(int returnCode, string detailedResults, string sourceItemUri, string destinationUri, IEnumerable<string> possibleDestinationUris, CreateNewItemModes possibleCreateNewModes, ItemImportMode attemptedImportMode)
            : base(returnCode, detailedResults)
        {
            // Both uris are kept as plain strings without validation; a null destination is stored
            // unchanged.
            SourceItemUri = sourceItemUri;
            DestinationUri = destinationUri;
            // The candidate list is copied with ToList, so it is fixed at construction; a null
            // argument throws ArgumentNullException, while an empty sequence gives an empty list.
            PossibleDestinationUris = possibleDestinationUris.ToList();
            // The create-new modes and the attempted mode are stored as given, and no check ties
            // them to the destination fields.
            PossibleCreateNewModes = possibleCreateNewModes;
            AttemptedImportMode = attemptedImportMode;
        }

        /// <summary>
        /// Uri of the item being imported from
        /// </summary>
        public string SourceItemUri { get; private set; }
        /// <summary>
        /// Specified uri for the imported item.
        /// </summary>
        public string DestinationUri { get; private set; }
        /// <summary>
        /// Possible path(s) for the imported item
        /// </summary>
        public IEnumerable<string> PossibleDestinationUris { get; private set; }
        /// <summary>
        /// PossibleCreateNewModes
        /// </summary>
        public CreateNewItemModes PossibleCreateNewModes { get; private set; }
        /// <summary>
        /// AttemptedImportMode
        /// </summary>
        public ItemImportMode AttemptedImportMode { get; private set; }
    }

}
