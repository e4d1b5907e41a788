using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.PanelRuntime.Native
{
   /// <summary>
   /// A struct containing VI information from VI runtime engine. 
   /// </summary>
   [Serializable]
   public struct VIRuntimeInfo: IEquatable<VIRuntimeInfo>
   {
      /// <summary>
      /// VI reference.
      /// </summary>
      public uint VIReference { get; private set; }

      /// <summary>
      /// Runtime name of the VI.
      /// </summary>
      public string RuntimeName { get; private set; }

      /// <summary>
      /// The context of the VI.
      /// </summary>
      public IntPtr Context { get; private set; }

      /// <summary>
      /// The clone number of a VI instance.
      /// </summary>
      public int CloneNumber { get; private set; }

      /// <summary>
      /// True if VI has a front panel window.
      /// </summary>
      public bool ShowPanelWindow { get; private set; }

      /// <summary>
      /// Constructor method for the VIRuntimeInfo structure
      /// </summary>
      /// <param name="viReference"></param>
      /// <param name="runtimeName"></param>
      /// <param name="context"></param>
      /// <param name="cloneNumber"></param>
      /// <param name="showPanelWindow"></param>
      public VIRuntimeInfo(uint viReference, string runtimeName, IntPtr context, int cloneNumber, bool showPanelWindow)
         : this()
      {
         // These go through property setters, which the this() initialiser allows by first zeroing
         // every field.
         VIReference = viReference;
         RuntimeName = runtimeName;
         Context = context;
         CloneNumber = cloneNumber;
         ShowPanelWindow = showPanelWindow;
      }

      /// <summary>
      /// Overridden to ensure type-safety when comparing with another value.
      /// </summary>
      /// <param name="obj">The object with which this object is compared.</param>
      /// <returns>True if the input value is of the same type and has the same value.</returns>
      public override bool Equals(object obj)
      {
         // A null or a boxed value of another type returns false rather than failing on the cast.
         if (!(obj is VIRuntimeInfo))
         {
            return false;
         }

         return Equals((VIRuntimeInfo)obj);
      }

      /// <summary>
      /// Strongly-typed comparison.
      /// </summary>
      /// <param name="other">The value to compare with.</param>
      /// <returns>True if the input value has exactly the same value as this object.</returns>
      public bool Equals(VIRuntimeInfo other)
      {
         // String == is ordinal and treats two null names as equal.
         return VIReference == other.VIReference &&
                Context == other.Context &&
                CloneNumber == other.CloneNumber &&
                ShowPanelWindow == other.ShowPanelWindow &&
                RuntimeName == other.RuntimeName;
      }

      /// <summary>
      /// Overridden to ensure consistency with Equals.
      /// </summary>
      /// <returns>Combined hash code of the structure.</returns>
      public override int GetHashCode()
      {
         // A null RuntimeName hashes as 0, matching Equals. Fields are folded in the order
         // VIReference, RuntimeName, Context, CloneNumber, ShowPanelWindow.
         return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(VIReference.GetHashCode(), RuntimeName?.GetHashCode() ?? 0), Context.GetHashCode()), CloneNumber.GetHashCode()), ShowPanelWindow.GetHashCode());
      }

      /// <summary>
      /// Equality operator.
      /// </summary>
      /// <param name="left">The left-hand side value.</param>
      /// <param name="right">The right-hand side value.</param>
      /// <returns>True if the two values are equal.</returns>
      public static bool operator ==(VIRuntimeInfo left, VIRuntimeInfo right)
      {
         return left.Equals(right);
      }

      /// <summary>
      /// Inequality operator.
      /// </summary>
      /// <param name="left">The left-hand side value.</param>
      /// <param name="right">The right-hand side value.</param>
      /// <returns>True if the two values are not equal.</returns>
      public static bool operator !=(VIRuntimeInfo left, VIRuntimeInfo right)
      {
         return !left.Equals(right);
      }
   }

   public partial class RuntimePanel
   {
      public int Handle { get; private set; }

      public Window Window { get; set; }

      public VIRuntimeInfo VIRuntimeInfo { get; private set; }

      public string FrontPanel { get;  private set; }

      public Dictionary<string, int> DataItemMap { get; private set; }

      public INativeDataItemStorage[] DataItemStorageArray { get; private set; }

      /// <summary>
      /// Shared by every panel in the app domain. It starts at 0, so the first panel gets Handle 1.
      /// </summary>
      private static int _uniqueHandle = 0;
      private static readonly object _uniqueFrontPanelHandleLock = new object();

      public RuntimePanel(string frontPanelXml, VIRuntimeInfo viRuntimeInfo)
      {
         // Failure surfaces as RuntimePanelException, which CreateAndShowPanel reports as false;
         // the first out value is discarded.
         if (!TryParseFrontPanelXml(frontPanelXml, out var _, out var frontPanel, out var dataItemMap, out var dataItemStorageArray))
         {
            throw new RuntimePanelException("Failed to parse runtime front panel XML");
         }

         VIRuntimeInfo = viRuntimeInfo;
         FrontPanel = frontPanel;
         DataItemMap = dataItemMap;
         DataItemStorageArray = dataItemStorageArray;
         
         lock (_uniqueFrontPanelHandleLock)
         {
            // The increment and the read happen under one lock, so concurrent constructors never
            // share a handle; two panels created in turn get 1 and 2.
            Handle = _uniqueHandle = _uniqueHandle + 1;
         }
      }

      private static XElement GetXmlChildElement(XElement parent, string childElementName)
      {
         var ret = parent.Element(childElementName);
         // A missing element is reported by name as RuntimePanelException, so callers catching
         // that type also handle malformed structure.
         if (ret == null) { throw new RuntimePanelException("Missing run-time XML resource element: " + childElementName); }
         return ret;
      }
   }
}
