/*
 * Pools ShaderGroupVariables across draws. BeginDraw resets every pooled instance and starts
 * handing them out from index zero. GetOrCreateVariables returns the next one in order and grows
 * the pool when all are in use, and EndDraw drops the instances this draw did not use. Calls made
 * out of that order throw.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal sealed class ShaderGroupVariablesManager
	{
		private const int Invalid = int.MinValue;
		private readonly List<ShaderGroupVariables> _variables = new List<ShaderGroupVariables>();
		private int _count = Invalid;

		public ShaderGroupVariables GetOrCreateVariables()
		{
			if (_count < 0)
			{
				throw ExceptionBuilderBase.InvalidOperation("BeginDraw must be called first.");
			}
			if (_count == _variables.Count)
			{
				_variables.Add(new ShaderGroupVariables());
			}
			var variables = _variables[_count];
			_count += 1;
			return variables;
		}

		public void BeginDraw()
		{
			if (_count >= 0)
			{
				throw ExceptionBuilderBase.InvalidOperation("BeginDraw already called.");
			}
			foreach (var variable in _variables)
			{
				variable.Reset();
			}
			_count = 0;
		}

		public void EndDraw()
		{
			if (_count < 0)
			{
				throw ExceptionBuilderBase.InvalidOperation("BeginDraw must be called first.");
			}
			// For example, with five pooled and three handed out, the last two are removed, so the
			// pool keeps only what this draw used.
			var removeCount = _variables.Count - _count;
			_variables.RemoveRange(_count, removeCount);
			_count = Invalid;
		}
	}
}
