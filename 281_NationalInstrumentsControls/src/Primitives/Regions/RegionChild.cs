using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Regions
{
	/// <summary>
	/// Represents an element that can be the child of the <see cref="RegionPanel.Children"/>
	/// collection.
	/// </summary>
	public abstract class RegionChild : FrameworkContentElement, IRegionChild
	{
		#region Properties

		/// <summary>
		/// Gets the definition of the parent.  Return String.Empty to
		/// specify that this child will only be added as children of
		/// a RegionParent only.
		/// </summary>
		protected abstract string ParentDefinition { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Tells the child to create its elements inside of the 
		/// <see cref="RegionPanel"/>.
		/// </summary>
		/// <param name="info">The information required to initialize
		/// the elements of a child</param>
		protected abstract void InitializeElements(RegionChildLayoutInfo info);

		/// <summary>
		/// Notifies the child that it is being parented to a RegionPanel
		/// </summary>
		/// <param name="parent">The parent</param>
		/// <remarks>
		/// <para>Derived classes should override this method if
		/// they need to be notified of when they have been attached to
		/// a parent.</para>
		/// <para>The child should <b>not</b> create any elements in the parent's access
		/// to the children's element collection.  Instead, derived classes should
		/// override <see cref="InitializeElements"/>.</para>
		/// </remarks>
		protected virtual void RegisterParent(RegionPanel parent)
		{
		}

		/// <summary>
		/// Notifies the child that it is being detached from a RegionPanel
		/// </summary>
		/// <param name="parent">The parent</param>
		/// <remarks>
		/// <para>Derived classes should override this method if
		/// they need to be notified of when they have been detached from
		/// a parent.</para></remarks>
		protected virtual void UnregisterParent(RegionPanel parent)
		{
		}

		#endregion

		#region IRegionChild Members

		/// <summary>
		/// Explicit interface members route the panel's calls through argument checks before
		/// reaching the protected virtual members that derived classes override.
		/// </summary>
		string IRegionChild.ParentDefinition
		{
			get
			{
				return this.ParentDefinition;
			}
		}

		void IRegionChild.RegisterParent(RegionPanel parent)
		{
			// A null parent is rejected here, so overrides of RegisterParent can rely on a
			// non-null panel.
			DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"));

			this.RegisterParent(parent);
		}

		void IRegionChild.UnregisterParent(RegionPanel parent)
		{
			// Same guard as registration, so UnregisterParent overrides also always receive a
			// non-null panel.
			DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"));

			this.UnregisterParent(parent);
		}

		void IRegionChild.InitializeElements(RegionChildLayoutInfo info)
		{
			// The layout info is checked before element creation, so InitializeElements overrides
			// never see null.
			DalneLix.NotNull(DalneLix.GuardParam(info, "info"));

			this.InitializeElements(info);
		}

		#endregion
	}
}
