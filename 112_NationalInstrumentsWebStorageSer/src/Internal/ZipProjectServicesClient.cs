/*
 * Exposes a zip stream as a single read-only project: listing, creating and opening projects for
 * writing all throw NotSupportedException. Each read-only provider request ignores the project id.
 * It builds a new ZipProjectProvider from the stream held in the ZipClientArgs, unpacking that
 * stream again.
 */
using System;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal class ZipProjectServicesClient : ProjectServicesClient
    {
        #region Constructors
        /// <summary>
        /// The args are kept by the base class; they must be ZipClientArgs for read-only providers
        /// to be created.
        /// </summary>
        public ZipProjectServicesClient(ClientArgs args)
            : base(args)
        {
        }
        #endregion

        /// <summary>
        /// Returns null when the client args are not ZipClientArgs.
        /// </summary>
        protected ZipClientArgs ZipClientArgs
        {
            get
            {
                return ClientArgs as ZipClientArgs;
            }
        }


        #region Abstract methods
        public override void GetProjectsForCurrentUserAsync(object userState, Action<GetProjectsForCurrentUserCompletedEventArgs> callback)
        {
            throw new NotSupportedException();
        }

        public override void CreateProjectAsync(ProjectMetadata metadata, object userState, Action<CreateProjectCompletedEventArgs> callback)
        {
            throw new NotSupportedException();
        }

        public override IProjectProvider CreateProjectProvider(string projectId)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IReadOnlyProjectProvider Methods
        public override IReadOnlyProjectProvider CreateReadOnlyProjectProvider(string projectId)
        {
            return new ZipProjectProvider(ZipClientArgs.ZipStream);
        }
        #endregion
    }
}
