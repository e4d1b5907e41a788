using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal sealed class ShaderGroupVariablesManagers
	{
		/// <summary>
		/// Color and non-color sets are pooled separately, so each kind grows and shrinks on its
		/// own.
		/// </summary>
		private readonly ShaderGroupVariablesManager _color = new ShaderGroupVariablesManager(true);
		private readonly ShaderGroupVariablesManager _nonColor = new ShaderGroupVariablesManager(false);

		/// <summary>
		/// Gets a new mutable shader group variables object that uses a color variable.
		/// </summary>
		/// <returns>The next mutable shader group variables object.</returns>
		/// <remarks>
		/// This method must be called inside a pair of BeginDraw()/EndDraw() calls.
		/// </remarks>
		public ShaderGroupVariables GetNextColor()
		{
			return GetOrCreateNext(true);
		}

		/// <summary>
		/// Gets a new mutable shader group variables object that uses a non-color variable.
		/// </summary>
		/// <returns>The next mutable shader group variables object.</returns>
		/// <remarks>
		/// This method must be called inside a pair of BeginDraw()/EndDraw() calls.
		/// </remarks>
		public ShaderGroupVariables GetNextNonColor()
		{
			return GetOrCreateNext(false);
		}

		/// <summary>
		/// Gets a new mutable shader group variables object.
		/// </summary>
		/// <param name="usesColor">Whether to create the variables with a color variable.</param>
		/// <returns>The next mutable shader group variables object.</returns>
		/// <remarks>
		/// This method must be called inside a pair of BeginDraw()/EndDraw() calls.
		/// </remarks>
		public ShaderGroupVariables GetOrCreateNext(bool usesColor)
		{
			return !usesColor ? _nonColor.GetOrCreateNext() : _color.GetOrCreateNext();
		}

		/// <summary>
		/// Starts a draw pass over all next group variables objects.
		/// </summary>
		public void BeginDraw()
		{
			// Both pools must be in the same pass state; each call throws if its pool is already
			// inside a pass.
			_color.BeginDraw();
			_nonColor.BeginDraw();
		}

		/// <summary>
		/// Ends a draw pass and discards unused shader group variables objects.
		/// </summary>
		/// Any shader group variables objects that is not retrieved between a pair of BeginDraw()/EndDraw() calls
		/// will be discarded and all resources referenced by it will be deallocated.
		public void EndDraw()
		{
			_color.EndDraw();
			_nonColor.EndDraw();
		}

		/// <summary>
		/// Pools one kind of ShaderGroupVariables; objects are reused in the same order across
		/// passes.
		/// </summary>
		private sealed class ShaderGroupVariablesManager
		{
			/// <summary>
			/// Int32.MinValue marks "not inside a draw pass"; any negative _count means BeginDraw
			/// has not been called, and 0 or more is the number handed out so far.
			/// </summary>
			private const Int32 Invalid = -1 - Int32.MaxValue;

			private readonly Boolean _usesColorVariable;
			private readonly System.Collections.Generic.List<ShaderGroupVariables> _variables = 
				new System.Collections.Generic.List<ShaderGroupVariables>();
			private Int32 _count = Invalid;

			public ShaderGroupVariablesManager(Boolean usesColorVariable)
			{
				_usesColorVariable = usesColorVariable;
			}

			public ShaderGroupVariables GetOrCreateNext()
			{
				if (_count < 0)
				{
					throw ExceptionBuilderBase.InvalidOperation("BeginDraw must be called first");
				}

				// The pool grows by one only when every pooled object has already been handed out
				// in this pass; otherwise an existing object is reused.
				if (_count == _variables.Count)
				{
					_variables.Add(new ShaderGroupVariables(_usesColorVariable));	
				}		

				ShaderGroupVariables variables = _variables[_count];
				_count++;
				return variables;
			}

			public void BeginDraw()
			{
				// A second BeginDraw without EndDraw throws instead of silently restarting the
				// count.
				if (_count >= 0)
				{
					throw ExceptionBuilderBase.InvalidOperation("BeginDraw already called");
				}

				// Reused objects are reset at the start of each pass so no state from the previous
				// pass carries over.
				foreach (ShaderGroupVariables variables in _variables)
				{
					variables.Reset();
				}
				_count = 0;
			}

			public void EndDraw()
			{
				if (_count < 0)
				{
					throw ExceptionBuilderBase.InvalidOperation("BeginDraw must be called first");
				}

				// Everything from index _count onward was not handed out during this pass, e.g. 5
				// pooled and 3 used removes 2; with none used the whole list is cleared.
				Int32 remove = _variables.Count - _count;
				_variables.RemoveRange(_count, remove);

				_count = Invalid;
			}
		}
	}

	/// <summary>
	/// Abstract type helps to hide the concrete type of color vs. non-color.
	/// </summary>
	internal abstract class TextureVariableSetterBase : IDisposable
	{
		public SharpDX.Direct3D11.ShaderResourceView ShaderResourceView
		{
			get;
		}

		protected TextureVariableSetterBase(SharpDX.Direct3D11.ShaderResourceView shaderResourceView)
		{
			ShaderResourceView = shaderResourceView;
		}

		public abstract void Dispose();
	}
}
