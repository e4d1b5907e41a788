/*
 * Packs float constants for one shader stage into a growing buffer laid out in 16-byte blocks of
 * four floats, then uploads it to a Direct3D constant buffer. The Add overloads pad to the next
 * block whenever a group of values would cross a block boundary. ColorCount reserves the color
 * area at the start of the buffer, and SetColor writes into it. A phosphor clone is a cached copy
 * that is refreshed on each request and reset together with this instance.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using SharpDX;
using SharpDX.Direct3D11;
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal sealed class ShaderVariables : IShaderVariable
	{
		internal const int BlockSizeInBytes = 16;
		internal const int BytesInElement = 4;
		internal const int BlockSizeInElements = 4;
		private const int ColorElementCount = 4;

		/// <summary>
		/// The element position inside the current four-float block after the last add. Zero means
		/// the block is exactly filled or nothing has been added.
		/// </summary>
		private int _offset;
		private int _colorCount;
		private readonly ResizableArray<float> _data = new ResizableArray<float>();
		private ShaderVariables _phosphorClone;

		public string Name { get; }
		public int Count => _data.Count;
		
		public int ColorCount
		{
			get => _colorCount;
			set
			{
				_colorCount = value;
				// Reserves four floats per color and never shrinks the data. For example, two
				// colors guarantee at least eight floats.
				_data.Count = Math.Max(_data.Count, _colorCount * ColorElementCount);
			}
		}

		public int BlockAlignedBytes
		{
			get
			{
				// Rounds up to a whole block. For example, six floats at offset two give 8
				// elements, or 32 bytes. An empty instance reports one block of 16 bytes.
				var validElementCount = _offset == 0 && _data.Count > 0 ? _data.Count : _data.Count + BlockSizeInElements - _offset;
				return validElementCount * BytesInElement;
			}
		}

		public ShaderVariables(string name)
		{
			Name = name;
		}

		private ShaderVariables(ShaderVariables source)
			: this(source.Name)
		{
			_offset = source._offset;
			_colorCount = source._colorCount;
			
			_data.Count = source._data.Count;
			Array.Copy(source._data.Array, _data.Array, _data.Count);
		}

		public override string ToString()
		{
			return "{0}: Count={1}, Offset={2}, AlignedBytes={3}, Colors={4}".FormatWithCurrentCulture(Name, Count, _offset, BlockAlignedBytes, ColorCount);
		}

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Result requires calculation.")]
		public ShaderVariables GetPhosphorClone()
		{
			if (_phosphorClone == null)
			{
				_phosphorClone = new ShaderVariables(this);
			}
			else
			{
				_phosphorClone._offset = _offset;
				_phosphorClone._colorCount = _colorCount;
				_phosphorClone._data.Count = _data.Count;
				Array.Copy(_data.Array, _phosphorClone._data.Array, _data.Count);
			}
			return _phosphorClone;
		}

		public void Reset()
		{
			_data.Clear();
			_offset = 0;
			_colorCount = 0;
			_phosphorClone?.Reset();
		}
		
		public void Add(float variable)
		{
			AllocateElements(1);
			_data.AddUnsafe(variable);
		}
		
		public void Add(Vector2 variable)
		{
			Add(variable.X, variable.Y);
		}
		
		public void Add(float xVariable, float yVariable)
		{
			AllocateElements(2);
			_data.AddUnsafe(xVariable);
			_data.AddUnsafe(yVariable);
		}
		
		internal void Add(RangeDataPair variable, bool isPolar)
		{
			if (isPolar)
			{
				Add(variable.X.InverseRangeSpan, variable.Y.InverseRangeSpan);
			}
			else
			{
				Add(variable.X.InverseHalfRangeSpan, variable.Y.InverseHalfRangeSpan);
			}
		}
		
		public void Add(float[] variable)
		{
			AllocateElements(variable.Length);
			_data.AddRange(variable);
		}

		/// <summary>
		/// Traced from empty: Add(float) leaves offset 1. Add(x, y) fits, since 1 + 2 ≤ 4, and
		/// leaves offset 3. A further pair would pass 4, so one padding float brings count to 4 and
		/// offset becomes 2.
		/// </summary>
		private void AllocateElements(int newElementCount)
		{
			if (_offset != 0 && _offset + newElementCount > BlockSizeInElements)
			{
				var unoccupiedElements = BlockSizeInElements - _offset;
				_data.Count += unoccupiedElements; // Just skip the unoccupied elements to get to the next block.
			}

			_data.EnsureAdditionalSpace(newElementCount);
			_offset = (_data.Count + newElementCount) % BlockSizeInElements;
		}

		public void Set(DeviceContext deviceContext, SharpDX.Direct3D11.Buffer buffer)
		{
			if (_data.Count == 0)
			{
				return;
			}

			DataStream dataStream = null;
			try
			{
				// WriteDiscard replaces the buffer contents, so each upload writes the whole array
				// from its start.
				deviceContext.MapSubresource(buffer, MapMode.WriteDiscard, MapFlags.None, out dataStream);
				dataStream.WriteRange(_data.Array, 0, _data.Count);
			}
			finally
			{
				deviceContext.UnmapSubresource(buffer, 0);
				dataStream.SafeDispose();
			}
		}

		public void SetColor(int color, int colorIndex = 0)
		{
			// Color index 1 writes red, green and blue to floats 4 to 6, and the first out value
			// of GetFloatColorValues to float 7. Those slots have to exist already through
			// ColorCount.
			var offset = colorIndex * ColorElementCount;
			var rgb = color;
			ref float r = ref _data.Array[offset];
			ref float g = ref _data.Array[1 + offset];
			ref float b = ref _data.Array[2 + offset];
			ColorUtility.GetFloatColorValues(rgb, out _data.Array[3 + offset], out r, out g, out b);
		}

		#region Test API

		internal ResizableArray<float> GetBackingArrayForTest()
		{
			return _data;
		}

		#endregion
	}
}
