/*
 * Implements a fixed-size dialog that rewrites the tab component's rp object with one of a list of
 * appearance presets, plus an optional computed border and a selected-tab shift. The constructor
 * builds the controls, swaps in localized text, takes rp from the owner's component and selects
 * the first entry in every list. The selection handlers only enable or disable the border and
 * shift groups and show a preview image. Apply, OK and double-click all run Ok_Click, which resets
 * the styles, dispatches to one Do* preset method, and then may run DoBorder and DoShift. Tab
 * separators tagged "preset" are added by the WinXP and Msn presets and removed by ValidateMsn on
 * the next apply, so they do not pile up.
 */
namespace Infragistics.WebUI.UltraWebTab
{
	using System;
	using Infragistics.WebUI.Shared;
	using System.Resources;
	using System.Web.UI.WebControls;
	using System.Drawing;
	using System.Data;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Design;
	using Style = Infragistics.WebUI.Shared.Style;
	using BorderStyle = System.Web.UI.WebControls.BorderStyle;

	/// <summary>
	/// Presets
	/// </summary>
	public class StylePresets: System.Windows.Forms.Form
	{
		/// <summary>
		/// Positions in the preset list box. Item 0 is "No Change", so each constant equals its
		/// item's index; for example, Msn = 9 is the last item.
		/// </summary>
		private const int Default = 1;
		private const int DefaultRounded = 2;
		private const int Win2000 = 3;
		private const int WinXP = 4;
		private const int Light1 = 5;
		private const int Blue1 = 6;
		private const int LightBorder=7;
		private const int BlueBorder=8;
		private const int Msn=9;
		
		/// <summary>
		/// Taken from the owner's component in the constructor; Ok_Click does nothing when it is
		/// null.
		/// </summary>
		internal RenderProps rp;
		private UltraTabDesigner owner;
		private System.Windows.Forms.ListBox preset;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox shiftOfTabs;
		private System.Windows.Forms.GroupBox borderPanel;
		private System.Windows.Forms.ComboBox borderStyle;
		private System.Windows.Forms.ComboBox borderDepth;
		private System.Windows.Forms.ComboBox borderWidth;
		private System.Windows.Forms.GroupBox shiftOfTabsPanel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox tabImage;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button Apply;
		/// <summary>
		/// Recomputed on every apply: "Y" for BottomLeft or BottomRight, otherwise empty. It is
		/// spliced into every image file name, so a bottom-oriented Win2000 preset uses
		/// ig_tab_win2000Y.gif.
		/// </summary>
		private String orient = string.Empty;

