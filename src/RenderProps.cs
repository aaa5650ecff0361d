/*
 * Holds the tab control's render settings apart from the control: view-state keys and defaults,
 * lazily created style objects, the tab collection and the selection state. Scalar settings are
 * read and written through the owner's StateBag via StyleHelper with a default for each. The
 * objects are created on first access and saved and restored by slot position in SaveState and
 * LoadState. OnPostBack applies client-posted changes to tabs and returns the posted selection.
 * SelectedIndex resolves a visible, enabled tab and caches its collection position in
 * selectedItem, which SelectedTabReference reads.
 */
#region Using directives

using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Infragistics.WebUI.Shared;

#endregion // Using directives

namespace Infragistics.WebUI.UltraWebTab
{
    /// <summary>
	/// Storage for the designtime properties to avoid basic control from being passed into 
	/// the layout mechanism.
	/// </summary>
	public class RenderProps
	{
		#region Variables
		/// <summary>
		/// Keys for scalar settings in the owner's StateBag; renaming one means values saved under
		/// the old key are no longer found on postback.
		/// </summary>
		internal const string Bar_Height = "igA";
		internal const string Tab_Orientation = "igB";
		internal const string Text_Orientation = "igC";
		internal const string Selected_Tab = "igD";
		internal const string ThreeD_Effect = "igE";
		internal const string Browser_Target = "igK";
		internal const string Java_Script = "igL";
		internal const string Image_Directory = "igM";
		internal const string Left_ = "igN";
		internal const string Top_ = "igO";
		internal const string Position_ = "igP";
		internal const string LoadAll_TargetUrls = "igQ";
		internal const string Auto_PostBack = "igW";
        internal const string Java_ScriptCommon = "igY";
        internal const string Dummy_TargetUrl = "igZ";

		internal const string DefImageDirectory = "/ig_common/webtab2/";
		internal const string DefJavaScript = "/ig_common/webtab2/ig_webtab.js";
        internal const string DefJavaScriptCommon = "/ig_common/scripts/ig_csom.js";
		internal const string DefDummyTargetUrl = "dummy.htm";

		internal UltraWebTab owner;
		internal string originalID;
		internal string htmlID;
		internal string formID;
		internal string postMethod;
		/// <summary>
		/// Collection position of the selected tab, or -1; refreshed by the SelectedIndex getter
		/// and setter.
		/// </summary>
		internal int selectedItem = -1;
        /// <summary>
        /// Bit field read by IsUpLevel: flag bits at the bottom and a version in bits 12 to 15.
        /// </summary>
        internal int browser = 0;
		internal bool designMode = false;
		internal bool doPostBack = false;
		internal bool oldPane = false;

		internal Tabs tabs;

		private Infragistics.WebUI.Shared.Style controlStyle;
		private Infragistics.WebUI.Shared.Style defaultTabStyle;
		private Infragistics.WebUI.Shared.Style selectedTabStyle;
		private Infragistics.WebUI.Shared.Style hoverTabStyle;
		private Infragistics.WebUI.Shared.Style defaultTabSeparatorStyle;
		private Infragistics.WebUI.Shared.Style disabledTabStyle;
		internal ClientSideEvents clientSideEvents;
		internal RoundedImage roundedImage;
		#endregion

		#region Constructor, Accessors
		internal RenderProps(UltraWebTab owner)
		{
			this.owner = owner;
		}

		internal Infragistics.WebUI.Shared.Style ControlStyle
		{
			// The result of StyleHelper.GetProp is stored back into the field, so later reads and
			// SaveState see the same object.
			get { return controlStyle = StyleHelper.GetProp(controlStyle, IsTrackingViewState); }
		}

		internal Infragistics.WebUI.Shared.Style DefaultTabStyle
		{
			get { return defaultTabStyle = StyleHelper.GetProp(defaultTabStyle, IsTrackingViewState); }
			// The setter passes the existing style from the getter to StyleHelper.SetProp instead
			// of replacing the field.
			set { StyleHelper.SetProp(DefaultTabStyle, value); }
		}

		internal Infragistics.WebUI.Shared.Style SelectedTabStyle
		{
			get { return selectedTabStyle = StyleHelper.GetProp(selectedTabStyle, IsTrackingViewState); }
			set { StyleHelper.SetProp(SelectedTabStyle, value); }
		}

		internal Infragistics.WebUI.Shared.Style HoverTabStyle
		{
			get { return hoverTabStyle = StyleHelper.GetProp(hoverTabStyle, IsTrackingViewState); }
			set { StyleHelper.SetProp(HoverTabStyle, value); }
		}

