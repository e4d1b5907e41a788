using System.Collections.ObjectModel;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents a set of <see cref="LVPath"/>s that are loose files that are not
    /// alongside a project file.
    /// </summary>
    internal class LooseVITopLevelConversionItem : TopLevelConversionItem
    {
        /// <summary>
        /// May be the caller's collection itself, so adding here or there changes both.
        /// </summary>
        private readonly Collection<LVPath> _looseVIs;

        /// <summary>
        /// The <see cref="SourceDirectory"/>.
        /// </summary>
        public override LVPath SourceDirectory => CommonRoot;

        /// <summary>
        /// Top level name of the <see cref="TopLevelConversionItem" />.
        /// </summary>
        public override string TopLevelName => "LooseFiles";

        /// <summary>
        /// Top level name of the <see cref="TopLevelConversionItem" /> with the extension.
        /// </summary>
        public override string TopLevelNameWithExtension => TopLevelName;

        /// <summary>
        /// The "common root" directory of all of the files in the <see cref="LooseVIs" /> collection.
        /// This is where we want the UserRoot folder to be located.
        /// </summary>
        public LVPath CommonRoot { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LooseVITopLevelConversionItem"/> class.
        /// </summary>
        public LooseVITopLevelConversionItem()
        {
            _looseVIs = new Collection<LVPath>();
            CommonRoot = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LooseVITopLevelConversionItem"/> class.
        /// </summary>
        public LooseVITopLevelConversionItem(Collection<LVPath> looseVIs)
        {
            // No copy is made; a null argument leaves LooseVIs null and AddLooseVI would throw.
            _looseVIs = looseVIs;
            CommonRoot = null;
        }

        /// <summary>
        /// Gets the <see cref="LVPath"/>s of the files in this item.
        /// </summary>
        public Collection<LVPath> LooseVIs => _looseVIs;

        /// <summary>
        /// Test helper. Adds a loose file.
        /// </summary>
        /// <param name="file"><see cref="LVPath"/> to add.</param>
        public void AddLooseVI(LVPath file)
        {
            _looseVIs.Add(file);
        }
    }
}
