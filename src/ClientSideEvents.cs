/*
 * Stores five client-side script handler strings in a StateBag that is created on first use, each
 * under its own short key, with an empty string passed to StyleHelper as the default. The
 * IStateManager members route view-state tracking, saving and loading to that bag. Tracking can
 * start before the bag exists; the flag is then applied when the ViewState getter creates it.
 * HasData reports whether any handler is non-empty, and ToString uses it to return either empty
 * text or a localized marker rather than the scripts. CopyFrom copies all five values, or clears
 * them when the source is null.
 */
using System.Web.UI;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebTab
{
	public class ClientSideEvents : IStateManager
	{
		/// <summary>
		/// Key strings passed to StyleHelper to address each handler's entry in ViewState, one
		/// distinct key per property.
		/// </summary>
		internal const string Initialize_Tabs = "C_A";
		internal const string After_Select    = "C_B";
		internal const string Before_Select   = "C_C";
		internal const string Mouse_Over      = "C_D";
		internal const string Mouse_Out       = "C_E";
		/// <summary>
		/// Stays null until the ViewState getter first runs; SaveViewState returns null while it is
		/// still null.
		/// </summary>
		internal	StateBag	viewState;
		/// <summary>
		/// Set by TrackViewState and never cleared here; the ViewState getter applies it to a bag
		/// created later.
		/// </summary>
		internal	bool		isTrackingViewState=false;

		#region constructors
		public ClientSideEvents()
		{
		}

		/// <summary>
		/// Passing true starts tracking at once, so later property sets land in a tracked bag.
		/// </summary>
		internal ClientSideEvents( bool isTrack )
		{
			if ( isTrack )
				((IStateManager)this).TrackViewState();
		}

		#endregion constructors

		#region Properties

		/// <summary>
		/// Gets/Sets the Initialize_Tabs event property using the client script
		/// </summary>
		[
		LocalizedDescription("LD_ClientSideEvents_P_InitializeTabs"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ClientSideEventEditor), typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab")
		]
		public string InitializeTabs
		{
			get
			{
				return StyleHelper.GetProp( ViewState, Initialize_Tabs, string.Empty );
			}
			set
			{
				StyleHelper.SetProp( ViewState, Initialize_Tabs, value, string.Empty );
			}
		}

		/// <summary>
		/// Gets/Sets the After_Select event property using the client script
		/// </summary>
		[
			LocalizedDescription("LD_ClientSideEvents_P_AfterSelectedTabChange"),
			DefaultValue(""),
			Editor(typeof(ClientSideEventEditor), typeof(UITypeEditor)),
			ClientSideEventArguments("oWebTab, oTab, oEvent"),
			NotifyParentProperty(true)
		]
		public string AfterSelectedTabChange
		{
			get
			{
				return StyleHelper.GetProp( ViewState, After_Select, string.Empty );
			}
			set
			{
				StyleHelper.SetProp( ViewState, After_Select, value, string.Empty );
			}
		}

		/// <summary>
		/// Gets/Sets the Before_Select event property using the client script
		/// </summary>
		[
			LocalizedDescription("LD_ClientSideEvents_P_BeforeSelectedTabChange"),
			DefaultValue(""),
			Editor(typeof(ClientSideEventEditor), typeof(UITypeEditor)),
			ClientSideEventArguments("oWebTab, oTab, oEvent"),
			NotifyParentProperty(true)
		]
		public string BeforeSelectedTabChange
		{
			get
			{
				return StyleHelper.GetProp( ViewState, Before_Select, string.Empty );
			}
			set
			{
				StyleHelper.SetProp( ViewState, Before_Select, value, string.Empty );
			}
		}

		/// <summary>
		/// Gets/Sets the Mouse_Over event property using the client script
		/// </summary>
		[
			LocalizedDescription("LD_ClientSideEvents_P_MouseOver"),
			DefaultValue(""),
			Editor(typeof(ClientSideEventEditor), typeof(UITypeEditor)),
			ClientSideEventArguments("oWebTab, oTab, oEvent"),
			NotifyParentProperty(true)
		]
		public string MouseOver
		{
			get
			{
				return StyleHelper.GetProp( ViewState, Mouse_Over, string.Empty );
			}
			set
			{
				StyleHelper.SetProp( ViewState, Mouse_Over, value, string.Empty );
			}
		}

		/// <summary>
		/// Gets/Sets the Mouse_Out event property using the client script
		/// </summary>
		[
			LocalizedDescription("LD_ClientSideEvents_P_MouseOut"),
			DefaultValue(""),
			Editor(typeof(ClientSideEventEditor), typeof(UITypeEditor)),
			ClientSideEventArguments("oWebTab, oTab, oEvent"),
			NotifyParentProperty(true)
		]
		public string MouseOut
		{
			get
			{
				return StyleHelper.GetProp( ViewState, Mouse_Out, string.Empty );
			}
			set
			{
				StyleHelper.SetProp( ViewState, Mouse_Out, value, string.Empty );
			}
		}

		#endregion Properties

		#region object methods

		/// <summary>
		/// Creates a string representation for this object.
		/// </summary>
		public override string ToString() 
		{ 
			// Returns a localized resource string, not the handler scripts, when any handler is
			// set.
			if ( !HasData( this ) )
				return string.Empty;
			return SR.GetString("UltraWebTab_HasData");
		}

		#endregion object methods

		#region static methods

		/// <summary>
		/// Each handler is cleared through its setter, so the change goes through
		/// StyleHelper.SetProp like any other assignment.
		/// </summary>
		public void Reset()
		{
			InitializeTabs = string.Empty;
			AfterSelectedTabChange = string.Empty;
			BeforeSelectedTabChange = string.Empty;
			MouseOver = string.Empty;
			MouseOut = string.Empty;
		}

		public void CopyFrom( ClientSideEvents source )
		{
			// A null source clears all handlers instead of throwing.
			if ( source == null )
			{
				Reset();
				return;
			}
			InitializeTabs = source.InitializeTabs;
			AfterSelectedTabChange = source.AfterSelectedTabChange;
			BeforeSelectedTabChange = source.BeforeSelectedTabChange;
			MouseOver = source.MouseOver;
			MouseOut = source.MouseOut;
		}

		internal static bool	HasData(ClientSideEvents events)
		{
			// A null instance counts as having no data; otherwise one non-empty handler out of the
			// five is enough for true.
			if ( events == null ) 
				return false;
			return events.InitializeTabs.Length > 0  
				|| events.BeforeSelectedTabChange.Length  > 0  
				|| events.AfterSelectedTabChange.Length > 0
				|| events.MouseOver.Length > 0
				|| events.MouseOut.Length > 0;
		}

		#endregion static methods

		#region protected internal properties

		internal StateBag ViewState
		{
			get
			{
				if ( viewState == null )
				{
					// Keys in this bag are case-sensitive, since ignoreCase is false; if tracking
					// already began, the new bag starts tracking immediately.
					viewState=new StateBag(false);
					if (isTrackingViewState)
						((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		#endregion protected internal properties

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return isTrackingViewState;
			}
		}

		/// <summary>
		/// Goes through the ViewState getter, so a bag is created, and tracked if the flag is set,
		/// before loading into it.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)ViewState).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			// Nothing is saved when no property was ever read or written, because the bag only
			// exists after ViewState is accessed.
			if (viewState!=null)
				return ((IStateManager)viewState).SaveViewState();
			return null;
		}

		void IStateManager.TrackViewState()
		{
			// Repeated calls are ignored after the first.
			if (isTrackingViewState) 
				return;
			isTrackingViewState=true;
			if (viewState!=null)
				((IStateManager)viewState).TrackViewState();
		}

		#endregion IStateManager Members

	}

}
