/*
 * Collects build error messages in two separate sets, one for the distribution's own errors and
 * one for member errors, with a single lock guarding both so callers on different threads can add
 * and read them. The messages are kept in hash sets, so adding the same text twice keeps one copy,
 * and the returned lists are not guaranteed to follow insertion order. Each reader gets a list
 * copied under the lock, so later additions do not change a list it already holds.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    internal sealed class DistributionBuildErrorsProvider : IDistributionBuildErrorsProvider
    {
        /// <summary>
        /// One lock covers both sets, so no reader sees either set while another thread is changing
        /// it.
        /// </summary>
        private readonly PrivateMemberLock _errorsLock;
        private readonly HashSet<string> _errors;
        private readonly HashSet<string> _memberErrors;

        public DistributionBuildErrorsProvider()
        {
            _errorsLock = new PrivateMemberLock(nameof(DistributionBuildErrorsProvider));
            _errors = new HashSet<string>();
            _memberErrors = new HashSet<string>();
        }

        public IReadOnlyList<string> Errors
        {
            get
            {
                using (_errorsLock.Acquire())
                {
                    // ToList copies under the lock; handing out the set itself would let a caller
                    // enumerate it while another thread adds to it.
                    return _errors.ToList();
                }
            }
        }

        public IReadOnlyList<string> MemberErrors
        {
            get
            {
                using (_errorsLock.Acquire())
                {
                    return _memberErrors.ToList();
                }
            }
        }

        public bool HasErrors
        {
            get
            {
                using (_errorsLock.Acquire())
                {
                    return _errors.Count > 0;
                }
            }
        }

        public bool HasMemberErrors
        {
            get
            {
                using (_errorsLock.Acquire())
                {
                    return _memberErrors.Count > 0;
                }
            }
        }

        public void AddError(string errorMessage)
        {
            // Null is rejected before the lock is taken; an empty string is accepted and makes
            // HasErrors true.
            Verifier.VerifyArgumentIsNotNull(errorMessage, nameof(errorMessage));
            using (_errorsLock.Acquire())
            {
                _errors.Add(errorMessage);
            }
        }

        public void AddMemberError(string errorMessage)
        {
            Verifier.VerifyArgumentIsNotNull(errorMessage, nameof(errorMessage));
            using (_errorsLock.Acquire())
            {
                _memberErrors.Add(errorMessage);
            }
        }
    }
}
