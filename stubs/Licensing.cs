// Stand-in for the licensing types of Infragistics.WebUI.Shared (not this project's code; see
// README). There is no licence server here: UltraLicenseProvider refuses every request, so
// LicenseManager.Validate throws a LicenseException and no control is licensed.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	public class UltraLicense : License
	{
		public override string LicenseKey { get { return string.Empty; } }
		public override void Dispose() { }
	}

	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance, "No licence is available for " + type.Name + ".");
			return null;
		}
	}

	public enum ProductType { None }

	public abstract class UltraProductInfoBase { }

	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo(string name, string key, string code, Guid id, bool isSuite, ProductType type, int versionMajor, int versionMinor) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		public const int VersionMajor = 2;
		public const int VersionMinor = 1;

		protected UltraLicenseAttributeBase(string componentName) { ComponentName = componentName; }

		public string ComponentName { get; private set; }

		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	public interface IGetClientSideEvents
	{
		string GetClientSideControlName();
		object GetClientSideEvents();
	}
}
