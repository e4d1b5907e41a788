#region Using directives

using System;
using NationalInstruments.Vision.Internal;
using System.Collections.ObjectModel;

#endregion

namespace NationalInstruments.Vision
{
	/// <summary>
	/// Provides functions to convert and copy images and to read image file information.
	/// </summary>
	public static class CommonAlgorithms
	{
		/// <overloads>Cast</overloads>
		/// <summary>
		/// Converts an image from one image type to another.
		/// </summary>
		/// <param name="source">
		/// A <see cref="VisionImage"/> to convert.
		/// </param>
		/// <param name="destination">
		/// A <see cref="VisionImage"/> with a type that is different from that of the source.
		/// </param>
		/// <param name="type">
		/// The type of image to which you want to convert the source image.
		/// </param>
		/// <remarks>
		/// Choose the destination image depth (specified in the destination parameter image depth), as follows:
		/// <list type="bullet">
		/// <item>
		/// <description>To convert an image to 8-bit unsigned integer image, specify <see cref="ImageType.U8"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert an image to 16-bit signed integer image, specify <see cref="ImageType.I16"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert an image to 32-bit floating-point image, specify <see cref="ImageType.F32"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert a 32-bit complex image to a 32-bit floating-point image, specify <see cref="ImageType.ComplexF32"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert an image to a 16-bit unsigned integer image, specify <see cref="ImageType.U16"/>.</description>
		/// </item>
		/// </list>
		/// </remarks>
		public static void Cast(VisionImage source, VisionImage destination, ImageType type)
		{
			// The literal 0 binds to the int overload, so this casts with no lookup table and no
			// bit shift.
			Cast(source, destination, type, 0);
		}

		/// <summary>
		/// Converts an image from one image type to another.
		/// </summary>
		/// <param name="source">
		/// A <see cref="VisionImage"/> to convert.
		/// </param>
		/// <param name="destination">
		/// A <see cref="VisionImage"/> with a type that is different from that of the source.
		/// </param>
		/// <param name="type">
		/// The type of image to which you want to convert the source image.
		/// </param>
		/// <param name="lookupTable">
		/// A user-defined lookup table to apply to the source image to create the destination image.
		/// </param>
		/// <remarks>
		/// <para>
		/// Arguments for these overloads include <paramref name="source"/>, <paramref name="destination"/>, 
		/// <paramref name="type"/>, and <paramref name="lookupTable"/>.
		/// </para>
		/// <para>
		/// Choose the destination image depth (specified in the <paramref name="destination"/> parameter), as follows:
		/// <list type="bullet">
		/// <item>
		/// <description>To convert an image to 8-bit unsigned integer image, specify <see cref="ImageType.U8"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert an image to 16-bit signed integer image, specify <see cref="ImageType.I16"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert an image to 32-bit floating-point image, specify <see cref="ImageType.F32"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert a 32-bit complex image to a 32-bit floating-point image, specify <see cref="ImageType.ComplexF32"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert an image to a 16-bit unsigned integer image, specify <see cref="ImageType.U16"/>.</description>
		/// </item>
		/// </list>
		/// </para>
		/// </remarks>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="source"/> is a null reference (Nothing in Visual Basic) (Visual Basic, Visual C# only).</para>
		/// <para>- or -</para>
		/// <para><paramref name="destination"/> is a null reference (Nothing in Visual Basic) (Visual Basic, Visual C# only).</para>
		/// </exception>
		public static void Cast(VisionImage source, VisionImage destination, ImageType type, Collection<float> lookupTable)
		{
			// Each image is checked for null before its disposal state, so a null argument raises
			// ArgumentNullException rather than a null dereference.
			if (source == null)
				throw new ArgumentNullException("source");

			// The source is checked before the destination is looked at, so when both are invalid
			// the error reports the source.
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");

			destination.ThrowIfDisposed();

			// The table needs one entry per possible source pixel value. That is 256 for 8-bit
			// sources, and 65536 for 16-bit sources, set below.
			int lookupTableLength = 256;
			if (source.Type == ImageType.I16
			    || source.Type == ImageType.U16)
			{
				lookupTableLength = 65536;
			}
			float[] lookupArray;
			// A null table is passed on as null. A table with at least the required number of
			// entries is copied whole, including any extra entries past that length.
			if (lookupTable == null)
				lookupArray = null;
            else if (lookupTable.Count >= lookupTableLength)
				lookupArray = Utilities.ConvertCollectionToArray(lookupTable);
			else
			{
				// A short table is padded to full length, so the supplied entries cover only the
				// lowest indices.
				lookupArray = new float[lookupTableLength];
				for (int i = 0; i < lookupTable.Count; i++)
					lookupArray[i] = lookupTable[i];

				// Each padded index maps to the pixel value that the index stands for, leaving
				// those values unchanged by the cast.
				for (int i = lookupTable.Count; i < lookupTableLength; i++)
				{
					// For I16 sources the upper half of the index range is read as negative
					// values, so index 65535 maps to -1 and index 65534 to -2.
					if (source.Type == ImageType.I16)
						lookupArray[i] = (i < 32768) ? i : (i - 65536);
					else
						lookupArray[i] = i;
				}
			}

			// The table and a shift count of 0 are passed together, so any conversion comes from
			// the table and no shift is applied.
			Utilities.ThrowError(VisionDllCommon.imaqCast(destination._image,
				source._image, type, lookupArray, 0));
		}

