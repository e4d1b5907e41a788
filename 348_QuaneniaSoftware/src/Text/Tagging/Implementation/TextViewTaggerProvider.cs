using System.Reflection;
using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using System;
using System.Globalization;

namespace QuaneniaSoftware.Text.Tagging.Implementation {
	
	/// <summary>
	/// Represents a <see cref="ITextViewTaggerProvider"/> for specific <see cref="ITagger{T}"/> instances.
	/// </summary>
	/// <typeparam name="TTagger">The type of the tagger.</typeparam>
	public class TextViewTaggerProvider<TTagger> : TaggerProviderBase<TTagger>, ITextViewTaggerProvider where TTagger : class {
		/// <summary>
		/// A non-null key makes the provider return one tagger per view, stored in the view's
		/// properties; null creates a new tagger per call.
		/// </summary>
		private readonly object singletonKey;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextViewTaggerProvider&lt;TTagger&gt;"/> class.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// The constructor for the tagger could not be determined.
		/// <br/>-or-<br/>
		/// Either the tagger type was not loadable or multiple constructors match the argument types.
		/// </exception>
		public TextViewTaggerProvider()
			: this(null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TextViewTaggerProvider&lt;TTagger&gt;"/> class.
		/// </summary>
		/// <param name="singletonKey">The key to associate with the singleton tagger when the tagger provider is a singleton; or <see langword="null" /> if the tagger provider is not a singleton.</param>
		/// <exception cref="ArgumentException">
		/// The constructor for the tagger could not be determined.
		/// <br/>-or-<br/>
		/// Either the tagger type was not loadable or multiple constructors match the argument types.
		/// </exception>
		public TextViewTaggerProvider(object? singletonKey) : base() {
			this.singletonKey = singletonKey;

			var constructorMatchCount = 0;
			try {
				// Validates at construction that TTagger has a public constructor taking a single
				// ITextView-compatible argument, so a bad type fails early instead of on first
				// use.
				var constructors = typeof(TTagger).GetConstructors(BindingFlags.Instance | BindingFlags.Public);
				if (constructors is not null) {
					foreach (var constructor in constructors) {
						var parameters = constructor.GetParameters();
						if (parameters is not null && parameters.Length == 1 && typeof(ITextView).IsAssignableFrom(parameters[0].ParameterType)) {
							constructorMatchCount++;
						}
					}
				}
			}
			catch (Exception e) {
				// Reflection failures such as an unloadable type are wrapped as ArgumentException
				// with the original exception as inner.
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExTaggerConstructorUnableToLoad), typeof(TTagger).FullName), e);
			}

			if (constructorMatchCount == 0) {
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExTaggerConstructorNotFound), typeof(TTagger).FullName));
			}
		}

		/// <summary>
		/// Returns a tagger for the specified view.
		/// </summary>
		/// <typeparam name="T">The type of tag.</typeparam>
		/// <param name="view">The <see cref="ITextView"/> for which to return a tagger.</param>
		/// <returns>An <see cref="ITagger{T}"/>, or <see langword="null" /> if none could be created.</returns>
		public ITagger<T>? GetTagger<T>(ITextView view) where T : ITag {
			if (view is not null) {
				var constructors = typeof(TTagger).GetConstructors(BindingFlags.Instance | BindingFlags.Public);
				if (constructors is not null) {
					foreach (var constructor in constructors) {
						var parameters = constructor.GetParameters();
						// The check runs the other way from the constructor's: the parameter type
						// must accept the concrete view type, so a constructor needing a more
						// specific view is skipped for other views.
						if (parameters is not null && parameters.Length == 1 && parameters[0].ParameterType.IsAssignableFrom(view.GetType())) {
							if (singletonKey != null) {
								// Later calls with the same key on this view reuse the stored
								// tagger without invoking the constructor again.
								return view.Properties.GetOrCreateSingleton(singletonKey, () => constructor.Invoke(new object[] { view }) as ITagger<T>);
							}
							else {
								// Returns null when the created tagger does not implement
								// ITagger<T>.
								return constructor.Invoke(new object[] { view }) as ITagger<T>;
							}
						}
					}
				}
			}

			// Also reached for a null view or when no constructor accepts this view's type.
			return null;
		}
	}
}
