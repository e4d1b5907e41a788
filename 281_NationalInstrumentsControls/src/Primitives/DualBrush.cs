using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
   /// <summary>
   /// Defines two <see cref="Brush"/>.
   /// </summary>
   public struct DualBrush : IEquatable<DualBrush>
   {
      /// <summary>
      /// DualBrush is a mutable struct, so setting Control or Indicator on a copy leaves the
      /// original unchanged.
      /// </summary>
      private Brush _control;
      private Brush _indicator;

      /// <summary>
      /// Initializes a DualBrush with control and indicator Brush.
      /// </summary>
      public DualBrush(Brush control, Brush indicator)
      {
          _control = control;
          _indicator = indicator;
      }

      /// <summary>Gets or sets the control brush.</summary>
      public Brush Control
      {
         get { return _control; }
         set { _control = value; }
      }

      /// <summary>Gets or sets the indicator brush.</summary>
      public Brush Indicator
      {
         get { return _indicator; }
         set { _indicator = value; }
      }

      /// <summary>Determines whether the specified object is equal to the current object.</summary>
      /// <param name="other">The object to compare with the current object.</param>
      /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
      public bool Equals(DualBrush other)
      {
          // Each brush is compared by its own Equals, and two null brushes are equal.
          return EqualityComparer<Brush>.Default.Equals(Control, other.Control)
             && EqualityComparer<Brush>.Default.Equals(Indicator, other.Indicator);
      }

      /// <summary>Determines whether the specified object is equal to the current object.</summary>
      /// <param name="left">Left object to compare.</param>
      /// <param name="right">Right object to compare.</param>
      /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
      public static bool operator ==(DualBrush left, DualBrush right)
      {
          // EqualityComparer<DualBrush>.Default uses the IEquatable Equals, so == and != always
          // agree with Equals.
          return EqualityComparer<DualBrush>.Default.Equals(left, right);
      }

      /// <summary>Determines whether the specified object is not equal to the current object.</summary>
      /// <param name="left">Left object to compare.</param>
      /// <param name="right">Right object to compare.</param>
      /// <returns>true if the specified object is not equal to the current object; otherwise, false.</returns>
      public static bool operator !=(DualBrush left, DualBrush right)
      {
          return !EqualityComparer<DualBrush>.Default.Equals(left, right);
      }

      /// <summary>Determines whether the specified object is equal to the current object.</summary>
      /// <param name="obj">The object to compare with the current object.</param>
      /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
      public override bool Equals(Object obj)
      {
          // Returns false for null or for any object that is not a boxed DualBrush.
          return obj is DualBrush
             && Equals((DualBrush)obj);
      }

      /// <summary>Serves as a hash function for a particular type.</summary>
      /// <returns>A hash code for the current object.</returns>
      public override int GetHashCode()
      {
          var hash = EqualityComparer<Brush>.Default.GetHashCode(Control);
          // Parsed as ((hash << 5) + hash) ^ h2, that is hash * 33 ^ h2, with unchecked
          // wraparound. Example: hashes 1 and 2 give 33 ^ 2 = 35; two null brushes hash to 0.
          hash = (hash << 5) + hash ^ EqualityComparer<Brush>.Default.GetHashCode(Indicator);
          return hash;
      }
   }
}
