using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Lock state of system model content. A status counts as locked only when LockSourceName is
    /// non-empty; LockReason is not consulted.
    /// </summary>
    public class LockStatus : ILockStatus
    {
        public static readonly LockStatus Unlocked =
            new LockStatus(string.Empty, LockReason.Unlocked);

        public LockStatus(string lockSourceName, LockReason lockReason)
        {
            LockSourceName = lockSourceName;
            LockReason = lockReason;
        }

        public string LockSourceName
        {
            get;
        }

        public LockReason LockReason
        {
            get;
        }

        public bool IsLocked
        {
            get { return !string.IsNullOrEmpty(LockSourceName); }
        }

        ///<summary>
        /// Finds the first <see cref="ILockStatus"/> that is locked
        /// </summary>
        /// <param name="content">Specifies the content to query</param>
        /// <returns>The lock status of the content</returns>
        public static ILockStatus Query(ISystemModelContent content)
        {
            return GetLockStatusForFirstLockingEnvoy(content);
        }

        /// <summary>
        /// Finds the first <see cref="ILockStatus"/> that is locked from the provided <see cref="IProvideSystemDocumentContent.SystemModelContent"/>
        /// </summary>
        /// <param name="contentProvider">Specifies the content to query</param>
        /// <returns>The lock status of the content</returns>
        public static ILockStatus Query(IProvideSystemDocumentContent contentProvider)
        {
            return Query(contentProvider.SystemModelContent);
        }

        /// <summary>
        /// Finds the first <see cref="ILockStatus"/> that is locked
        /// </summary>
        /// <param name="contents">Specifies the content to query</param>
        /// <returns>The lock status of the content</returns>
        public static ILockStatus Query(IEnumerable<ISystemModelContent> contents)
        {
            // Selection is lazy, so contents after the first locked one are never queried. An
            // empty sequence gives Unlocked.
            var firstLocked = contents
                .Select(GetLockStatusForFirstLockingEnvoy)
                .FirstOrDefault(x => x.IsLocked);

            return firstLocked ?? Unlocked;
        }

        /// <summary>
        /// Finds the first <see cref="ILockStatus"/> that is locked from the provided <see cref="IProvideSystemDocumentContent.SystemModelContent"/>
        /// </summary>
        /// <param name="contentProviders">Specifies the content to query</param>
        /// <returns>The lock status of the content</returns>
        public static ILockStatus Query(IEnumerable<IProvideSystemDocumentContent> contentProviders)
        {
            return Query(contentProviders.Select(x => x.SystemModelContent));
        }

        /// <summary>
        /// Returns the first locked status from the content's lock providers in query order. Null
        /// content, no providers, or all providers unlocked give the shared Unlocked instance.
        /// </summary>
        private static ILockStatus GetLockStatusForFirstLockingEnvoy(ISystemModelContent content)
        {
            if (content != null)
            {
                var lockStatusProviders = content.QueryService<ILockStatusProvider>();
                foreach (var lockStatusProvider in lockStatusProviders)
                {
                    var lockStatus = lockStatusProvider.GetLockStatus(content);
                    if (lockStatus.IsLocked)
                    {
                        return lockStatus;
                    }
                }
            }
            return Unlocked;
        }
    }
}