		internal Infragistics.WebUI.Shared.Style DefaultTabSeparatorStyle
		{
			get { return defaultTabSeparatorStyle = StyleHelper.GetProp(defaultTabSeparatorStyle, IsTrackingViewState); }
			set { StyleHelper.SetProp(DefaultTabSeparatorStyle, value); }
		}
		

		internal Infragistics.WebUI.Shared.Style DisabledTabStyle
		{
			get { return disabledTabStyle = StyleHelper.GetProp(disabledTabStyle, IsTrackingViewState); }
			set { StyleHelper.SetProp(DisabledTabStyle, value); }
		}

		internal ClientSideEvents ClientSideEvents
		{
			// Created on first read with the owner's current tracking flag; the setter copies
			// values into this instance rather than swapping it.
			get
			{
				// Load the local clientside events.
				if (this.clientSideEvents == null)
				{
					this.clientSideEvents = new ClientSideEvents(this.IsTrackingViewState);
				}

				return this.clientSideEvents;
			}
			set
			{
				this.ClientSideEvents.CopyFrom(value);
			}
		}

		internal RoundedImage RoundedImage
		{
			get 
			{
				// Created on first read with this object as its argument; the setter copies into
				// the existing instance.
				if (this.roundedImage == null)
					this.roundedImage = new RoundedImage(this);

				return this.roundedImage;
			}
			set
			{
				this.RoundedImage.CopyFrom(value);
			}
		}

		internal string ImageDirectory
		{
			get 
			{
				string dir = StyleHelper.GetProp(ViewState, Image_Directory, DefImageDirectory);
				// Trimmed on every read, so stray spaces around a stored path are dropped.
				return dir.Trim();
			}
			set
			{
				StyleHelper.SetProp(ViewState, Image_Directory, value, DefImageDirectory);
			}
		}

		internal string JavaScript
		{
			get { return StyleHelper.GetProp(this.ViewState, Java_Script, DefJavaScript).Trim(); }
			set { StyleHelper.SetProp(ViewState, Java_Script, value, DefJavaScript); }
		}

		internal bool ThreeDEffect
		{
			get { return StyleHelper.GetProp(ViewState, ThreeD_Effect, true); }
			set { StyleHelper.SetProp( ViewState, ThreeD_Effect, value, true); }
		}

		internal bool LoadAllTargetUrls
		{
			get { return StyleHelper.GetProp(ViewState, LoadAll_TargetUrls, true); }
			set { StyleHelper.SetProp(ViewState, LoadAll_TargetUrls, value, true);}
		}

		internal int BarHeight
		{
			get { return StyleHelper.GetProp(ViewState, Bar_Height, 3); }
			set { StyleHelper.SetProp(ViewState, Bar_Height, value, 3);}
		}
	
		internal TabOrientation TabOrientation
		{
			// Enums are stored in view state as int and cast back on read.
			get { return (TabOrientation)StyleHelper.GetProp(ViewState, Tab_Orientation, (int)TabOrientation.TopLeft); }
			set { StyleHelper.SetProp(ViewState, Tab_Orientation, (int)value, (int)TabOrientation.TopLeft); }
		}

		internal TextOrientation TextOrientation
		{
			get { return (TextOrientation)StyleHelper.GetProp(ViewState, Text_Orientation, (int)TextOrientation.Horizontal); }
			set { StyleHelper.SetProp(ViewState, Text_Orientation, (int)value, (int)TextOrientation.Horizontal); }
		}

		internal BrowserTarget BrowserTarget
		{
			get { return (BrowserTarget)StyleHelper.GetProp(ViewState, Browser_Target, (int)BrowserTarget.Self); }
			set { StyleHelper.SetProp(ViewState, Browser_Target, (int)value, (int)BrowserTarget.Self); }
		}


		/// <summary>
		/// Tabs collection 
		/// </summary>
		internal Tabs Tabs
		{
            get
            {
                // If the owner is already tracking view state, the new collection starts tracking
                // immediately, so changes made after creation are saved.
                if (tabs == null)
                {
                    tabs = new Tabs();
                    if (IsTrackingViewState)
                        ((IStateManager)tabs).TrackViewState();
                }

                return tabs;
            }
		}
		#endregion

		#region IsUpLevel
		/// <summary>
		/// The version is the 4-bit field at bit 12. For 0x4001, the version is 4 and bit 0 is set,
		/// so the result is true. For 0x4002, bit 1 is set but needs version 5, so the result is
		/// false.
		/// </summary>
		internal bool IsUpLevel() 
		{			
			int version = (browser >> 12) & 15;
			if ( ((browser & 1) != 0) && (version >= 4))
				return true;
				
			if ( ((browser & 2) != 0) && (version >= 5))
				return true;

			return false;
		}
		#endregion

