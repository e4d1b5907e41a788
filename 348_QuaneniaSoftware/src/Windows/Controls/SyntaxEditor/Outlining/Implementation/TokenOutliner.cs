using QuaneniaSoftware.Text;
using System;
using System.Globalization;
using System.Reflection;
using QuaneniaSoftware.Products.SyntaxEditor;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation {
	/// <summary>
	/// Represents an outliner that uses token outlining sources to support outlining.
	/// </summary>
	/// <typeparam name="TOutliningSource">A class derived from <see cref="TokenOutliningSourceBase"/>.</typeparam>
	public class TokenOutliner<TOutliningSource> : IOutliner 
		where TOutliningSource : TokenOutliningSourceBase {

		/// <summary>
		/// Initializes a new instance of the <see cref="TokenOutliner{TOutliningSource}"/> class.
		/// </summary>
		/// <exception cref="ArgumentException"><typeparamref name="TOutliningSource"/> does not have a constructor that takes a <see cref="ITextSnapshot"/> as a parameter.</exception>
		public TokenOutliner() {
			// Ensure that the type/constructor exists
			int constructorParameterCount = 0;
			// The check runs here, so an unusable type argument fails when the outliner is created
			// rather than when the first source is requested. Reflection errors are wrapped in an
			// ArgumentException.
			try {
				ConstructorInfo[] constructorInfoList = typeof(TOutliningSource).GetConstructors(BindingFlags.Public | BindingFlags.Instance);
				if (constructorInfoList != null) {
					foreach (ConstructorInfo constructorInfo in constructorInfoList) {
						ParameterInfo[] paramInfoList = constructorInfo.GetParameters();
						if ((paramInfoList != null) && (paramInfoList.Length == 1)) {
							// A constructor qualifies when its single parameter type can be
							// assigned to ITextSnapshot.
							if (typeof(ITextSnapshot).IsAssignableFrom(paramInfoList[0].ParameterType)) 
								constructorParameterCount++;
						}
					}
				}
			}
			catch (Exception e) {
				throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExOutliningSourceConstructorUnableToLoad), typeof(TOutliningSource).FullName), e);
			}

			// Validate
			if (constructorParameterCount == 0)
				throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExOutliningSourceConstructorNotFound), typeof(TOutliningSource).FullName));
		}

		#region IOutliner

		/// <summary>
		/// Creates an <see cref="IOutliningSource"/> for the specified <see cref="ITextSnapshot"/>.
		/// </summary>
		public IOutliningSource GetOutliningSource(ITextSnapshot snapshot) {
			// The same constructor search is run again on every call, and the first qualifying
			// constructor is invoked with the snapshot.
			ConstructorInfo[] constructorInfoList = typeof(TOutliningSource).GetConstructors(BindingFlags.Public | BindingFlags.Instance);
			if (constructorInfoList != null) {
				foreach (ConstructorInfo constructorInfo in constructorInfoList) {
					ParameterInfo[] paramInfoList = constructorInfo.GetParameters();
					if ((paramInfoList != null) && (paramInfoList.Length == 1)) {
						if (typeof(ITextSnapshot).IsAssignableFrom(paramInfoList[0].ParameterType)) 
							return constructorInfo.Invoke(new object[] { snapshot }) as IOutliningSource;
					}
				}
			}

			// Shouldn't ever get here because we checked in the ctor
			return null;
		}

		/// <summary>
		/// Gets a value indicating when to automatically update outlining.
		/// </summary>
		public AutomaticOutliningUpdateTrigger UpdateTrigger { 
			get {
				// Outlining is rebuilt on every text change.
				return AutomaticOutliningUpdateTrigger.TextChanged;
			}
		}

		#endregion

	}

}
