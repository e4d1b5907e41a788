/*
 * Logs Direct3D objects as they are initialized and lets a value that is not a variable be handed
 * to SafeDispose, whose ref parameter needs one.
 */
namespace NationalInstruments.Controls.Internal
{
	#region Namespace Directives
	
	using SharpDX;

	#endregion
	
	internal static partial class D3DObjectTracker
	{
		public static void Track(this CppObject item, CppObject parent, string logCategory, string additionalItemDescription = "")
		{
			var type = item.GetType();
			Log.Verbose(logCategory, "Initializing {0} {1}", type.FullName, additionalItemDescription);
		}

		public static void SafeDisposeNonVariable<T>(T item, string logCategory, string additionalItemDescription = "") where T : CppObject
		{
			// The ref points at this parameter's own copy, so the caller's reference is never
			// changed.
			SafeDispose(ref item, logCategory, additionalItemDescription);
		}

		public static string GetTrackedObjects()
		{
			return string.Empty;
		}
	}
}
