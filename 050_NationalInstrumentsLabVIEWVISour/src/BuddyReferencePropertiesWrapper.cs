using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Markup;
using System.Windows.Controls;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// Wrappers for buddy reference dependency properties
	/// </summary>
	public static class BuddyReferencePropertiesWrapper
	{
		/// <summary>
		/// Get buddy references
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
		Justification = "TODO - I don't know why this can't be the base type")]
		public static BuddyProperties GetBuddyProperties(UIElement obj)
		{
			// Returns null when the stored value is missing or is not a BuddyProperties, because
			// the "as" cast yields null instead of throwing.
			return obj.GetValue(BuddyReferenceProperties.BuddyPropertiesProperty) as BuddyProperties;
		}

		/// <summary>
		/// Set buddy references
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="l"></param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "l", Justification = "TODO")]
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
		Justification = "TODO-Idon'tknowwhythiscan'tbethebasetype")]
		public static void SetBuddyProperties(UIElement obj, BuddyProperties l)
		{
			obj.SetValue(BuddyReferenceProperties.BuddyPropertiesProperty, l);
		}

		/// <summary>
		/// Key for BuddyProperties
		/// </summary>
		public static readonly PropertyIdentifier BuddyPropertiesIdentifier
			= new PropertyIdentifier("BuddyProperties", typeof(BuddyReferenceProperties));

		/// <summary>
		/// Gets the buddy props.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns></returns>
		public static XamlElement GetBuddyProps(XamlElement obj)
		{
			// The true argument to GetReferenceProperty is relied on to yield a usable element,
			// since the next line dereferences it without a null check.
			XamlElement buddyProps = obj.GetReferenceProperty(BuddyPropertiesIdentifier, true);
			// Creates an empty dictionary only when none is set, so callers always get a
			// BuddyReferences entry without replacing an existing one.
			if (!buddyProps.IsValuePropertySet(new PropertyIdentifier("BuddyReferences")))
			{
				// Make a new list of buddy references if it doesn't exist already
				BuddyReferenceDictionaryWrapper dictionaryWrapper = new BuddyReferenceDictionaryWrapper();
				buddyProps.SetValueProperty(new PropertyIdentifier("BuddyReferences"), dictionaryWrapper);
			}

			// Every getter and setter below routes through this, so even a read can add the buddy
			// properties element and an empty reference dictionary to the model.
			return buddyProps;
		}

		/// <summary>
		/// Gets the buddy references.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns></returns>
		public static BuddyReferenceDictionaryWrapper GetBuddyReferences(XamlElement obj)
		{
			XamlElement buddyProps = GetBuddyProps(obj);
			BuddyReferenceDictionaryWrapper dictWrapper = null;
			// The TryGet result is ignored, so the method returns null if the stored value is not
			// a BuddyReferenceDictionaryWrapper.
			buddyProps.TryGetValueProperty<BuddyReferenceDictionaryWrapper>(new PropertyIdentifier("BuddyReferences"), out dictWrapper);
			return dictWrapper;
		}

		/// <summary>
		/// Sets the buddy references.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <param name="buddyList">The buddy list.</param>
		[Todo("Alex Sample","Probably have to pass buddyList by proxy later")]
		public static void SetBuddyReferences(XamlElement obj, BuddyReferenceDictionaryWrapper buddyList)
		{
			XamlElement buddyProps = GetBuddyProps(obj);
			// Replaces the dictionary that GetBuddyProps may have just created, so the passed list
			// becomes the only one stored.
			buddyProps.SetValueProperty(new PropertyIdentifier("BuddyReferences"), buddyList);
		}

		/// <summary>
		/// Gets the buddy owner.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns></returns>
		public static string GetBuddyOwner(XamlElement obj)
		{
			// Checks for references before calling GetBuddyProps, because that call would create
			// them and the empty case could then never be detected.
			XamlElement buddyProps = obj.GetReferenceProperty(BuddyPropertiesIdentifier, true);
			if (!buddyProps.IsValuePropertySet(new PropertyIdentifier("BuddyReferences")))
			{
				// Distinguishes two absent cases: an empty string when there are no buddy
				// references at all, and null when there are references but no owner.
				return string.Empty;
			}

			XamlElement buddyRef = GetBuddyProps(obj);
			if (!buddyRef.IsValuePropertySet(new PropertyIdentifier("BuddyOwner")))
			{
				return null;
			}
			// The cast throws if something other than a string was stored under BuddyOwner.
			return (string)buddyRef.GetValueProperty(new PropertyIdentifier("BuddyOwner"));
		}

		/// <summary>
		/// Sets the buddy owner.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <param name="control">The control.</param>
		public static void SetBuddyOwner(XamlElement obj, string control)
		{
			XamlElement buddyRef = GetBuddyProps(obj);
			buddyRef.SetValueProperty(new PropertyIdentifier("BuddyOwner"), control);
		}

		/// <summary>
		/// Gets the buddy visible.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns></returns>
		public static bool GetBuddyVisible(XamlElement obj)
		{
			XamlElement buddyRef = GetBuddyProps(obj);
			if (!buddyRef.IsValuePropertySet(new PropertyIdentifier("BuddyVisible")))
			{
				// An unset flag reads as false, so hidden is the default and callers cannot tell
				// unset from an explicit false.
				return false;
			}
			return (bool)buddyRef.GetValueProperty(new PropertyIdentifier("BuddyVisible"));
		}

		/// <summary>
		/// Sets the buddy visible.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <param name="visible">if set to <c>true</c> [visible].</param>
		public static void SetBuddyVisible(XamlElement obj, bool visible)
		{
			XamlElement buddyRef = GetBuddyProps(obj);
			buddyRef.SetValueProperty(new PropertyIdentifier("BuddyVisible"), visible);
		}

		/// <summary>
		/// Gets the buddy locked.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns></returns>
		public static bool GetBuddyLocked(XamlElement obj)
		{
			XamlElement buddyRef = GetBuddyProps(obj);
			if (!buddyRef.IsValuePropertySet(new PropertyIdentifier("BuddyLocked")))
			{
				// An unset flag reads as false, the same default that GetBuddyVisible uses.
				return false;
			}

			return (bool)buddyRef.GetValueProperty(new PropertyIdentifier("BuddyLocked"));
		}

		/// <summary>
		/// Sets the buddy locked.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <param name="locked">if set to <c>true</c> [locked].</param>
		public static void SetBuddyLocked(XamlElement obj, bool locked)
		{
			XamlElement buddyRef = GetBuddyProps(obj);
			buddyRef.SetValueProperty(new PropertyIdentifier("BuddyLocked"), locked);
		}

		/// <summary>
		/// Gets the buddy offset.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns></returns>
		public static System.Windows.Point GetBuddyOffset(XamlElement obj)
		{
			XamlElement buddyRef = GetBuddyProps(obj);
			if (!buddyRef.IsValuePropertySet(new PropertyIdentifier("BuddyOffset")))
			{
				// An unset offset reads as (0, 0), which is the same as a stored zero offset.
				return new System.Windows.Point();
			}

			return (System.Windows.Point)buddyRef.GetValueProperty(new PropertyIdentifier("BuddyOffset"));
		}

		/// <summary>
		/// Sets the buddy offset.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <param name="Offset">The offset.</param>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Offset", Justification = "TODO")]
		public static void SetBuddyOffset(XamlElement obj, System.Windows.Point Offset)
		{
			XamlElement buddyRef = GetBuddyProps(obj);
			buddyRef.SetValueProperty(new PropertyIdentifier("BuddyOffset"), Offset);
		}
	}
}
