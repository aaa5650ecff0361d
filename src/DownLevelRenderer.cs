/*
 * Renders the tab control as nested HTML tables for down-level browsers, using HTML attributes
 * such as bgcolor, width, height and font tags instead of style-driven markup. RenderControl
 * writes the outer table and places the tab strip, an optional separator bar and the content cell
 * in an order set by TabOrientation. RenderTab and RenderSeparator each write one cell, merging
 * style into the shared sBuf buffer first. RenderContent writes the selected tab's pane, and
 * WriteText builds the font-wrapped caption string that both cell writers insert.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;


namespace Infragistics.WebUI.UltraWebTab
{
	internal class DownLevelRenderer : RendererBase
	{
		#region Down Level InitLevel Rendering

		/// <summary>
		/// Clearing upLevel marks this renderer as down-level for the base rendering logic.
		/// </summary>
		public DownLevelRenderer(RenderProps props): base(props)
		{
			upLevel = false;
		}
		


		/// <summary>
		/// RenderSeparator
		/// </summary>

		protected override void RenderSeparator(TabItem t)
		{
			// The separator starts from the default separator style and takes the item's own style
			// on top only when that style has data.
			iw("<td");
            sBuf.Merge(rp.DefaultTabSeparatorStyle, true);
			if (Infragistics.WebUI.Shared.Style.HasData(t.Style))
				sBuf.Merge(t.Style, false);
			string extra = WriteExtraStyle(sBuf, -1 , 2, null);

			// The inline style attribute is written only when WriteExtraStyle returns more than
			// two characters, so a result of two or fewer characters adds nothing.
			if (extra.Length > 2)
			{
				w(" style=\"");
				w(extra);
				w("\"");
			}


			// see if the title has an image
			string text = t.Text;
			// A null image path means no image; Left alignment writes no align attribute, and
			// other values are written by enum name, for example align="Right".
			string image = this.ImagePath(t.DefaultImage, null);

			if (image != null)
			{
				string align = null;
				if (t.ImageAlign == ImageAlign.Left)
				{
					align = string.Empty;
				}
				else
				{
					align = " align=\"" + t.ImageAlign.ToString() + "\"";
				}
				image = "<IMG src=\"" + HttpUtility.HtmlEncode(image) + "\" border=\"0\"" + align + ">";
			}

			// see if it contains text
			if (image == null || text.Length > 0)
				text = this.WriteText(this.sBuf, text, -1);

			// WriteText only builds and returns a string, so height, width and class can still be
			// added to the open td tag before its closing ">" is written.
			if (!(sBuf.Height.IsEmpty))
			{
				w(" height=\"");
				w(sBuf.Height.ToString());
				w("\"");
			}
			if (!(sBuf.Width.IsEmpty))
			{
				w(" width=\"");
				w(sBuf.Width.ToString());
				w("\"");
			}

			// set the separator behavior
			extra = this.GetSepCss(t);
			if (extra.Length > 0)
			{
				w(" class=\"");
				w(extra);
				w("\"");
			}
			w(">");
			w(image);
			w(text);
			wl("</td>");
		}
		#endregion

		#region RenderTab (IE5 DownLevel)
		/// <summary>
		/// RenderTab
		/// </summary>

		protected override void RenderTab(Tab tab, int index)
		{
			// A hidden tab writes nothing at all, including its rounded edge cells.
			if (!tab.Visible)
				return;

			// The state code is 2 for the selected tab, 0 for an enabled tab and 3 for a disabled
			// one; the same codes drive Merge, WriteExtraStyle and RenderRoundEdge. A disabled tab
			// with no fore color falls back to gray.
			int state = 0;
			if (this.selected == index)
				this.Merge(sBuf, tab, state = 2);
			else if (tab.Enabled)
				this.Merge(sBuf, tab, 0);
			else
			{
				this.Merge(sBuf, tab, state = 3);
				if (sBuf.ForeColor.IsEmpty)
					sBuf.ForeColor = Color.Gray;
			}
			
			// Render the left hand side edge of the rounded image
			this.RenderRoundEdge(tab, index, 0);

			// Fix up the padding so the rounded image has appropriate spacing
			FixRoundPadding(this.sBuf);

			// tabs are always center aligned
			this.iw("<td align=\"center\"");
			string extra = this.WriteExtraStyle(sBuf, state, 2, null);
			
			// Padding and margin are appended after FixRoundPadding has adjusted them, so the
			// rounded edges get the corrected spacing.
			extra += toString(sBuf.Padding, "padding");
			extra += toString(sBuf.Margin, "margin");

			if (extra.Length > 2)
			{
				w(" style=\"");
				w(extra);
				w("\"");
			}
			if (!(sBuf.Height.IsEmpty))
			{
				w(" height=\"");
				w(sBuf.Height.ToString());
				w("\"");
			}
			if (!(sBuf.Width.IsEmpty))
			{
				w(" width=\"");
				w(sBuf.Width.ToString());
				w("\"");
			}

			// make same extraction again as BACKCOLOR is dependant on the tab state
			if (this.roundCenter <= 1)
			{
				// The bgcolor is taken from the merged tab style first, then from the control
				// style. Only when both are empty and roundCenter is 1 with a rounded definition
				// does it use a fixed gray, lighter for the selected tab than for others.
				extra = string.Empty;
				// get the backcolor according to the expectation of the user
				if (!this.sBuf.BackColor.IsEmpty)
					extra = toString(sBuf.BackColor);
				else if (!ControlStyle.BackColor.IsEmpty)
					extra = toString(ControlStyle.BackColor);
				else if (this.roundCenter == 1 && this.roundDef != null)
					extra = (state == 2) ? "#C0C0C0" : "#808080";

				if (extra.Length > 0)
				{
					w(" bgcolor=\"");
					w(extra);
					w("\"");
				}
			}

			// add a tooltip if one exists
			if (tab.Tooltip.Length > 0)
			{
				w(" title=\"");
				w(HttpUtility.HtmlEncode(tab.Tooltip));
				w("\"");
			}

			// set the tabs correct behavior
			extra = this.GetCss(tab, (selected == index));
			if (extra.Length > 0)
			{
				w(" class=\"");
				w(extra);
				w("\"");
			}
			wl(">");
			this.indent();

			// determine if the tab has an image
			string text = tab.Text;
			string image = null;
			bool hasURL = false;

			// do the link
			if (this.selected != index && tab.Enabled)
			{
				// The assignment records whether an anchor was opened, so the closing </a> below
				// is written only when an opening tag exists. The link sets the hidden form field
				// to the tab index and then writes postMethod directly before the quoted index and
				// ")"; for index 3 that is value='3'; followed by postMethod and '3').
				if (hasURL = !this.rp.designMode)
				{
					iwl("<a href=\"javascript:document." + this.rp.formID + "." + this.rp.htmlID + ".value='" + index + "';" + this.rp.postMethod + "'" + index + "');\">");
				}
			}

			// set up the image
			image = this.ImagePath((selected == index) ? tab.SelectedImage : null, tab);

			if (image != null)
			{
				this.iw("<IMG src=\"");
				w(HttpUtility.HtmlEncode(image));
				w("\" border=\"0\"");
				if (tab.ImageAlign != ImageAlign.Left)
				{
					w(" align=\"");
					w(tab.ImageAlign.ToString());
					w("\"");
				}
				w(">");
			}

			// see if it contains text
			if (image == null || text.Length > 0)
				this.iwl(this.WriteText(this.sBuf, text, index));


			if (hasURL)
				iwl("</a>");

			this.outdent();
			iwl("</td>");

			this.RenderRoundEdge(tab, index, 2);
		}
		#endregion

		#region RenderControl
		/// <summary>
		/// RenderControl
		/// </summary>

		protected override void RenderControl()
		{
			// Width and height are written only when set. The bgcolor attribute built into bkc is
			// applied to the separator bar cells, not to the outer table.
			iw("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\"");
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

			string bkc = GetTabBackColor(rp.SelectedTabReference);
			if (bkc.Length > 1)
				bkc = " bgcolor=\"" + bkc + "\"";
			
			string cssClass = ControlStyle.CssClass;
			if (cssClass.Length > 0)
			{
				w(" class=\"");
				w(cssClass);
				w("\"");
			}
			// Extra attributes are rendered only for up-level browsers, even from this down-level
			// renderer.
			if (rp.IsUpLevel())
				RenderAttributes(true);

			wl(">");

			indent();
			TabOrientation to = rp.TabOrientation;
			// Top orientations write the tab row, then a bar row, then the content row; Bottom
			// orientations reverse that. The horizontal bar row appears only when barHeight is
			// above 0, and its 2px font lets the row shrink to barHeight.
			switch (to)
			{
				case TabOrientation.TopLeft :
				case TabOrientation.TopRight :
				case TabOrientation.BottomLeft :
				case TabOrientation.BottomRight :
				{
					// do the content as the top row
					if (to == TabOrientation.BottomLeft||
						to == TabOrientation.BottomRight)
					{
						iwl("<tr>");
						RenderContent(false);
						iwl("</tr>");
						
						if (barHeight > 0)
							iwl("<tr><td height=\"" + barHeight + "\"" + bkc + "><font style=\"font-size:2px;\"> &nbsp; </font></td></tr>");
					}

					// do the tabs in a second row
					iwl("<tr><td>");
					indent();
					iwl("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
					indent();
					iwl("<tr>");
					indent();
					RenderTabs(false);
					outdent();
					iwl("</tr>");
					iwl("</table>");

					outdent();
					iwl("</td></tr>");
					// Each indent in this branch is matched by an outdent, so the final outdent
					// before </table> returns to the starting level.
					outdent();

					// put the row seperator row
					if (to == TabOrientation.TopLeft ||
						to == TabOrientation.TopRight)
					{
						// draw the rule between rows indicating row separations

						if (barHeight > 0)
							iwl("<tr><td height=\"" + barHeight + "\"" + bkc + "><font style=\"font-size:2px;\"> &nbsp; </font></td></tr>");
					
						//do the content as a second row
						iwl("<tr>");
						RenderContent(false);
						iwl("</tr>");
					}
					break;
				}
				// Side orientations put everything in one row of cells: Right* writes content,
				// bar, tabs; Left* writes tabs, bar, content. A vertical bar needs barHeight above
				// 1; for barHeight 3 it is a cell 3 wide with a 3px font.
				case TabOrientation.LeftTop :
				case TabOrientation.LeftBottom :
				case TabOrientation.RightTop :
				case TabOrientation.RightBottom :
				{
					// all of these case need to go into a table cell
					iwl("<tr>");

					// check to see if we have to draw the content first
					if (to == TabOrientation.RightTop ||
						to == TabOrientation.RightBottom)
					{
						this.RenderContent(true);
						// draw the rule between columns indicating column separations

						if (barHeight > 1)
							iwl("<td width=\"" + barHeight + "\""  + bkc + "><font style=\"font-size:" + barHeight + "px;\"> &nbsp;&nbsp;&nbsp; </font></td>");
					}

					// draw the tabs, which always appear in a table
					iwl("<td>");
					indent();
					iwl("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
					indent();
					RenderTabs(true);

					outdent();
					iwl("</table>");
					outdent();
					iwl("</td>");

					//check to see if you have to draw the content now
					if (to == TabOrientation.LeftTop ||
						to == TabOrientation.LeftBottom )
					{
						// draw the rule between columns indicating column separations

						if (barHeight > 1)
							iwl("<td width=\"" + barHeight + "\""  + bkc + "><font style=\"font-size:" + barHeight + "px;\"> &nbsp;&nbsp;&nbsp; </font></td>");

						this.RenderContent(true);
					}
					iwl("</tr>");
					break;
				}
			}

			outdent();
			iwl("</table>");

		}
		#endregion

		#region Content
		/// <summary>
		/// Writes one td holding a table for the selected tab's content; vert chooses 100% width
		/// and the full height, otherwise the width setting and height1.
		/// </summary>
		private void RenderContent(bool vert)
		{
			Tab selectedTab = rp.SelectedTabReference;

			string color = GetTabBackColor(selectedTab);
			if (color.Length > 1)
				color = " bgcolor=\"" + color + "\"";

			string css = GetCss(null, true);
			if (css.Length > 0)
				color += " class=\"" + css + "\"";

			string table = string.Empty;

			css = string.Empty;
			// Border width is taken from the first non-empty of: the selected tab, the control
			// style, the selected tab's style, and the default tab style. If all are empty, 2px is
			// used when ThreeDEffect is on.
			if (selectedTab != null)
				if (!(selectedTab.BorderWidth.IsEmpty))
					css = selectedTab.BorderWidth.ToString();

			if (css.Length == 0)
			{
				if (!ControlStyle.BorderWidth.IsEmpty)
					css = ControlStyle.BorderWidth.ToString();
				else
				{
					if ((selectedTab != null) && !(selectedTab.Style.BorderWidth.IsEmpty))
						css = selectedTab.Style.BorderWidth.ToString();
					else
					{
						if (!(rp.DefaultTabStyle.BorderWidth.IsEmpty))
							css = rp.DefaultTabStyle.BorderWidth.ToString();
						else
							if (rp.ThreeDEffect)
								css = "2px";
					}
				}
			}

			// A width beginning with "0", such as "0px", suppresses the border entirely, along
			// with any border color.
			if ((css.Length > 0) && !(css.StartsWith("0")))
			{
				table = " border=\"" + css + "\"";

				// this needs to be added for the border to be visible in Netscape
				table += " style=\"border-width:" + css + ";";

				// Border color uses the same precedence as width but has no built-in fallback;
				// when empty, neither border-color nor borderColor is written.
				css = string.Empty;
				if (selectedTab != null)
					if (!(selectedTab.BorderColor.IsEmpty))
						css = toString(selectedTab.BorderColor);

				if (css.Length == 0)
				{
					if (!ControlStyle.BorderColor.IsEmpty)
						css = toString(ControlStyle.BorderColor);
					else
					{
						if ((selectedTab != null) && !(selectedTab.Style.BorderColor.IsEmpty))
							css = toString(selectedTab.Style.BorderColor);
						else
						{
							if (!(rp.DefaultTabStyle.BorderColor.IsEmpty))
								css = toString(rp.DefaultTabStyle.BorderColor);
						}
					}
				}

				if (css.Length > 0)
					table += "border-color:" + css;

				// moved this outside in case NS doesn't like the style defaulted to empty
				table += "\"";

				if (css.Length > 0)
					table += " borderColor=\"" + css + "\"";
			}

			string tableHeight = height;
			if (vert)
				color += " width=\"100%\"";
			else
				tableHeight = height1;

			iwl("<td" + color + ">");
			indent();
			iw("<table");
			w(table);
			w(" cellspacing=\"0\" cellpadding=\"0\"");
			if (vert || width.Length > 0)
			{
				w(" width=\"");
				w((vert ? "100%" : width));
				w("\"");
			}
			if (tableHeight.Length > 0)
			{
				w(" height=\"");
				w(tableHeight);
				w("\"");
			}
			wl(">");

			// With no selected tab the content table still gets one non-breaking-space cell, so
			// the layout keeps its shape.
			if (selectedTab == null)
			{
				iwl("<tr><td>&nbsp;</td></tr>");
			}
			else
			{
				iwl("<tr><td>");
				indent();
				string targetUrl = selectedTab.ContentPane.TargetUrl;
				// contentDone stays true until something has been written, so each later source is
				// tried only if the earlier ones wrote nothing.
				bool contentDone = true;
				if (targetUrl != null && targetUrl.Length > 0)
				{	// Only render URL for Design-time or IE browser
					// A target URL is rendered only in design mode, where it is shown as a label,
					// or for up-level browsers. Other browsers fall through to the user control
					// and child control checks.
					if (rp.designMode || rp.IsUpLevel())
					{
						contentDone = false;
						if (rp.designMode)
						{
							iwl("TargetURL: <strong>" + targetUrl + "</strong>");
						}
						else
							RenderURL(selectedTab.ContentPane);
					}
				}

				// See if we have a control reference
				if (contentDone && rp.designMode && selectedTab.UserControlUrl.Length > 4)
				{
					iw("UserControlUrl: <strong>");
					w(selectedTab.UserControlUrl);
					wl("</strong>");
					contentDone = false;
				}

				// A NullReferenceException or HttpException from rendering the pane leaves
				// contentDone true, so an empty line is written in its place.
				if (contentDone && selectedTab.ContentPane.HasControls())
				{
					try
					{
						selectedTab.ContentPane.RenderControl(o);
						contentDone = false;
					}
					catch (NullReferenceException) {}
					catch (System.Web.HttpException) { }
				}
				// If still not finished then just write a blank
				if (contentDone)
					iwl(string.Empty);

				outdent();
				iwl("</td></tr>");
			}

			iwl(string.Empty);
			iwl("</table>");
			outdent();
			iwl("</td>");
		}
		#endregion

		#region WriteText
		/// <summary>
		/// Returns a font-tag string. Empty text gives a 2px font around &amp;nbsp; with no face or
		/// color. For text "Home", a bold Arial font and an unselected tab index, the result is a
		/// font tag with face="Arial" and style color, font-face and text-decoration:none, wrapping
		/// &lt;b&gt; Home &lt;/b&gt;.
		/// </summary>
		private string WriteText(Infragistics.WebUI.Shared.Style style, string text, int index)
		{
			FontInfo info = style.Font;
			Color fontColor = Color.Empty;
			string FONT_FACE = string.Empty;
			string extra = "<font";

			if (text.Length > 0)
			{
				if (info.Name.Length > 0)
				{
					FONT_FACE = StyleHelper.GetFontName(style.Font);
					extra += " face=\"" + FONT_FACE + "\"";
				}
			}

			extra += " style=\"";

			string fontSize = (text.Length == 0) ? "2px" : ((!info.Size.IsEmpty) ? info.Size.ToString() : null);
			if (fontSize != null)
				extra += "font-size:" + fontSize + ";";

			if (text.Length > 0)
			{
				// Color falls back from the merged style, to the selected-tab style (only when
				// index is the selected one), to the control style, and then to black. With index
				// -1, the selected-tab step applies only if selected is also -1.
				fontColor = style.ForeColor;
				if (fontColor.IsEmpty && selected == index)
					fontColor = this.rp.SelectedTabStyle.ForeColor;
				if (fontColor.IsEmpty)
					fontColor = ControlStyle.ForeColor;
				if (fontColor.IsEmpty)
					fontColor = Color.Black;
				extra += "color:" + toString(fontColor) + ";";
				if (FONT_FACE.Length > 0)
					extra += "font-face:" + FONT_FACE + ";";

				// Underlined fonts always get underline. Otherwise only real tabs (index at least
				// 0) that are not selected get text-decoration:none, so separators called with -1
				// get no decoration rule.
				if (info.Underline || (index >= 0 && selected != index))
				{
					extra += "text-decoration:" + ((info.Underline) ? "underline;": "none;");
				}
			}

			extra += "\">";

			if (text.Length > 0)
			{
				// Bold opens before italic and closes after it, so the tags nest properly.
				if (info.Bold)
					extra += "<b>";
				if (info.Italic)
					extra += "<i>";

			}
			extra += (" " + ((text.Length == 0) ? "&nbsp;" : text) + " ");

			if (text.Length > 0)
			{
				if (info.Italic)
					extra += "</i>";
				if (info.Bold)
					extra += "</b>";

			}
			extra += "</font>";

			return extra;
		}
		#endregion

		#region RenderRoundEdge
		/// <summary>
		/// leftRight 0 is the left edge and 2 the right; nothing is written when GetRounded reports
		/// no edge for that side. The local StringBuilder and the selected flag hide the fields of
		/// the same names within this method.
		/// </summary>
		private void RenderRoundEdge(Tab tab, int index, int leftRight)
		{
			if (GetRounded(leftRight) <= 0)
				return;

			bool selected = this.selected == index;

			System.Text.StringBuilder sBuf = new System.Text.StringBuilder();

			// this is the netscape version
			if (this.IsExtraRow())
				sBuf.Append("<tr>");

			sBuf.Append("<td");

			// Rotated edges size the cell by height instead of width, using the side width from
			// RoundedImage in px.
			if (IsRotateEdge())
				sBuf.Append(" height=\"");
			else
				sBuf.Append(" width=\"");
			
			sBuf.Append((leftRight == 0) ? rp.RoundedImage.LeftSideWidth : rp.RoundedImage.RightSideWidth).Append("px\"");

			// The edge style uses the same state codes as RenderTab: 2 selected, 0 enabled, 3
			// disabled.
			sBuf.Append(" style=\"").Append(this.WriteEdge(leftRight, ((selected) ? 2 : ((tab.Enabled) ? 0 : 3))));
			sBuf.Append("\">");

			sBuf.Append("<font style=\"font-size:2px;\"> &nbsp; </font></td>");

			if (this.IsExtraRow())
				sBuf.Append("</tr>");

			// write up the row in 1 call
			iwl(sBuf.ToString());
		}
		#endregion
	}
}
