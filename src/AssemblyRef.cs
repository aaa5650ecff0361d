/*
 * Holds two string constants: a resource base name and an assembly file name.
 */
namespace Infragistics.WebUI.UltraWebTab
{
	internal class AssemblyRef
	{
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebTab.Strings";
		public const string AssemblyFileName = "Infragistics.WebUI.UltraWebTab.v2.1";
	}
}
