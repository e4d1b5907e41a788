/*
 * Collects shader resource views for one shader stage and binds them in order from slot zero. The
 * list is created lazily, so an instance that never received a view binds nothing.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using SharpDX.Direct3D11;
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal sealed class ShaderTextures : IShaderVariable
	{
		public string Name { get; }
		public int Count => _shaderResourceViews?.Count ?? 0;
		private ResizableArray<ShaderResourceView> _shaderResourceViews;

		public ShaderTextures(string name)
		{
			Name = name;
		}

		/// <summary>
		/// With a source, the list becomes a copy of the source's views in their order. Without
		/// one, or with a source that has no list, it is only emptied.
		/// </summary>
		public void Reset(ShaderTextures source = null)
		{
			_shaderResourceViews?.Clear();
			if (source?._shaderResourceViews != null)
			{
				EnsureShaderResourceViews();
				_shaderResourceViews.AddRange(source._shaderResourceViews);
			}
		}

		/// <summary>
		/// Only the setter's current view is stored, not the setter itself.
		/// </summary>
		public void Add(ITextureVariableSetter texture)
		{
			EnsureShaderResourceViews();
			_shaderResourceViews.Add(texture.ShaderResourceView);
		}

		public void Set(CommonShaderStage shaderStage)
		{
			if (_shaderResourceViews == null)
			{
				return;
			}
			shaderStage.SetShaderResources(0, _shaderResourceViews.Count, _shaderResourceViews.Array);
		}
		
		public override string ToString()
		{
			return "{0}: Count={1}".FormatWithCurrentCulture(Name, Count);
		}
		
		private void EnsureShaderResourceViews()
		{
			if (_shaderResourceViews == null)
			{
				_shaderResourceViews = new ResizableArray<ShaderResourceView>();
			}
		}
	}
}
