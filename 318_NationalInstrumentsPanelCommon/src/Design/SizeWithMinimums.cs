using System;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// Simple structure to compare Size and Minimum values.
	/// </summary>
	public struct SizeWithMinimums : IEquatable<SizeWithMinimums>
	{ 
		/// <summary>
		/// Constructor for a <see cref="SizeWithMinimums"/>.
		/// </summary>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="minWidth">MinWidth.</param>
		/// <param name="minHeight">MinHeight.</param>
		public SizeWithMinimums(double width, double height, double minWidth, double minHeight)
		{
			Width = width;
			Height = height;
			MinWidth = minWidth;
			MinHeight = minHeight;
		}

		/// <summary>
		/// Width.
		/// </summary>
		public double Width { get; }

		/// <summary>
		/// Height.
		/// </summary>
		public double Height { get; }

		/// <summary>
		/// Current MinWidth from parent's control.
		/// </summary>
		public double MinWidth { get; }

		/// <summary>
		/// Current MinHeight from parent's control.
		/// </summary>
		public double MinHeight { get; }
		
		/// <summary>
		/// Gets size of <see cref="Width"/> and <see cref="Height"/>.
		/// </summary>
		public SMSize Size
		{
			get { return new SMSize(Width, Height); }
		}

		/// <summary>
		/// Gets size wrapper of <see cref="MinWidth"/> and <see cref="MinHeight"/>.
		/// </summary>
		public SMSize MinimumSize
		{
			get { return new SMSize(MinWidth, MinHeight); }
		}

		#region Equatable members
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <returns>
		/// True if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		/// <param name="other">An object to compare with this object.</param>
		public bool Equals(SizeWithMinimums other)
		{
			// This is a quick reject on hash codes. Equal fields always give equal hashes, so it
			// never rejects two equal values.
			if (GetHashCode() != other.GetHashCode()) { return false; }

			// double.Equals treats NaN as equal to NaN, so two values with a NaN field can still
			// compare equal here.
			return Width.Equals(other.Width)
				   && Height.Equals(other.Height)
				   && MinWidth.Equals(other.MinWidth)
				   && MinHeight.Equals(other.MinHeight);
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">Object to compare with.</param>
		/// <returns><see langword="true"/> if <paramref name="obj"/> is of the same type, and has
		/// equal values.  <see langword="false"/> otherwise.</returns>
		public override bool Equals(object obj)
		{
			return obj is SizeWithMinimums && Equals((SizeWithMinimums)obj);
		}

		/// <summary>
		/// Gets hash code for an object of the same type.
		/// </summary>
		/// <returns>Hash code.</returns>
		public override int GetHashCode()
		{
			// The hash folds in order: ((Width, Height), MinWidth), MinHeight. Swapping two fields
			// therefore normally changes the hash.
			return HashCodeHelper.CombineHashCodes(
				HashCodeHelper.CombineHashCodes(
					HashCodeHelper.CombineHashCodes(HashOf(Width), HashOf(Height)),
						HashOf(MinWidth)), HashOf(MinHeight));
		}

		private static int HashOf(double value)
		{
			if (value == 0.0) { return 0.0.GetHashCode(); }
			if (double.IsNaN(value)) { return double.NaN.GetHashCode(); }
			return value.GetHashCode();
		}

		/// <summary>
		/// Compares two instances of <see cref="SizeWithMinimums"/>.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		/// <returns><see langword="true"/> if objects are equal. <see langword="False"/> otherwise.</returns>
		public static bool operator ==(SizeWithMinimums left, SizeWithMinimums right)
		{
			return left.Equals(right);
		}

		/// <summary>
		/// Compares two instances of <see cref="SizeWithMinimums"/>.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		/// <returns><see langword="False"/> if objects are equal. <see langword="True"/> otherwise.</returns>
		public static bool operator !=(SizeWithMinimums left, SizeWithMinimums right)
		{
			return !(left == right);
		}
		#endregion		
	}
}
