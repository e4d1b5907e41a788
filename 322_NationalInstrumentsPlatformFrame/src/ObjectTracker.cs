using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    // Written new (declared in no part; the diagnostics' project initializer adds the projects and the loaded files'
    // definitions to it): the tracker that tells which of the objects handed to it are still alive.

    /// <summary>
    /// Keeps weak references to the objects added to it, so diagnostics can tell which of them the program still holds
    /// (a project or a definition that stays alive after it was closed is a leak).
    /// </summary>
    public static class ObjectTracker
    {
        private static readonly List<WeakReference> _objects = new List<WeakReference>();

        /// <summary>Tracks an object (a null one is ignored, and one already tracked is not added again).</summary>
        /// <param name="value">The object.</param>
        public static void AddObject(object value)
        {
            lock (_objects)
            {
                _objects.RemoveAll(reference => !reference.IsAlive);
                if (value != null && !_objects.Any(reference => ReferenceEquals(reference.Target, value)))
                {
                    _objects.Add(new WeakReference(value));
                }
            }
        }

        /// <summary>Gets the tracked objects that are still alive.</summary>
        public static IList<object> LiveObjects
        {
            get
            {
                lock (_objects)
                {
                    return _objects.Select(reference => reference.Target).Where(target => target != null).ToList();
                }
            }
        }
    }
}
