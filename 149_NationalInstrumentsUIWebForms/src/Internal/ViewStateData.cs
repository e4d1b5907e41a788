using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Web.UI;

// The view state of the Web Forms controls (written new: declared nowhere in the tree; the members are those the
// controls call). A control's state is captured through its property descriptors: the properties that are
// serialized as values and whose converters write and read strings, each kept as an invariant string (the
// converters write references to axes and plots as "Collection[index]", which come back as virtual proxies);
// the properties serialized as content go into the non-property data, a list as a list of tables of its items'
// states, any other object as the table of its state. The controls add their own entries to the non-property data.
namespace NationalInstruments.UI.WebForms.Internal
{
	/// <summary>Gives the state of the item at this place of a collection the data the control saved with it.</summary>
	internal delegate void ViewStateDeserializationCallback<T>(T item, Hashtable data);

	/// <summary>Makes the item for data that stands beyond the end of the collection.</summary>
	internal delegate T ViewStateDeserializationCreator<T>(Hashtable data);

	internal sealed class ViewStateData
	{
		private readonly Hashtable properties;
		private readonly Hashtable nonPropertyData;

		private ViewStateData(Hashtable properties, Hashtable nonPropertyData)
		{
			this.properties = properties;
			this.nonPropertyData = nonPropertyData;
		}

		/// <summary>The collections and objects saved as content, and the entries the controls add.</summary>
		public Hashtable NonPropertyData
		{
			get { return nonPropertyData; }
		}

		/// <summary>The state of the control's own properties and of its content.</summary>
		public static ViewStateData CaptureState(Control control)
		{
			Hashtable properties = new Hashtable();
			Hashtable nonPropertyData = new Hashtable();
			Capture(control, properties, nonPropertyData);
			return new ViewStateData(properties, nonPropertyData);
		}

		/// <summary>Drops the property values that still equal those of the snapshot.</summary>
		public void PruneAgainst(ViewStateData snapshot)
		{
			ArrayList unchanged = new ArrayList();
			foreach (DictionaryEntry entry in properties)
			{
				if (Equals(snapshot.properties[entry.Key], entry.Value))
				{
					unchanged.Add(entry.Key);
				}
			}
			foreach (object key in unchanged)
			{
				properties.Remove(key);
			}
		}

		public object ToPair()
		{
			return new Pair(properties, nonPropertyData);
		}

		/// <summary>The state saved by ToPair; null for any other saved state.</summary>
		public static ViewStateData FromPair(object savedState)
		{
			Pair pair = savedState as Pair;
			if (pair == null || !(pair.First is Hashtable) || !(pair.Second is Hashtable))
			{
				return null;
			}
			return new ViewStateData((Hashtable)pair.First, (Hashtable)pair.Second);
		}

		/// <summary>Sets the saved properties of the control and of the objects it holds as content (not its collections).</summary>
		public void ApplyState(Control control)
		{
			Apply(control, properties);
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(control))
			{
				Hashtable data = nonPropertyData[property.Name] as Hashtable;
				if (data != null && IsContent(control, property))
				{
					object value = property.GetValue(control);
					if (value != null && !(value is IList))
					{
						Apply(value, data);
					}
				}
			}
		}

		public static void LoadViewStateData<T>(Hashtable data, string key, IList collection)
		{
			LoadViewStateData<T>(data, key, collection, null, null);
		}

		public static void LoadViewStateData<T>(Hashtable data, string key, IList collection, ViewStateDeserializationCallback<T> callback)
		{
			LoadViewStateData<T>(data, key, collection, callback, null);
		}

		public static void LoadViewStateData<T>(Hashtable data, string key, IList collection, ViewStateDeserializationCreator<T> creator)
		{
			LoadViewStateData<T>(data, key, collection, null, creator);
		}

		/// <summary>
		/// Gives the items of the collection the states saved under the key: items are made (by the creator, else by
		/// their default constructor) for states beyond its end, items beyond the saved states are removed, and the
		/// callback gets each item with its data.
		/// </summary>
		private static void LoadViewStateData<T>(Hashtable data, string key, IList collection, ViewStateDeserializationCallback<T> callback, ViewStateDeserializationCreator<T> creator)
		{
			ArrayList items = data == null ? null : data[key] as ArrayList;
			if (items == null || collection == null)
			{
				return;
			}
			for (int i = 0; i < items.Count; i++)
			{
				Hashtable itemData = items[i] as Hashtable ?? new Hashtable();
				T item;
				if (i < collection.Count)
				{
					item = (T)collection[i];
				}
				else
				{
					item = creator != null ? creator(itemData) : Activator.CreateInstance<T>();
					collection.Add(item);
				}
				Apply(item, itemData);
				if (callback != null)
				{
					callback(item, itemData);
				}
			}
			while (collection.Count > items.Count)
			{
				collection.RemoveAt(collection.Count - 1);
			}
		}

		private static void Capture(object component, Hashtable values, Hashtable content)
		{
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(component))
			{
				if (!IsOwnProperty(component, property))
				{
					continue;
				}
				if (IsContent(component, property))
				{
					object value = property.GetValue(component);
					IList list = value as IList;
					if (list != null)
					{
						ArrayList items = new ArrayList();
						foreach (object item in list)
						{
							Hashtable itemData = new Hashtable();
							Capture(item, itemData, itemData);
							items.Add(itemData);
						}
						content[property.Name] = items;
					}
					else if (value != null)
					{
						Hashtable objectData = new Hashtable();
						Capture(value, objectData, objectData);
						content[property.Name] = objectData;
					}
				}
				else if (!property.IsReadOnly && property.SerializationVisibility == DesignerSerializationVisibility.Visible)
				{
					Context context = new Context(component, property);
					TypeConverter converter = property.Converter;
					if (converter != null && converter.CanConvertTo(context, typeof(string)) && converter.CanConvertFrom(context, typeof(string)))
					{
						values[property.Name] = converter.ConvertToInvariantString(context, property.GetValue(component));
					}
				}
			}
		}

		/// <summary>Sets the properties whose values the data holds as strings.</summary>
		private static void Apply(object component, Hashtable data)
		{
			PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(component);
			foreach (DictionaryEntry entry in data)
			{
				string text = entry.Value as string;
				PropertyDescriptor property = descriptors[(string)entry.Key];
				if (text != null && property != null && !property.IsReadOnly)
				{
					Context context = new Context(component, property);
					property.SetValue(component, property.Converter.ConvertFromInvariantString(context, text));
				}
			}
		}

		private static bool IsContent(object component, PropertyDescriptor property)
		{
			return property.SerializationVisibility == DesignerSerializationVisibility.Content && IsOwnProperty(component, property);
		}

		/// <summary>A control's state is that of the properties its own classes declare, not those of the Web Forms base classes.</summary>
		private static bool IsOwnProperty(object component, PropertyDescriptor property)
		{
			if (!(component is Control))
			{
				return true;
			}
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				if (type.GetProperty(property.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null)
				{
					return type.Assembly != typeof(Control).Assembly;
				}
			}
			return false;
		}

		/// <summary>The context the converters are given: the component and its property.</summary>
		private sealed class Context : ITypeDescriptorContext
		{
			private readonly object instance;
			private readonly PropertyDescriptor property;

			public Context(object instance, PropertyDescriptor property)
			{
				this.instance = instance;
				this.property = property;
			}

			public IContainer Container { get { return null; } }
			public object Instance { get { return instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return property; } }

			public object GetService(Type serviceType)
			{
				IServiceProvider provider = instance as IServiceProvider;
				return provider == null ? null : provider.GetService(serviceType);
			}

			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
		}
	}
}
