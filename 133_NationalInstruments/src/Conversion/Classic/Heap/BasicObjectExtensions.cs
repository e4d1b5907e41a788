using NationalInstruments.Conversion.Classic.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Extension helpers for locating link refs and descendants of a heap object within the linkage
  /// of its owning VI.
  /// </summary>
  public static class BasicObjectExtensions
  {
    /// <summary>
    /// Find all link ref objects that match the given link type and contain
    /// a reference to the InstanceObject.
    /// </summary>
    /// <typeparam name="T">Type of link ref.</typeparam>
    /// <param name="obj">Instance Object.</param>
    /// <param name="linkType">Link type to find.</param>
    /// <returns>IEnumerable of link refs.</returns>
    public static IEnumerable<T> FindLinkRefs<T>(this BasicObject obj, LinkObjType linkType)
      where T : IOffsetList
    {
      // Filters the VI-wide list of the given link type down to refs whose ObjectIds include this
      // object's UniqueID; the result is lazy, so it reflects LinkRefs at enumeration time.
      return obj.VI.LinkRefs[linkType].OfType<T>().Where<T>(linkRef => linkRef.ObjectIds.Contains(obj.UniqueID));
    }

    /// <summary>
    /// Finds the first link ref of the given type that references the instance object.
    /// </summary>
    /// <typeparam name="T">Type of link ref.</typeparam>
    /// <param name="obj">InstanceObject to look for references with.</param>
    /// <param name="linkType">Type of link ref.</param>
    /// <returns>The first link ref.
    /// If there is no link ref of the desired type that refers to the given BasicObject, return the default value.</returns>
    public static T FindFirstOrDefaultLinkRef<T>(this BasicObject obj, LinkObjType linkType)
      where T : IOffsetList
    {
      // Returns null for reference types when nothing matches, so callers must check before use.
      return obj.FindLinkRefs<T>(linkType).FirstOrDefault();
    }

    /// <summary>
    /// Find all link refs that contain a reference to the given object.
    /// </summary>
    /// <typeparam name="T">Type of <see cref="IOffsetList"/> to return.</typeparam>
    /// <param name="obj">object to search for link refs of.</param>
    /// <returns>Returns an IEnumerable of link refs.</returns>
    public static IEnumerable<T> FindAllLinkRefs<T>(this BasicObject obj)
      where T : IOffsetList
    {
      // Visits every LinkObjType value in enum order, so results are grouped by link type rather
      // than by position in the VI.
      foreach (LinkObjType linkType in Enum.GetValues(typeof(LinkObjType)))
      {
        foreach (T linkRef in obj.FindLinkRefs<T>(linkType))
        {
          // Lazy iterator: nothing is searched until the caller enumerates, and a partial
          // enumeration stops the scan early.
          yield return linkRef;
        }
      }
    }

    /// <summary>
    /// Find all link ref objects of the given link type in the VI of the object.
    /// </summary>
    /// <typeparam name="T">Type of link ref.</typeparam>
    /// <param name="obj">Instance Object.</param>
    /// <param name="linkType">Link type to find.</param>
    /// <returns>IEnumerable of link refs.</returns>
    public static IEnumerable<T> FindVILinkRefs<T>(this BasicObject obj, LinkObjType linkType) where T : ILinkRef
    {
      // Unlike FindLinkRefs, this does not filter by object ID; it returns every ref of the type
      // in the VI.
      return obj.VI.LinkRefs[linkType].OfType<T>();
    }

    /// <summary>
    /// Find a descendant of this BasicObject that is of the given type T.
    /// Breadth first search.
    /// </summary>
    /// <typeparam name="T">Type of BasicObject to return.</typeparam>
    /// <param name="root">BasicObject to start search at.</param>
    public static T? FindDescendant<T>(this BasicObject root) where T : BasicObject
    {
      // The traverser's order decides which match is kept; the first object seen that is a T wins.
      T? foundObject = null;
      BasicObjectHeapTraverser.Traverse(root, (obj) =>
      {
        // The null-coalescing keeps the first match; the traversal still visits the whole tree
        // afterwards.
        foundObject = foundObject ?? obj as T;
      });
      return foundObject;
    }
  }
}
