// Stand-ins for Infragistics.WebUI.Design, the outside design-time helpers the control names
// (not this project's code; see README). The editors are plain UITypeEditors named in Editor
// attributes; AboutDialog is a plain dialog; DesignerHelper stands in for the design host's
// page document and only remembers whether the Intellisense namespace is declared.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Windows.Forms;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Design
{
	public class StyleEditor : UITypeEditor { }
	public class FilePathUIEditor : UITypeEditor { }
	public class ClientSideEventEditor : UITypeEditor { }
	public class AboutDialogEditor : UITypeEditor { }

	[AttributeUsage(AttributeTargets.Property)]
	public class ClientSideEventArgumentsAttribute : Attribute
	{
		public ClientSideEventArgumentsAttribute(string arguments) { Arguments = arguments; }
		public string Arguments { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class IntellisenseTargetNamespaceAttribute : Attribute
	{
		public IntellisenseTargetNamespaceAttribute(string ns) { Namespace = ns; }
		public string Namespace { get; private set; }
	}

	public class AboutDialog : Form
	{
		public AboutDialog(IUltraLicensedComponent component)
		{
			Text = "About";
			Controls.Add(new Label { Dock = DockStyle.Fill, Text = component.GetType().Name + (component.License == null ? " (not licensed)" : "") });
		}
	}

	public class DesignerHelper
	{
		bool present;

		public static DesignerHelper GetIntegrationHelper(ControlDesigner designer, IWebFormReferenceManager referenceManager)
		{
			return new DesignerHelper();
		}

		public bool IsXMLNSAttributePresent { get { return present; } }
		public void AddXMLNSTag() { present = true; }
		public void RemoveXMLNSTag() { present = false; }
	}
}
