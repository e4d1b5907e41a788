using System;
using System.ComponentModel;
using System.Windows;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Represents a token that carries a product license for an owning object.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class QuaneniaLicenseToken : IDisposable {

		/// <summary>
		/// Set by derived tokens through License. This token disposes it, so a license shared with
		/// the provider cache is disposed there too.
		/// </summary>
		private QuaneniaLicense license;
		/// <summary>
		/// Read by the license provider to find an element to adorn when browser-hosted.
		/// </summary>
		private object owner;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaLicenseToken"/> class.
		/// </summary>
		/// <param name="owner">An <see cref="Object"/> that owns this instance.</param>
		protected QuaneniaLicenseToken(object owner) {
			this.owner = owner;
		}

		/// <summary>
		/// Releases all resources used by an instance of the <see cref="QuaneniaLicenseToken"/> class.
		/// </summary>
		~QuaneniaLicenseToken() {
			// The finalizer path releases nothing, because the license is managed and may already
			// be finalized.
			this.Dispose(false);
		}
		
		/// <summary>
		/// Releases all resources used by an instance of the <see cref="QuaneniaLicenseToken"/> class.
		/// </summary>
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Releases the unmanaged resources used by an instance of the <see cref="QuaneniaLicenseToken"/> class and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>True</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				if (this.license != null) {
					// Cleared after disposal so that repeated Dispose calls are harmless and the
					// properties then report false.
					this.license.Dispose();
					this.license = null;
				}
			}
		}
		
		/// <summary>
		/// Returns a value indicating whether this license is for an unlicensed product.
		/// </summary>
		/// <value><see langword="true"/> if this license is for an unlicensed product; otherwise, <see langword="false"/>.</value>
		public bool IsUnlicensedProduct {
			// With no license yet, both this and IsValid report false.
			get {
				if (this.license != null)
					return this.license.IsUnlicensedProduct;
				return false;
			}
		}
		
		/// <summary>
		/// Returns a value indicating whether this license is valid.
		/// </summary>
		/// <value><see langword="true"/> if this license is valid; otherwise, <see langword="false"/>.</value>
		public bool IsValid {
			get {
				if (this.license != null)
					return this.license.IsValid;
				return false;
			}
		}
		
		/// <summary>
		/// Returns the <see cref="QuaneniaLicense"/> associated with this token.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		protected QuaneniaLicense License {
			get { return this.license; }
			set { this.license = value; }
		}
		
		/// <summary>
		/// Gets the object that owns this license.
		/// </summary>
		/// <value>The object that owns this license.</value>
		protected internal object Owner {
			get { return this.owner; }
		}

		/// <summary>
		/// Shows a window that displays information about the current product license.
		/// </summary>
		public void ShowAboutWindow() {
			// Does nothing before a license has been assigned.
			if (this.license != null)
				this.license.AssemblyInfo.ShowLicenseWindow(this.license);
		}

	}

}
