using System;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: the load failure 288's data pane shows for a data file that could not be read.
    public partial interface IReferencedFileService
    {
        /// <summary>Gets the exception of the file's last failed load, or null when it did not fail.</summary>
        Exception LastLoadException { get; }
    }

    /// <summary>The service loads through the file storage helper, which reports a failure by throwing: it keeps none.</summary>
    public partial class ReferencedFileService
    {
        /// <inheritdoc />
        public Exception LastLoadException => null;
    }

    /// <summary>The service loads through its reference, which reports a failure by throwing: it keeps none.</summary>
    public partial class SourceFileReferencedFileService
    {
        /// <summary>Gets the referenced file while it is loaded, or null.</summary>
        public SourceFileBase ReferencedFile => Reference?.ReferencedFile;

        /// <inheritdoc />
        public Exception LastLoadException => null;
    }
}

namespace NationalInstruments.SourceModel.Envoys
{
    // A file of this framework is loaded once and never refreshed from its storage while loaded, so there is nothing
    // to tell the refresh observers of.
    public partial class ReferencedFileService
    {
        /// <inheritdoc />
        public virtual void AddRefreshObserver(IReferencedFileRefreshedObserver observer)
        {
        }

        /// <inheritdoc />
        public virtual void RemoveRefreshObserver(IReferencedFileRefreshedObserver observer)
        {
        }
    }

    public partial class SourceFileReferencedFileService
    {
        /// <inheritdoc />
        public virtual void AddRefreshObserver(IReferencedFileRefreshedObserver observer)
        {
        }

        /// <inheritdoc />
        public virtual void RemoveRefreshObserver(IReferencedFileRefreshedObserver observer)
        {
        }
    }
}
