using System;
using System.Drawing;
using System.Globalization;
using NationalInstruments.Design;
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Represents valid characters for a position in an <see cref='OcrSession'/>.
	/// </summary>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrReadOptions.ValidCharacters'/>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrSession.Read(Image)'/>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrSession.Read(Image,bool,bool,Point&)'/>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrSession.Read(Image,OcrWordScanOptions)'/>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrSession.ReadWord(Image)'/>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrSession.ReadWord(Image,Point)'/>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrSession.ReadWord(Image,Point&,Rectangle&,float&)'/>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrSession.ReadWord(Image,Rectangle)'/>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrSession.ReadWord(Image,Rectangle&,float&)'/>
	public sealed class OcrValidCharactersForPosition
	{
		/// <summary>
		/// This is a live view of one position in the owner's session. Nothing is cached: every get
		/// and set goes to the engine with the current _index, after checking that the session is
		/// not disposed.
		/// </summary>
		private OcrSession _owner;
		/// <summary>
		/// The constructor always overwrites -1. The collection renumbers through SetIndex whenever
		/// positions shift.
		/// </summary>
		private int _index = -1;


		internal OcrValidCharactersForPosition(OcrSession owner, int index)
		{
			_owner = owner;
			_index = index;
		}


		/// <summary>
		/// Called by OcrValidCharactersCollection.InvalidateAll after inserts and removals, so that
		/// _index matches this object's slot in the list.
		/// </summary>
		internal void SetIndex(int index)
		{
			_index = index;
		}


		/// <summary>
		/// Gets/Sets whether this position is represented by one of the predefined character sets or a user-definest character set.
		/// </summary>
		/// <exception cref='InvalidOperationException'>this session has been disposed.</exception>
		/// <exception cref='VisionException'>might be thrown back by the underlying LabVIEW Vision engine.</exception>
		public OcrPredefinedCharacters PredefinedCharacters
		{
			get
			{
                _owner.ThrowIfDisposed();

                // The engine fills this 256-byte buffer with the position's characters. Only the
                // type code is used here.
                byte[] buf = new byte[256];
                int charsType;
                Utilities.ThrowError(VisionDll.niocrGetValidCharacters(_owner._session, buf, out charsType, _index));
                return (OcrPredefinedCharacters)charsType;
			}
			set
			{
                _owner.ThrowIfDisposed();
                byte[] buf = new byte[256];
                // Predefined sets are written with a buffer whose first byte is zero.
                buf[0] = 0;
                // For the user-defined type, the buffer is refilled with the characters the engine
                // already holds for this position. Switching the type therefore keeps them.
                if (value == OcrPredefinedCharacters.UserDefinedCharacters)
                {
                    int charsType;
                    Utilities.ThrowError(VisionDll.niocrGetValidCharacters(_owner._session, buf, out charsType, _index));
                }
                // The unchecked cast passes the enum value through unchanged as the engine's int
                // type code.
                Utilities.ThrowError(VisionDll.niocrSetValidCharacters(_owner._session, Utilities.ConvertBytesToString(buf), unchecked ((int)value), _index));
            }
		}


		/// <summary>
		/// Gets/Sets the user-defined character set for this position.
		/// </summary>
		/// <exception cref='InvalidOperationException'>this session has been disposed.</exception>
		/// <exception cref='VisionException'>might be thrown back by the underlying LabVIEW Vision engine.</exception>
		public string UserDefinedCharacters
		{
			get
			{
                _owner.ThrowIfDisposed();

                int charsType;
                byte[] buf = new byte[256];
                Utilities.ThrowError(VisionDll.niocrGetValidCharacters(_owner._session, buf, out charsType, _index));
                return Utilities.ConvertBytesToString(buf);
			}
			set
			{
                _owner.ThrowIfDisposed();
                Utilities.ThrowError(VisionDll.niocrSetValidCharacters(_owner._session, value, 1, _index));
            }
		}


		/// <summary>
		/// Returns a <see cref='NationalInstruments.Vision.Analysis.OcrValidCharactersForPosition'/> represented as a string.
		/// </summary>
		/// <returns>a string representation of the position.</returns>
		public override string ToString()
		{
            return "OcrValidCharactersForPosition: Index=" + _index.ToString(CultureInfo.CurrentCulture);
        }
	}
}
