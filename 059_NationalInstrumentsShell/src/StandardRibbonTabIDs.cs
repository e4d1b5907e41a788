using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The standard set of RibbonTab UniqueIDs.
    /// </summary>
    [SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IDs", Justification = "TODO")]
    public static class StandardRibbonTabIDs
    {
        /// <summary>
        /// Guid for Home Ribbon Tab.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public const string HomeRibbonTabID = "3B44D126-92BB-4A6F-BBEA-887929367D2C";

        /// <summary>
        /// Guid for Project Ribbon Tab.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public const string ProjectRibbonTabID = "FC76B44B-BC21-4270-A83F-0BB821D8D3BD";

        /// <summary>
        /// Guid for View Ribbon Tab.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public const string ViewRibbonTabID = "F832195A-87F6-4FF0-8DFF-BF87891E3EBB";

        /// <summary>
        /// Guid for ActiveDocument Ribbon Tab.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public const string ActiveDocumentRibbonTabID = "D60133F6-86EF-4134-BB63-C1B27E4DFBF2";
    }
}
