/*
 * Adapts a reflected property to the PropertyDescriptor model so it can be listed under a given
 * category. Reads and writes go straight to the PropertyInfo, and reset and serialization are
 * always declined. The descriptor reports itself as browsable, not localizable and not design-time
 * only.
 */
using System;
using System.ComponentModel;
using System.Reflection;

/// <summary>
/// Describes a property through its reflected <see cref="PropertyInfo"/>.
/// </summary>
internal class PropertyInfoDescriptor : PropertyDescriptor
{
	internal PropertyInfoDescriptor(PropertyInfo propertyInfo, string category) : base(propertyInfo.Name, null)
	{
		this.propertyInfo = propertyInfo;
		this.category = category;
	}

	public override string Category
	{
		get
		{
			return category;
		}
	}
	
	public override Type ComponentType
	{
		get
		{
			return propertyInfo.DeclaringType;
		}
	}
	
	public override string Description
	{
		get
		{
			// Uses the type's full name as the description, for example System.Double for a double
			// property.
			return propertyInfo.PropertyType.FullName;
		}
	}
	
	public override bool DesignTimeOnly
	{
		get
		{
			return false;
		}
	}
	
	public override string Name 
	{ 
		get
		{
			return propertyInfo.Name;
		}
	}
	
	public override bool IsBrowsable
	{
		get
		{
			return true;
		}
	}
	
	public override bool IsLocalizable
	{
		get
		{
			return false;
		}
	}
	
	public override bool IsReadOnly
	{
		get
		{
			// Read-only whenever the PropertyInfo reports no usable setter.
			return !propertyInfo.CanWrite;
		}
	}
	
	public override Type PropertyType
	{
		get
		{
			return propertyInfo.PropertyType;
		}
	}

	public override bool CanResetValue(object component)
	{
		return false;
	}
	
	public override object GetValue(object component)
	{
		// Passes no index arguments, so only non-indexed properties can be read this way.
		return propertyInfo.GetValue(component, null);
	}
	
	public override void ResetValue(object component)
	{
	}

	public override void SetValue(object component, object value)
	{
		propertyInfo.SetValue(component, value, null);
	}
	
	public override bool ShouldSerializeValue(object component)
	{
		return false;
	}

	private PropertyInfo propertyInfo;
	private string category;
}
