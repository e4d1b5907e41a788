/*
 * A value-type wrapper holds a WPF Binding and tolerates a null binding. On a null binding the
 * getters return defaults (empty path, null source and converter, TwoWay mode). The Source and
 * Mode setters throw on it, while the Converter and ConverterParameter setters quietly do nothing.
 * Mode maps only the OneWay and TwoWay modes between the WPF and the platform enums. Equality and
 * hashing follow the wrapped Binding reference.
 */
using System;
using System.Windows;
using System.Windows.Data;
namespace NationalInstruments.Core
{
	public struct PlatformBinding
	{
		private Binding _binding;

		/// <summary>
		/// Wraps null, so it is equal to every other wrapper of a null binding.
		/// </summary>
		public static readonly PlatformBinding NullBinding = new PlatformBinding(null);

		public Binding Binding
		{
			get
			{
				return this._binding;
			}
		}
		public string Path
		{
			get
			{
				string result;
				if (this._binding != null)
				{
					// Relies on the binding having a path, which CreateBinding always sets from
					// the property name.
					result = this._binding.Path.ToString();
				}
				else
				{
					result = string.Empty;
				}
				return result;
			}
		}
		public object Source
		{
			get
			{
				object result;
				if (this._binding != null)
				{
					result = this._binding.Source;
				}
				else
				{
					result = null;
				}
				return result;
			}
			set
			{
				if (this._binding != null)
				{
					this._binding.Source = value;
					return;
				}
				throw new System.InvalidOperationException("Can't set source on null binding");
			}
		}
		/// <summary>
		/// Any WPF mode other than OneWay or TwoWay throws. That includes BindingMode.Default, the
		/// mode of a newly created Binding, until Mode is set through this wrapper.
		/// </summary>
		public PlatformBindingMode Mode
		{
			get
			{
				if (this._binding != null)
				{
					BindingMode mode = this._binding.Mode;
					if (mode != BindingMode.TwoWay)
					{
						if (mode == BindingMode.OneWay)
						{
							return PlatformBindingMode.OneWay;
						}
					}
					else
					{
						return PlatformBindingMode.TwoWay;
					}
					throw new System.InvalidOperationException("Non cross platform binding mode");
				}
				return PlatformBindingMode.TwoWay;
			}
			set
			{
				if (this._binding != null)
				{
					// Values other than OneWay and TwoWay leave the binding's current mode
					// unchanged.
					switch (value)
					{
					case PlatformBindingMode.OneWay:
						this._binding.Mode = BindingMode.OneWay;
						return;
					case PlatformBindingMode.TwoWay:
						this._binding.Mode = BindingMode.TwoWay;
						return;
					default:
						return;
					}
				}
				else
				{
					throw new System.InvalidOperationException("Can't set mode on null binding");
				}
			}
		}
		public IValueConverter Converter
		{
			get
			{
				IValueConverter result;
				if (this._binding != null)
				{
					result = this._binding.Converter;
				}
				else
				{
					result = null;
				}
				return result;
			}
			set
			{
				// Unlike Source and Mode, a null binding drops the value without throwing.
				if (this._binding != null)
				{
					this._binding.Converter = value;
				}
			}
		}
		public object ConverterParameter
		{
			get
			{
				object result;
				if (this._binding != null)
				{
					result = this._binding.ConverterParameter;
				}
				else
				{
					result = null;
				}
				return result;
			}
			set
			{
				if (this._binding != null)
				{
					this._binding.ConverterParameter = value;
				}
			}
		}
		public static PlatformBinding CreateBinding(string sourcePropertyName)
		{
			return new PlatformBinding(new Binding(sourcePropertyName));
		}
		public PlatformBinding(Binding binding)
		{
			this._binding = binding;
		}
		public override bool Equals(object obj)
		{
			// A boxed PlatformBinding is compared by its wrapped binding; any other obj is compared
			// by reference identity with the wrapped binding.
			if (obj is PlatformBinding)
			{
				return this._binding == ((PlatformBinding)obj)._binding;
			}
			return this._binding == obj;
		}
		/// <summary>
		/// Equal wrappers share one binding reference, so they produce the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			int result;
			if (this._binding != null)
			{
				result = this._binding.GetHashCode();
			}
			else
			{
				result = base.GetHashCode();
			}
			return result;
		}
		public static bool operator ==(PlatformBinding lhs, PlatformBinding rhs)
		{
			return lhs.Binding == rhs.Binding;
		}
		public static bool operator !=(PlatformBinding lhs, PlatformBinding rhs)
		{
			return lhs.Binding != rhs.Binding;
		}
		public static implicit operator Binding(PlatformBinding binding)
		{
			return binding.Binding;
		}
		public static implicit operator PlatformBinding(Binding binding)
		{
			return new PlatformBinding(binding);
		}
	}
}
