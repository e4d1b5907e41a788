/*
 * Static helpers that log, at verbose level, the creation and disposal of SharpDX objects. Each
 * object is described by its runtime type name and a detail string from the caller, for example
 * "SamplerState:_colorRamps". Track is called as an extension right after an object is created,
 * and SafeDispose logs and releases one.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Markup;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal static class SharpDXObjectTracker
    {
        public static void RegisterThread()
        { }

        public static void Track(this SharpDX.CppObject disposable, SharpDX.CppObject parent, string logCategory, string details)
        {
            var description = GetFullDescription(disposable, details);
            Log.Verbose(logCategory, "Initializing {0}", description);
        }

        /// <summary>
        /// Disposes the tracked object, if any, logs it and clears the caller's variable.
        /// </summary>
        public static void SafeDispose<T>(ref T disposable, string logCategory, string details) where T : SharpDX.CppObject
        {
            // The variable is nulled before Dispose runs, so the caller no longer refers to the
            // object even if Dispose throws. A repeated call finds null and logs nothing.
            T item = disposable;
            disposable = null;
            if (item != null)
            {
                Log.Verbose(logCategory, "Disposing {0}", GetFullDescription(item, details));
                item.Dispose();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1024:Use properties where appropriate", Justification = "Requires calculation.")]
        public static string GetTrackedObjects()
        {
            return string.Empty;
        }

        private static string GetFullDescription(this object item, string description)
        {
            // Invariant culture keeps the log text the same under every locale.
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", item.GetType().Name, description);
        }
    }
}
