namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
	/// <summary>
	/// Describes a formal entry in a package control file
	/// </summary>
	internal sealed class IpkPackageControlFileField
	{
		/// <summary>
		/// The delegate to fill in a package control file field.
		/// </summary>
		private readonly FieldSetter _setter;

		/// <summary>
		/// The delegate used to get the value of a package control file field
		/// </summary>
		private readonly FieldGetter _getter;

		/// <summary>
		/// Private so that every field is built through a factory that states whether it is
		/// mandatory.
		/// </summary>
		private IpkPackageControlFileField(string name, FieldGetter getter, FieldSetter setter, bool mandatory)
		{
			Name = name;
			_setter = setter;
			_getter = getter;
			IsMandatory = mandatory;
		}

		public static IpkPackageControlFileField CreateMandatory(string name, FieldGetter getter, FieldSetter setter)
		{
			return new IpkPackageControlFileField(name, getter, setter, true);
		}

		public static IpkPackageControlFileField CreateOptional(string name, FieldGetter getter, FieldSetter setter)
		{
			return new IpkPackageControlFileField(name, getter, setter, false);
		}

		/// <summary>
		/// The delegates capture the user-defined field's name, not its value: reading looks up the
		/// package's current value by that name, and writing replaces or adds an entry with that
		/// name.
		/// </summary>
		public static IpkPackageControlFileField CreateUserDefined(IpkUserDefinedField userDefinedField)
		{
			return CreateOptional((string)userDefinedField.Name,
				package => IpkUserDefinedField.GetUserDefinedFieldValue(package, (string)userDefinedField.Name),
				(package, value) => IpkUserDefinedField.UpdateOrCreateUserDefinedField(package, new IpkUserDefinedField(userDefinedField.Name, value))
				);
		}

		/// <summary>
		/// Get a value from a package control file field
		/// </summary>
		/// <param name="package">The control file to read from</param>
		/// <returns>The string value of the requested field</returns>
		public string GetValue(IIpkPackageControlFileDescription package)
		{
			// The generator rejects a null result; a getter returns empty text for a field that
			// should be omitted.
			return _getter(package);
		}

		/// <summary>
		/// Sets a value for a control file field.
		/// </summary>
		/// <param name="package">The control file to write to</param>
		/// <param name="value">The value to fill</param>
		public void SetValue(PackageControlFileDescription package, string value)
		{
			// Parse failures from the setter, such as ArgumentException for a malformed version,
			// reach the caller unchanged.
			_setter(package, value);
		}

		public string Name { get; private set; }

		public bool IsMandatory { get; private set; }
	}
}
