using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// Base of the up-level (DHTML) and the down-level renderers: the state both read while
	/// rendering, the writer helpers and the style and border writers they share.
	/// </summary>
	internal abstract class RendererBase
	{
		#region Members
		// Flag of the right edge of a rounded tab; 128 is the flag of the left edge.
		internal const int RIGHT = 0x100;

		// Suffixes of the generated class names: default, hover, selected, disabled, separator.
		internal const string defTab = "_d";
		internal const string hovTab = "_h";
		internal const string selTab = "_s";
		internal const string disTab = "_x";
		internal const string sepTab = "_p";

		internal RenderProps rp;
		internal HtmlTextWriter o;
		private int level = 0;

		// The selected tab, counted among Tab items only.
		internal int selected = -1;
		// A scratch style the merged state styles are built in.
		internal Style sBuf = new Style();
		// The default tab style.
		internal Style style;
		internal Style ControlStyle;
		internal Tabs Tabs;
		// The control's size, and the size left to the content.
		internal string width = string.Empty;
		internal string height = string.Empty;
		internal string width1 = string.Empty;
		internal string height1 = string.Empty;
		// The bar between tabs and content as padding of the content: top, right, bottom, left.
		internal int[] padding = new int[4];
		internal int barHeight = 0;
		// True for vertical text.
		internal bool vertical = false;
		internal bool upLevel = true;
		// Not 0 when the tabs have rounded edges.
		internal int rounded = 0;
		// 0 without rounded edges, 1 when the center of a tab is filled with its back colour, 2
		// when the image of an edge continues into the center.
		internal int roundCenter = 0;
		// The built-in image, when rounded edges have no image of their own.
		internal string roundDef = null;
		// The state Merge last built.
		private int mergedState = 0;
		#endregion Members

		internal RendererBase(RenderProps rp)
		{
			this.rp = rp;
		}

		#region Browser
		internal bool IsIE4()
		{
			return (rp.browser & 1) != 0 && ((rp.browser >> 12) & 15) == 4;
		}

		internal bool IsNetscape()
		{
			return (rp.browser & 2) != 0;
		}

		internal bool IsNetscape6()
		{
			return IsNetscape() && ((rp.browser >> 12) & 15) >= 5;
		}
		#endregion Browser

		#region Writer helpers
		internal void w(string s) { o.Write(s); }
		internal void wl(string s) { o.Write(s); o.Write("\r\n"); }
		internal void wi() { for (int i = 0; i < level; i++) o.Write('\t'); }
		internal void iw(string s) { wi(); o.Write(s); }
		internal void iwl(string s) { wi(); wl(s); }
		internal void indent() { level++; }
		internal void outdent() { if (level > 0) level--; }
		#endregion Writer helpers

		#region Render
		/// <summary>
		/// Works out the state of this rendering, writes the hidden field that carries the
		/// selected tab back to the server, then the control.
		/// </summary>
		internal void Render(HtmlTextWriter output)
		{
			o = output;
			level = 0;
			Tabs = rp.Tabs;
			ControlStyle = rp.ControlStyle;
			style = rp.DefaultTabStyle;
			selected = rp.SelectedIndex;
			width = ControlStyle.Width.IsEmpty ? string.Empty : ControlStyle.Width.ToString(CultureInfo.InvariantCulture);
			height = ControlStyle.Height.IsEmpty ? string.Empty : ControlStyle.Height.ToString(CultureInfo.InvariantCulture);
			width1 = (width.Length > 0) ? "100%" : string.Empty;
			height1 = (height.Length > 0) ? "100%" : string.Empty;
			vertical = rp.TextOrientation == TextOrientation.Vertical;
			barHeight = rp.BarHeight;
			// the bar lies on the side of the content that faces the tabs
			padding = new int[4];
			padding[new int[] { 0, 2, 3, 1 }[(int)rp.TabOrientation / 2]] = barHeight;

			RoundedImage ri = rp.RoundedImage;
			rounded = (ri.NormalImage.Length > 0 || ri.FillStyle != RoundedImageStyle.NotSet) ? 1 : 0;
			roundDef = null;
			roundCenter = 0;
			if (rounded != 0)
			{
				if (ri.NormalImage.Length == 0)
					roundDef = ImagePath("ig_tab_round.gif", null);
				roundCenter = (roundDef != null || ri.FillStyle == RoundedImageStyle.NotSet || ri.FillStyle == RoundedImageStyle.Simple) ? 1 : 2;
			}

			iwl("<input type=\"hidden\" name=\"" + rp.htmlID + "\" id=\"" + rp.htmlID + "\" value=\"" + selected + "\">");
			RenderControl();
		}

		protected abstract void RenderControl();

		protected abstract void RenderTab(Tab tab, int index);

		protected abstract void RenderSeparator(TabItem t);

		/// <summary>
		/// Renders the tabs and separators, in one row, or with vertical true one row each.
		/// Tabs are counted among Tab items only; hidden separators are left out.
		/// </summary>
		internal void RenderTabs(bool vertical)
		{
			int index = 0;
			for (int i = 0; i < Tabs.Count; i++)
			{
				TabItem item = Tabs[i];
				if (!(item is Tab) && !item.Visible)
					continue;
				if (vertical)
				{
					iwl("<tr>");
					indent();
				}
				if (item is Tab)
					RenderTab((Tab)item, index++);
				else
					RenderSeparator(item);
				if (vertical)
				{
					outdent();
					iwl("</tr>");
				}
			}
		}

		/// <summary>
		/// Writes the control's own attributes, and with style its font, colour and inline
		/// style.
		/// </summary>
		internal void RenderAttributes(bool style)
		{
			System.Web.UI.AttributeCollection attributes = rp.owner.Attributes;
			foreach (string key in attributes.Keys)
			{
				if (key.ToLower() == "style")
					continue;
				w(" " + key + "=\"" + System.Web.HttpUtility.HtmlAttributeEncode(attributes[key]) + "\"");
			}
			if (!style)
				return;
			string s = toString(ControlStyle.Font);
			if (!ControlStyle.ForeColor.IsEmpty)
				s += "color:" + toString(ControlStyle.ForeColor) + ";";
			s += StyleHelper.String0(attributes.CssStyle.Value);
			if (s.Length > 0)
				w(" style=\"" + s + "\"");
		}
		#endregion Render

		#region Tabs and styles
		internal Tab GetTab(int index)
		{
			return Tabs.GetTab(index);
		}

		/// <summary>
		/// Builds in buf the style of a tab in a state (0 default, 1 hover, 2 selected, 3
		/// disabled): the default tab style, the control's style of that state, then the tab's
		/// own styles. Without a tab, the control's styles alone.
		/// </summary>
		internal void Merge(Style buf, Tab tab, int state)
		{
			mergedState = state;
			buf.Merge(style, true);
			buf.Merge(StateStyle(null, state), false);
			if (tab == null)
				return;
			buf.Merge(tab.Style, false);
			buf.Merge(StateStyle(tab, state), false);
		}

		private Style StateStyle(Tab tab, int state)
		{
			switch (state)
			{
				case 1: return (tab == null) ? rp.HoverTabStyle : tab.HoverStyle;
				case 2: return (tab == null) ? rp.SelectedTabStyle : tab.SelectedStyle;
				case 3: return (tab == null) ? rp.DisabledTabStyle : tab.DisabledStyle;
			}
			return null;
		}

		/// <summary>
		/// The url of an image: null for none, a name alone is looked up in ImageDirectory. With a
		/// tab and no image, the tab's default image, or its disabled image when it is disabled.
		/// </summary>
		internal string ImagePath(string image, Tab tab)
		{
			if (StyleHelper.String0(image).Length == 0 && tab != null)
				image = (!tab.Enabled && tab.DisabledImage.Length > 0) ? tab.DisabledImage : tab.DefaultImage;
			image = StyleHelper.String0(image).Trim();
			if (image.Length == 0)
				return null;
			if (image.IndexOf('/') >= 0 || image.IndexOf(':') >= 0 || image.IndexOf('\\') >= 0)
				return image;
			string dir = rp.ImageDirectory;
			if (dir.Length > 0 && !dir.EndsWith("/"))
				dir += "/";
			return dir + image;
		}

		/// <summary>
		/// The user's class names of a tab in its state; without a tab those of the control's
		/// selected (or default) tab style, as the content takes the look of the selected tab.
		/// </summary>
		internal string GetCss(Tab tab, bool isSelected)
		{
			string s = string.Empty;
			if (tab != null)
			{
				if (isSelected)
					s = tab.SelectedStyle.CssClass;
				else if (!tab.Enabled)
					s = tab.DisabledStyle.CssClass;
				if (s.Length == 0)
					s = tab.Style.CssClass;
				if (s.Length > 0)
					return s;
			}
			if (isSelected)
				s = rp.SelectedTabStyle.CssClass;
			else if (tab != null && !tab.Enabled)
				s = rp.DisabledTabStyle.CssClass;
			if (s.Length == 0)
				s = rp.DefaultTabStyle.CssClass;
			return s;
		}

		/// <summary>
		/// The user's class names of the default, hover, selected and disabled states, separated
		/// by ';', of a tab or, without one, of the control.
		/// </summary>
		internal string GetAllCss(Tab tab)
		{
			if (tab == null)
				return rp.DefaultTabStyle.CssClass + ";" + rp.HoverTabStyle.CssClass + ";" +
					rp.SelectedTabStyle.CssClass + ";" + rp.DisabledTabStyle.CssClass;
			return tab.Style.CssClass + ";" + tab.HoverStyle.CssClass + ";" +
				tab.SelectedStyle.CssClass + ";" + tab.DisabledStyle.CssClass;
		}

		internal string GetSepCss(TabItem t)
		{
			string s = t.Style.CssClass;
			return (s.Length > 0) ? s : rp.DefaultTabSeparatorStyle.CssClass;
		}

		/// <summary>
		/// The back colour the content takes under a tab: the tab's own selected or default back
		/// colour; without one (and always down-level or without a tab) the control's selected or
		/// default tab back colour. Empty when none is set.
		/// </summary>
		internal string GetTabBackColor(Tab tab)
		{
			Color c = Color.Empty;
			if (tab != null)
			{
				c = tab.SelectedStyle.BackColor;
				if (c.IsEmpty)
					c = tab.Style.BackColor;
			}
			if (c.IsEmpty && (tab == null || !upLevel))
			{
				c = rp.SelectedTabStyle.BackColor;
				if (c.IsEmpty)
					c = rp.DefaultTabStyle.BackColor;
			}
			if (c.IsEmpty || c.Equals(Color.Transparent))
				return string.Empty;
			return toString(c);
		}
		#endregion Tabs and styles

		#region Rounded edges
		/// <summary>
		/// The width of the left (0) or right (2) edge of a rounded tab; 0 without rounded edges.
		/// </summary>
		internal int GetRounded(int leftRight)
		{
			if (rounded == 0)
				return 0;
			return (leftRight == 0) ? rp.RoundedImage.LeftSideWidth : rp.RoundedImage.RightSideWidth;
		}

		/// <summary>
		/// The image of a state (0 default, 1 hover, 2 selected, 3 disabled); the normal image
		/// where the state has none.
		/// </summary>
		private string RoundImage(int state)
		{
			RoundedImage ri = rp.RoundedImage;
			string s = (state == 1) ? ri.HoverImage : (state == 2) ? ri.SelectedImage : (state == 3) ? ri.DisabledImage : null;
			s = ImagePath(s, null);
			if (s == null)
				s = ImagePath(ri.NormalImage, null);
			return (s == null) ? roundDef : s;
		}

		/// <summary>
		/// The rounded image of a state placed at the horizontal position given, lowered by
		/// ShiftOfImages unless the tab is selected; nothing when there is no image.
		/// </summary>
		private void AppendRoundImage(StringBuilder str, string horizontal, int state)
		{
			string image = RoundImage(state);
			if (image == null)
				return;
			int shift = (state == 2) ? 0 : rp.RoundedImage.ShiftOfImages;
			str.Append("background-image:url(").Append(image).Append(");background-repeat:no-repeat;");
			str.Append("background-position:").Append(horizontal).Append(' ').Append(shift).Append("px;");
		}

		/// <summary>
		/// The style of an edge cell of a rounded tab: its part of the image, lowered by
		/// ShiftOfImages unless the tab is selected.
		/// </summary>
		internal string WriteEdge(int leftRight, int state)
		{
			StringBuilder str = new StringBuilder("font-size:2px;cursor:default;");
			AppendRoundImage(str, leftRight == 0 ? "left" : "right", state);
			if (roundCenter == 1)
			{
				Style s = StateStyle(null, state);
				Color c = (s == null || s.BackColor.IsEmpty) ? style.BackColor : s.BackColor;
				if (!c.IsEmpty)
					str.Append("background-color:").Append(toString(c)).Append(';');
				else if (roundDef != null)
					str.Append("background-color:").Append((state == 2) ? "#C0C0C0" : "#808080").Append(';');
			}
			return str.ToString();
		}

		/// <summary>
		/// Rounded tabs whose images are shifted get the shift as padding where the style has
		/// none: at the bottom of the selected tab (the state last merged), at the top of the
		/// others. Top and bottom tabs only.
		/// </summary>
		internal void FixRoundPadding(Style style)
		{
			int shift = rp.RoundedImage.ShiftOfImages;
			if (rounded == 0 || shift <= 0 || (int)rp.TabOrientation >= 4 || !style.Padding.Top.IsEmpty || !style.Padding.Bottom.IsEmpty)
				return;
			if (mergedState == 2)
				style.Padding.Bottom = Unit.Pixel(shift);
			else
				style.Padding.Top = Unit.Pixel(shift);
		}

		/// <summary>
		/// True when the edges of rounded tabs lie above and below the tab: vertical text on tabs
		/// at the left or the right side.
		/// </summary>
		internal bool IsRotateEdge()
		{
			return vertical && (int)rp.TabOrientation >= 4;
		}

		/// <summary>
		/// True when each edge of a rounded tab needs a row of its own: when the edges are rotated,
		/// which happens on tabs at the left or the right side only.
		/// </summary>
		internal bool IsExtraRow()
		{
			return IsRotateEdge();
		}
		#endregion Rounded edges

		#region Style writers
		/// <summary>
		/// The border of an element. style null is the control's own part: flag 4 the content
		/// (every side but the one facing the tabs), flag 8 a filler beside the tabs (the side
		/// facing the content). For a tab or separator: flag 2 every side, flag 4 (selected) every
		/// side but the one facing the content, flag 8 the side facing the content only. Flag 1
		/// writes none. The border is the element's own, else the control's, else with
		/// ThreeDEffect a 2px outset one; BorderDetails set single sides.
		/// </summary>
		internal string WriteBorder(Style style, int flag)
		{
			if (flag == 1)
				return string.Empty;
			// sides: top, right, bottom, left; which one faces the content
			int toContent = new int[] { 2, 0, 1, 3 }[(int)rp.TabOrientation / 2];
			int toTabs = (toContent + 2) % 4;
			bool[] sides = new bool[4];
			for (int i = 0; i < 4; i++)
				sides[i] = (flag == 2) || (flag == 4 && i != ((style == null) ? toTabs : toContent)) || (flag == 8 && i == toContent);

			Style s = (style != null && (!style.BorderWidth.IsEmpty || style.BorderStyle != BorderStyle.NotSet || !style.BorderColor.IsEmpty)) ? style : ControlStyle;
			string bWidth = s.BorderWidth.IsEmpty ? (rp.ThreeDEffect ? "2px" : "1px") : s.BorderWidth.ToString(CultureInfo.InvariantCulture);
			string bStyle = (s.BorderStyle == BorderStyle.NotSet) ? (rp.ThreeDEffect ? "outset" : "solid") : s.BorderStyle.ToString().ToLower();
			string bColor = s.BorderColor.IsEmpty ? (rp.ThreeDEffect ? string.Empty : "#808080") : toString(s.BorderColor);
			if (s.BorderStyle == BorderStyle.NotSet && s.BorderWidth.IsEmpty && s.BorderColor.IsEmpty && !rp.ThreeDEffect && s.BorderDetails.IsEmpty())
				return string.Empty;
			if (bStyle == "none")
				return "border-style:none;";

			BorderDetails d = s.BorderDetails;
			Color[] colors = { d.ColorTop, d.ColorRight, d.ColorBottom, d.ColorLeft };
			Unit[] widths = { d.WidthTop, d.WidthRight, d.WidthBottom, d.WidthLeft };
			BorderStyle[] styles = { d.StyleTop, d.StyleRight, d.StyleBottom, d.StyleLeft };
			string[] names = { "top", "right", "bottom", "left" };
			StringBuilder str = new StringBuilder();
			for (int i = 0; i < 4; i++)
			{
				string side = "border-" + names[i];
				if (!sides[i])
				{
					str.Append(side).Append("-style:none;");
					continue;
				}
				str.Append(side).Append("-width:").Append(widths[i].IsEmpty ? bWidth : widths[i].ToString(CultureInfo.InvariantCulture)).Append(';');
				str.Append(side).Append("-style:").Append(styles[i] == BorderStyle.NotSet ? bStyle : styles[i].ToString().ToLower()).Append(';');
				string color = colors[i].IsEmpty ? bColor : toString(colors[i]);
				if (color.Length > 0)
					str.Append(side).Append("-color:").Append(color).Append(';');
			}
			return str.ToString();
		}

		/// <summary>
		/// The settings a plain style attribute has no place for: the background image, the
		/// image that fills the center of a rounded tab and the custom rules. Appended to str
		/// when one is given.
		/// </summary>
		internal string WriteExtraStyle(Style style, int state, int flag, StringBuilder str)
		{
			StringBuilder s = (str == null) ? new StringBuilder() : str;
			if (style.BackgroundImage.Length > 0)
				s.Append("background-image:url(").Append(ImagePath(style.BackgroundImage, null)).Append(");");
			else if (roundCenter == 2 && state >= 0 && flag != 8)
			{
				RoundedImage ri = rp.RoundedImage;
				AppendRoundImage(s, (ri.FillStyle == RoundedImageStyle.RightMergedWithCenter) ? "right" : (-ri.LeftSideWidth) + "px", state);
			}
			string rules = style.CustomRules.Trim();
			if (rules.Length > 0)
				s.Append(rules).Append(rules.EndsWith(";") ? "" : ";");
			return s.ToString();
		}

		internal static string toString(Color color)
		{
			return ColorTranslator.ToHtml(color);
		}

		internal static string toString(FontInfo font)
		{
			StringBuilder str = new StringBuilder();
			string name = StyleHelper.GetFontName(font);
			if (name.Length > 0)
				str.Append("font-family:").Append(name).Append(';');
			if (!font.Size.IsEmpty)
				str.Append("font-size:").Append(font.Size.ToString(CultureInfo.InvariantCulture)).Append(';');
			if (font.Bold)
				str.Append("font-weight:bold;");
			if (font.Italic)
				str.Append("font-style:italic;");
			if (font.Underline || font.Overline || font.Strikeout)
				str.Append("text-decoration:").Append(font.Underline ? "underline " : "").Append(font.Overline ? "overline " : "")
					.Append(font.Strikeout ? "line-through" : "").Append(';');
			return str.ToString();
		}

		/// <summary>
		/// The sides of a padding or margin that are set, as CSS properties named name-top and so on.
		/// </summary>
		internal static string toString(Spacing box, string name)
		{
			StringBuilder str = new StringBuilder();
			Unit[] units = { box.Top, box.Right, box.Bottom, box.Left };
			string[] names = { "-top:", "-right:", "-bottom:", "-left:" };
			for (int i = 0; i < 4; i++)
				if (!units[i].IsEmpty)
					str.Append(name).Append(names[i]).Append(units[i].ToString(CultureInfo.InvariantCulture)).Append(';');
			return str.ToString();
		}
		#endregion Style writers

		#region Target urls
		/// <summary>
		/// Up-level: the frame that shows a pane's TargetUrl, id'd by pane index, hidden unless
		/// selected; the url is left out (loaded by the client when the tab is selected) when
		/// empty. Returns false when there is no url to show.
		/// </summary>
		internal bool RenderURL(ContentPane pane, int index, bool isSelected, string url)
		{
			if (pane.TargetUrl.Length < 3)
				return false;
			iw("<iframe id=\"" + rp.htmlID + "_frame" + index + "\" name=\"" + rp.htmlID + "_frame" + index + "\"");
			w(" src=\"" + (url.Length > 0 ? url : rp.owner.DummyTargetUrl) + "\"");
			w(" frameborder=\"0\" width=\"100%\" height=\"100%\"");
			if (!isSelected)
				w(" style=\"display:none;\"");
			wl("></iframe>");
			return true;
		}

		/// <summary>
		/// Down-level: the frame of the selected pane's TargetUrl.
		/// </summary>
		internal void RenderURL(ContentPane pane)
		{
			iwl("<iframe src=\"" + pane.TargetUrl + "\" frameborder=\"0\" width=\"100%\" height=\"100%\"></iframe>");
		}
		#endregion Target urls
	}
}
