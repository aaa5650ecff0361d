using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Text;

using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebTab
{
	#region DhtmlRenderer
	internal class DhtmlRenderer : RendererBase
	{
		#region Members
		internal const char Sep1 = (char)1;
		internal const char Sep2 = (char)2;

		internal const string OldPaneWarning = "<div style='color:red; text-align:center'><strong>Warning: UltraWebTab has child controls within ContentPane tags. These controls will be lost on any change to page. In order to prevent that,- open page in <HTML> mode and manually replace the <ContentPane> tags by the <ContentTemplate> tags. The TargetURL=\"\" of effected tabs should be also removed.</strong></div>";

		// hoverClass is true if there is any hover class (from tabs or RoundedImage property)
		private bool hoverClass = false;
		// 1 if there is any rounded css defined
		// 2 if there is any rounded cssdefined on righthand side
		// 4 if there is any disabled css defined
		private int roundedCss = 0;
		#endregion Members

		#region Constructor

		public DhtmlRenderer(RenderProps props) : 
			base(props)
		{
		}

		#endregion Constructor
		
		#region RenderSpecificJavaScript

		// Write JavaScript to initialize client variables
		// Should be done after the control HTML has been rendered
		private void RenderSpecificJavaScript()
		{
			if (IsIE4())
				return;
			
			StringBuilder str = new StringBuilder("<script language=\"javascript\">try{igtab_init(\"");
			str.Append(rp.htmlID).Append("\", ").Append(selected).Append(", \"").Append(Sep1).Append(Sep2).Append("\", ");

			// render script param one...
			RenderScriptMain(str);

			// render script param two...
			RenderClientSideEvents(str);

			// closing a try/catch is allright. Prevents client problems when user has JavaScript disabled
			// and outlook probes the page (like via an email). Netscape 4.76 has still problem, though
			str.Append(");}catch(e){}</script>");
			iwl(str.ToString());
		}

		// Client side functions need some settings from those given to tabs
		private void RenderScriptMain(StringBuilder str)
		{
			str.Append("[\"");

			// Unique id of this page
			str.Append(rp.originalID).Append(Sep1);
			// active ?
			if (rp.owner.Enabled)
				str.Append('1');
			str.Append(Sep1);
			// postback (the client side routines need to handle this different)
			if (rp.doPostBack)
				str.Append('1');
			str.Append(Sep1);
			// no fetch needed (the client side routines need to handle this different)
			if (rp.LoadAllTargetUrls)
				str.Append('1');
			// css class names
			str.Append(Sep1).Append(GetAllCss(null)).Append(Sep1);
			// rounded ?
			if (roundedCss != 0) 
				str.Append(roundedCss);
			str.Append(Sep1);
			// a hover CSS exists ?
			if (!hoverClass)
				str.Append('1');
			str.Append(Sep1).Append(rp.owner.DummyTargetUrl);

			str.Append('"');

			int i = -1; 
			Tab t;
			while ((t = GetTab(++i)) != null) 
			{
				str.Append(",\"");
				RenderScriptTab(str, t);
				str.Append('"');
			}

			str.Append("], ");
		}

		private void RenderScriptTab(StringBuilder str, Tab t)
		{
			if (t.Visible)
				str.Append('1');		// show tab
			str.Append(Sep1);
			if (t.Enabled)
				str.Append('1');		// active (aka "selectable")
	
			int tmpState = 0;
			// Does the control have a css for each state ?
			if (Style.HasData(t.Style))
				tmpState = hoverClass ? 0xF : 0xD;
			else 
			{
				// a selected css
				if (Style.HasData(t.SelectedStyle))
					tmpState |= 0x4;
				if (Style.HasData(t.DisabledStyle))
					tmpState |= 0x8;
			}
			// a hover css?
			if (Style.HasData(t.HoverStyle))
				tmpState |= 0x2;
			str.Append(Sep1).Append(tmpState).Append(Sep1);

			// a css for each state ?
			str.Append(GetAllCss(t)).Append(Sep1);

			// fetching contents from file/user control ?
			ContentPane c = t.ContentPane;
			string tmpStr = c.TargetUrl;
			if (tmpStr.Length > 2)
				str.Append(tmpStr);
			str.Append(Sep1);
			
			// an image for each state ?
			string tmpDefault = ImagePath(t.DefaultImage, null);
			string tmpHover = ImagePath(t.HoverImage, null);
			string tmpSelected = ImagePath(t.SelectedImage, null);
			string tmpDisabled = ImagePath(t.DisabledImage, null);
			if (tmpDefault != null || tmpHover != null || tmpSelected != null || tmpDisabled != null)
				str.Append(StyleHelper.String0(tmpDefault)).Append(';')
					.Append(StyleHelper.String0(tmpHover)).Append(';')
					.Append(StyleHelper.String0(tmpSelected)).Append(';')
					.Append(StyleHelper.String0(tmpDisabled));
			str.Append(Sep1);
	
			// text to show on the tab
			str.Append(FixText(t.Text)).Append(Sep1);

			// custom tab color
			tmpStr = GetTabBackColor(t);
			if (tmpStr != null)
				str.Append(tmpStr);
			str.Append(Sep1);

			// tab key
			str.Append(FixText(t.Key)).Append(Sep1);
			// image align
			if (t.ImageAlign!=ImageAlign.Left) 
				str.Append(t.ImageAlign.ToString());
		}

		private string FixText(string s)
		{
			if (s == null || s.Length == 0)
				return string.Empty;
			return s.Replace(Sep1,' ').Replace('"',Sep2);
		}

		private void RenderClientSideEvents(StringBuilder str)
		{
			str.Append('"');
			str.Append(rp.ClientSideEvents.AfterSelectedTabChange).Append(Sep1);
			str.Append(rp.ClientSideEvents.BeforeSelectedTabChange).Append(Sep1);
			str.Append(rp.ClientSideEvents.InitializeTabs).Append(Sep1);
			str.Append(rp.ClientSideEvents.MouseOut).Append(Sep1);
			str.Append(rp.ClientSideEvents.MouseOver).Append('"');
		}

		#endregion RenderSpecificJavaScript

		#region First rendering

		private void RenderTabClass(StringBuilder str, Style s, string sName, int flag, int state)
		{
			if (flag < -2) return;

			str.Append("\r\n\t.").Append(sName);
			if (flag == 128) 
				str.Append('L');
			if (flag == RIGHT) 
				str.Append('R');
			str.Append('{').Append(WriteStyle(s, flag, state)).Append('}');
		}

		// Constant part of UltraWebTab style classes
		private string RenderStyleClasses()
		{
			if (NoCSS())
				return null;

			StringBuilder str = new StringBuilder("\r<style type=text/css>");

			sBuf.Merge(style, true);
			bool hasStyle = Style.HasData(style);

			RenderTabClass(str, sBuf, rp.htmlID + defTab, 2, 0);
			
			hoverClass = rounded != 0 ? rp.RoundedImage.HoverImage.Length > 0 : false;
			if (!hoverClass)
				hoverClass = Style.HasData(rp.HoverTabStyle);
			if (hoverClass)
			{
				sBuf.Merge(rp.HoverTabStyle, false);
				RenderTabClass(str, sBuf, rp.htmlID + hovTab, 2, 1);
			}

			Merge(sBuf, null, 3);
			RenderTabClass(str, sBuf, rp.htmlID + disTab, 18, 3);

			Merge(sBuf, null, 2);
			RenderTabClass(str, sBuf, rp.htmlID + selTab, 4, 2);

			roundedCss = 0;
			if (rounded != 0)
			{
				if (GetRounded(0) > 0)
				{
					RenderTabClass(str, rp.DefaultTabSeparatorStyle, rp.htmlID + defTab, 128, 0);
					if (hoverClass)
						RenderTabClass(str, rp.DefaultTabSeparatorStyle, rp.htmlID + hovTab, 128, 1);
					RenderTabClass(str, rp.DefaultTabSeparatorStyle, rp.htmlID + selTab, 128, 2);
					roundedCss |= 1;
				}
				if (GetRounded(2) > 0)
				{
					RenderTabClass(str, rp.DefaultTabSeparatorStyle, rp.htmlID + defTab, RIGHT, 0);
					if (hoverClass)
						RenderTabClass(str, rp.DefaultTabSeparatorStyle, rp.htmlID + hovTab, RIGHT, 1);
					RenderTabClass(str, rp.DefaultTabSeparatorStyle, rp.htmlID + selTab, RIGHT, 2);
					roundedCss |= 2;
				}

				if (rp.RoundedImage.DisabledImage.Length > 0)
				{
					if (GetRounded(0) > 0)
						RenderTabClass(str, rp.DefaultTabSeparatorStyle, rp.htmlID + disTab, 128, 3);
					if (GetRounded(2) > 0)
						RenderTabClass(str, rp.DefaultTabSeparatorStyle, rp.htmlID + disTab, RIGHT, 3);
					roundedCss |= 4;
				}
			}

			bool addSep = false;
			int iSep = 0;
			for (int i = 0; i < this.Tabs.Count; i++)
			{
				TabItem t = this.Tabs[i];
				// find out if the tab has any styles which should be written
				hasStyle = Style.HasData(t.Style);

				// Separator tab has no states...
				if (!(t is Tab))
				{
					if (!hasStyle)
						addSep = true;	// Must add an extra separator style
					continue;
				}

				Tab tab = (Tab)t;
				tab.css = 0;

				// fill in all classes
				// default classes
				if (hasStyle)
				{
					Merge(sBuf, tab, 0);
					RenderTabClass(str, sBuf, rp.htmlID + defTab + iSep, 2, 0);
					tab.css |= 1;
				}
				// hover classes
				if (Style.HasData(tab.HoverStyle) || (hasStyle && hoverClass))
				{
					Merge(sBuf, tab, 1);
					RenderTabClass(str, sBuf, rp.htmlID + hovTab + iSep, 2, 1);
					tab.css |= 2;
				}
				// selected classes
				if (hasStyle || Style.HasData(tab.SelectedStyle))
				{
					Merge(sBuf, tab, 2);
					RenderTabClass(str, sBuf, rp.htmlID + selTab + iSep, 4, 2);
					tab.css |= 4;
				}
				// disabled classes
				if (hasStyle || Style.HasData(tab.DisabledStyle))
				{
					Merge(sBuf, tab, 3);
					RenderTabClass(str, sBuf, rp.htmlID + disTab + iSep, 18, 3);
					tab.css |= 8;
				}
				iSep++;
			}

			if (addSep)
				RenderTabClass(str, rp.DefaultTabSeparatorStyle, rp.htmlID + sepTab, 8, -1);

			return str.Append("\r\n</style>\r").ToString();
		}

		protected override void RenderControl()
		{
			// write css classes (if css can be used)
			w(RenderStyleClasses());

			// whole table
			iw("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" id=\"igtab");
			w(rp.htmlID);
			w("\"");
			if (width.Length > 0)
			{
				w(" width=\"");
				w(width);
				w("\"");
			}
			if (height.Length > 0) 
			{
				w(" height=\"");
				w(height);
				w("\"");
			}
			string tmpStr = ControlStyle.CssClass;
			if (tmpStr != null && tmpStr.Length > 0)
			{
				w(" class=\"");
				w(tmpStr);
				w("\"");
			}
			tmpStr = rp.owner.ToolTip;
			if (tmpStr.Length > 0)
			{
				w(" title=\"");
				w(tmpStr);
				w("\"");
			}
			RenderAttributes(true);
			wl(">");
			indent();

			switch (rp.TabOrientation)
			{
				case (TabOrientation.BottomLeft) :
				case (TabOrientation.TopLeft) :
				case (TabOrientation.TopRight) :
				case (TabOrientation.BottomRight) :

					if (rp.TabOrientation == TabOrientation.BottomLeft || rp.TabOrientation == TabOrientation.BottomRight) 
					{
						// contents
						if (!height.StartsWith("0"))
						{
							iwl("<tr>");
							RenderContent();
							iwl("</tr>");
						}
					}

					iwl("<tr><td>");

					indent();
					RenderTableID("width=\"100%\"");
					indent();

					iwl("<tr valign=\"center\">");
					indent();
						
					if (rp.TabOrientation == TabOrientation.TopRight || rp.TabOrientation == TabOrientation.BottomRight) 
					{
						// fill in the space to the right
						iw("<td ");
						w(WriteEnd());
						wl(" width=\"90%\">&nbsp;</td>");
					}
					
					RenderTabs(false);
					
					if (rp.TabOrientation == TabOrientation.TopLeft || rp.TabOrientation == TabOrientation.BottomLeft) 
					{
						// fill in the space to the right
						iw("<td ");
						w(WriteEnd());
						wl(" width=\"90%\">&nbsp;</td>");
					}
			
					outdent();
					iwl("</tr>");
					iwl("</table>");	// end of table with id of form <ctrl>_tbl
					outdent();
					iwl("</td></tr>");
					outdent();

					if (rp.TabOrientation == TabOrientation.TopLeft || rp.TabOrientation == TabOrientation.TopRight) 
					{
						// contents
						if (!height.StartsWith("0"))
						{
							iwl("<tr>");
							RenderContent();
							iwl("</tr>");
						}
					}
					
					break;


				case (TabOrientation.LeftTop) :
				case (TabOrientation.LeftBottom) :
				case (TabOrientation.RightTop) :
				case (TabOrientation.RightBottom) :
					
					iwl("<tr>");
					if (rp.TabOrientation == TabOrientation.RightTop || rp.TabOrientation == TabOrientation.RightBottom) 
					{
						// contents
						if (!width.StartsWith("0"))
							RenderContent();
					}

					iw("<td");
					if (height1.Length > 0)
					{
						w(" height=\"");
						w(height1);
						w("\"");
					}
					wl(">");
					indent();
					
					RenderTableID("height=\"100%\"");
					indent();

					if (rp.TabOrientation == TabOrientation.LeftBottom || rp.TabOrientation == TabOrientation.RightBottom) 
						RenderEnd();

					RenderTabs(true);

					if (rp.TabOrientation == TabOrientation.LeftTop || rp.TabOrientation == TabOrientation.RightTop) 
						RenderEnd();

					outdent();
					iwl("</table>");	// end of table with id of form <ctrl>_tbl
					outdent();
					iwl("</td>");

					if (rp.TabOrientation == TabOrientation.LeftTop || rp.TabOrientation == TabOrientation.LeftBottom) 
					{
						// contents
						if (!width.StartsWith("0"))
							RenderContent();
					}

					iwl("</tr>");
					break;
			}
			outdent();
			iwl("</table>");
			RenderSpecificJavaScript();
		}

		private void RenderEnd()
		{
			iw("<tr><td colspan=\"3\" ");
			w(WriteEnd());
			w(" height=\"95%\">&nbsp;</td></tr>");
		}

		private void RenderTableID(string extra)
		{
			iw("<table id=\"");
			w(rp.htmlID);
			w("_tbl\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\" ");
			w(extra);
			wl(">");
		}

		private string WriteEnd()
		{
			return "style=\"font-size:2px;cursor:default;" + WriteBorder(null, 8) + "\"";
		}

		protected override void RenderSeparator(TabItem t)
		{
			sBuf.Merge(rp.DefaultTabSeparatorStyle, true);
			if (Style.HasData(t.Style))
				sBuf.Merge(t.Style, false);

			string txt = t.Text;
			iw("<td nowrap align=\"center\"");

			// get width/height of this tab
			if (!sBuf.Width.IsEmpty)	
			{
				w(" width=\"");
				w(sBuf.Width.ToString(CultureInfo.InvariantCulture));
				w("\"");
			}
			if (!sBuf.Height.IsEmpty)
			{
				w(" height=\"");
				w(sBuf.Height.ToString(CultureInfo.InvariantCulture));
				w("\"");
			}

			string CSS = GetSepCss(t);
			if (Style.HasData(t.Style) || NoCSS())
			{
				w(" style=\"");
				if (txt.Length == 0)
					w("font-size:2px;");
				w(WriteStyle(sBuf, 8, -1));
				w("\"");
			}
			else
			{
				if (txt.Length == 0)
					w(" style=\"font-size:2px;\"");
				if (CSS.Length > 0)
					CSS = " " + CSS;
				CSS = rp.htmlID + sepTab + CSS;
			}
			if (CSS.Length > 0)
			{
				w(" class=\"");
				w(CSS);
				w("\"");
			}
			w(">");

			string sDef = ImagePath(t.DefaultImage, null);
			if (sDef != null)
			{
				w("<IMG src=\"");
				w(sDef);
				w("\" border=\"0\"");
				if (t.ImageAlign != ImageAlign.Left) 
				{
					w(" align=\"");
					w(t.ImageAlign.ToString());
					w("\"");
				}
				w(">");
			}
			else if (txt.Length == 0)
				txt = "&nbsp;";

			if (txt.Length > 0)
				w(" " + txt + " ");
			
			wl("</td>");
		}

		protected override void RenderTab(Tab tab, int index)
		{
			bool isSelected = (selected == index);
			StringBuilder str = new StringBuilder();
			string sName = string.Empty;
			bool tabDisabled = (!tab.Enabled || (rp.owner!=null && !rp.owner.Enabled) );

			RenderRoundEdge(tab, index, 0);

			// the tab
			str.Append("<td nowrap id=\"");
			str.Append(rp.htmlID).Append("td").Append(index).Append("\" align=\"center\"");
			
			if (tab.Tooltip.Length > 0) 
				str.Append(" title=\"").Append(tab.Tooltip).Append("\"");

			// if NetscapeNavigator4.X or Opera 4 or Opera 5, we must use the onclick event and
			// simulate a post (do not use postback with Opera 4 or Opera 5)
			// if onclick is added to all tabs, the client side rendering will take care of this ...
			if (IsIE4() && tab.Enabled) 
			{
				str.Append(" onclick=\"javascript:document.");
				str.Append(rp.formID).Append('.').Append(rp.htmlID).Append(".value='").Append(index).Append("';");
				str.Append(rp.postMethod).Append('\'').Append(index).Append("');\"");
			}

			sName = GetCss(tab, isSelected);
			if (NoCSS()) 
			{
				if (sName.Length > 0) 
					str.Append(" class=\"").Append(sName).Append("\"");

				str.Append(" style=\"");
				if (isSelected) 
				{
					Merge(sBuf, tab, 2);
					str.Append(WriteStyle(sBuf, 4, 2));
				}
				else if (!tabDisabled) 
				{
					Merge(sBuf, tab, 0);
					str.Append(WriteStyle(sBuf, 2, 0));
				}
				else 
				{
					Merge(sBuf, tab, 3);
					str.Append(WriteStyle(sBuf, 18, 3));
				}
				if (!tab.Visible)
					str.Append("display:none;");
				str.Append('\"');
			}
			else
			{
				str.Append(" class=\"");

				string stateName = defTab;
				if (isSelected)
				{
					stateName = selTab;
					if ((tab.css & 4) != 0)
						stateName += index.ToString();
				}
				else if (tabDisabled)
				{
					stateName = disTab;
					if ((tab.css & 8) != 0)
						stateName += index.ToString();
				}
				else if ((tab.css & 1) != 0)
					stateName += index.ToString();
				str.Append(rp.htmlID).Append(stateName);
						
				// The CSS may contain background color, color and font
				// In netscape and IE5 this is rendered by CSS class above
				if (sName.Length > 0) 
					str.Append(' ').Append(sName);
				
				str.Append('\"');

				// Put any height and width of the style in the attribute list
				sBuf.Reset();
				StyleHelper.MergeSize(sBuf, tab.Style, true);
				StyleHelper.MergeSize(sBuf, tab.HoverStyle, true);
				StyleHelper.MergeSize(sBuf, tab.SelectedStyle, true);
				StyleHelper.MergeSize(sBuf, tab.DisabledStyle, true);
				StyleHelper.MergeSize(sBuf, style, false);
				if (!sBuf.Height.IsEmpty)
					str.Append(" height=\"").Append(sBuf.Height.ToString(CultureInfo.InvariantCulture)).Append("\"");
				if (!sBuf.Width.IsEmpty)
					str.Append(" width=\"").Append(sBuf.Width.ToString(CultureInfo.InvariantCulture)).Append("\"");
				
				if (!tab.Visible)
					str.Append(" style=\"display:none;\"");
			}
				
			str.Append('>');

			// text to show on tab
			string txt = tab.Text;
			string sImg = ImagePath(isSelected ? tab.SelectedImage : null, tab);
			// an image
			if (sImg != null) 
			{
				str.Append("<IMG border=\"0\" src=\"").Append(sImg).Append("\"");
				if (tab.ImageAlign != ImageAlign.Left) 
					str.Append(" align=\"").Append(tab.ImageAlign.ToString()).Append("\"");
				str.Append(">");
			}
			else if (txt.Length == 0)
				txt = "&nbsp;";
			
			str.Append(' ').Append(txt).Append(' ').Append("</td>");
			iwl(str.ToString());

			RenderRoundEdge(tab, index, 2);
		}

		private void RenderRoundEdge(Tab tab, int index, int leftRight)
		{
			if (GetRounded(leftRight) <= 0)
				return;
			
			bool isSelected = (selected == index);
			StringBuilder str = new StringBuilder();
			string sName = string.Empty;

			// Must put in an extra row if rotateEdge is set to true and the tabs are on the left or the right side
			if (IsExtraRow()) 
				str.Append("<tr>");

			str.Append("<td nowrap id=\"");
			str.Append(rp.htmlID).Append("td").Append(index).Append(leftRight == 0 ? 'L' : 'R').Append("\"");

			if (NoCSS()) 
			{
				str.Append(" style=\"").Append(WriteEdge(leftRight, isSelected ? 2 : (tab.Enabled ? 0 : 3)));
				if (!tab.Visible)
					str.Append("display:none;");
				str.Append("\"");
			}
			else
			{
				str.Append(" class=\"").Append(rp.htmlID);
				if (isSelected)
					sName = selTab;
				else if (!tab.Enabled && rp.RoundedImage.DisabledImage.Length > 0)
					sName = disTab;
				if (sName.Length == 0)
					sName = defTab;
				str.Append(sName).Append(leftRight == 0 ? 'L' : 'R').Append("\"");
				if (!tab.Visible)
					str.Append(" style=\"display:none;\"");
			}

			str.Append(IsRotateEdge() ? " height=\"" : " width=\"");
		
			int iLen = (leftRight == 0 ? rp.RoundedImage.LeftSideWidth : rp.RoundedImage.RightSideWidth);
			str.Append(iLen).Append("px");
			str.Append("\"");

			str.Append("> &nbsp;");

			if (IsNetscape6() && (int)rp.TabOrientation < 4)
				while (--iLen >= 1)
					str.Append("&nbsp;");

			str.Append(" </td>");

			if (IsExtraRow())
				str.Append("</tr>");

			iwl(str.ToString());
		}

		// Render element for content pane
		// content will be initialized by the DHTML files
		private void RenderContent()
		{
			string sCss;

			iw("<td id=\"");
			w(rp.htmlID);
			w("_cp\" width=\"100%\" height=\"100%\"");

			string tmpStr = GetTabBackColor(null);
			if (tmpStr.Length > 1)
			{
				w(" bgcolor=\"");
				w(tmpStr);
				w("\"");
			}

			sCss = GetCss(null, true);
			if (sCss.Length > 0)
			{
				w(" class=\"");
				w(sCss);
				w("\"");
			}

			w(" style=\"");
			w(WriteBorder(null, 4));
			// Notice, that the extra padding, if present will overwrite the above padding (CSS rules)
			w(WriteBar());
			// Notice, backcolor may be overridden by WriteBar()
			w(WriteStyle(ControlStyle, 1, -2));
			// Notice, backcolor may be overridden by above Write..()
			
			wl("\">");
			indent();

			int i = -1; 
			Tab tab;
			bool doShow = (selected < 0);

			while ((tab = GetTab(++i)) != null) 
			{
				if (i != selected && NoCSS())
					continue;

				tmpStr = tab.ContentPane.TargetUrl;
				bool doWrite = true, doRender = true;
				if (tmpStr.Length < 3) 
				{
					tmpStr = string.Empty;
					doRender = tab.ContentPane.HasControls();
				}
				else
				{
					doRender = rp.designMode;
				}

				if (doRender) 
				{
					iw("<div");
					if (!NoCSS())
					{
						w(" id=\"");
						w(rp.htmlID);
						w("_div");
						w(i.ToString());
						w("\"");
					}
					w(" style=\"width:100%;height:100%;");
					if (i != selected || (tmpStr.Length > 0 && !rp.designMode)) 
						w("display:none;");

					if (tab.BorderStyle != BorderStyle.NotSet) 
					{
						w("border-style:");
						w(tab.BorderStyle.ToString(System.Globalization.CultureInfo.InvariantCulture));
						w(";");
					}
					if (!tab.BorderWidth.IsEmpty) 
					{
						w("border-width:");
						w(tab.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
						w(";");
					}
					if (!tab.BorderColor.IsEmpty) 
					{
						w("border-color:");
						w(toString(tab.BorderColor));
						w(";");
					}
					w("\">");
                
					if (rp.designMode) 
					{
						if (rp.oldPane) 
						{
							w(OldPaneWarning);
							doWrite = false;
						}
						else if (tmpStr.Length > 1) 
						{
							w("TargetUrl: <strong>" + tmpStr + "</strong>");
							doWrite = false;
						}
						else if (tab.UserControlUrl.Length > 4)
						{
							w("UserControlUrl: <strong>" + tab.UserControlUrl + "</strong>");
							doWrite = false;
						}
					}

					if (tab.ContentPane.HasControls()) 
					{
						if (doWrite) 
						{
							// An Exception can be thrown by userControl if special props not set !
							try 
							{
								tab.ContentPane.RenderControl(o);
								w("\r");
								wi();
								doWrite = false;
							}
							catch (NullReferenceException)
							{
							}
							catch (HttpException)
							{
							}
						}
					}

					if (doWrite)
						w("&nbsp;");

					wl("</div>");
				}
				else if (i == selected) 
					doShow = true;

				if (!rp.designMode) 
				{
					if (i != selected && !rp.LoadAllTargetUrls)
						tmpStr = string.Empty;		// Do not pre-fetch
					
					doRender = RenderURL(tab.ContentPane, i, (i==selected), tmpStr);
					if (i == selected && !doRender)
						doShow = true;		// Very few chances for this will occur
				}
			}
			
			if (doShow || !NoCSS()) 
			{
				iw("<div width=\"100%\" height=\"100%\"");
				if (!rp.designMode) 
				{
					w(" id=\"");
					w(rp.htmlID);
					w("_empty\"");
				}
				if (!doShow) 
					w(" style=\"display:none\"");
				wl("></div>");
			}

			outdent();
			iwl("</td>");			// end of contents tab
		}
		#endregion First rendering

		#region Rendering Methods

		private bool NoCSS()
		{
			return rp.designMode || IsIE4();
		}

		private string WriteBar()
		{	
			string str = GetTabBackColor(null);
			if (str.Length > 0)
				str = "background-color:" + str + ";";

			int i = -1;
			while (++i < 4 && padding[i] <= 0)
				;
			if (i >= 4)
				return str;

			str += "padding:";
			i = -1;
			while (++i < 4) 
			{
				str += padding[i];
				if (i < 3)
					str += ' ';
			}
			return str + ';';
		}

		// write path for 'style=""' attributes
		// Element has no width/align in 1st state (align, width, height, bgColor is overrided by CSS class)
		private string WriteStyle(Style style, int flag, int state)
		{
			if (style == null)
				return "";
		
			// write style info for round corners
			if ((flag & 0x180) != 0)
				return WriteEdge(flag == 128 ? 0 : 2, state);

			flag &= 0x1F;								// clear border bits
			bool leftSide = ((flag & 0x10) != 0);		// look at 3DLeftside bit
			flag &= 0xF;								// clear leftSide bit

			StringBuilder str = new StringBuilder();

			// write border info..
			// notice, state = 2 and rounded corners, do not write any image (the edge will do this)
			if (rounded == 0 || state != 2)
				str.Append(WriteBorder(style, flag));

			// element height
			string sProp = string.Empty;	
			if (state == -2) 
			{	
				if (height.IndexOf('%') < 1) 
					sProp = height1;
			}
			else if (!style.Height.IsEmpty)
				sProp = style.Height.ToString(CultureInfo.InvariantCulture);
			if (sProp.Length > 0)
				str.Append("height:").Append(sProp).Append(";");

			// element width
			sProp = string.Empty;
			if (state == -2) 
			{	
				if (width.IndexOf('%') < 1) 
					sProp = width1;
			}
			else if (!style.Width.IsEmpty)
				sProp = style.Width.ToString(CultureInfo.InvariantCulture);
			if (sProp.Length > 0)
				str.Append("width:").Append(sProp).Append(";");

			str.Append(toString(style.Font));

			// font color
			Color tmpColor = style.ForeColor;
			if( tmpColor.IsEmpty && leftSide )
				tmpColor = Color.Gray;
			if (!tmpColor.IsEmpty)
				str.Append("color:").Append(toString(tmpColor)).Append(";");
			
			// no 2nd stage info for first image tag
			if (state > -2) 
			{
				if (vertical)
					str.Append("writing-mode:tb-rl;");

				// margin
				sProp = toString(style.Margin, "margin");
				if (sProp.Length > 1)
					str.Append(sProp);

				// padding
				if (state>=0)
					FixRoundPadding(style);
				sProp = toString(style.Padding, "padding");
				if (sProp.Length > 1)
					str.Append(sProp);
			
				sProp = (style.Cursor == Cursors.NotSet) ? string.Empty : style.Cursor.ToString();
				// To override the state info we have 
				if (sProp.Length < 2)
					sProp = IsNetscape() || state < 0 || state > 1 ? "default" : "hand";	// use "pointer" in N6 (or hand)
				str.Append("cursor:").Append(sProp).Append(";");
			}

			// Set back ground color ?
			if (roundCenter <= 1 && flag != 8 && flag != 1) 
			{
				sProp = string.Empty;
				tmpColor = style.BackColor;
				if (!tmpColor.IsEmpty) 
				{
					if (!tmpColor.Equals(Color.Transparent))
						sProp = toString(tmpColor);
				}
				else if (roundCenter == 1 && roundDef != null)
				{
					sProp = (state == 2) ? "#C0C0C0" : "#808080";
				}
				if (sProp.Length > 0)
					str.Append("background-color:").Append(sProp).Append(";");
			}

			WriteExtraStyle(style, state, flag, str);
			return str.ToString();
		}
		#endregion Rendering Methods
	}
	#endregion DhtmlRenderer
}
