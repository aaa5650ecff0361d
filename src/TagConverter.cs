using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing.Design;
using System.Reflection;
using System.Web.UI.WebControls;
using System.Web.UI;
namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// Converter to support casting to and from a string.  This converter is required for databinding to a string datatype.
	/// </summary>
	public class TagConverter : TypeConverter
	{
		/// <summary>
		/// Should we be able to convert from a given type?
		/// </summary>
		/// <param name="context">Formatting context for conversion</param>
		/// <param name="sourceType">Type we'd like to convert from</param>
		/// <returns>True if we should be able to convert from this type, false otherwise</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Strings can be converted, so a Tag bound to string data is accepted.
			if (sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Convert to an object of this type from another type
		/// </summary>
		/// <param name="context">Formatting context for conversion</param>
		/// <param name="culture">localization info for conversion</param>
		/// <param name="value">value to convert</param>
		/// <returns>Converted value</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// A string is returned as is; any other value, null included, goes to the base
			// converter.
			if (value != null)
				if (value is string)
					return value;

			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Convert from an object of this type to another type
		/// </summary>
		/// <param name="context">Formatting context for conversion</param>
		/// <param name="culture">localization info for conversion</param>
		/// <param name="value">value to convert from</param>
		/// <param name="destinationType">Type to convert to.  Must be a string or an InstanceDescriptor.</param>
		/// <returns>the converted value</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// A null tag becomes "". Any other object gives its ToString.
				if (value != null)
					return value.ToString();
				return "";
			}
			else if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				ConstructorInfo ctor = typeof(string).GetConstructor(new Type[] { typeof(char[]) });
				// value must not be null here, or ToString throws.
				string text = value.ToString();

				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { text.ToCharArray() });
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Should we be able to convert to a given type?
		/// </summary>
		/// <param name="context">Formatting context for conversion</param>
		/// <param name="destinationType">Type we'd like to convert to</param>
		/// <returns>True if we should be able to convert to this type, false otherwise</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// The designer needs this to write the tag into generated code. Without it, the
			// InstanceDescriptor branch of ConvertTo is not offered.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;

			return base.CanConvertTo(context, destinationType);
		}
	}
}
