/*
 * Holds a tab's content: a target URL, a user control URL, border settings and child controls.
 * While attached to an owner Tab, each property reads through that Tab, and each setter writes to
 * the Tab and also keeps a local copy. When detached, the local fields are used. SetOwner moves
 * values between the old owner, the local fields and the new owner. The Controls getter adds the
 * pane to the owner's owner's controls on access, whereas Children and HasData use base.Controls
 * and avoid that step.
 */
using System;
using System.Web.UI;
using System.Security.Permissions;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Drawing;

namespace Infragistics.WebUI.UltraWebTab
{
	[PersistChildren(false)]
	[ParseChildren(false)]
	[ToolboxItem(false)]
	public class ContentPane : Control, INamingContainer
	{
		/// <summary>
		/// The Tab whose properties back this pane; null while detached.
		/// </summary>
		internal Tab owner = null;
		/// <summary>
		/// These fields are the values used while owner is null, and they are refilled from the
		/// previous owner by SetOwner.
		/// </summary>
		private string targetUrl= string.Empty;
		private string userControlUrl = string.Empty;
		private System.Drawing.Color borderColor = System.Drawing.Color.Empty;
		private System.Web.UI.WebControls.Unit borderWidth = System.Web.UI.WebControls.Unit.Empty;
		private System.Web.UI.WebControls.BorderStyle borderStyle = System.Web.UI.WebControls.BorderStyle.NotSet;

		#region Constructors

		public ContentPane()
		{
		}

		#endregion Constructors

		/// <summary>
		/// First captures the current owner's values into the local fields, so detaching keeps
		/// them. Then it stores the new owner and, unless that owner is null or init is true,
		/// pushes the local values onto it, overwriting its settings. With init true, the new owner
		/// keeps its own values.
		/// </summary>
		internal void SetOwner( Tab owner, bool init )
		{
			if ( this.owner != null )
			{
				this.targetUrl = this.owner.TargetUrl;
				this.userControlUrl = this.owner.UserControlUrl;
				this.borderColor = this.owner.BorderColor;
				this.borderStyle = this.owner.BorderStyle;
				this.borderWidth = this.owner.BorderWidth;
			}
			this.owner = owner;
			if ( owner == null || init )
				return;
			owner.TargetUrl = this.targetUrl;
			owner.UserControlUrl = this.userControlUrl;
			owner.BorderColor = this.borderColor;
			owner.BorderStyle = this.borderStyle;
			owner.BorderWidth = this.borderWidth;
		}

		#region Properties

		/// <summary>
		/// Gets or sets a string that indicates the path to the page, which is shown in the item.
		/// </summary>
		[
			DefaultValue(""),
			LocalizedDescription("LD_ContentPane_P_TargetUrl")
		]
		public string TargetUrl 
		{
			get
			{
				if ( owner != null )
					return owner.TargetUrl;
				return this.targetUrl; 
			}
			set
			{
				if ( owner != null )
					owner.TargetUrl = value;
				// The owner receives the value unchanged, while the local copy is passed through
				// StyleHelper.String0.
				this.targetUrl = StyleHelper.String0( value );
				
			}
		}

