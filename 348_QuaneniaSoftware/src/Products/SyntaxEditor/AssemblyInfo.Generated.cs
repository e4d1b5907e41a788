namespace QuaneniaSoftware.Products.SyntaxEditor {
	/// <summary>
	/// Reflects additional information about the <b>QuaneniaSoftware.SyntaxEditor</b> assembly at runtime.
	/// </summary>
	/// <remarks>
	/// <para>The performance of certain runtime operations, such as initialization, can be improved by only loading the information provided here rather than loading the entire <b>QuaneniaSoftware.SyntaxEditor</b> assembly.</para>
	/// </remarks>
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo {

		static AssemblyInfo instance;

		/// <summary>
		/// Private so that the only instance is the one handed out by Instance.
		/// </summary>
		private AssemblyInfo() {
		}

		/// <summary>
		/// Gets an instance of the singleton object.
		/// </summary>
		public static AssemblyInfo Instance {
			get {
				// Created on first read and then reused, so every caller gets the same object.
				if (instance == null)
					instance = new AssemblyInfo();
				return instance;
			}
		}

		/// <summary>
		/// Gets the type of license currently applied to the assembly.
		/// </summary>
		public override AssemblyLicenseType LicenseType { get { return AssemblyLicenseType.Licensed; } }

		/// <summary>
		/// Gets the platform of the assembly.
		/// </summary>
		public override AssemblyPlatform Platform { get { return AssemblyPlatform.WPF; } }

		/// <summary>
		/// Returns the associated product code.
		/// </summary>
		public sealed override string ProductCode {
			// Sealed so no derived class can report a different code; the product ID below is
			// sealed the same way.
			get { return "SED"; }
		}

		/// <summary>
		/// Returns the associated product ID.
		/// </summary>
		public sealed override int ProductId {
			get { return 2; }
		}
    }

}
