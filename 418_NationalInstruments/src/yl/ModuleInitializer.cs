using System;


namespace yl
{
	/// <summary>
	/// Starts the module before its first use (Styles3D's static constructor calls Initialize) and
	/// registers its teardown on ReversalStack, which runs it when the AppDomain unloads or the
	/// process exits. The module's native side is the stand-in picc renderer, which holds no
	/// state to set up.
	/// </summary>
	internal static class ModuleInitializer
	{
		private static object syncObject = new object();
		private static bool initialized;

		/// <summary>
		/// Runs once until the teardown has run; a failure is thrown as a ModuleLoadException.
		/// </summary>
		internal static void Initialize()
		{
			lock (syncObject)
			{
				if (initialized)
				{
					return;
				}
				try
				{
					ReversalStack.Instance.Push(new EventHandler(OnDomainUnload));
				}
				catch (Exception innerException)
				{
					throw new ModuleLoadException("The C++ module failed to load during registration for the unload events.\n", innerException);
				}
				initialized = true;
			}
		}

		private static void OnDomainUnload(object sender, EventArgs e)
		{
			initialized = false;
		}
	}
}
