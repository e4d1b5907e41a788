/*
 * Collects sampler states for one shader stage and binds them in order from slot zero. The array
 * is created on the first Add, so an instance that never received a sampler binds nothing.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using SharpDX.Direct3D11;
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal sealed class ShaderSamplers : IShaderVariable
	{
		public string Name { get; }
		public int Count => _samplers?.Count ?? 0;
		private ResizableArray<SamplerState> _samplers;

		public ShaderSamplers(string name)
		{
			Name = name;
		}

		/// <summary>
		/// Clearing keeps the array, so after a reset Set still runs and binds a count of zero.
		/// </summary>
		public void Reset()
		{
			_samplers?.Clear();
		}

		public void Add(SamplerState sampler)
		{
			if (_samplers == null)
			{
				_samplers = new ResizableArray<SamplerState>();
			}
			_samplers.Add(sampler);
		}

		public void Set(CommonShaderStage shaderStage)
		{
			if (_samplers == null)
			{
				return;
			}
			shaderStage.SetSamplers(0, _samplers.Count, _samplers.Array);
		}

		public override string ToString()
		{
			return "{0}: Count={1}".FormatWithCurrentCulture(Name, Count);
		}
	}
}
