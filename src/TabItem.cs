/*
 * Tab items for an UltraWebTab keep their settings in ASP.NET view state. TabItem stores scalar
 * properties in a lazily created StateBag under short string keys, and its Style in a lazily
 * created style object, and saves both as a two-slot array. Tab adds selected, hover and disabled
 * styles plus a ContentPane, which grows the array to six slots; the base class still reads and
 * writes the first two. Values only reach saved state once TrackViewState has run, and objects
 * created after that start tracking as they are made. Tab.CopyFrom stores the source pane's border
 * and URL settings in the tab's own bag, and Restore later writes them back onto the pane.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.Web.UI;
namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// Base class for all TabItems in the UltraWebTab
	/// </summary>
	public abstract class TabItem : IStateManager
	{
		/// <summary>
		/// Keys into the StateBag returned by ViewState. Each property below reads and writes one
		/// of them, so two properties sharing a key would overwrite each other.
		/// </summary>
		internal const string Default_Image = "T_A";
		internal const string Hover_Image = "T_B";
		internal const string Selected_Image = "T_C";
		internal const string Disabled_Image = "T_D";
		internal const string Tag_ = "T_E";
		internal const string Text_ = "T_F";
		internal const string Key_ = "T_G";
		internal const string Visible_ = "T_K";
		internal const string Enabled_ = "T_L";
		internal const string Url_ = "T_U";
		internal const string Border_Style = "T_Q";
		internal const string Border_Width = "T_W";
		internal const string Border_Color = "T_Y";
		internal const string Tool_Tip = "T_T";
		internal const string Image_Alignment = "T_I";
		internal const string UserControl_Url = "T_J";
		internal const string ContentPaneID = "T_M";

		/// <summary>
		/// Created on first read of Style and reused after that. SaveViewState, TrackViewState and
		/// SetDirty use this field, so they see null until Style has been read.
		/// </summary>
		internal Infragistics.WebUI.Shared.Style style;
		/// <summary>
		/// Backing field for ViewState. It stays null until a bag-backed property is touched, and
		/// SaveViewState writes nothing for it while it is null.
		/// </summary>
		internal StateBag viewState;
		/// <summary>
		/// Returned by Owner and used by Tab.FindControl. It may be null, which FindControl checks.
		/// </summary>
		internal UltraWebTab owner;
		/// <summary>
		/// Set by TrackViewState and never cleared in this code. The lazy ViewState, Style and
		/// ContentPane getters read it, so objects made later start tracking too.
		/// </summary>
		internal bool isTrackingViewState = false;

		internal TabItem()
		{ }

		/// <summary>
		/// Text is stored before tracking starts, so with isTrack true that entry is not marked
		/// dirty by the bag. A null text leaves Text at its empty default.
		/// </summary>
		internal TabItem(string text, bool isTrack)
		{
			if (text != null)
				this.Text = text;
			if (isTrack)
				this.TrackViewState();
		}

		#region Properties
		[LocalizedDescription("LD_TabItem_P_DefaultImage")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string DefaultImage
		{
			get { return StyleHelper.GetProp(this.ViewState, Default_Image, string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, Default_Image, value, string.Empty); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		[LocalizedDescription("LD_TabItem_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style Style
		{
			// The result of StyleHelper.GetProp is stored back into the field, so the style
			// returned on first read is kept, and the current tracking flag is passed along.
			get { return this.style = StyleHelper.GetProp(this.style, this.isTrackingViewState); }
			// Goes through the Style getter so a target style exists before StyleHelper.SetProp
			// applies value to it.
			set { StyleHelper.SetProp(this.Style, value); }
		}

		[LocalizedDescription("LD_TabItem_P_Tag")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue((string)null)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(WebUI.UltraWebTab.TagConverter))]
		public object Tag
		{
			// Reads the bag directly with no default, so an unset Tag is null.
			get { return this.ViewState[Tag_]; }
			set { StyleHelper.SetProp(this.ViewState, Tag_, value, null); }
		}

		[LocalizedDescription("LD_TabItem_P_Key")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue((string)null)]
		[NotifyParentProperty(true)]
		public string Key
		{
			get { return StyleHelper.GetProp(this.ViewState, Key_, (string)null); }
			set { StyleHelper.SetProp(this.ViewState, Key_, value, null); }
		}

		[LocalizedDescription("LD_TabItem_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Text
		{
			get
			{
				return StyleHelper.GetProp(this.ViewState, Text_, string.Empty);
			}
			set
			{
				// Only the exact, case-sensitive string "NotSet" gets a space appended, so setting
				// "NotSet" stores "NotSet ". Any other value, including "notset", is stored as
				// given.
				if ("NotSet".Equals(value))
				{
					value += " ";
				}
				StyleHelper.SetProp(this.ViewState, Text_, value, string.Empty);
			}
		}

		[LocalizedDescription("LD_TabItem_P_ImageAlignment")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(ImageAlign.Left)]
		public ImageAlign ImageAlign
		{
			get { return StyleHelper.GetProp(this.ViewState, Image_Alignment, ImageAlign.Left); }
			set { StyleHelper.SetProp(this.ViewState, Image_Alignment, value, ImageAlign.Left); }
		}

		[LocalizedDescription("LD_TabItem_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool Visible
		{
			get { return StyleHelper.GetProp(this.ViewState, Visible_, true); }
			set { StyleHelper.SetProp(this.ViewState, Visible_, value, true); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public UltraWebTab Owner {
			get { return this.owner;}
		}
		#endregion Properties

		#region Methods

		public override string ToString()
		{
			// Returns Text when StyleHelper.String0 of it has a nonzero length, otherwise the
			// "[Separator]" placeholder.
			string s = this.Text;
			if (StyleHelper.String0(s).Length > 0)
				return s;
			else
				return "[Separator]";
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CopyFrom(TabItem source)
		{
			((System.Web.UI.WebControls.Style)this.Style).CopyFrom(source.Style);

			// Each value goes through its setter, so it lands in this item's bag with the same
			// default handling as a normal assignment.
			this.Text = source.Text;
			this.DefaultImage = source.DefaultImage;
			this.Tag = source.Tag;
			this.Visible = source.Visible;
			this.Key = source.Key;
		}

		#region IStateManager
		internal StateBag ViewState
		{
			get
			{
				// StateBag(false) makes key lookup case-sensitive. A bag created after
				// TrackViewState has run starts tracking at once, so later writes are marked dirty
				// and saved.
				if (this.viewState == null)
				{
					this.viewState = new StateBag(false);
					if (this.isTrackingViewState)
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetDirty()
		{
			// Tracking is switched on first because StateBag only records dirty flags, and only
			// saves dirty entries, while it is tracking.
			this.TrackViewState();

			if (this.viewState != null)
			{
				// Marking every existing key dirty makes the next SaveViewState write the whole
				// bag, not only entries changed since tracking began. Keys never set stay absent.
				foreach (string key in this.viewState.Keys)
					this.viewState.SetItemDirty(key, true);
			}

			StyleHelper.DirtyState(this.style);
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object SaveViewState()
		{
			// Slot 0 holds the bag's state and slot 1 the style's. Tab.SaveViewState keeps this
			// layout and adds slots 2 to 5.
			object[] viewStateObjects = new object[2];

			if (this.viewState != null)
				viewStateObjects[0] = ((IStateManager)this.viewState).SaveViewState();

			if (this.style != null)
				viewStateObjects[1] = ((IStateManager)this.style).SaveViewState();

			// An item with nothing to save yields null instead of an array of two nulls.
			if (viewStateObjects[0] == null && viewStateObjects[1] == null)
				return null;
			else
				return viewStateObjects;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void LoadViewState(object savedState)
		{
			// Anything other than an object array, including null, is ignored. Each slot is read
			// behind a length check, so a shorter array leaves the missing parts untouched.
			if (!(savedState is object[]))
				return;

			object[] viewStateObjects = (object[])savedState;

			if (viewStateObjects.Length > 0 && viewStateObjects[0] != null)
				((IStateManager)this.ViewState).LoadViewState(viewStateObjects[0]);

			if (viewStateObjects.Length > 1 && viewStateObjects[1] != null)
				((IStateManager)this.Style).LoadViewState(viewStateObjects[1]);
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void TrackViewState()
		{
			// Makes repeated calls a no-op. The flag is set before the bag and style are tracked.
			if (this.isTrackingViewState == true)
				return;

			this.isTrackingViewState = true;

			if (this.viewState != null)
				((IStateManager)this.viewState).TrackViewState();

			// The style field is passed even while it is null. A style created later gets the
			// tracking flag from the Style getter instead.
			StyleHelper.TrackState(this.style);
		}
		#endregion IStateManager
		#endregion Methods
	}

	/// <summary>
	/// Represents an item in the UltraWebTab
	/// </summary>
	public class Tab : TabItem
	{
		/// <summary>
		/// Like the base Style, each of these is created on first read of its property. Saving,
		/// tracking and dirtying use the fields, so they see null until then.
		/// </summary>
		private Infragistics.WebUI.Shared.Style selectedStyle = null;
		private Infragistics.WebUI.Shared.Style hoverStyle = null;
		private Infragistics.WebUI.Shared.Style disabledStyle = null;
		/// <summary>
		/// Created lazily by the ContentPane getter. FindControl, Controls and SaveViewState read
		/// this field, so they never create a pane.
		/// </summary>
		private ContentPane contentPane = null;
		private ITemplate template = null;

		internal int css = 0;

		#region Construction

		/// <summary>
		/// Creates a Tab
		/// </summary>
		public Tab()
		{ }

		/// <summary>
		/// Creates a Tab with specified Text
		/// </summary>
		/// <param name="text">Text to use for this Tab</param>
		public Tab(string text) : base(text, true)
		{ }

		internal Tab(string text, bool isTrack) : base(text, isTrack)
		{ }

		#endregion Construction

		#region Properties
		[LocalizedDescription("LD_Tab_P_SelectedStyle")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style SelectedStyle
		{
			// Same lazy pattern as Style: the style returned by StyleHelper.GetProp is stored back
			// in the field.
			get { return this.selectedStyle = StyleHelper.GetProp(this.selectedStyle, this.isTrackingViewState); }
			set { StyleHelper.SetProp(this.SelectedStyle, value); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		[LocalizedDescription("LD_Tab_P_HoverStyle")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style HoverStyle
		{
			get { return this.hoverStyle = StyleHelper.GetProp(this.hoverStyle, this.isTrackingViewState); }
			set { StyleHelper.SetProp(this.HoverStyle, value); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		[LocalizedDescription("LD_Tab_P_DisabledStyle")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get { return this.disabledStyle = StyleHelper.GetProp(this.disabledStyle, this.isTrackingViewState); }
			set { StyleHelper.SetProp(this.DisabledStyle, value); }
		}

		[LocalizedDescription("LD_Tab_P_HoverImage")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string HoverImage
		{
			get { return StyleHelper.GetProp(this.ViewState, Hover_Image, string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, Hover_Image, value, string.Empty); }
		}

		[LocalizedDescription("LD_Tab_P_SelectedImage")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string SelectedImage
		{
			get { return StyleHelper.GetProp(this.ViewState, Selected_Image, string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, Selected_Image, value, string.Empty); }
		}

		[LocalizedDescription("LD_Tab_P_DisabledImage")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string DisabledImage
		{
			get { return StyleHelper.GetProp(this.ViewState, Disabled_Image, string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, Disabled_Image, value, string.Empty); }
		}

		[LocalizedDescription("LD_Tab_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return StyleHelper.GetProp(this.ViewState, Enabled_, true); }
			set { StyleHelper.SetProp(this.ViewState, Enabled_, value, true); }
		}

		[LocalizedDescription("LD_Tab_P_Tooltip")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		public string Tooltip
		{
			get { return StyleHelper.GetProp(this.ViewState, Tool_Tip, string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, Tool_Tip, value, string.Empty); }
		}

		[Browsable(false)] 
		[EditorBrowsable(EditorBrowsableState.Never)] 
		[DefaultValue("")]
		public string ID
		{
			get { return StyleHelper.GetProp(this.ViewState, ContentPaneID, string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, ContentPaneID, value, string.Empty); }
		}

		[LocalizedDescription("LD_Tab_P_ContentPane")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public ContentPane ContentPane
		{
			get
			{
				// A new pane is made on first read and attached with SetOwner(this, true). Every
				// read while tracking calls TrackState on the pane, whether it is new or existing.
				if (this.contentPane == null)
				{
					this.contentPane = new ContentPane();
					this.contentPane.SetOwner(this, true);
				}

				if (this.isTrackingViewState == true)
					this.contentPane.TrackState();

				return this.contentPane;
			}
			set
			{
				// An incoming pane is first detached with SetOwner(null, false); when null is
				// assigned, the current pane is detached instead. Then the new pane, if any, is
				// stored and attached to this tab.
				if (value != null)
					value.SetOwner(null, false);
				else if (this.contentPane != null)
					this.contentPane.SetOwner(null, false);

				if ((this.contentPane = value) != null)
					this.contentPane.SetOwner(this, false);
			}
		}

		/// <summary>
		/// TargetUrl, UserControlUrl and the border values live in this tab's bag. CopyFrom fills
		/// them from a source pane, and Restore copies them onto ContentPane.
		/// </summary>
		internal string TargetUrl
		{
			get { return StyleHelper.GetProp(this.ViewState, Url_, string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, Url_, value, string.Empty); }
		}

		internal string UserControlUrl
		{
			get { return StyleHelper.GetProp(this.ViewState, UserControl_Url, string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, UserControl_Url, value, string.Empty); }
		}

		internal Color BorderColor
		{
			get { return StyleHelper.GetProp(this.ViewState, Border_Color, Color.Empty); }
			set { StyleHelper.SetProp(this.ViewState, Border_Color, value, Color.Empty); }
		}

		internal Unit BorderWidth
		{
			get { return StyleHelper.GetProp(this.ViewState, Border_Width, Unit.Empty); }
			set { StyleHelper.SetProp(this.ViewState, Border_Width, value, Unit.Empty); }
		}

		internal BorderStyle BorderStyle
		{
			// The enum is stored as an int with 0 as the default, which maps to
			// BorderStyle.NotSet.
			get { return (BorderStyle)StyleHelper.GetProp(this.ViewState, Border_Style, 0); }
			set { StyleHelper.SetProp(this.ViewState, Border_Style, (int)value, 0); }
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Performs a recursive search for a control in this Tab with the specified ID.
		/// </summary>
		public Control FindControl(string id)
		{
            // The owning control builds its children first so the pane's controls exist. Without
            // an owner, the search covers only what the pane already holds.
            if(this.owner != null)
                this.owner.EnsureChildren();

			// Passes the field, not the property, so a tab without a pane returns null instead of
			// creating one.
			return this.FindControlRecursive(this.contentPane, id);
		}

		private Control FindControlRecursive(Control cc, string id)
		{
			if (cc == null || !cc.HasControls())
				return null;

			Control result;
			string idName;
			foreach (Control child in cc.Controls)
			{
				// child.FindControl looks up id within the child's naming container. A hit is
				// accepted only when the ids match ignoring case, or when id ends with a colon
				// plus the found ID. For example, id "Pane:Btn1" and ID "btn1" give "pane:btn1",
				// which ends with ":btn1".
				result = child.FindControl(id);
				if (result != null)
				{
                    // id is lowered in place, so later iterations and the recursive calls get the
                    // lowercase form.
                    id = id.ToLower();
					idName = result.ID.ToLower();
					if (id.Equals(idName) || id.EndsWith(":" + idName))
						return result;
				}
                
				// The search is depth-first: each child's subtree is searched before the next
				// sibling, and the first match wins.
				result = this.FindControlRecursive(child, id);
				if (result != null)
					return result;
			}

			return null;
		}

		/// <summary>
		/// Returns the text of this Tab
		/// </summary>
		/// <returns>Text of this Tab</returns>
		public override string ToString()
		{
			// Same rule as TabItem.ToString, but with "[Tab]" as the placeholder.
			string s = this.Text;
			if (StyleHelper.String0(s).Length > 0)
				return s;
			else
				return "[Tab]";
		}

		internal ControlCollection Controls()
		{
			// Returns null, not an empty collection, when there is no pane or the pane has no
			// controls.
			if (this.contentPane != null && this.contentPane.HasControls())
				return this.contentPane.Controls;

			return null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void CopyFrom(TabItem source)
		{
			// Base properties and Style are copied first. The Tab-only part runs only when source
			// is a Tab.
			base.CopyFrom(source);

			if (!(source is Tab))
				return;

			Tab tab = (Tab)source;
			this.Tooltip = tab.Tooltip;
			this.Enabled = tab.Enabled;
			this.HoverImage = tab.HoverImage;
			this.SelectedImage = tab.SelectedImage;
			this.DisabledImage = tab.DisabledImage;

			((System.Web.UI.WebControls.Style)this.HoverStyle).CopyFrom(tab.HoverStyle);
			((System.Web.UI.WebControls.Style)this.SelectedStyle).CopyFrom(tab.SelectedStyle);
			((System.Web.UI.WebControls.Style)this.DisabledStyle).CopyFrom(tab.DisabledStyle);
			// Reading tab.ContentPane creates a pane on the source when it has none. The pane's
			// border and URL settings are copied into this tab's bag, and then the pane and
			// template references are assigned directly, so both tabs hold the same objects.
			this.BorderColor = tab.ContentPane.BorderColor;
			this.TargetUrl = tab.ContentPane.TargetUrl;
			this.UserControlUrl = tab.ContentPane.UserControlUrl;
			this.BorderStyle = tab.ContentPane.BorderStyle;
			this.BorderWidth = tab.ContentPane.BorderWidth;
			this.contentPane = tab.contentPane;
			this.template = tab.template;
		}

		internal void Restore()
		{
			// Uses the ContentPane getter, which creates a pane if needed. It sets the pane's
			// owner field directly, then writes back the values CopyFrom stored in this tab's bag.
			this.ContentPane.owner = this;
			this.ContentPane.TargetUrl = this.TargetUrl;
			this.ContentPane.UserControlUrl = this.UserControlUrl;
			this.ContentPane.BorderColor = this.BorderColor;
			this.ContentPane.BorderStyle = this.BorderStyle;
			this.ContentPane.BorderWidth = this.BorderWidth;
		}

		public override object SaveViewState()
		{
			// Slots 0 and 1 match TabItem.SaveViewState so base.LoadViewState can read them. Slots
			// 2 to 4 are the selected, hover and disabled styles, and slot 5 is the pane.
			object[] viewStateObjects = new object[6];

			if (this.viewState != null)
				viewStateObjects[0] = ((IStateManager)this.viewState).SaveViewState();

			if (this.style != null)
				viewStateObjects[1] = ((IStateManager)this.style).SaveViewState();

			if (this.selectedStyle != null)
				viewStateObjects[2] = ((IStateManager)this.selectedStyle).SaveViewState();

			if (this.hoverStyle != null)
				viewStateObjects[3] = ((IStateManager)this.hoverStyle).SaveViewState();

			if (this.disabledStyle != null)
				viewStateObjects[4] = ((IStateManager)this.disabledStyle).SaveViewState();

			// The pane's state is saved only when HasData returns something non-null.
			if (this.contentPane != null && this.contentPane.HasData() != null)
				viewStateObjects[5] = this.contentPane.SaveState();


			// Scans down from the last slot and stops at the first non-null one. With only slot 2
			// filled, the loop stops at i = 2 and the whole array is returned; if all six are
			// null, i ends at -1 and null is returned.
			int i = viewStateObjects.Length;
			while (i-- > 0)
				if (viewStateObjects[i] != null)
					break;

			if (i >= 0)
				return viewStateObjects;
			else
				return null;
		}

		public override void LoadViewState(object savedState)
		{
			if (!(savedState is object[]))
				return;

			// The base reads slots 0 and 1. Each later slot is guarded by a length check here, so
			// a two-slot array from TabItem also loads.
			base.LoadViewState(savedState);

			object[] viewStateObjects = (object[])savedState;

			if (viewStateObjects.Length > 2 && viewStateObjects[2] != null)
				((IStateManager)this.SelectedStyle).LoadViewState(viewStateObjects[2]);

			if (viewStateObjects.Length > 3 && viewStateObjects[3] != null)
				((IStateManager)this.HoverStyle).LoadViewState(viewStateObjects[3]);

			if (viewStateObjects.Length > 4 && viewStateObjects[4] != null)
				((IStateManager)this.DisabledStyle).LoadViewState(viewStateObjects[4]);

			// The ContentPane getter creates and attaches a pane, if none exists, before its state
			// is loaded.
			if (viewStateObjects.Length > 5 && viewStateObjects[5] != null)
				this.ContentPane.LoadState(viewStateObjects[5]);
		}

		public override void TrackViewState()
		{
			// Checked before calling base because base sets the flag. Without this check, a second
			// call would repeat the extra tracking below.
			if (isTrackingViewState)
				return;

			base.TrackViewState();

			StyleHelper.TrackState(this.selectedStyle);
			StyleHelper.TrackState(this.hoverStyle);
			StyleHelper.TrackState(this.disabledStyle);

			// Pane tracking starts here only if a pane exists. A pane created later gets
			// TrackState from the ContentPane getter.
			if (this.contentPane != null)
				this.contentPane.TrackState();
		}

		public override void SetDirty()
		{
			// The base starts tracking and dirties the bag and Style. The three extra styles are
			// dirtied here; SetDirty does not touch the content pane.
			base.SetDirty();

			StyleHelper.DirtyState(this.selectedStyle);
			StyleHelper.DirtyState(this.hoverStyle);
			StyleHelper.DirtyState(this.disabledStyle);
		}

		#endregion Methods

		#region ContentTemplate
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DefaultValue((string)null)]
		[TemplateContainer(typeof(ContentPane))]
		[Browsable(false)]
		public ITemplate ContentTemplate
		{
			// The template is only stored and returned. SaveViewState does not include it, and
			// CopyFrom shares it by reference.
			get { return this.template; }
			set { this.template = value; }
		}
		#endregion
	}

}
