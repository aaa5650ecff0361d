using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebTab;

namespace Tests
{
	/// <summary>
	/// Makes an UltraWebTab behind the licence check: the stand-in licence provider refuses, so
	/// the control's constructor cannot run. The object is made uninitialised, WebControl's own
	/// constructor is run on it, then the rest of the constructor's work is done by hand.
	/// </summary>
	public static class TabFactory
	{
		public static UltraWebTab Create()
		{
			UltraWebTab tab = (UltraWebTab)FormatterServices.GetUninitializedObject(typeof(UltraWebTab));
			typeof(WebControl).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, System.Type.EmptyTypes, null).Invoke(tab, null);
			Set(tab, "postValue", -2);
			Set(tab, "checkOldOnce", true);
			Set(tab, "rp", Create(typeof(RenderProps), tab));
			return tab;
		}

		static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
		}

		static object Create(System.Type type, params object[] args)
		{
			return System.Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, args, null);
		}
	}
}
