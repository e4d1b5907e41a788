using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Contains the constants that control platform framework features designated as toggled-incomplete.
	/// </summary>
	public static class TransactionManagerToggles
	{
		/// <summary>
		/// The name of the Multithreaded Transactions feature.
		/// </summary>
		public const string EnableMultithreadedTransactionsFeatureName = "PlatformFramework.FeatureToggle.EnableMultithreadedTransactions";

		/// <summary>
		/// The name of the Manual Linked Context Synchronzation feature.
		/// </summary>
		public const string EnableManualLinkedContextSynchronizationFeatureName = "PlatformFramework.FeatureToggle.EnableManualLinkedContextSynchronization";

        /// <summary>
        /// The name of the UIThreadWriteLockHammer feature.
        /// </summary>
        public const string DisableUIThreadWriteLockHammerFeatureName = "PlatformFramework.FeatureToggle.DisableUIThreadWriteLockHammer";

		/// <summary>
		/// The name of the Read lock up feature.
		/// </summary>
		public const string EnableReadLockUpFeatureName = "PlatformFramework.FeatureToggle.EnableReadLockUp";

		/// <summary>
		/// Indicates whether or not the old MergeTransactionItemDictionaries algorithm is disabled by default.
		/// </summary>
		public const bool ReadLockUpIsEnabledByDefault = true;

		/// <summary>
		/// Gets a value indicating whether Multi-threaded Transactions are enabled.
		/// </summary>
		public static bool EnableMultithreadedTransactionsIncompleteFeature
		{
			// This toggle is read as an incomplete feature through preferences with no explicit
			// default.
			get { return PreferencesHelper.Instance.IsIncompleteFeatureEnabled(EnableMultithreadedTransactionsFeatureName); }
		}

		/// <summary>
		/// Gets a value indicating whether or not this feature (Manual Linked Context Synchronization) is enabled.
		/// </summary>
		public static bool EnableManualLinkedContextSynchronizationIncompleteFeature
		{
			// Unlike the others, this toggle is read as a plain preference that defaults to false.
			get { return PreferencesHelper.Instance.GetPreference(EnableManualLinkedContextSynchronizationFeatureName, false); }
		}

        /// <summary>
        /// Gets a value indicating whether or not the UIThreadWriteLockHammer should be disabled.
        /// </summary>
        public static bool DisableUIThreadWriteLockHammerIncompleteFeature
        {
            // The name reads as disabling, so a true value turns the hammer off.
            get { return PreferencesHelper.Instance.IsIncompleteFeatureEnabled(DisableUIThreadWriteLockHammerFeatureName); }
        }

		/// <summary>
		/// Gets a value indicating whether or not old default MergeTransactionItemDictionaries should be disabled.
		/// </summary>
		public static bool EnableReadLockUpIncompleteFeature
		{
			// This toggle defaults to true through ReadLockUpIsEnabledByDefault, so it is on
			// unless a preference turns it off.
			get { return PreferencesHelper.Instance.IsIncompleteFeatureEnabled(EnableReadLockUpFeatureName, ReadLockUpIsEnabledByDefault); }
		}
	}
}
