namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation {
	using QuaneniaSoftware.Text.Utility;
	using QuaneniaSoftware.Products.SyntaxEditor;
	using System;
	using System.Globalization;
	using System.Reflection;

	/// <summary>
	/// Creates instances of an adornment manager for a view.
	/// </summary>
	/// <typeparam name="TManager">The type of adornment manager.</typeparam>
	public class AdornmentManagerProvider<TManager> : IAdornmentManagerProvider where TManager : IAdornmentManager {

		/// <summary>
		/// When null, every request creates a new manager.
		/// </summary>
		private object singletonKey;

		/// <summary>
		/// Initializes a new instance of the <see cref="AdornmentManagerProvider{TManager}"/> class.
		/// </summary>
		public AdornmentManagerProvider() : this(null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AdornmentManagerProvider{TManager}"/> class.
		/// </summary>
		/// <param name="singletonKey">The key to uniquely identify the singleton.</param>
		public AdornmentManagerProvider(object singletonKey) {
			this.singletonKey = singletonKey;

			// Checks at construction that TManager has a public constructor taking one
			// ITextView-compatible argument, so a bad type fails here rather than on first use.
			Int32 constructorCount = 0;
			try {
				ConstructorInfo[] constructors = typeof(TManager).GetConstructors(BindingFlags.Instance | BindingFlags.Public);
				if (constructors != null) {
					foreach (ConstructorInfo constructor in constructors) {
						ParameterInfo[] parameters = constructor.GetParameters();
						if ((parameters != null) && (parameters.Length == 1)) {
							if (typeof(ITextView).IsAssignableFrom(parameters[0].ParameterType))
								constructorCount++;
						}
					}
				}
			}
			catch (Exception ex) {
				throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExAdornmentManagerConstructorUnableToLoad), typeof(TManager).FullName), ex);
			}

			if (constructorCount == 0)
				throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExAdornmentManagerConstructorNotFound), typeof(TManager).FullName));
		}

		/// <summary>
		/// Gets an instance of an adornment manager for the specified <see cref="ITextView"/>.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> associated with the adornment manager.</param>
		public IAdornmentManager GetAdornmentManager(ITextView view) {
			if (view != null) {
				ConstructorInfo[] constructors = typeof(TManager).GetConstructors(BindingFlags.Instance | BindingFlags.Public);
				if (constructors != null) {
					foreach (ConstructorInfo constructor in constructors) {
						ParameterInfo[] parameters = constructor.GetParameters();
						// The parameter must accept the view's runtime type. The first matching
						// constructor wins, and the method returns null when none match.
						if ((parameters != null) && (parameters.Length == 1) && parameters[0].ParameterType.IsAssignableFrom(view.GetType())) {
							if (this.singletonKey != null)
								return view.Properties.GetOrCreateSingleton<IAdornmentManager>(this.singletonKey, () => constructor.Invoke(new object[] { view }) as IAdornmentManager);
							return constructor.Invoke(new object[] { view }) as IAdornmentManager;
						}
					}
				}
			}

			return null;
		}
	}
}
