using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;

namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Returns an <see cref="Object"/> used to manage unlicensed products as well as a user interface for all runtime licensing purposes.
	/// </summary>
	public abstract class QuaneniaLicenseProvider : LicenseProvider {

		/// <summary>
		/// Set once the license window has been shown, so later calls with a valid but not fully
		/// licensed product do not show it again; invalid, non-unlicensed products still show it
		/// every time.
		/// </summary>
		private static bool LicenseWindowDisplayed;
		/// <summary>
		/// One license per control type, created on first request. Every provider subclass shares
		/// this static cache.
		/// </summary>
		private static Dictionary<Type, QuaneniaLicense> cachedLicenses;
		/// <summary>
		/// Each entry ends with a comma or already contains one, so a prefix match against an
		/// assembly's full name stops at the simple-name boundary.
		/// </summary>
		private static List<string> hintAssemblyNames;

		/// <summary>
		/// Stands in for a zero character in encrypted text. It is also the modulus used in every
		/// mixing step, so each mixed term stays within 0 to 255.
		/// </summary>
		private const int ZeroReplacement = 0x100;
		/// <summary>
		/// Holds the license on an element that is not loaded yet, until its Loaded handler can add
		/// the adorner.
		/// </summary>
		private static readonly DependencyProperty TemporaryLicenseProperty = DependencyProperty.RegisterAttached("TemporaryLicense", typeof(object), typeof(QuaneniaLicenseProvider), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Returns the <see cref="AssemblyInfo"/> of the licensed assembly.
		/// </summary>
		/// <value>The <see cref="AssemblyInfo"/> of the licensed assembly.</value>
		/// <remarks>The <see cref="AssemblyInfo"/> class encapsulates important information of each licensed assembly.</remarks>
		protected abstract AssemblyInfo AssemblyInfo { get; }

		/// <summary>
		/// Returns the product license for a given type.
		/// </summary>
		/// <param name="context">A <see cref="LicenseContext"/> that specifies where the license may be found.</param>
		/// <param name="type">A <see cref="Type"/> that represents the requested type.</param>
		/// <param name="instance">An <see cref="Object"/> that specifies the instance of the requested type.</param>
		/// <returns>The <see cref="QuaneniaLicense"/> for the requested type.</returns>
		protected abstract QuaneniaLicense GetLicense(LicenseContext context, Type type, object instance);

		/// <summary>
		/// Runs once per element: the handler removes itself, then takes the stored license and
		/// clears the property before adorning.
		/// </summary>
		private void licensedElement_Loaded(object sender, RoutedEventArgs e) {
			FrameworkElement element = sender as FrameworkElement;
			if (element != null) {
				element.Loaded -= new RoutedEventHandler(licensedElement_Loaded);
				
				// Read the license instance we temporarily stored
				QuaneniaLicense license = element.GetValue(TemporaryLicenseProperty) as QuaneniaLicense;
				element.ClearValue(TemporaryLicenseProperty);

				// A null license here makes ApplyLicenseAdorner throw, so the license must be
				// stored before Loaded is hooked.
				ApplyLicenseAdorner(element, license);
			}
		}

		/// <summary>
		/// Applies an <see cref="AdornerLayer"/> to a <see cref="FrameworkElement"/> which has not been licensed.
		/// </summary>
		/// <param name="element">The <see cref="FrameworkElement"/> for which to apply an <see cref="AdornerLayer"/>.</param>
		/// <param name="license">The <see cref="QuaneniaLicense"/> containing licensing information.</param>
		private static void ApplyLicenseAdorner(FrameworkElement element, QuaneniaLicense license) {
			// With no adorner layer available, nothing is shown and no error is raised. Only a
			// missing license throws.
			if (license != null) {
				AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(element);
				if (adornerLayer != null)
					adornerLayer.Add(new LicenseAdorner(license, element));
				}
			else
				throw new LicenseException(element.GetType(), element, string.Format(CultureInfo.CurrentCulture, "No license was found for the Quanenia element '{0}'.", element.GetType().FullName));
		}

		/// <summary>
		/// Undoes EncryptString by running its four passes in reverse order and direction with the
		/// same key-derived multipliers. Any change to one method must be mirrored in the other, or
		/// existing stored keys stop decoding.
		/// </summary>
		private static string DecryptString(string source, int key)
		{
			int len = source.Length;

			int[] chars = new int[len];
			// The multipliers come from the same key as in EncryptString. For example, key 1000
			// gives k1 = 11 + 1000 % 233 = 79 and k2 = 7 + 1000 % 239 = 51.
			int k1 = 11 + key % 233;
			int k2 = 7 + key % 239;
			int k3 = 5 + key % 241;
			int k4 = 3 + key % 251;

			int i;

			for (i = 0; i < len; i++)
			{
				if (source[i] == ZeroReplacement)
				{
					chars[i] = 0;
				}
				else
				{
					chars[i] = source[i];
				}
			}

			// Reverses EncryptString's last pass. It walks forward because that pass walked
			// backward, and the neighbours it reads are still in their mixed state.
			for (i = 0; i < len - 2; i++)
			{
				chars[i] ^= chars[i + 2] ^ (k4 * chars[i + 1]) % ZeroReplacement;
			}

			for (i = len - 1; i >= 2; i--)
			{
				chars[i] ^= chars[i - 2] ^ (k3 * chars[i - 1]) % ZeroReplacement;
			}

			// The key term uses chars[i + 1], which is already restored, and each XOR step
			// reverses exactly one encryption step.
			for (i = 0; i < len - 1; i++)
			{
				chars[i] ^= chars[i + 1] ^ (k2 * chars[i + 1]) % ZeroReplacement;
			}

			for (i = len - 1; i >= 1; i--)
			{
				chars[i] ^= chars[i - 1] ^ (k1 * chars[i - 1]) % ZeroReplacement;
			}

			StringBuilder sb = new StringBuilder();
			for (i = 0; i < len; i++)
			{
				sb.Append((char)chars[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Encrypts a <see cref="String"/>.
		/// </summary>
		/// <param name="source">The source <see cref="String"/> to encrypt.</param>
		/// <param name="key">The key to use for encryption.</param>
		/// <returns>The encrypted value of <paramref name="source"/>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="source"/> is a null reference (Nothing in Visual Basic).</exception>
		protected static string EncryptString(string source, int key) {
			// An empty string passes and returns empty. Strings of one or two characters skip the
			// passes that need more neighbours.
			if (source == null)
				throw new ArgumentNullException(nameof(source));

			int len = source.Length;

			int[] chars = new int[len];
			int k1 = 11 + key % 233;
			int k2 = 7 + key % 239;
			int k3 = 5 + key % 241;
			int k4 = 3 + key % 251;

			int i;
			for (i = 0; i < len; i++) {
				chars[i] = (int)source[i];
			}

			// Each pass XORs every character with a neighbour and a key-scaled neighbour modulo
			// 256. Passes alternate direction so that each character depends on characters on both
			// sides.
			for (i = 1; i < len; i++) {
				chars[i] ^= chars[i - 1] ^ (k1 * chars[i - 1]) % ZeroReplacement;
			}

			for (i = len - 2; i >= 0; i--) {
				chars[i] ^= chars[i + 1] ^ (k2 * chars[i + 1]) % ZeroReplacement;
			}

			for (i = 2; i < len; i++) {
				chars[i] ^= chars[i - 2] ^ (k3 * chars[i - 1]) % ZeroReplacement;
			}

			for (i = len - 3; i >= 0; i--) {
				chars[i] ^= chars[i + 2] ^ (k4 * chars[i + 1]) % ZeroReplacement;
			}

			StringBuilder sb = new StringBuilder();
			for (i = 0; i < len; i++) {
				if (chars[i] == 0)
					sb.Append('\u0100');
				else
					sb.Append((char)chars[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Adds the name of an assembly to the assumption list if it has not already been added.
		/// </summary>
		/// <param name="assemblyName">The assembly name to add to the list.</param>
		/// <remarks>If the assembly name is a partial match (ex. "QuaneniaSoftware.Shared"), all assemblies which match that name will be assumed to have valid context information.</remarks>
		public static void AddHintAssemblyName(string assemblyName) {
			// Null or empty names are ignored. Duplicates are dropped after trimming and comma
			// normalisation.
			if (string.IsNullOrEmpty(assemblyName))
				return;

			if (hintAssemblyNames == null)
				hintAssemblyNames = new List<string>();

			assemblyName = assemblyName.Trim();
			// A bare name such as "QuaneniaSoftware.Shared" becomes "QuaneniaSoftware.Shared,", so
			// it matches that assembly's full name but not "QuaneniaSoftware.SharedX".
			if (assemblyName.IndexOf(',') == -1)
				assemblyName += ",";

			if (!hintAssemblyNames.Contains(assemblyName))
				hintAssemblyNames.Add(assemblyName);
		}
		
		/// <summary>
		/// Generates a new instance of the <see cref="QuaneniaLicense"/> class and validate its contents.
		/// </summary>
		/// <param name="assemblyInfo">The <see cref="AssemblyInfo"/> of the licensed assembly.</param>
		/// <param name="licensee">The name of the entity to which this product copy has been licensed.</param>
		/// <param name="licenseKey">The license key.</param>
		/// <param name="sourceLocation">The <see cref="QuaneniaLicenseSourceLocation"/> in which this license key was found.</param>
		/// <param name="exceptionType">An <b>Int32</b> value indicating what license exceptions should be thrown.</param>
		/// <returns>An instance of the <see cref="QuaneniaLicense"/> class.</returns>
		protected QuaneniaLicense CreateLicense(AssemblyInfo assemblyInfo, string licensee, string licenseKey, QuaneniaLicenseSourceLocation sourceLocation, int exceptionType) {
			return new QuaneniaLicense(assemblyInfo, licensee, licenseKey, sourceLocation, exceptionType);
		}

		/// <summary>
		/// Generates a new instance of the <see cref="QuaneniaLicense"/> class and validate its contents.
		/// </summary>
		/// <param name="assemblyInfo">The <see cref="AssemblyInfo"/> of the licensed assembly.</param>
		/// <param name="licensee">The name of the entity to which this product copy has been licensed.</param>
		/// <param name="licenseKey">The license key.</param>
		/// <param name="sourceLocation">The <see cref="QuaneniaLicenseSourceLocation"/> in which this license key was found.</param>
		/// <param name="exceptionType">An <b>Int32</b> value indicating what license exceptions should be thrown.</param>
		/// <param name="productCodes">The product code.</param>
		/// <param name="majorVersion">The major version.</param>
		/// <param name="minorVersion">The minor version.</param>
		/// <param name="licenseType">The <see cref="AssemblyLicenseType"/> enumeration value that indicates the license type of the current object.</param>
		/// <param name="licenseCount">The number of machines the software is licensed to be installed on.</param>
		/// <param name="platform">The <see cref="AssemblyPlatform"/> enumeration value that indicates the platform of the current object.</param>
		/// <param name="organizationId">The numeric ID identifying the organization from which the license was purchased.</param>
		/// <param name="date">The <see cref="DateTime"/> the license was generated.</param>
		protected QuaneniaLicense CreateLicense(AssemblyInfo assemblyInfo, string licensee, string licenseKey, QuaneniaLicenseSourceLocation sourceLocation, int exceptionType, int productCodes, byte majorVersion, byte minorVersion, AssemblyLicenseType licenseType, byte licenseCount, AssemblyPlatform platform, int organizationId, DateTime date) {
			// Convert.ToUInt16 throws OverflowException when organizationId is outside 0 to 65535.
			// The product codes are reinterpreted as unsigned without a range check.
			return new QuaneniaLicense(assemblyInfo, licensee, licenseKey, sourceLocation, exceptionType, (uint)productCodes, majorVersion, minorVersion, licenseType, licenseCount, platform, Convert.ToUInt16(organizationId), date);

		}

		/// <summary>
		/// Ensures the a specified custom license provider is set on the specified component.
		/// </summary>
		/// <param name="component">The object to check.  This parameter cannot be <b>null</b>.</param>
		/// <param name="licenseProviderType">The type of the custom license provider.</param>
		/// <exception cref="ArgumentNullException"><i>component</i> is a null reference (<b>Nothing</b> in Visual Basic).</exception>
		public static void EnsureLicenseProvider(object component, Type licenseProviderType) {
			if (component == null)
				throw new ArgumentNullException(nameof(component));

			Type type = component.GetType();
			// Walks from the most derived type upward. The first type that carries any
			// LicenseProviderAttribute decides the result, and base types are not checked after
			// it.
			while ((type != null) && (type != typeof(object))) {
				object[] licenseProviderAttributes = type.GetCustomAttributes(typeof(LicenseProviderAttribute), true);
				bool pass = false;
				foreach (object attributeOn in licenseProviderAttributes) {
					LicenseProviderAttribute licenseProviderAttribute = attributeOn as LicenseProviderAttribute;
					if (licenseProviderAttribute != null) {
						pass = true;
						// Only an exact provider type match passes. A derived or other provider on
						// the nearest attributed type leads to the exception below.
						if (licenseProviderAttribute.LicenseProvider == licenseProviderType) {
							return;
						}
						break;
					}
				}

				// If we found a LicenseProviderAttribute, type, we can bail, because type overrides a base class type
				if (pass)
					break;

				// Move up the inheritance hierarchy
				type = type.BaseType;
			}

			// Also reached when no type in the hierarchy has a LicenseProviderAttribute.
			throw new LicenseException(component.GetType(), component, string.Format(CultureInfo.CurrentCulture, "An invalid LicenseProvider was set for the control of type '{0}'.", component.GetType().FullName));
		}
		
		/// <summary>
		/// Returns a <see cref="License"/> object of the specified type.
		/// </summary>
		/// <param name="context">A <see cref="LicenseContext"/> used to supply the license.</param>
		/// <param name="type">A <see cref="Type"/> object indicating the specified type.</param>
		/// <param name="instance">An instance of the type.</param>
		/// <param name="allowExceptions"><b>true</b> if this method is allowed to throw exceptions.</param>
		/// <returns>A <see cref="License"/> instance of the specified type; otherwise, <b>null</b> if a valid <b>License</b> could not be found.</returns>
		public sealed override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			// A null type skips the cache entirely, so a new license is created on every such
			// call.
			QuaneniaLicense license = null;
			bool cachedLicense = false;
			if (type != null) {
				if (cachedLicenses == null)
					cachedLicenses = new Dictionary<Type, QuaneniaLicense>();

				// Check for a cached license
				if (cachedLicenses.TryGetValue(type, out license))
					cachedLicense = true;
				}

			// Check if we need to create a new license
			if (license == null)
				license = this.GetLicense(context, type, instance);

			// The cache is filled only after a license exists. A null from the abstract GetLicense
			// is not cached, and the dereferences below would then fail.
			if ((license != null) && !cachedLicense && (type != null))
				cachedLicenses[type] = license;

			// See if we should return the license immediately
			if (license.IsValid && (license.LicenseType == AssemblyLicenseType.Full))
				return license;

			// Check if we need to show the license display element
			if ((!LicenseWindowDisplayed) || ((!license.IsValid) && (!license.IsUnlicensedProduct))) {

				// Check for a browser-hosted environment
				if (BrowserInteropHelper.IsBrowserHosted) {

					// Get the element to adorn
					FrameworkElement element = instance as FrameworkElement;

					// Fall back to the owner of a license token
					if (element == null) {
						// Controls that license through a token are adorned on the token's owner
						// when that owner is a FrameworkElement.
						QuaneniaLicenseToken token = instance as QuaneniaLicenseToken;
						if (token != null)
							element = token.Owner as FrameworkElement;
					}

#pragma warning disable S3257 // Declarations and initializations should be as concise as possible

					// Instances that are neither elements nor tokens owning an element get no
					// on-screen notice when browser-hosted.
					if (element != null) {
#pragma warning restore S3257 // Declarations and initializations should be as concise as possible
						// Check if already loaded (or no load event at all)
						if (element.IsLoaded)
							// Apply the adorner
                            ApplyLicenseAdorner(element, license);
						else {

							// Temporarily store the license instance in a property on itself
							element.SetValue(TemporaryLicenseProperty, license);

							// Not loaded yet - handle Loaded event
							element.Loaded += new RoutedEventHandler(licensedElement_Loaded);
						}
					}
				}
				else {
					// Check if we're in design mode
					if (!DesignerProperties.GetIsInDesignMode(new DependencyObject())) {
						// Set before showing the window, so a nested request made while the window
						// opens does not show it a second time.
						LicenseWindowDisplayed = true;
						this.AssemblyInfo.ShowLicenseWindow(license);
					}
				}

			}

			// If the license is not valid, return no license when there is no context or at runtime
			if (!BrowserInteropHelper.IsBrowserHosted && !license.IsValid && (!license.IsUnlicensedProduct)) {
			    // Design-time requests with a context get the invalid license back instead of
			    // null. Browser-hosted requests always get it back, since the adorner reports the
			    // problem there.
			    if (context == null || context.UsageMode == LicenseUsageMode.Runtime)
			        return null;
			}

            return license;
		}

		/// <summary>
		/// Gets the product license information from AppDomain context.
		/// </summary>
		/// <param name="type">A <see cref="Type"/> object indicating the specified type.</param>
		/// <param name="encryptionKey">The encryption key used to encrypt the license key.</param>
		/// <param name="licensee">The retrieved product licensee.</param>
		/// <param name="licenseKey">The retrieved product license key.</param>
		/// <param name="sourceLocation">An <see cref="QuaneniaLicenseSourceLocation"/> enumeration value indicating where the license information was retrieved from.</param>
		protected void GetLicenseInfoFromAppDomain(Type type, int encryptionKey, out string licensee, out string licenseKey, out QuaneniaLicenseSourceLocation sourceLocation) {
			licensee = null;
			licenseKey = null;
			sourceLocation = QuaneniaLicenseSourceLocation.None;
			
			// Hint assemblies are searched first, so a match there wins over any other loaded
			// assembly that carries a key for the same type.
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

			// Check assemblies assumed to have a license context
			if (hintAssemblyNames != null) {
				foreach (Assembly assembly in assemblies) {
					string assemblyFullName = assembly.FullName;
					if (assemblyFullName != null) {
						foreach (string assemblyNameHint in hintAssemblyNames) {
							if (assemblyFullName.StartsWith(assemblyNameHint, StringComparison.OrdinalIgnoreCase)) {
								// One assembly can be checked twice when it matches a hint and is
								// also reached in the full scan that follows.
								GetLicenseInfoFromAssemblyContext(assembly, type, encryptionKey, out licensee, out licenseKey, out sourceLocation);
								if (licenseKey != null)
									return;
							}
						}
					}
				}
			}

			// Check all other assemblies (skipping in-memory dynamic assemblies)
			foreach (Assembly assembly in assemblies) {
				bool shouldFetchContext = true;
				if (assembly.ManifestModule != null) {
					// Dynamic assemblies have no manifest resources worth reading, so their
					// manifest module name is used to skip them.
					if (assembly.ManifestModule.Name == "<In Memory Module>")
						shouldFetchContext = false;
					}

				if (shouldFetchContext) {
					GetLicenseInfoFromAssemblyContext(assembly, type, encryptionKey, out licensee, out licenseKey, out sourceLocation);
					if (licenseKey != null)
						return;
				}
			}
		}
		
		/// <summary>
		/// Gets the product license information for the specified assembly context.
		/// </summary>
		/// <param name="assembly">An <see cref="Assembly"/> object whose context should be checked.</param>
		/// <param name="type">A <see cref="Type"/> object indicating the specified type.</param>
		/// <param name="encryptionKey">The encryption key used to encrypt the license key.</param>
		/// <param name="licensee">The retrieved product licensee.</param>
		/// <param name="licenseKey">The retrieved product license key.</param>
		/// <param name="sourceLocation">An <see cref="QuaneniaLicenseSourceLocation"/> enumeration value indicating where the license information was retrieved from.</param>
		/// <remarks>
		/// <para>This method can retrieve license information for desktop and browser-hosted applications.</para>
		/// </remarks>
		protected void GetLicenseInfoFromAssemblyContext(Assembly assembly, Type type, int encryptionKey, out string licensee, out string licenseKey, out QuaneniaLicenseSourceLocation sourceLocation) {
			// Filled only in the browser-hosted path, from the first two lines of the text
			// resource.
			string browserHostedLicensedAssemblyName = null;
			string browserHostedLicenseeAssemblyName = null;

			licensee = null;
			licenseKey = null;
			sourceLocation = QuaneniaLicenseSourceLocation.None;
			
			// Check for null
			if (assembly != null) {
				
				// Ignore any errors while reading the resources
				try {

					// Get the collection of manifest resource names
					foreach (string resourceName in assembly.GetManifestResourceNames()) {

						// Check for an assembly-bound context
						if (resourceName.EndsWith(".licenses", StringComparison.OrdinalIgnoreCase)) {

							// Way to read the license key when NOT browser-hosted
							if (!BrowserInteropHelper.IsBrowserHosted) {
								// Expects the standard licenses resource layout: an object array
								// whose second element maps assembly-qualified type names to saved
								// keys. Any other shape throws and is swallowed by the catch
								// below.
								Stream stream = assembly.GetManifestResourceStream(resourceName);
								if (stream != null) {
									BinaryFormatter f = new BinaryFormatter();
									object licensedComponents = f.Deserialize(stream);
									if ((licensedComponents != null) && (type != null)) {
										object licenseKeyAsObject = ((Hashtable)((Object[])licensedComponents)[1])[type.AssemblyQualifiedName];
										if (licenseKeyAsObject != null) {
											licenseKey = licenseKeyAsObject.ToString();
											break;
										}
									}
								}
							}
							else {

								// Way to read the browser-hosted license key
								if (resourceName.IndexOf("quaneniasoftware.wpfstudio", StringComparison.OrdinalIgnoreCase) != -1) {
									// Only resources whose name contains this fragment are read
									// when browser-hosted, as plain text lines.
									Stream stream = assembly.GetManifestResourceStream(resourceName);
									if (stream != null) {
#pragma warning disable CA2000 // Dispose objects before losing scope

										StreamReader reader = new StreamReader(stream);
#pragma warning restore CA2000 // Dispose objects before losing scope
										browserHostedLicenseeAssemblyName = reader.ReadLine();
										browserHostedLicensedAssemblyName = reader.ReadLine();
										// The rest of the resource after the two name lines is the
										// encrypted key.
										licenseKey = reader.ReadToEnd();
										break;
									}
								}

								
							}

						}
					}
				}
				catch {
				}
			}

			// Found a license key to check
			if (licenseKey != null) {

				// Decrypt the license key
				licenseKey = DecryptString(licenseKey, encryptionKey);

				// Split the results into separate values
				string[] splitResult = licenseKey.Split(';');

				// ********** BROWSER-HOSTED **********

				// Get the license key to the correct variable
				if (BrowserInteropHelper.IsBrowserHosted) {

					// Make sure the licensed assembly is loaded
					string desiredAssemblyName = splitResult[0].Trim();
					Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
					bool siteIsLoaded = false;
					foreach (Assembly testAssembly in assemblies) {
						// The trailing comma limits the match to that exact simple assembly name.
						if (testAssembly.FullName.StartsWith(desiredAssemblyName + ",", StringComparison.OrdinalIgnoreCase)) {
							siteIsLoaded = true;
							break;
						}
					}

					// Check if the embedded resource licensee indicates the assembly we're hosted within
					if (siteIsLoaded && (browserHostedLicenseeAssemblyName == splitResult[2]) && (string.Compare(browserHostedLicensedAssemblyName, desiredAssemblyName, StringComparison.OrdinalIgnoreCase) == 0)) {
						licensee = splitResult[2];
						licenseKey = splitResult[1];
						sourceLocation = QuaneniaLicenseSourceLocation.AssemblySavedContext;
					}
				}

				// ********** DESKTOP **********

				else {
					licensee = splitResult[1];
					licenseKey = splitResult[0];
					sourceLocation = QuaneniaLicenseSourceLocation.AssemblySavedContext;
				}
			}
		}
		
		/// <summary>
		/// Gets the product license information for the specified <see cref="LicenseContext"/>.
		/// </summary>
		/// <param name="context">A <see cref="LicenseContext"/> object whose license information should be checked.</param>
		/// <param name="type">A <see cref="Type"/> object indicating the specified type.</param>
		/// <param name="encryptionKey">The encryption key used to encrypt the license key.</param>
		/// <param name="licensee">The retrieved product licensee.</param>
		/// <param name="licenseKey">The retrieved product license key.</param>
		/// <param name="sourceLocation">An <see cref="QuaneniaLicenseSourceLocation"/> enumeration value indicating where the license information was retrieved from.</param>
		protected void GetLicenseInfoFromLicenseContext(LicenseContext context, Type type, int encryptionKey, out string licensee, out string licenseKey, out QuaneniaLicenseSourceLocation sourceLocation) {
			licensee = null;
			licenseKey = null;
			sourceLocation = QuaneniaLicenseSourceLocation.None;

			// Check if the context is not null
			if ((context != null) && !BrowserInteropHelper.IsBrowserHosted) {
				
				// Wrap because the current LicenseContext may not expect SavedLicenseKey to be called
				try {
					// Returns null when the context holds no key for the type. A null type or any
					// failure also leaves licenseKey null.
					licenseKey = context.GetSavedLicenseKey(type, null);
				}
				catch {
				}
			}

			// Found a license key to check
			if (licenseKey != null) {
				licenseKey = DecryptString(licenseKey, encryptionKey);
				// Uses the same layout as the desktop resource path: key first, then licensee.
				string[] splitResult = licenseKey.Split(';');
				licensee = splitResult[1];
				licenseKey = splitResult[0];
				sourceLocation = QuaneniaLicenseSourceLocation.AssemblySavedContext;
			}
		}
		
		/// <summary>
		/// Gets the product license information from the Windows Registry.
		/// </summary>
		/// <param name="regKeyName">The name of the Windows Registry key to get the license information from.</param>
		/// <param name="licensee">The retrieved product licensee.</param>
		/// <param name="licenseKey">The retrieved product license key.</param>
		/// <param name="sourceLocation">An <see cref="QuaneniaLicenseSourceLocation"/> enumeration value indicating where the license information was retrieved from.</param>
		protected void GetLicenseInfoFromRegistry(string regKeyName, out string licensee, out string licenseKey, out QuaneniaLicenseSourceLocation sourceLocation) {
			licensee = null;
			licenseKey = null;
			sourceLocation = QuaneniaLicenseSourceLocation.None;

			// Only supported when not browser-hosted
			if (!BrowserInteropHelper.IsBrowserHosted) {

				// Open the requested registry key
				try {
					// The machine-wide key takes precedence. The current user's key is used only
					// when the machine key is missing.
					RegistryKey regKey = Registry.LocalMachine.OpenSubKey(regKeyName);
					if (regKey == null)
						regKey = Registry.CurrentUser.OpenSubKey(regKeyName);

					if (regKey != null) {

						// Read values
						licensee = regKey.GetValue("Licensee") as string;
						licenseKey = regKey.GetValue("LicenseKey") as string;
						// Closed right after reading. An exception before this point leaves the
						// key open.
						regKey.Close();

						// Clean up the values
						if (licensee != null)
							licensee = licensee.Trim();

						if (licenseKey != null) {
							// The key is uppercased with the invariant culture so comparisons do
							// not depend on the user's culture. SourceLocation is set only when a
							// key is present, so a licensee alone leaves it at None.
							licenseKey = licenseKey.ToUpper(CultureInfo.InvariantCulture).Trim();
							sourceLocation = QuaneniaLicenseSourceLocation.Registry;
						}
					}
				}
				catch (ArgumentNullException) {
				}
				catch (ArgumentException) {
				}
				catch (IOException) {
				}
				catch (ObjectDisposedException) {
				}
				catch (System.Security.SecurityException) {
				}
				catch (UnauthorizedAccessException) {
				}
			}
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaLicenseProvider"/> class.
		/// </summary>
		protected QuaneniaLicenseProvider() {
		}

	}

}
