using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
	/// <summary>
	/// An abstract unit converter base.
	/// </summary>
	public abstract class DatasetUnitConverter
	{
		/// <summary>
		/// Converts the unit in the list of points to the target unit.
		/// </summary>
		/// <param name="points">the points to convert</param>
		/// <returns>a new list of points, with values converted</returns>
		public abstract List<Point> Convert(List<Point> points);
	}

	/// <summary>
	/// A unit converter from Fahrenheit to Celsius.
	/// </summary>
	public class FToCUnitConverter : DatasetUnitConverter
	{
		/// <summary>
		/// Converts the unit in the list of points to the target unit.
		/// </summary>
		/// <param name="points">the points to convert</param>
		/// <returns>a new list of points, with values converted</returns>
		public override List<Point> Convert(List<Point> points)
		{
			// Only Y is converted and X is copied unchanged; the input list is not modified. A
			// null list throws on Count.
			List<Point> result = new List<Point>(points.Count);

			foreach (Point point in points)
			{
				// Subtracting 32 first keeps the offset right: 212 F gives (212 - 32) * 5 / 9 =
				// 100 C.
				double converted = (point.Y - 32) * 5.0 / 9.0;
				result.Add(new Point(point.X, converted));
			}

			return result;
		}
	}

	/// <summary>
	/// A unit converter from Celsius to Fahrenheit.
	/// </summary>
	public class CToFUnitConverter : DatasetUnitConverter
	{
		/// <summary>
		/// Converts the unit in the list of points to the target unit.
		/// </summary>
		/// <param name="points">the points to convert</param>
		/// <returns>a new list of points, with values converted</returns>
		public override List<Point> Convert(List<Point> points)
		{
			List<Point> result = new List<Point>(points.Count);

			foreach (Point point in points)
			{
				// Inverse of the Fahrenheit formula: 100 C gives 100 * 9 / 5 + 32 = 212 F.
				double converted = point.Y * 9.0 / 5.0 + 32;
				result.Add(new Point(point.X, converted));
			}

			return result;
		}
	}

	/// <summary>
	/// A unit converter from a dimensionless unit (1) to Degree.
	/// </summary>
	public class RotToDegUnitConverter : DatasetUnitConverter
	{
		/// <summary>
		/// a rotation is 360 degrees..
		/// </summary>
		/// <param name="points">the points to convert</param>
		/// <returns>a new list of points, with values converted</returns>
		public override List<Point> Convert(List<Point> points)
		{
			List<Point> result = new List<Point>(points.Count);

			foreach (Point point in points)
			{
				// One rotation becomes 360 degrees, so 0.25 becomes 90.
				double converted = point.Y * 360.0;
				result.Add(new Point(point.X, converted));
			}

			return result;
		}
	}
    /// <summary>
    /// A unit converter from a Degree to a dimensionless unit (1).
    /// </summary>
    public class DegToRotUnitConverter : DatasetUnitConverter
    {
        /// <summary>
        /// a rotation is 360 degrees..
        /// </summary>
        /// <param name="points">the points to convert</param>
        /// <returns>a new list of points, with values converted</returns>
        public override List<Point> Convert(List<Point> points)
        {
            List<Point> result = new List<Point>(points.Count);

            foreach (Point point in points)
            {
                // Inverse of the degree conversion: 90 degrees becomes 0.25.
                double converted = point.Y / 360.0;
                result.Add(new Point(point.X, converted));
            }

            return result;
        }
    }
	/// <summary>
	/// A unit converter from inches to centimeters
	/// </summary>
	public class InToCmUnitConverter : DatasetUnitConverter
	{
		/// <summary>
		/// 1 in = 2.54 cm
		/// </summary>
		/// <param name="points">the points to convert</param>
		/// <returns>a new list of points, with values converted</returns>
		public override List<Point> Convert(List<Point> points)
		{
			List<Point> result = new List<Point>(points.Count);

			foreach (Point point in points)
			{
				// 10 in becomes 25.4 cm.
				double converted = point.Y * 2.54;
				result.Add(new Point(point.X, converted));
			}

			return result;
		}
	}

	/// <summary>
	/// A unit converter from centimeters to inches
	/// </summary>
	public class CmToInUnitConverter : DatasetUnitConverter
	{
		/// <summary>
		/// 1 cm = 0.3937008 in
		/// </summary>
		/// <param name="points">the points to convert</param>
		/// <returns>a new list of points, with values converted</returns>
		public override List<Point> Convert(List<Point> points)
		{
			List<Point> result = new List<Point>(points.Count);

			foreach (Point point in points)
			{
				// The factor is 1 / 2.54 rounded, so a round trip through both converters can
				// drift in the last digits: 25.4 cm gives about 10.0000003 in.
				double converted = point.Y * 0.3937008;
				result.Add(new Point(point.X, converted));
			}

			return result;
		}
	}
}
