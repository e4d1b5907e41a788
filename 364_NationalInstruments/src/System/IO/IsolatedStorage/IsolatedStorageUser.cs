namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Class for managing isolated storage ouput from a specific application scope.
    /// </summary>
    internal class IsolatedStorageUser
    {
        /// <summary>
        /// Given a particular scope, return IsolatedStorageFile.
        /// </summary>
        public IsolatedStorageFile DefaultStorage(IsolatedStorageScope scope) 
        {
            // Fails before any store is opened when the user has disabled isolated storage.
            if (false == IsolatedStorageFile.IsEnabled)
            {
                throw new IsolatedStorageException("Isolated storage has been disabled.");
            }

            IsolatedStorageFile file = null;

            // Assembly or Application picks the application store first, even if Domain or User is
            // also set.
            const IsolatedStorageScope ApplicationEnum = IsolatedStorageScope.Assembly | IsolatedStorageScope.Application;
            const IsolatedStorageScope DomainEnum      = IsolatedStorageScope.Domain;
            const IsolatedStorageScope UserEnum        = IsolatedStorageScope.User;

            if ((scope & ApplicationEnum) != 0)
            {
                // If we find an application store
                file = IsolatedStorageFile.GetUserStoreForApplication();
            }
            else if ((scope & DomainEnum) == DomainEnum)
            {
                // else if we find the domain we should use the Site.
                file = IsolatedStorageFile.GetUserStoreForSite();
            }
            else if ((scope & UserEnum) == UserEnum)
            {
                // else if we find the user we should use the application store.
                file = IsolatedStorageFile.GetUserStoreForApplication();
            }

            // Throws when no known bit is set, so callers never receive a null file.
            if (file == null)
            {
                throw new ArgumentException("The scope does not name a supported isolated storage store.", "scope");
            }

            return file;
        }
    }
}