		public StylePresets(UltraTabDesigner owner)
		{
			this.InitializeComponent();
			this.FillLocalizedValues();
			this.owner = owner;
			// This must come before the SelectedIndex assignments, because selecting a preset item
			// fires preset_SelectedIndexChanged, which reads rp.TabOrientation.
			this.rp = ((UltraWebTab) owner.Component).rp;
			this.preset.SelectedIndex = 0;
			// Index 0 ("No Change") also fires borderStyle_SelectedIndexChanged, which keeps the
			// width and depth boxes disabled.
			this.borderStyle.SelectedIndex = 0;
			// Index 1 ("Normal") gives DoBorder a depth factor ss of 6.
			this.borderDepth.SelectedIndex = 1;
			this.borderWidth.SelectedIndex = 0;
			this.shiftOfTabs.SelectedIndex = 0;
			// The shift only applies to top tabs; this treats every orientation up to TopRight in
			// enum order as a top orientation.
			this.shiftOfTabs.Enabled = this.rp.TabOrientation <= TabOrientation.TopRight;
		}
		/// <summary>
		/// Release the Resources used
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Only explicit disposal releases the container, which owns imageList1.
			if( disposing )
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Localization
		private void FillLocalizedValues()
		{
			int ii;
			String locValue;
			// Each lookup falls back to the designer text when the resource is missing (the
			// exception is swallowed) or when the lookup returns null or an empty string.
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Label_Style"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
				this.label4.Text = locValue;
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Panel_BorderColor"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
				this.borderPanel.Text = locValue;
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Panel_TabShift"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
				this.shiftOfTabsPanel.Text = locValue;
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Label_Notes"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
				this.label2.Text = locValue;
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Label_NoteContent"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
			{
				int ix;
				// Breaks the numbered notes onto separate lines by inserting a newline one
				// character before the "2" and the "3". The index thresholds stop a digit near the
				// start from causing a break; for "1. abc 2. def" the "2" is at 7, so the newline
				// goes in at 6.
				if ((ix = locValue.IndexOf("2")) > 3)
					locValue = locValue.Insert(ix-1, "\n");
				if ((ix = locValue.IndexOf("3")) > 5)
					locValue = locValue.Insert(ix-1, "\n");
				this.label1.Text = locValue;
			}
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Label_ExampleofAppearance"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
				this.label5.Text = locValue;
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Title"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
				this.Text = locValue;
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Apply"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
				this.Apply.Text = locValue;
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_OK"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
				this.Ok.Text = locValue;
			locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Cancel"); }catch(MissingManifestResourceException){}
			if ( locValue != null && locValue.Length > 0 )
				this.Cancel.Text = locValue;
			// The keys end with each item's index, counting down, so "LD_StylePresets_Preset_0"
			// replaces "No Change". An item stays unchanged when its key has no value.
			ii = this.preset.Items.Count;
			while (ii-- > 0)
			{
				locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_Preset_" + ii); }catch(MissingManifestResourceException){}
				if ( locValue != null && locValue.Length > 0 )
					this.preset.Items[ii] = locValue;
			}
			ii = this.shiftOfTabs.Items.Count;
			while (ii-- > 0)
			{
				locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_ShiftOfTabs_" + ii); }catch(MissingManifestResourceException){}
				if ( locValue != null && locValue.Length > 0 )
					this.shiftOfTabs.Items[ii] = locValue;
			}
			ii = this.borderWidth.Items.Count;
			while (ii-- > 0)
			{
				locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_BorderWidth_" + ii); }catch(MissingManifestResourceException){}
				if ( locValue != null && locValue.Length > 0 )
					this.borderWidth.Items[ii] = locValue;
			}
			ii = this.borderDepth.Items.Count;
			while (ii-- > 0)
			{
				locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_BorderDepth_" + ii); }catch(MissingManifestResourceException){}
				if ( locValue != null && locValue.Length > 0 )
					this.borderDepth.Items[ii] = locValue;
			}
			ii = this.borderStyle.Items.Count;
			while (ii-- > 0)
			{
				locValue = string.Empty;try{locValue = SR.GetString("LD_StylePresets_BorderStyle_" + ii); }catch(MissingManifestResourceException){}
				if ( locValue != null && locValue.Length > 0 )
					this.borderStyle.Items[ii] = locValue;
			}
		}
		#endregion Localization