		#region OnPostBack
		internal int OnPostBack (string val) 
		{
			if (val == null || val.Length == 0) 
				return -2; 

			string[] records = val.Split('\u0001');
			int i = records.Length;
			string selTab = (i > 1) ? records[0] : val;

			// iterate backwards through the strings, to end up with selTab front
			while (--i > 0) {
				// parse string into id and props
				string[] s = records[i].Split('\u0002');
				int n = s.Length;
				int id = -1;

				// must have at least 2 values ID and one property
				if (n >= 2) {
					
					// An unparsable or out-of-range id leaves id at -1, so the record is skipped.
					try {id = Convert.ToInt16(s[0]);} 
					catch(ArgumentException) {}
					catch(FormatException) {}
					catch(OverflowException) {}

					// The id is decremented after the test: posted 0 targets the control itself,
					// and posted k targets tab k-1. A record for a missing tab is skipped.
					if (id-- >= 0) {
						Tab tab = (id < 0) ? null : Tabs.GetTab(id);
						if (id >= 0 && tab == null)
							continue;

						// Starting at the last field and taking only even positions pairs name
						// s[n-1] with value s[n]; with an even field count the trailing unpaired
						// field is ignored.
						while (--n > 1) {
							// properties are stored as name, value pairs
							if ((n & 1) != 0)
								continue;

							string value = s[n];

							// without a tab the property applies to the control
							if (tab == null) {
								// At control level only property "1" is applied, setting owner
								// Enabled. Boolean values are true when the posted string is
								// non-empty.
								if (s[n-1] == "1")
									owner.Enabled = (value.Length > 0);
								continue;
							}

							// this is the property
							switch(s[n-1]) {
								case "0": 
									tab.Visible = (value.Length > 0);
									break;
								case "1":
									tab.Enabled = (value.Length > 0);
									break;
								case "2":
									tab.Text = value;
									break;
								case "3":
									tab.Tooltip = value;
									break;
								case "4":
									tab.TargetUrl = value;
									break;
								case "5":
									tab.DefaultImage = value;
									break;
								case "6":
									tab.HoverImage = value;
									break;
								case "7":
									tab.SelectedImage = value;
									break;
								case "8":
									tab.DisabledImage = value;
									break;
							} // switch
						} // while
					} // if
				} // if
			} // while

			try 
			{
				return Convert.ToInt16(selTab);
			}
			catch (ArgumentException) 
			{
			}
			catch (FormatException) 
			{
			}
			catch (OverflowException) 
			{
			}
			return -2;
		}
		#endregion
		
		#region IsVis, Selected stuff

		/// <summary>
		/// A tab counts only when it exists and is both visible and enabled.
		/// </summary>
		private bool IsVis(Tab tab)
		{
			return (tab != null &&
				tab.Visible == true &&
				tab.Enabled == true);
		}
	

		internal int SelectedIndex
		{
			
			get
			{
				// A missing or non-int stored value counts as 0, and a negative one means none. If
				// the collection is empty, the stored position is returned unchanged while
				// selectedItem becomes -1.
				object tabIndex = this.ViewState[Selected_Tab];
				int selectedPos = (tabIndex is int) ?  ((int)tabIndex): 0;
				int i = (selectedPos >= 0) ? selectedPos : -1;
				Tab tab = null;

				if (this.Tabs.Count > 0 && i >= 0)
				{
					// see if the selected tab is visible
					while (i >= 0)
					{
						// keep looking until it is visible
						if (this.IsVis((tab = this.Tabs.GetTab(i))))
							break;
						i--;
					}

					if (i < 0)
					{
						// since the selected tab is hidden, we need to 
						// now look forward in the collection to display
						i = selectedPos;
						while ((tab = this.Tabs.GetTab(++i)) != null)
						{
							if (this.IsVis(tab))
								break;
						}

						if (tab == null)
							i = -1;
					}
				}

				// set the global selected item which caches the actual selected tabs reference
				this.selectedItem = (tab == null) ? -1 : this.Tabs.IndexOf(tab);
				// return the index
				return i;
			}
			set
			{
				// The raw value is stored. selectedItem changes only when conversion gives a valid
				// collection position, so SelectedTabReference works before the getter has run.
				this.ViewState[Selected_Tab] = value;

				// update in case we are in designMode (layout has not occured)
				int sel = this.Tabs.ConvertTabIndexToCollectionIndex(value);
				
				if (sel >= 0)
					this.selectedItem = sel;
			}
		}