		/// <summary>
		/// Converts an image from one image type to another.
		/// </summary>
		/// <param name="source">
		/// A <see cref="VisionImage"/> to convert.
		/// </param>
		/// <param name="destination">
		/// A <see cref="VisionImage"/> with a type that is different from that of the source.
		/// </param>
		/// <param name="type">
		/// The type of image to which you want to convert the source image.
		/// </param>
		/// <param name="numberOfShifts">
		/// The number of bits by which to shift the source image right.
		/// </param>
		/// <remarks>
		/// Choose the destination image depth (specified in the destination parameter image depth), as follows:
		/// <list type="bullet">
		/// <item>
		/// <description>To convert an image to 8-bit unsigned integer image, specify <see cref="ImageType.U8"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert an image to 16-bit signed integer image, specify <see cref="ImageType.I16"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert an image to 32-bit floating-point image, specify <see cref="ImageType.F32"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert a 32-bit complex image to a 32-bit floating-point image, specify <see cref="ImageType.ComplexF32"/>.</description>
		/// </item>
		/// <item>
		/// <description>To convert an image to a 16-bit unsigned integer image, specify <see cref="ImageType.U16"/>.</description>
		/// </item>
		/// </list>
		/// </remarks>
		public static void Cast(VisionImage source, VisionImage destination, ImageType type, int numberOfShifts)
		{
			if (source == null)
				throw new ArgumentNullException("source");

			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");

			destination.ThrowIfDisposed();

			// Here the table is null, so the conversion uses only the shift count.
			Utilities.ThrowError(VisionDllCommon.imaqCast(destination._image, source._image, type, null, numberOfShifts));
		}

		/// <summary>
		/// Copies pixel values, calibration, and mask information from one image to another image.
		/// </summary>
		/// <param name="source">
		/// The <see cref="VisionImage"/> from which to copy pixel values, calibration, and mask information to the image
		/// specified in <paramref name="destination"/>.
		/// </param>
		/// <param name="destination">
		/// The <see cref="VisionImage"/> to which to copy pixel values, calibration, and mask information from the image
		/// specified in the <paramref name="source"/> parameter.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="source"/> is a null reference (Nothing in Visual Basic) (Visual Basic, Visual C# only).</para>
		/// <para>- or -</para>
		/// <para><paramref name="destination"/> is a null reference (Nothing in Visual Basic) (Visual Basic, Visual C# only).</para>
		/// </exception>
		/// <exception cref="ObjectDisposedException">
		/// <para><paramref name="source"/> is disposed(Visual Basic, Visual C# only).</para>
		/// <para>- or -</para>
		/// <para><paramref name="destination"/> is disposed(Visual Basic, Visual C# only).</para>
		/// </exception>
		public static void Copy(VisionImage source, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");

			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");

			destination.ThrowIfDisposed();

			// The native call takes the destination first and the source second, the reverse of
			// this method's parameters.
			Utilities.ThrowError(VisionDllCommon.imaqDuplicate(destination._image, source._image));
		}

		/// <summary>
		/// Gets information about the image file.
		/// </summary>
		/// <param name="fileName">
		/// The name of the file to examine for size and type information.
		/// </param>
		/// <returns>
		/// A <see cref="FileInformation"/> structure that contains information about the image file.
		/// </returns>
		/// <remarks>
		/// Vision Builder software supports the following image file types:
		/// BMP, TIFF, JPEG, JPEG2000, PNG, and AIPD. Vision Builder
		/// software can interpret the information in an image file that uses the
		/// TIFF file format if the information is stored according to the TIFF
		/// 6.0 standard. Vision Builder software can also interpret the TIFF
		/// extensions specific to the NI-IMAQ Version 3.0.X software. Examples
		/// of storing information that Vision Builder software can interpret are concepts
		/// like the calibration information. For images that are in a file
		/// format that Vision Builder software supports, most of the information in the
		/// file header appears in the Attributes menu or Acquire Image panel.
		/// </remarks>
		public static FileInformation GetFileInformation(string fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			int calibrationUnit;
			float calibrationXStep;
			float calibrationYStep;
			int height;
			int width;
			int imageType;
			// The native call returns width before height, unlike the order of the local
			// declarations, so keep the out arguments in this order.
			Utilities.ThrowError(VisionDllCommon.imaqGetFileInfo(fileName, out calibrationUnit,
				out calibrationXStep, out calibrationYStep, out width, out height,
				out imageType));

			FileInformation fileInformation = new FileInformation();
			// The unit and image type arrive as raw integers and are cast without range checks, so
			// a code not defined in the enum is kept as an unnamed value.
			fileInformation.CalibrationGrid.Unit = (CalibrationUnit)calibrationUnit;
			fileInformation.CalibrationGrid.XStep = calibrationXStep;
			fileInformation.CalibrationGrid.YStep = calibrationYStep;
			fileInformation.Height = height;
			fileInformation.Width = width;
			fileInformation.ImageType = (ImageType)imageType;

			return fileInformation;
		}
	}
}
