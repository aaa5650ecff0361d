using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// Reads the localized strings from the Strings resource named in AssemblyRef.
	/// </summary>
	internal sealed class SR
	{
		private static ResourceManager resources;

		internal static string GetString(string name)
		{
			if (resources == null)
				resources = new ResourceManager(AssemblyRef.BaseResourceName, typeof(SR).Assembly);
			return resources.GetString(name, CultureInfo.CurrentUICulture);
		}
	}

	/// <summary>
	/// A property category whose text is read through SR from its LC_ key.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category) { }

		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}

	/// <summary>
	/// A property description whose text is read through SR from its LD_ key.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool localized = false;

		public LocalizedDescriptionAttribute(string description) : base(description) { }

		public override string Description
		{
			get
			{
				if (!localized)
				{
					localized = true;
					string s = SR.GetString(DescriptionValue);
					if (s != null)
						DescriptionValue = s;
				}
				return DescriptionValue;
			}
		}
	}
}