		internal Tab SelectedTabReference
		{
			// An out-of-range cache or a non-Tab entry gives null.
			get
			{	object item = ((this.selectedItem < 0) || (this.selectedItem >= this.Tabs.Count)) ?
					null : this.Tabs[this.selectedItem];

				return (item is Tab) ? (Tab)item : null;
			}
		}
		#endregion	// SelectedIndex

		#region Save and Load State

		internal StateBag ViewState { get { return owner.GetBag(); } }

		internal bool IsTrackingViewState { get { return owner.GetTrack(); } }

		internal object SaveState(object ownerState)
		{
			// Slot order is 0 owner state, 1 tabs, 2 to 6 the five tab styles, 7 client events, 8
			// rounded image; LoadState reads the same positions. Objects never created leave their
			// slot null.
			object[] values = new Object[9];
			values[0] = ownerState;

			// an empty collection still saves its actions, so a clear survives the postback
			if (tabs != null)
			{
				values[1] = ((IStateManager)tabs).SaveViewState();
			}

			// save all the style's viewstates if they are defined
			if (this.defaultTabStyle != null)
				values[2] = ((IStateManager)this.defaultTabStyle).SaveViewState();

			if (this.selectedTabStyle != null)
				values[3] = ((IStateManager)this.selectedTabStyle).SaveViewState();

			if (this.hoverTabStyle != null)
				values[4] = ((IStateManager)this.hoverTabStyle).SaveViewState();

			if (this.defaultTabSeparatorStyle != null)
				values[5] = ((IStateManager)this.defaultTabSeparatorStyle).SaveViewState();

			if (this.disabledTabStyle != null)
				values[6] = ((IStateManager)this.disabledTabStyle).SaveViewState();

			if (this.clientSideEvents != null)
				values[7] = ((IStateManager)this.ClientSideEvents).SaveViewState();

			if (this.roundedImage != null)
				values[8] = ((IStateManager)this.RoundedImage).SaveViewState();

			// find out which one is the max filled out one
			int i = values.Length;
			// The full nine-slot array is returned whenever any slot is set; only a completely
			// empty result becomes null.
			while (--i >= 0)
				if (values[i] != null)
					break;

			// send the max filled out array
			return (i >= 0 ) ? values : null;
		}

		/// <summary>
		/// Slot 0 is not read here, so the owner's own state is left to the caller. Loading through
		/// the properties creates each object before it receives its state, and the length checks
		/// accept shorter arrays.
		/// </summary>
		internal void LoadState(object savedState)
		{	
			if (!(savedState is object[]))
				return;
		
			object[] values = (object[]) savedState;

			// make sure we have any values to load
			if (values.Length > 1 && values[1] != null)
				((IStateManager)this.Tabs).LoadViewState(values[1]);

			if (values.Length > 2 && values[2] != null)
				((IStateManager)this.DefaultTabStyle).LoadViewState(values[2]);

			if (values.Length > 3 && values[3] != null)
				((IStateManager)this.SelectedTabStyle).LoadViewState(values[3]);

			if (values.Length > 4 && values[4] != null)
				((IStateManager)this.HoverTabStyle).LoadViewState(values[4]);

			if (values.Length > 5 && values[5] != null)
				((IStateManager)this.DefaultTabSeparatorStyle).LoadViewState(values[5]);

			if (values.Length > 6 && values[6] != null)
				((IStateManager)this.DisabledTabStyle).LoadViewState(values[6]);

			if (values.Length > 7 && values[7] != null)
				((IStateManager) this.ClientSideEvents).LoadViewState(values[7]);

			if (values.Length > 8 && values[8] != null)
				((IStateManager) this.RoundedImage).LoadViewState(values[8]);
		}

		/// <summary>
		/// Going through the getters creates every collection, style, event and image object that
		/// is still missing before tracking starts.
		/// </summary>
		internal void TrackState()
		{
			((IStateManager)Tabs).TrackViewState();
			StyleHelper.TrackState(DefaultTabStyle);
			StyleHelper.TrackState(SelectedTabStyle);
			StyleHelper.TrackState(HoverTabStyle);
			StyleHelper.TrackState(DefaultTabSeparatorStyle);
			StyleHelper.TrackState(DisabledTabStyle);
			((IStateManager)this.ClientSideEvents).TrackViewState();
			((IStateManager)this.RoundedImage).TrackViewState();
		}
		#endregion
	}
}