		#region Code generated by IDE
		private void InitializeComponent() 
		{ 
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager menuProperties = new System.Resources.ResourceManager(typeof(StylePresets)); 
			this.preset = new System.Windows.Forms.ListBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.shiftOfTabs = new System.Windows.Forms.ComboBox();
			this.borderPanel = new System.Windows.Forms.GroupBox();
			this.borderWidth = new System.Windows.Forms.ComboBox();
			this.borderDepth = new System.Windows.Forms.ComboBox();
			this.borderStyle = new System.Windows.Forms.ComboBox();
			this.shiftOfTabsPanel = new System.Windows.Forms.GroupBox();
			this.tabImage = new System.Windows.Forms.PictureBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.Apply = new System.Windows.Forms.Button();
			this.borderPanel.SuspendLayout();
			this.shiftOfTabsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// preset
			// 
			this.preset.Items.AddRange(new object[] {
														"No Change",
														"Default",
														"Default Rounded Images",
														"Windows 2000 *",
														"WindowsXP *",
														"Rounded Light Tabs *",
														"Rounded Blue Tabs *",
														"Rounded Light Tabs With Border *",
														"Rounded Blue Tabs With Border *",
														"Msn (tabs will be modified,- final layout only)*"});
			this.preset.Location = new System.Drawing.Point(16, 120);
			this.preset.Name = "preset";
			this.preset.Size = new System.Drawing.Size(224, 134);
			this.preset.TabIndex = 4;
			this.preset.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			this.preset.SelectedIndexChanged += new System.EventHandler(this.preset_SelectedIndexChanged);
			// 
			// Ok
			// 
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.Location = new System.Drawing.Point(200, 376);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(72, 24);
			this.Ok.TabIndex = 13;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(288, 376);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(72, 24);
			this.Cancel.TabIndex = 14;
			this.Cancel.Text = "&Cancel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(448, 80);
			this.label1.TabIndex = 2;
			this.label1.Text = "1. Most options in the list below will replace existing Appearance properties su" +
				"ch as RoundedImage, Font, BackColor, etc. with predefined values.\r\n2. Options m" +
				"arked by * will reset Left/Right TabOrientation to Top. Built-in rounded images" +
				" for these styles support only Top/Bottom TabOrientation and horizontal text.\r\n" +
				"3. Properties of individual tabs are not affected (except Msn style).";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Notes:";
			// 
			// shiftOfTabs
			// 
			this.shiftOfTabs.Items.AddRange(new object[] {
															 "No Change",
															 "None",
															 "1 pixel",
															 "2 pixels"});
			this.shiftOfTabs.Location = new System.Drawing.Point(16, 24);
			this.shiftOfTabs.Name = "shiftOfTabs";
			this.shiftOfTabs.Size = new System.Drawing.Size(160, 21);
			this.shiftOfTabs.TabIndex = 11;
			this.shiftOfTabs.Text = "shiftOfTabs";
			// 
			// borderPanel
			// 
			this.borderPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.borderWidth,
																					  this.borderDepth,
																					  this.borderStyle});
			this.borderPanel.Location = new System.Drawing.Point(16, 280);
			this.borderPanel.Name = "borderPanel";
			this.borderPanel.Size = new System.Drawing.Size(224, 64);
			this.borderPanel.TabIndex = 5;
			this.borderPanel.TabStop = false;
			this.borderPanel.Text = "&Border With Color Based on BackColor";
			// 
			// borderWidth
			// 
			this.borderWidth.Enabled = false;
			this.borderWidth.Items.AddRange(new object[] {
															 "1px",
															 "2px",
															 "3px",
															 "4px"});
			this.borderWidth.Location = new System.Drawing.Point(168, 24);
			this.borderWidth.Name = "borderWidth";
			this.borderWidth.Size = new System.Drawing.Size(40, 21);
			this.borderWidth.TabIndex = 8;
			this.borderWidth.Text = "comboBox3";
			// 
			// borderDepth
			// 
			this.borderDepth.Enabled = false;
			this.borderDepth.Items.AddRange(new object[] {
															 "Light",
															 "Normal",
															 "Sharp"});
			this.borderDepth.Location = new System.Drawing.Point(96, 24);
			this.borderDepth.Name = "borderDepth";
			this.borderDepth.Size = new System.Drawing.Size(64, 21);
			this.borderDepth.TabIndex = 7;
			this.borderDepth.Text = "comboBox2";
			// 
			// borderStyle
			// 
			this.borderStyle.Items.AddRange(new object[] {
															 "No Change",
															 "Outset",
															 "Inset"});
			this.borderStyle.Location = new System.Drawing.Point(16, 24);
			this.borderStyle.Name = "borderStyle";
			this.borderStyle.Size = new System.Drawing.Size(72, 21);
			this.borderStyle.TabIndex = 6;
			this.borderStyle.Text = "borderStyle";
			this.borderStyle.SelectedIndexChanged += new System.EventHandler(this.borderStyle_SelectedIndexChanged);
			// 
			// shiftOfTabsPanel
			// 
			this.shiftOfTabsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.shiftOfTabs});
			this.shiftOfTabsPanel.Location = new System.Drawing.Point(256, 280);
			this.shiftOfTabsPanel.Name = "shiftOfTabsPanel";
			this.shiftOfTabsPanel.Size = new System.Drawing.Size(192, 64);
			this.shiftOfTabsPanel.TabIndex = 10;
			this.shiftOfTabsPanel.TabStop = false;
			this.shiftOfTabsPanel.Text = "S&elected Tab Shift (Top tabs only)";
			// 
			// tabImage
			// 
			this.tabImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabImage.Enabled = false;
			this.tabImage.Location = new System.Drawing.Point(256, 120);
			this.tabImage.Name = "tabImage";
			this.tabImage.Size = new System.Drawing.Size(192, 134);
			this.tabImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.tabImage.TabIndex = 11;
			this.tabImage.TabStop = false;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(185, 85);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(menuProperties.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(16, 360);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(432, 3);
			this.label3.TabIndex = 12;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "&Style";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(256, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Example of Appearance";
			// 
			// Apply
			// 
			this.Apply.Location = new System.Drawing.Point(376, 376);
			this.Apply.Name = "Apply";
			this.Apply.Size = new System.Drawing.Size(72, 24);
			this.Apply.TabIndex = 15;
			this.Apply.Text = "&Apply";
			this.Apply.Click += new System.EventHandler(this.Apply_Click);
			// 
			// StylePresets
			// 
			this.AcceptButton = this.Ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(466, 415);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Apply,
																		  this.label5,
																		  this.label4,
																		  this.label3,
																		  this.tabImage,
																		  this.shiftOfTabsPanel,
																		  this.borderPanel,
																		  this.label2,
																		  this.label1,
																		  this.Cancel,
																		  this.Ok,
																		  this.preset});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StylePresets";
			this.Text = "Style Presets for UltraWebTab";
			this.borderPanel.ResumeLayout(false);
			this.shiftOfTabsPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion

		#region Handlers
		/// <summary>
		/// Applies the selection, then closes the form.
		/// </summary>
		private void listBox1_DoubleClick (object sender, System.EventArgs e)
		{
			this.Ok_Click(null, null);
			this.Close();
		}

		/// <summary>
		/// Apply has no DialogResult, so the form stays open. Each apply starts again from reset
		/// styles rather than layering onto the previous preset.
		/// </summary>
		private void Apply_Click(object sender, System.EventArgs e)
		{
			this.Ok_Click(sender, e);
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			// Index 0 ("No Change") skips every preset step but still runs DoBorder and DoShift at
			// the end.
			int ii = this.preset.SelectedIndex;
			if (this.rp == null)
				return;
			this.orient = this.rp.TabOrientation == TabOrientation.BottomLeft ||
				this.rp.TabOrientation == TabOrientation.BottomRight ? "Y" : "";
			if (ii > 0)
			{
				// For Msn, all non-Tab items are removed and a Tab is guaranteed at index 0 for
				// DoMsn. For other presets, only the "preset"-tagged separators left by an earlier
				// WinXP or Msn apply are removed.
				this.ValidateMsn(ii == Msn);
				Style controlStyle = this.rp.ControlStyle;
				// The tab styles, rounded image and control border are cleared first, so a preset
				// does not inherit values from the previously applied one.
				this.rp.DefaultTabStyle.Reset();
				this.rp.HoverTabStyle.Reset();
				this.rp.SelectedTabStyle.Reset();
				this.rp.DisabledTabStyle.Reset();
				this.rp.DefaultTabSeparatorStyle.Reset();
				controlStyle = this.rp.ControlStyle;
				this.rp.RoundedImage.Reset();
				controlStyle.BorderDetails.Reset();
				controlStyle.BackColor = Color.Empty;
				controlStyle.ForeColor = Color.Empty;
				controlStyle.BorderColor = Color.Empty;
				controlStyle.BorderWidth = Unit.Empty;
				controlStyle.BorderStyle = BorderStyle.NotSet;
				if (ii == Default)
				{
					this.DoDefault();
				}
				else if (ii == DefaultRounded)
				{
					this.DoDefaultRounded();
				}
				else
				{
					this.rp.ThreeDEffect = false;
					StyleHelper.ResetFont(controlStyle);
					//turn by left/right orientation to top,
					//-- images for these orientations don't
					//exist yet.
					if (this.rp.TabOrientation > TabOrientation.BottomRight)
						this.rp.TabOrientation &= TabOrientation.TopRight;
					//This is necessary in most cases (but not Msn):
					if (this.rp.TextOrientation != TextOrientation.Horizontal)
						this.rp.TextOrientation = TextOrientation.Horizontal;
					// Win2000 and WinXP return before DoBorder and DoShift. This matches
					// preset_SelectedIndexChanged, which disables both groups for them.
					if (ii <= WinXP)
					{
						if (ii == Win2000)
							this.DoWindows2000();	//defaultTabStyle.Height=20(22),
						else					//paddingTop=2,selPaddingBot=2,ShiftOfImages=2...
							this.DoWindowsXP();
						if (this.rp.designMode)
							this.owner.UpdateAll(true);
						return;	//no border padding/shift
					}
					// Msn takes the shift choice but never the computed border.
					if (ii == Msn)
					{
						this.DoMsn();
						this.DoShift();
						if (this.rp.designMode)
							this.owner.UpdateAll(true);
						return;	//no border padding/shift
					}
					// The four remaining presets differ only in image-name stem, tab background
					// and optional border color; only the two "Border" variants pass a non-empty
					// border color.
					switch (ii)
					{
						case Light1:
							this.DoColor("light", Color.FromArgb(245, 245, 245), Color.Empty);
							break;
						case Blue1:
							this.DoColor("blue", Color.FromArgb(225, 237, 255), Color.Empty);
							break;
						case LightBorder:
							this.DoColor("lightb", Color.FromArgb(245, 245, 245), 
								Color.FromArgb(128, 128, 128));
							break;
						case BlueBorder:
							this.DoColor("blueb", Color.FromArgb(225, 237, 255), 
								Color.FromArgb(0, 86, 215));
							break;
					}
				}
			}
			// DefaultRounded, LightBorder and BlueBorder keep their own border but still take the
			// shift choice.
			if (ii != DefaultRounded && ii != LightBorder && ii != BlueBorder)
			this.DoBorder();
			this.DoShift();
			// This runs only on the paths that did not return early.
			if (this.rp.designMode)
				this.owner.UpdateAll(true);
		}

		private void DoBorder()
		{
			// Maps the combo index to a style: 0 ("No Change") gives -1 and returns, 1 ("Outset")
			// gives 0, and 2 ("Inset") gives 1.
			int ii = this.borderStyle.SelectedIndex - 1;
			if (ii < 0)
				return;
			Style style = this.rp.ControlStyle;
			style.BorderColor = Color.Empty;
			style.BorderWidth = Unit.Empty;
			style.BorderStyle = BorderStyle.NotSet;
			style.BorderDetails.Reset();
			Color c = this.rp.ControlStyle.BackColor;
			int r = c.R;
			int g = c.G;
			int b = c.B;
			// A pure white or pure black BackColor is replaced by gray 190 to derive the border
			// shades.
			if (r == 255 && g == 255 && b == 255 ||
				r == 0 && g == 0 && b == 0)	//default style
			{
				const int tmp = 190;
				r = g = b = tmp;
			}
			//To simplify formulas, instead 0 - 9,
			//the values are: 4, 6, 8
			int ss = 4 + this.borderDepth.SelectedIndex * 2;
			// The light shade aa moves each channel toward 255 by ss/9, and the dark shade bb
			// scales it by 6/(ss+4). Because ss is 4 to 8, both stay within 0–255. Example: gray
			// 190 at "Normal" gives aa = 190 + 65*6/9 = 233 and bb = 190*6/10 = 114.
			Color aa = Color.FromArgb(r + (255-r) * ss / 9, g + (255-g) * ss / 9, b + (255-b) * ss / 9);
			Color bb = Color.FromArgb(r * 6 / (ss + 4), g * 6 / (ss + 4), b * 6 / (ss + 4));
			if (ii == 1)	//Inset: color A <=> B
			{
				Color tmp;
				tmp = bb;
				bb = aa;
				aa = tmp;
			}
			// Combo indexes 0–3 give widths of 1–4 pixels.
			int ww = this.borderWidth.SelectedIndex + 1;
			this.rp.ControlStyle.BorderWidth = Unit.Pixel(ww);
			this.rp.ControlStyle.BorderStyle = BorderStyle.Solid;
			BorderDetails bd = this.rp.ControlStyle.BorderDetails;
			// Outset gets light top/left and dark bottom/right edges; Inset has aa and bb swapped
			// above.
			bd.ColorBottom = bd.ColorRight = bb;
			bd.ColorLeft = bd.ColorTop = aa;
		}

		private void DoShift()
		{
			// Combo index 0 ("No Change") gives -1 and returns; "None" gives 0, "1 pixel" gives 1
			// and "2 pixels" gives 2.
			int shift = this.shiftOfTabs.SelectedIndex - 1;
			//RoundedImage supports only horizontal top tabs
			if (shift < 0 || this.rp.TabOrientation > TabOrientation.TopRight ||
				this.rp.TextOrientation == TextOrientation.Vertical)
				return;
			Unit none = Unit.Empty;
			Unit p = none;
			if (shift > 0)
				p = Unit.Pixel(shift);
			// With a shift of 2, normal tabs get 2px top padding and the selected tab gets 2px
			// bottom padding, so the selected tab sits 2 pixels higher. ShiftOfImages takes the
			// same number; a shift of 0 clears all of these paddings.
			this.rp.DefaultTabStyle.Padding.Top = p;
			this.rp.DefaultTabStyle.Padding.Bottom = none;
			this.rp.SelectedTabStyle.Padding.Top = none;
			this.rp.SelectedTabStyle.Padding.Bottom = p;
			this.rp.HoverTabStyle.Padding.Top = this.rp.HoverTabStyle.Padding.Bottom = none;
			this.rp.DisabledTabStyle.Padding.Top =  this.rp.DisabledTabStyle.Padding.Bottom = none;
			this.rp.RoundedImage.ShiftOfImages = shift;
		}

		private void DoWindows2000()
		{
			//Tab
			Style style = this.rp.DefaultTabStyle;
			style.Font.Name = "Microsoft Sans Serif";
			style.Font.Size = new FontUnit("8pt");
			style.ForeColor = Color.Black;
			// Top padding, selected-tab bottom padding and ShiftOfImages are set only for top tabs
			// (empty orient); bottom tabs get only the image variant.
			if (this.orient.Length == 0)
				style.Padding.Top = Unit.Pixel(2);
			style.Height = Unit.Pixel(20);
			style.BackColor = Color.FromArgb(0xD2D0CC);
			//SelectedTab
			style = this.rp.SelectedTabStyle;
			if (this.orient.Length == 0)
				style.Padding.Bottom = Unit.Pixel(2);
			//ControlStyle
			style = this.rp.ControlStyle;
			style.BorderStyle = BorderStyle.Ridge;
			style.BorderWidth = Unit.Pixel(2);
			style.BorderColor = Color.FromArgb(0xA0A0A0);
			style.BorderDetails.ColorTop = Color.White;
			style.BorderDetails.ColorLeft = Color.White;
			style.BorderDetails.WidthLeft = Unit.Pixel(1);
			style.BorderDetails.WidthTop = Unit.Pixel(1);
			style.BorderDetails.StyleTop = BorderStyle.Solid;
			style.BorderDetails.StyleLeft = BorderStyle.Solid;
			//RoundedImage
			if (this.orient.Length == 0)
				this.rp.RoundedImage.ShiftOfImages = 2;
			this.rp.RoundedImage.RightSideWidth = 10;
			this.rp.RoundedImage.LeftSideWidth = 10;
			// NormalImage is the only image this preset sets.
			this.rp.RoundedImage.NormalImage = "ig_tab_win2000" + this.orient + ".gif";
			this.rp.RoundedImage.FillStyle = RoundedImageStyle.LeftMergedWithCenter;
		}
		private void DoWindowsXP()
		{
			//Tab
			Style style = this.rp.DefaultTabStyle;
			style.Font.Name = "Microsoft Sans Serif";
			style.Font.Size = new FontUnit("8pt");
			style.ForeColor = Color.Black;
			style.BackColor = Color.FromArgb(0xFEFCFD);
			if (this.orient.Length == 0)
				style.Padding.Top = Unit.Pixel(2);
			style.Height = Unit.Pixel(22);
			//SelectedTab
			style = this.rp.SelectedTabStyle;
			if (this.orient.Length == 0)
				style.Padding.Bottom = Unit.Pixel(2);
			//ControlStyle
			style = this.rp.ControlStyle;
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.BorderColor = Color.FromArgb(0x949878);
			//RoundedImage
			this.rp.RoundedImage.SelectedImage = "ig_tab_winXP" + this.orient + "1.gif";
			this.rp.RoundedImage.HoverImage = "ig_tab_winXP" + this.orient + "2.gif";
			this.rp.RoundedImage.NormalImage = "ig_tab_winXP" + this.orient + "3.gif";
			if (this.orient.Length == 0)
				this.rp.RoundedImage.ShiftOfImages = 2;
			this.rp.RoundedImage.RightSideWidth = 6;
			this.rp.RoundedImage.LeftSideWidth = 7;
			this.rp.RoundedImage.FillStyle = RoundedImageStyle.LeftMergedWithCenter;
			// A 2-pixel separator is inserted at the front and tagged "preset", so ValidateMsn
			// removes it at the next apply.
			TabItem item = new TabSeparator(null, false);
			item.Tag = "preset";
			item.Style.Width = Unit.Pixel(2);
			this.rp.Tabs.Insert(0, item);
		}
		
		private void DoColor(String img, Color back, Color border)
		{
			//TabSettings
			this.rp.RoundedImage.SelectedImage = "ig_tab_" + img + this.orient + "2.gif";
			this.rp.RoundedImage.NormalImage = "ig_tab_" + img + this.orient + "1.gif";
			this.rp.RoundedImage.FillStyle = RoundedImageStyle.LeftMergedWithCenter;
			//Tab
			Style style = this.rp.DefaultTabStyle;
			style.Height = Unit.Pixel(20);
			style.BackColor = back;
			// Light1 and Blue1 pass Color.Empty and keep the control border that Ok_Click just
			// cleared.
			if (!border.IsEmpty)
			{
				//ControlStyle
				style = this.rp.ControlStyle;
				style.BorderStyle = BorderStyle.Solid;
				style.BorderWidth = Unit.Pixel(1);
				style.BorderColor = border;
			}
		}
		private void DoDefaultRounded()
		{
			//Tab
			Style style = this.rp.DefaultTabStyle;
			style.BackColor = Color.FromArgb(192, 192, 192);
			//ControlStyle
			style = this.rp.ControlStyle;
			// Ok_Click skips DoBorder for this preset, so this black border with white top and
			// left edges is kept.
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.BorderColor = Color.Black;
			style.BorderDetails.ColorTop = Color.White;
			style.BorderDetails.ColorLeft = Color.White;
			//TabSettings
			this.rp.RoundedImage.FillStyle = RoundedImageStyle.LeftMergedWithCenter;
		}
		private void DoDefault()
		{
			//ControlStyle
			Style style = this.rp.ControlStyle;
			style.BackColor = Color.Empty;
			style.ForeColor = Color.Empty;
			StyleHelper.ResetFont(style);
			// Unlike the rounded presets, this one keeps the tab orientation and then takes
			// DoBorder and DoShift.
			this.rp.ThreeDEffect = true;
		}

		private void ValidateMsn(bool all)
		{
			// The loop walks backward so that Remove does not shift items it has not visited yet;
			// cc counts the real Tab items.
			int ii = this.rp.Tabs.Count;
			int cc = 0;
			while (ii-- > 0)
			{
				TabItem tb = this.rp.Tabs[ii];
				if (tb is Tab)
				{
					++cc;
					// This undoes the first-tab padding and background set by an earlier Msn
					// apply. It matches only the file name for the current orient.
					if (tb.Style.BackgroundImage.Equals("ig_tab_msn" + this.orient + "0.gif"))
					{
						tb.Style.Padding.Left = Unit.Empty;
						tb.Style.BackgroundImage = string.Empty;
					}
				}
				else if (all || (tb.Tag != null && tb.Tag.Equals("preset")))
					this.rp.Tabs.Remove(tb);
			}
			// Adds a demo Tab when there is none, so DoMsn can style Tabs[0].
			if (all && cc == 0)
				this.rp.Tabs.Add(new Tab("Demo tab", false));
		}

		private void DoMsn()
		{
			//Tab
			Style style = this.rp.DefaultTabStyle;
			style.Font.Name = "Arial";
			style.Font.Size = new FontUnit("9pt");
			style.Font.Bold = true;
			style.ForeColor = Color.White;
			style.BackColor = Color.Transparent;
			style.Padding.Left = Unit.Pixel(20);
			style.Padding.Right = Unit.Pixel(3);
			style.Height = Unit.Pixel(34);
			// Normal tabs use suffix "2", the selected tab "1", the first tab "0" and the trailing
			// separator "4". ValidateMsn looks for suffix "0" to undo the first-tab change.
			style.BackgroundImage = "ig_tab_msn" + this.orient + "2.gif";
			style.BorderStyle = BorderStyle.None;
			style.CustomRules = "background-repeat:no-repeat";
			if (this.orient.Length > 0)
				style.CustomRules += ";background-position:left bottom";
			//SelectedTab
			style = this.rp.SelectedTabStyle;
			style.BackgroundImage = "ig_tab_msn" + this.orient + "1.gif";
			//ControlStyle
			style = this.rp.ControlStyle;
			style.BackColor = Color.FromArgb(0x4A63A5);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.BorderColor = Color.FromArgb(0x819FAD);
			style.BorderDetails.ColorRight = Color.FromArgb(90, 120, 160);
			style.BorderDetails.ColorBottom= Color.FromArgb(90, 120, 160);
			//	First tab
			style = this.rp.Tabs[0].Style;
			style.Padding.Left = Unit.Pixel(45);
			style.BackgroundImage = "ig_tab_msn" + this.orient + "0.gif";
			//	Separator
			TabItem item = new TabSeparator(null, false);
			item.Tag = "preset";
			style = item.Style;
			style.BackgroundImage = "ig_tab_msn" + this.orient + "4.gif";
			style.CustomRules = "background-repeat:no-repeat";
			if (this.orient.Length > 0)
				style.CustomRules += ";background-position:left bottom";
			style.Width = Unit.Pixel(10);
			// The 10-pixel image separator is appended after the last tab and tagged "preset" for
			// removal on the next apply.
			this.rp.Tabs.Add(item);
			if (this.rp.TabOrientation == TabOrientation.RightTop)	//tab under corner
				return;
			item = new TabSeparator(null, false);
			item.Tag = "preset";
			style = item.Style;
			style.Width = Unit.Pixel(20);
			// For other orientations, a 20-pixel blank separator also goes before the first tab.
			this.rp.Tabs.Insert(0, item);
		}
		#endregion

		private void preset_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int ii = this.preset.SelectedIndex;
			// Preview images are stored without an entry for "No Change", so preset n shows image
			// n-1, and index 0 or -1 clears the picture.
			this.tabImage.Image = ii < 1 ? null : this.imageList1.Images[ii-1];
			// These presets set their own control border; DoBorder is skipped for DefaultRounded,
			// LightBorder and BlueBorder, and never reached for WinXP, Win2000 and Msn.
			bool state = ii == DefaultRounded || ii == Msn || 
				ii == WinXP || ii == Win2000 || ii == LightBorder ||
				ii == BlueBorder;
			this.borderStyle.Enabled = !state;
			this.borderDepth.Enabled = !state;
			this.borderWidth.Enabled = !state;
			this.borderPanel.Enabled = !state;
			// The shift group stays enabled for DefaultRounded. Otherwise it is disabled for
			// Win2000, WinXP, and any orientation past TopRight, where DoShift does nothing.
			state = ii == DefaultRounded ? false : 
				this.rp.TabOrientation > TabOrientation.TopRight || ii == Win2000 || ii == WinXP;
			this.shiftOfTabsPanel.Enabled = !state;
			this.shiftOfTabs.Enabled = !state;
		}

		private void borderStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int ii = this.borderStyle.SelectedIndex;
			// Width and depth only take effect in DoBorder when a style other than "No Change" is
			// chosen.
			this.borderWidth.Enabled = ii > 0;
			this.borderDepth.Enabled = ii > 0;
		}
	}
}
