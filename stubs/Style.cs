// Stand-in for Infragistics.WebUI.Shared.Style, the outside style class the control imports
// (not this project's code; see README). A System.Web.UI.WebControls.Style that keeps its extra
// settings (border details, custom rules, padding, margin, cursor, background image) in its
// own view state, so they are tracked and saved with the rest of the style.
using System.Drawing;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	public class Style : System.Web.UI.WebControls.Style
	{
		// Every key of this class and its parts starts with "S_", apart from the base style's keys.
		const string Custom = "S_CR", CursorKey = "S_CU", Background = "S_BI";

		public Style() { }

		public BorderDetails BorderDetails { get { return new BorderDetails(ViewState); } }
		public Spacing Padding { get { return new Spacing(ViewState, "S_P"); } }
		public Spacing Margin { get { return new Spacing(ViewState, "S_M"); } }

		public string CustomRules
		{
			get { return (string)ViewState[Custom] ?? string.Empty; }
			set { Set(ViewState, Custom, string.IsNullOrEmpty(value) ? null : value); }
		}

		public string BackgroundImage
		{
			get { return (string)ViewState[Background] ?? string.Empty; }
			set { Set(ViewState, Background, string.IsNullOrEmpty(value) ? null : value); }
		}

		public Cursors Cursor
		{
			get { return Get(ViewState, CursorKey, Cursors.NotSet); }
			set { Set(ViewState, CursorKey, value == Cursors.NotSet ? (object)null : value); }
		}

		/// <summary>True when the style holds any setting.</summary>
		public static bool HasData(Style style)
		{
			return style != null && (!style.IsEmpty || style.ViewState.Count > 0);
		}

		public override void Reset()
		{
			base.Reset();
			foreach (string key in OwnKeys())
				ViewState.Remove(key);
		}

		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			if (s == null || s == this)
				return;
			base.CopyFrom(s);
			Style source = s as Style;
			if (source == null)
				return;
			foreach (string key in source.OwnKeys())
				ViewState[key] = source.ViewState[key];
		}

		/// <summary>Builds this style from source: with reset it starts from source alone,
		/// otherwise the values set in source are laid over the current ones.</summary>
		public void Merge(Style source, bool reset)
		{
			if (reset)
				Reset();
			CopyFrom(source);
		}

		System.Collections.Generic.List<string> OwnKeys()
		{
			System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
			foreach (string key in ViewState.Keys)
				if (key.StartsWith("S_"))
					keys.Add(key);
			return keys;
		}

		internal static T Get<T>(System.Web.UI.StateBag bag, string key, T def)
		{
			object o = bag[key];
			return (o is T) ? (T)o : def;
		}

		internal static void Set(System.Web.UI.StateBag bag, string key, object value)
		{
			if (value == null)
				bag.Remove(key);
			else
				bag[key] = value;
		}
	}

	/// <summary>The four sides of a padding or a margin, kept in the owning style's view state.</summary>
	public class Spacing
	{
		readonly System.Web.UI.StateBag bag;
		readonly string prefix;

		internal Spacing(System.Web.UI.StateBag bag, string prefix) { this.bag = bag; this.prefix = prefix; }

		public Unit Top { get { return Get("T"); } set { Put("T", value); } }
		public Unit Right { get { return Get("R"); } set { Put("R", value); } }
		public Unit Bottom { get { return Get("B"); } set { Put("B", value); } }
		public Unit Left { get { return Get("L"); } set { Put("L", value); } }

		Unit Get(string side) { return Style.Get(bag, prefix + side, Unit.Empty); }
		void Put(string side, Unit value) { Style.Set(bag, prefix + side, value.IsEmpty ? (object)null : value); }
	}

	/// <summary>Colour, width and style of each side of a border, kept in the owning style's view state.</summary>
	public class BorderDetails
	{
		readonly System.Web.UI.StateBag bag;
		static readonly string[] sides = { "T", "R", "B", "L" };

		internal BorderDetails(System.Web.UI.StateBag bag) { this.bag = bag; }

		public Color ColorTop { get { return GetColor("T"); } set { PutColor("T", value); } }
		public Color ColorRight { get { return GetColor("R"); } set { PutColor("R", value); } }
		public Color ColorBottom { get { return GetColor("B"); } set { PutColor("B", value); } }
		public Color ColorLeft { get { return GetColor("L"); } set { PutColor("L", value); } }
		public Unit WidthTop { get { return GetWidth("T"); } set { PutWidth("T", value); } }
		public Unit WidthRight { get { return GetWidth("R"); } set { PutWidth("R", value); } }
		public Unit WidthBottom { get { return GetWidth("B"); } set { PutWidth("B", value); } }
		public Unit WidthLeft { get { return GetWidth("L"); } set { PutWidth("L", value); } }
		public BorderStyle StyleTop { get { return GetStyle("T"); } set { PutStyle("T", value); } }
		public BorderStyle StyleRight { get { return GetStyle("R"); } set { PutStyle("R", value); } }
		public BorderStyle StyleBottom { get { return GetStyle("B"); } set { PutStyle("B", value); } }
		public BorderStyle StyleLeft { get { return GetStyle("L"); } set { PutStyle("L", value); } }

		public void Reset()
		{
			foreach (string side in sides)
			{
				bag.Remove("S_BC" + side);
				bag.Remove("S_BW" + side);
				bag.Remove("S_BS" + side);
			}
		}

		public bool IsEmpty()
		{
			foreach (string side in sides)
				if (bag["S_BC" + side] != null || bag["S_BW" + side] != null || bag["S_BS" + side] != null)
					return false;
			return true;
		}

		Color GetColor(string side) { return Style.Get(bag, "S_BC" + side, Color.Empty); }
		void PutColor(string side, Color value) { Style.Set(bag, "S_BC" + side, value.IsEmpty ? (object)null : value); }
		Unit GetWidth(string side) { return Style.Get(bag, "S_BW" + side, Unit.Empty); }
		void PutWidth(string side, Unit value) { Style.Set(bag, "S_BW" + side, value.IsEmpty ? (object)null : value); }
		BorderStyle GetStyle(string side) { return Style.Get(bag, "S_BS" + side, BorderStyle.NotSet); }
		void PutStyle(string side, BorderStyle value) { Style.Set(bag, "S_BS" + side, value == BorderStyle.NotSet ? (object)null : value); }
	}

	/// <summary>The mouse cursor a style asks for; NotSet leaves the choice to the control.</summary>
	public enum Cursors { NotSet, Default, Auto, Pointer, Hand, Crosshair, Move, Text, Wait, Help }
}