		[
			DefaultValue(""),
			LocalizedDescription("LD_ContentPane_P_UserControlUrl")
		]
		public string UserControlUrl
		{
			get
			{
				if ( owner != null )
					return owner.UserControlUrl;
				return this.userControlUrl;
			}
			set 
			{ 
				if ( owner != null )
					owner.UserControlUrl = value;
				this.userControlUrl =  StyleHelper.String0( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UserControl UserControl 
		{
			// Calls EnsureChildren on the owner's owner first so that child controls exist, then
			// returns the first UserControl found in Controls, or null.
			get
			{
				if ( owner != null && owner.owner != null )
				{
					owner.owner.EnsureChildren( );
				}
				if ( HasControls() )
				{
					foreach ( object o in this.Controls )
					{
						if ( o is UserControl )
							return o as UserControl;
					}
				}
				return null;
			}
		}

		[BrowsableAttribute(false)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public override bool Visible { get => base.Visible; set => base.Visible = value; }

		[
			DefaultValue( typeof(System.Drawing.Color), "" ),
			LocalizedDescription("LD_ContentPane_P_BorderColor")
		]
		public System.Drawing.Color BorderColor
		{
			get
			{
				if ( owner != null )
					return owner.BorderColor;
				return this.borderColor;
			}
			set
			{
				if ( owner != null )
					owner.BorderColor = value;
				this.borderColor = value;
			}
		}

		[
			DefaultValue( typeof(System.Web.UI.WebControls.Unit), "" ),
			LocalizedDescription("LD_ContentPane_P_BorderWidth")
		]
		public System.Web.UI.WebControls.Unit BorderWidth
		{
			get
			{
				if ( owner != null )
					return owner.BorderWidth;
				return this.borderWidth;
			}
			set
			{
				if ( owner != null )
					owner.BorderWidth = value;
				this.borderWidth = value;
			}
		}

		[
			DefaultValue( System.Web.UI.WebControls.BorderStyle.NotSet ),
			LocalizedDescription("LD_ContentPane_P_BorderStyle")
		]
		public System.Web.UI.WebControls.BorderStyle BorderStyle
		{
			get
			{
				if ( owner != null )
					return owner.BorderStyle;
				return this.borderStyle;
			}
			set
			{
				if ( owner != null )
					owner.BorderStyle = value;
				this.borderStyle = value;
			}
		}

		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ControlCollection Children
		{
			get
			{
				// Returns the base collection directly, skipping the attach step in the Controls
				// override.
				return base.Controls;
			}
		}


		#endregion Proerties

		#region Control overrides

		public override ControlCollection Controls
		{
 			// Before returning, adds this pane to owner.owner.Controls if it is not already there.
 			// An HttpException from Add is swallowed and the base collection is still returned.
 			get
			{
				if ( owner != null )
				{
					if ( owner.owner != null )
					{
						if ( !( owner.owner.Controls.Contains( this ) ) )
						{
							try
							{
								owner.owner.Controls.Add( this );
							}
							catch ( HttpException )
							{
							}
						}
					}
				}
				return base.Controls;
			}
		}

		#endregion Control overrides
		
		#region Object overrides
		
		/// <summary>
		/// Creates a string representation for this object.
		/// </summary>
		public override string ToString() 
		{
			// HasData gives a URL, empty meaning only borders or controls are set, or null meaning
			// nothing is set.
			string haveData = HasData();

			if ( haveData == null )
				return string.Empty;

			if ( haveData.Length > 0 )
				return haveData;

			// Picks the resource key by whether there are child controls.
			return SR.GetString( base.Controls.Count > 0 ? "UltraWebTab_ContentPane_HasControls" : "UltraWebTab_HasData" );
		}

		#endregion Object overrides

		#region internal methods
		/// <summary>
		/// TargetUrl of any length wins. UserControlUrl needs more than four characters, e.g.
		/// "a.ascx" (6) is returned but "ab.c" (4) falls through.
		/// </summary>
		internal string HasData()
		{
			string url = this.TargetUrl;
			if ( StyleHelper.String0( url ).Length > 0 )
				return url;
			url = this.UserControlUrl;
			if ( StyleHelper.String0( url ).Length > 4 )
				return url;
			// Uses base.Controls so that checking for content never attaches the pane to the
			// owner's owner.
			if ( !this.BorderColor.IsEmpty || 
				!this.BorderWidth.IsEmpty ||
				this.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet ||
				base.Controls.Count != 0 )
				return string.Empty;
			return null;
		}

		/// <summary>
		/// Calls TrackViewState only when the pane is not already tracking.
		/// </summary>
		internal void TrackState()
		{
			if ( !this.IsTrackingViewState )
				this.TrackViewState();
		}

		/// <summary>
		/// LoadState and SaveState expose the protected view-state methods to other classes in the
		/// assembly.
		/// </summary>
		internal void LoadState(object savedState)
		{
			this.LoadViewState( savedState );
		}

		internal object SaveState()
		{
			return this.SaveViewState();
		}
		#endregion internal methods
	}
}
