using System;
using System.Security.Permissions;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	/// <summary>
	/// Provides clipboard access, even under a restricted trust level, by providing an internal data store if needed.
	/// </summary>
	internal static class ClipboardAccessor
	{
		// Declare members
		private static IDataStore clipboardDataStore;
		/// <summary>
		/// Null until first checked. After that the answer is cached for the life of the process.
		/// </summary>
		private static Boolean? hasAllClipboardPermission;

		/// <summary>
		/// Returns whether the caller has all clipboard permissions.
		/// </summary>
		/// <returns>A <see cref="Boolean"/> value.</returns>
		internal static Boolean CallerHasAllClipboardPermission()
		{
			if (!hasAllClipboardPermission.HasValue)
			{
				// Assumed true unless the demand throws a SecurityException. Any other exception
				// propagates and leaves the cached value true.
				hasAllClipboardPermission = true;

				try
				{
					var uiPermission = new UIPermission(UIPermissionClipboard.AllClipboard);
					uiPermission.Demand();
				}
				catch (System.Security.SecurityException)
				{
					hasAllClipboardPermission = false;
				}
			}

			return hasAllClipboardPermission.Value;
		}

        /// <summary>
        /// Creates a basic data store of the type matching the current security context.
        /// </summary>
        /// <returns>An <see cref="IDataStore"/>.</returns>
        internal static IDataStore CreateDataStore()
        {
            // Full rights get a DataObject-backed store. Otherwise a store that only this process
            // can see is used.
            if (CallerHasAllClipboardPermission())
            {
                // Create a DataObject-based data store
                return new DataObjectDataStore();
            }

            // Create an internal data store
            return new SimpleDataStore();
        }

		/// <summary>
		/// Returns a <see cref="IDataStore"/> from the <see cref="Clipboard"/> if possible.
		/// </summary>
		/// <returns>An <see cref="IDataStore"/> or a null reference (<b>Nothing</b> in Visual Basic) if a value could not be retrieved.</returns>
		internal static IDataStore GetDataStore()
		{
			if (CallerHasAllClipboardPermission())
			{
				// Any SystemException while reading the clipboard yields null instead of
				// propagating.
				try
				{
					// Create a DataObject preloaded with the clipboard data
					return new DataObjectDataStore(Clipboard.GetDataObject());
				}
				catch (SystemException) { }
				
				return null;
			}
			else
			{
				// Return the internal clipboard
				return clipboardDataStore;
			}
		}

		/// <summary>
		/// Stores an <see cref="IDataStore"/> in the <see cref="Clipboard"/> if possible.
		/// </summary>
		/// <param name="dataStore">The <see cref="IDataStore"/> to store in the <see cref="Clipboard"/>.</param>
		/// <returns><b>true</b> if the <paramref name="dataStore"/> is stored successfully; otherwise, <b>false</b>.</returns>
		internal static Boolean SetDataStore(IDataStore dataStore)
		{
			// Setup a default result
			if (dataStore == null)
				return false;

			if (CallerHasAllClipboardPermission())
			{
				// Attempt to convert and copy to the system clipboard
				var dataObject = dataStore.ToDataObject();
				if (dataObject != null)
				{
					try
					{
						// Passing true keeps the data on the clipboard after the application
						// exits.
						Clipboard.SetDataObject(dataObject, true);
					}
					catch (SystemException) { return false; }
				}

				// Returns false when the store cannot produce a DataObject.
				return (dataObject != null);
			}
			else
			{
				// Set the internal clipboard
				clipboardDataStore = dataStore;
				// Only GetDataStore in this process can read this store; the system clipboard is
				// not touched.
				return true;
			}
		}
    }
}
