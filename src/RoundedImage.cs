/*
 * Holds the rounded-image settings in a StateBag that is created only when a property is first
 * read or written. Each property is stored under a short key, and it is removed when set back to
 * its default, so an instance left untouched holds no entries. Tracking can be switched on before
 * the bag exists: the flag is kept, and the ViewState getter applies it when it builds the bag.
 * The renderers read these values through rp.RoundedImage, and HasData tells whether anything is
 * set.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// Images that draw the tabs with rounded edges. Each image holds the left edge, the center
	/// and the right edge of a tab in one picture; the edges are shown in cells of their own,
	/// LeftSideWidth and RightSideWidth pixels wide. Kept in its own StateBag, so values set after
	/// tracking starts are saved across postbacks.
	/// </summary>
	public class RoundedImage : IStateManager
	{
		/// <summary>
		/// These are the bag keys of the properties. Values saved under an earlier key are no
		/// longer read once a key here changes.
		/// </summary>
		internal const string Normal_Image = "R_A";
		internal const string Hover_Image = "R_B";
		internal const string Selected_Image = "R_C";
		internal const string Disabled_Image = "R_D";
		internal const string Left_Width = "R_E";
		internal const string Right_Width = "R_F";
		internal const string Shift_Images = "R_G";
		internal const string Fill_Style = "R_H";
		/// <summary>
		/// This is the pixel width of each edge cell while LeftSideWidth or RightSideWidth is
		/// unset.
		/// </summary>
		internal const int DefSideWidth = 8;

		internal StateBag viewState;
		internal bool isTrackingViewState = false;
		internal RenderProps rp;

		/// <summary>
		/// Tracking starts at once when the owning RenderProps already tracks, so later settings
		/// are saved with the view state. A null rp leaves tracking off.
		/// </summary>
		internal RoundedImage(RenderProps rp)
		{
			this.rp = rp;
			if (rp != null && rp.IsTrackingViewState)
				((IStateManager)this).TrackViewState();
		}

		#region Properties
		[LocalizedDescription("LD_RoundedImage_P_NormalImage"), DefaultValue(""), NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string NormalImage
		{
			// An empty string is never stored, because SetProp removes the key and GetProp then
			// returns the empty default.
			get { return StyleHelper.GetProp(ViewState, Normal_Image, string.Empty); }
			set { StyleHelper.SetProp(ViewState, Normal_Image, value, string.Empty); }
		}

		[LocalizedDescription("LD_RoundedImage_P_HoverImage"), DefaultValue(""), NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string HoverImage
		{
			get { return StyleHelper.GetProp(ViewState, Hover_Image, string.Empty); }
			set { StyleHelper.SetProp(ViewState, Hover_Image, value, string.Empty); }
		}

		[LocalizedDescription("LD_RoundedImage_P_SelectedImage"), DefaultValue(""), NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string SelectedImage
		{
			get { return StyleHelper.GetProp(ViewState, Selected_Image, string.Empty); }
			set { StyleHelper.SetProp(ViewState, Selected_Image, value, string.Empty); }
		}

		[LocalizedDescription("LD_RoundedImage_P_DisabledImage"), DefaultValue(""), NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string DisabledImage
		{
			get { return StyleHelper.GetProp(ViewState, Disabled_Image, string.Empty); }
			set { StyleHelper.SetProp(ViewState, Disabled_Image, value, string.Empty); }
		}

		[LocalizedDescription("LD_RoundedImage_P_LeftSideWidth"), DefaultValue(DefSideWidth), NotifyParentProperty(true)]
		public int LeftSideWidth
		{
			// For example, setting 8 removes the key, so reading gives 8 from the default.
			get { return StyleHelper.GetProp(ViewState, Left_Width, DefSideWidth); }
			set { StyleHelper.SetProp(ViewState, Left_Width, value, DefSideWidth); }
		}

		[LocalizedDescription("LD_RoundedImage_P_RightSideWidth"), DefaultValue(DefSideWidth), NotifyParentProperty(true)]
		public int RightSideWidth
		{
			get { return StyleHelper.GetProp(ViewState, Right_Width, DefSideWidth); }
			set { StyleHelper.SetProp(ViewState, Right_Width, value, DefSideWidth); }
		}

		/// <summary>
		/// How many pixels lower the images of the tabs that are not selected are drawn, so the
		/// selected tab stands that much higher.
		/// </summary>
		[LocalizedDescription("LD_RoundedImage_P_ShiftOfImages"), DefaultValue(0), NotifyParentProperty(true)]
		public int ShiftOfImages
		{
			get { return StyleHelper.GetProp(ViewState, Shift_Images, 0); }
			set { StyleHelper.SetProp(ViewState, Shift_Images, value, 0); }
		}

		[LocalizedDescription("LD_RoundedImage_P_FillStyle"), DefaultValue(RoundedImageStyle.NotSet), NotifyParentProperty(true)]
		public RoundedImageStyle FillStyle
		{
			// A stored value of another type reads as NotSet, because GetProp checks the type.
			get { return StyleHelper.GetProp(ViewState, Fill_Style, RoundedImageStyle.NotSet); }
			set { StyleHelper.SetProp(ViewState, Fill_Style, value, RoundedImageStyle.NotSet); }
		}
		#endregion Properties

		#region Methods
		public override string ToString()
		{
			// This is empty when nothing is set; otherwise it is a localized marker text, not the
			// values themselves.
			if (!HasData(this))
				return string.Empty;
			return SR.GetString("UltraWebTab_HasData");
		}

		public void Reset()
		{
			// Clearing drops every stored value, so each property reads its default again.
			if (viewState != null)
				viewState.Clear();
		}

		/// <summary>
		/// A null source clears every setting.
		/// </summary>
		public void CopyFrom(RoundedImage source)
		{
			// Copying onto itself would clear the values before reading them.
			if (source == this)
				return;
			Reset();
			if (source == null)
				return;
			// Each value goes through its setter, so defaults are not stored, and while tracking
			// the copied values are saved.
			NormalImage = source.NormalImage;
			HoverImage = source.HoverImage;
			SelectedImage = source.SelectedImage;
			DisabledImage = source.DisabledImage;
			LeftSideWidth = source.LeftSideWidth;
			RightSideWidth = source.RightSideWidth;
			ShiftOfImages = source.ShiftOfImages;
			FillStyle = source.FillStyle;
		}

		/// <summary>
		/// False for null or when nothing is set.
		/// </summary>
		public static bool HasData(RoundedImage image)
		{
			// Only stored keys count. Values equal to their defaults are removed on set, so a bag
			// that holds only defaults reports false.
			return image != null && image.viewState != null && image.viewState.Count > 0;
		}
		#endregion Methods

		#region IStateManager
		internal StateBag ViewState
		{
			get
			{
				// A bag made after TrackViewState was called starts tracking here, so values set
				// later still reach SaveViewState.
				if (viewState == null)
				{
					viewState = new StateBag(false);
					if (isTrackingViewState)
						((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		/// <summary>
		/// Going through the property means a bag exists to load into even when nothing was set
		/// before.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)ViewState).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			if (viewState != null)
				return ((IStateManager)viewState).SaveViewState();
			// Null when the bag was never created.
			return null;
		}

		void IStateManager.TrackViewState()
		{
			// Only the first call changes anything.
			if (isTrackingViewState)
				return;
			isTrackingViewState = true;
			if (viewState != null)
				((IStateManager)viewState).TrackViewState();
		}
		#endregion IStateManager
	}
}
