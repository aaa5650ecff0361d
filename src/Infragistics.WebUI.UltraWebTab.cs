namespace Infragistics.WebUI.UltraWebTab
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Collections.Specialized;
	using System.Text;
	using System.Security.Permissions;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Design;
	using Style = Infragistics.WebUI.Shared.Style;
	
	#region Delegates
	
	/// <summary>
	/// EventHandler delegate for TabClick
	/// </summary>
	public delegate void TabClickEventHandler(object sender, WebTabEvent e);
	
	#endregion //Delegates
	
    /// <summary>
    ///  An all-purpose tab control.
    /// </summary>
    [ DefaultProperty("Tabs"),
      ToolboxData("<{0}:UltraWebTab runat=server></{0}:UltraWebTab>"),
      Designer	( typeof( UltraTabDesigner ) ),
      DefaultEvent( "TabClick" ),
	  LicenseProvider(typeof(UltraLicenseProvider)),
	  UltraWebTabLicense( "UltraWebTab" ),
      IntellisenseTargetNamespace( "http://schemas.example/ASPNET/WebControls/UltraWebTab" )
    ]
	public class UltraWebTab : WebControl, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent, INamingContainer 
		, IGetClientSideEvents
    {
        internal RenderProps rp;

        private RendererBase renderer = null;
		/// <summary>
		/// License for this control.
		/// </summary>
		private UltraLicense license;
		
		/// <summary>
		/// Designer for this class.
		/// </summary>
        internal UltraTabDesigner designer = null;

		#region Events

		/// <summary>
		/// The event is stored in an explicit field so OnPreRender can test whether any handler is
		/// attached.
		/// </summary>
		private TabClickEventHandler TabClickEvent = null;
		
		internal bool updateDesigner = false;
		internal bool tabsModified = false;
		private int initIndex = 0;

		/// <summary>
		/// Occurs when a tab is clicked.
		/// </summary>
		public event TabClickEventHandler TabClick
		{ 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add	     
			{	      
				this.TabClickEvent += value;	     
			}	     
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove	     
			{  
				this.TabClickEvent -= value;	     
			}	    
		} 

		#endregion //Events


        /// <summary>
        /// -2 means no posted tab value is pending for this request.
        /// </summary>
        private int postValue = -2;
		private bool checkOldOnce = true;
		private bool findingInTabs = false;


		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraWebTab()
			: base()
		{
			this.license = LicenseManager.Validate(typeof(UltraWebTab), this) as UltraLicense;
			this.rp = new RenderProps(this);
		}

		
		#region Public Props

		/// <summary>
        /// Internal use only
        /// </summary>
		override protected System.Web.UI.WebControls.Style CreateControlStyle()
		{
			return rp.ControlStyle;
		}
		
		
		/// <summary>
		/// The default Style object for the UltraWebTab.
        /// These settings will be the defaults for all 
        /// Tab UI Elements.
		/// </summary>
		[
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            LocalizedCategory("LC_Appearance"),
            Editor(typeof(StyleEditor),typeof(UITypeEditor)),
            LocalizedDescription("LD_UltraWebTab_P_DefaultTabStyle"),
            TypeConverter(typeof(ExpandableObjectConverter)),
            PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style DefaultTabStyle
		{
			get { return rp.DefaultTabStyle; }
			set { rp.DefaultTabStyle = value; }
		}
		
        
        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected bool ShouldSerializeDefaultTabStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( rp.DefaultTabStyle );
		}
		
		/// <summary>
        /// (Internal Use Only)
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetDefaultTabStyle()
		{
			rp.DefaultTabStyle.Reset();
			// updateDesigner signals that the design surface needs to redraw after the reset.
			this.updateDesigner = true;
		}
		

		/// <summary>
		/// The Style object used for the hover state.
		/// These settings take precedence over
        /// the settings in the DefaultTabStyle.
		/// </summary>
		[
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            LocalizedCategory("LC_Appearance"),
            Editor(typeof(StyleEditor),typeof(UITypeEditor)),
            LocalizedDescription("LD_UltraWebTab_P_HoverTabStyle"),
            TypeConverter(typeof(ExpandableObjectConverter)),
            PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style HoverTabStyle
		{
			get { return rp.HoverTabStyle; }
			set { rp.HoverTabStyle = value; }
		}
	
        
        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected bool ShouldSerializeHoverTabStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( rp.HoverTabStyle );
		}
		
		/// <summary>
        /// (Internal Use Only)
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetHoverTabStyle()
		{
			rp.HoverTabStyle.Reset();
			this.updateDesigner = true;
		}


        /// <summary>
        /// The Style object used for the selected state. These
        /// settings take precedence over the settings in the
        /// DefaultTabStyle.
		/// </summary>
		[
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            LocalizedCategory("LC_Appearance"),
            DefaultValue(typeof(Style), ""),
            Editor(typeof(StyleEditor),typeof(UITypeEditor)),
            LocalizedDescription("LD_UltraWebTab_P_SelectedTabStyle"),
            TypeConverter(typeof(ExpandableObjectConverter)),
            PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style SelectedTabStyle
		{
			get { return rp.SelectedTabStyle; }
			set { rp.SelectedTabStyle = value; }
		}
	
        
        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected bool ShouldSerializeSelectedTabStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( rp.SelectedTabStyle );
		}
		
		/// <summary>
        /// (Internal Use Only)
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetSelectedTabStyle()
		{
			rp.SelectedTabStyle.Reset();
			this.updateDesigner = true;
		}


        /// <summary>
        /// The Style object used for the disabled state.
        /// These settings take precedence over the settings in the
        /// DefaultTabStyle.
		/// </summary>
		[
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            LocalizedCategory("LC_Appearance"),
            DefaultValue(typeof(Style), ""),
            Editor(typeof(StyleEditor),typeof(UITypeEditor)),
            LocalizedDescription("LD_UltraWebTab_P_DisabledTabStyle"),
            TypeConverter(typeof(ExpandableObjectConverter)),
            PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style DisabledTabStyle
		{
			get { return rp.DisabledTabStyle; }
			set { rp.DisabledTabStyle = value; }
		}
	
        
        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected bool ShouldSerializeDisabledTabStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( rp.DisabledTabStyle );
		}
		
		/// <summary>
        /// (Internal Use Only)
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetDisabledTabStyle()
		{
			rp.DisabledTabStyle.Reset();
			this.updateDesigner = true;
		}


		/// <summary>
		/// The default Style object used when drawing the separator between tabs.
		/// This provides a default look for every separator style.
		/// </summary>
		[
            DefaultValue(typeof(Style), ""),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            LocalizedCategory("LC_Appearance"),
            Editor(typeof(StyleEditor),typeof(UITypeEditor)),
            LocalizedDescription("LD_UltraWebTab_P_DefaultTabSeparatorStyle"),
            TypeConverter(typeof(ExpandableObjectConverter)),
            PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style DefaultTabSeparatorStyle
		{
			get { return rp.DefaultTabSeparatorStyle; }
			set { rp.DefaultTabSeparatorStyle = value; }
		}
	

        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected bool ShouldSerializeDefaultTabSeparatorStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( rp.DefaultTabSeparatorStyle );
		}
		

		/// <summary>
        /// (Internal Use Only)
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetDefaultTabSeparatorStyle()
		{
			rp.DefaultTabSeparatorStyle.Reset();
			this.updateDesigner = true;
		}


		/// <summary>
		/// The Tabs collection of the web tab.
		/// </summary>
		[
            PersistenceMode(PersistenceMode.InnerProperty),
            LocalizedCategory("LC_Data"),
            Editor(typeof(TabsEditor),typeof(UITypeEditor)),
            LocalizedDescription("LD_UltraWebTab_P_Tabs")
		]
		public Tabs Tabs
		{
			// The owner is set again on every get, so the collection always points back at this
			// control.
			get { Tabs t = rp.Tabs; t.SetOwner(this); return t; }
		}
		
        
        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected bool ShouldSerializeTabs()
		{
			return (this.Tabs.Count > 0);
		}
		

        /// <summary>
        /// (Internal Use Only)
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetTabs()
		{
            rp.Tabs.Clear();
			this.updateDesigner = true;
		}


		/// <summary>
		/// An object containing client-side Behaviors.
		/// </summary>
		[
            PersistenceMode(PersistenceMode.InnerProperty),
            LocalizedCategory("LC_Behavior"),
            LocalizedDescription("LD_UltraWebTab_P_ClientSideEvents"),
            TypeConverter(typeof(ExpandableObjectConverter))
		]
		public ClientSideEvents ClientSideEvents
		{
			get { return (rp.ClientSideEvents); }
			set { rp.ClientSideEvents = value; }
		}

		
        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected bool ShouldSerializeClientSideEvents()
		{
			return (ClientSideEvents.HasData( rp.clientSideEvents ));
		}
		

        /// <summary>
        /// (Internal Use Only)
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetClientSideEvents()
		{
			rp.ClientSideEvents.Reset();
			this.updateDesigner = true;
		}


		/// <summary>
		/// An object used for using a custom image for the virtually invisible
        /// border behind the tab pane.
		/// <para>See the RoundedImage object for detailed configuration information.</para>
		/// </summary>
		[
            PersistenceMode(PersistenceMode.InnerProperty),
            LocalizedCategory("LC_Appearance"),
            LocalizedDescription("LD_UltraWebTab_P_RoundedImage"),
            TypeConverter(typeof(ExpandableObjectConverter))
		]
		public RoundedImage RoundedImage
		{
			get { return (rp.RoundedImage); }
			set { rp.RoundedImage = value; }
		}

		
        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected bool ShouldSerializeRoundedImage()
		{
			return (RoundedImage.HasData( rp.roundedImage ));
		}
		

        /// <summary>
        /// (Internal Use Only)
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetRoundedImage()
		{
			rp.RoundedImage.Reset();
			this.updateDesigner = true;
		}

		
		/// <summary>
		/// A custom object used to set the border and margin of the whole tab control
		/// </summary>
		[
            LocalizedDescription("LD_Style_P_BorderDetails"),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            LocalizedCategory("LC_Appearance")
		]
		public BorderDetails BorderDetails
		{
			get { return ((Style)this.ControlStyle).BorderDetails; }
		}
		
        
        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderDetails()
		{
			return !BorderDetails.IsEmpty();
		}
		
		/// <summary>
        /// (Internal Use Only)
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetBorderDetails()
		{
			((Style)this.ControlStyle).BorderDetails.Reset();
			this.updateDesigner = true;
		}
		

		/// <summary>
		/// About Infragistics controls.
		/// </summary>
		[				
            EditorBrowsable(EditorBrowsableState.Never), 
            ParenthesizePropertyName(true),
            LocalizedCategory("LC_Design"),
            LocalizedDescription("LD_UltraWebTab_P_About"),
            Editor(typeof(AboutDialogEditor),typeof(UITypeEditor)),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DesignOnly(true)
        ]
		public object About
		{
			get {return null;}
		}


		/// <summary>
		/// Interface implementation
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		
		/// <summary>
		/// True to use the 3D effect, false to use the flat appearance.
		/// </summary>
		[
            LocalizedCategory("LC_Appearance"),
            DefaultValue(true),
            LocalizedDescription("LD_UltraWebTab_P_ThreeDEffect")
		]
		public bool ThreeDEffect
		{
			get	{ return rp.ThreeDEffect; }
			set	{ rp.ThreeDEffect = value; }
		}

		
        /// <summary>
		/// The height of the bar, in pixels.
		/// </summary>
		[
            LocalizedCategory("LC_Appearance"),
            DefaultValue(3),
            LocalizedDescription("LD_UltraWebTab_P_BarHeight")
		]
		public int BarHeight
		{
			get	{ return rp.BarHeight; }
			set	{ rp.BarHeight = value; }
		}
		
		
		/// <summary>
        /// The directory that contains the images.  Defaults
        /// to "/ig_common/webtab2/".
		/// </summary>
		[
            LocalizedCategory("LC_Images"),
            DefaultValue("/ig_common/webtab2/"),
            LocalizedDescription("LD_UltraWebTab_P_ImageDirectory")
		]
		public string ImageDirectory
		{
			get	{ return rp.ImageDirectory; }
			set
			{
				rp.ImageDirectory = value; 
			}
		}


		/// <summary>
		/// Where the tabs should be placed
		/// </summary>
		[
            LocalizedCategory("LC_Appearance"),
            DefaultValue(TabOrientation.TopLeft),
            LocalizedDescription("LD_UltraWebTab_P_TabOrientation")
		]
		public TabOrientation TabOrientation
		{
			get	{ return rp.TabOrientation; }
			set	{ rp.TabOrientation = value; }
		}


		/// <summary>
		/// Orientation of text
		/// </summary>
		[
            LocalizedCategory("LC_Appearance"),
            DefaultValue(TextOrientation.Horizontal),
            LocalizedDescription("LD_UltraWebTab_P_TextOrientation")
		]
		public TextOrientation TextOrientation
		{
			get	{ return rp.TextOrientation; }
			set	{ rp.TextOrientation = value; }
		}

		/// <summary>
		/// The url of the JavaScript file.
        /// Defaults to "/ig_common/webtab2/ig_webtab.js".
		/// </summary>
		[
            LocalizedCategory("LC_JavaScriptFiles"),
            DefaultValue("/ig_common/webtab2/ig_webtab.js"),
            LocalizedDescription("LD_UltraWebTab_P_JavaScriptFileName")
		]
		public string JavaScriptFileName
		{
			get	{ return rp.JavaScript; }
			set	{ rp.JavaScript = value; }
		}

		/// <summary>
		/// The url of the CommonJavascript file which contains all the shared 
		/// functions accross the Infragistics control suite.
		/// Defaults to "/ig_common/scripts/ig_csom.js"
		/// </summary>
		[
			LocalizedCategory("LC_JavaScriptFiles"),
			DefaultValue(@"/ig_common/scripts/ig_csom.js"),
			LocalizedDescription("LD_UltraWebTab_P_JavaScriptFileNameCommon")
		]
		public String JavaScriptFileNameCommon
		{
			get	{ return StyleHelper.GetProp(this.ViewState, "igY", @"/ig_common/scripts/ig_csom.js"); }
			set	{ StyleHelper.SetProp(this.ViewState, "igY", value, @"/ig_common/scripts/ig_csom.js"); }
		}


		/// <summary>
		/// Which type of web browser(s) the web tab should
        /// gear itself toward.  Defaults to "Auto".
		/// </summary>
		[
			LocalizedCategory("LC_Behavior"),
			DefaultValue(BrowserTarget.Auto),
			LocalizedDescription("LD_UltraWebTab_P_BrowserTarget")
		]
		public BrowserTarget BrowserTarget
		{
			get	{ return rp.BrowserTarget; }
			set	
			{
				// The cached renderer is dropped when the target changes to or from DownLevel, so
				// GetRenderer builds the matching kind next time.
				if (rp.BrowserTarget == BrowserTarget.DownLevel ||
					value == BrowserTarget.DownLevel)
					this.renderer = null;
				
				rp.BrowserTarget = value;
			}
		}


		/// <summary>
		/// True to use post-backs instead of JavaScript
		/// to change tabs in an IE browser.  False
		/// to do it the normal way.
		/// </summary>
		[
            LocalizedCategory("LC_Behavior"),
            DefaultValue(false),
            LocalizedDescription("LD_UltraWebTab_P_AutoPostBack")
		]
		public bool AutoPostBack
		{
			get	{ return StyleHelper.GetProp(this.ViewState, "igW", false); }
			set	{ StyleHelper.SetProp(this.ViewState, "igW", value, false); }
		}
		
		

		/// <summary>
		/// Don't use.  For internal use only.
		/// </summary>
		[
            EditorBrowsable(EditorBrowsableState.Never),
            System.ComponentModel.Browsable(false),
            DefaultValue(false)
		]
		public bool ViewStateBias
		{
			get	{ return false; }
			set	{  }
		}
		
		
        /// <summary>
		/// The selected tab index in the TabItems array.
		/// This property is obsolete.
		/// </summary>
		[
			EditorBrowsable(EditorBrowsableState.Never),
			System.ComponentModel.Browsable(false),
			DefaultValue(0)
		]
		public int SelectedTab
		{
			get	{ return rp.SelectedIndex; }
			set	{
					this.rp.SelectedIndex = value;
				}
		}
		
		
		/// <summary>
		/// The selected tab index in the TabItems array
		/// </summary>
		[
            LocalizedCategory("LC_Data"),
            DefaultValue(0),
            LocalizedDescription("LD_UltraWebTab_P_SelectedTab"),
		    DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public int SelectedTabIndex
		{
			get	{ return rp.selectedItem; }
			set
			{
				int j = -1;
				// Changes a position in the whole TabItems list into a position among Tab entries
				// only, skipping any separators or other items. For example, with items [Tab,
				// separator, Tab], the value 2 becomes 1.
				for( int i=0; i <= value; i++ )
					if ( Tabs[ i ] is Tab )
						j++;

				// SelectedTab, not rp.selectedItem, is the setter that stores the converted index.
				this.SelectedTab = j;

				if ( this.designer != null )
					designer.UpdateAll( true );
			} 
		}


		/// <summary>
		/// The selected tab.
		/// </summary>
		[
		 DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
		 System.ComponentModel.Browsable(false) 
		]
		public Tab SelectedTabObject
		{
			get	{	return this.rp.SelectedTabReference; }
			set	{ SelectedTabIndex = Tabs.IndexOf( value ); }
		}


		/// <summary>
		/// True to make the browser wait until every piece of an
		/// iFrame tab has loaded before displaying that tab and 
		/// remaining un-responsive until it finishes, false to make
		/// it display each piece as it gets there.  Defaults to true.
		/// </summary>
		[
            LocalizedCategory("LC_Behavior"),
            DefaultValue(true),
            LocalizedDescription("LD_UltraWebTab_P_LoadAllTargetUrls")
		]
		public bool LoadAllTargetUrls
		{
			get	{ return rp.LoadAllTargetUrls; }
			set	{ rp.LoadAllTargetUrls = value; }
		}

		/// <summary>
		/// Override this Style property to allow the propertyname to be in the non localized area
		/// </summary>
		[
			LocalizedCategory("LC_Appearance"),
			DefaultValue(""),
			LocalizedDescription("LD_Style_P_CustomRules")
		]
		public string CustomRules 
		{
			get
			{
				return ((Style)this.ControlStyle).CustomRules;	
			}
			set
			{
				((Style)this.ControlStyle).CustomRules = value;	
			}
		}


		/// <summary>
		/// The starting url for the iframe content panes, so that
		/// the web tab's height can accomodate the height of the
		/// content pane.  Defaults to "dummy.htm".  For optimal results
		/// make sure that this page has the correct background color
		/// as specified in the DefaultTabStyle.
		/// </summary>
		[
            LocalizedCategory("LC_Data"),
            DefaultValue("dummy.htm"),
            LocalizedDescription("LD_UltraWebTab_P_DummyTargetUrl")
		]
		public String DummyTargetUrl
		{
			get
			{
				return(StyleHelper.GetProp(this.ViewState, "igZ", "dummy.htm").Trim());
			}
			set	
			{
				StyleHelper.SetProp(this.ViewState, "igZ", value, "dummy.htm");
			}
		}
		#endregion //Public Props
		

		#region Control Overrides

		/// <summary>
		/// get the control collection
		/// </summary>
		public override ControlCollection Controls
		{
			get
			{
				this.EnsureChildControls();
				return base.Controls;
			}
		}


		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		protected override void CreateChildControls()
		{
			// The first pass gives an empty ContentPane the tab's own ID, before any pane is added
			// to Controls. This way each pane gets its ID before it joins the tree.
			Controls.Clear();
			this.rp.oldPane = false;
			String s;
			Tab tab;
			for ( int i=0, n=Tabs.Count; i<n; i++ )
			{
				TabItem tabitem = Tabs[i];
				if ( tabitem is Tab )
				{
					tab = (Tab) tabitem;
					s = tab.ContentPane.ID;
					if ( s == null || s.Length == 0 )
					{
						s = tab.ID;
						if ( s.Length > 0 )
							tab.ContentPane.ID = s;
					}
				}
			}

			for ( int i=0, n=Tabs.Count; i<n; i++ )
			{
				TabItem tabitem = Tabs[i];
				if ( tabitem is Tab )
				{
					ITemplate template = null;
					tab = (Tab) tabitem;
					s = tab.UserControlUrl;
					// A url shorter than 5 characters counts as no user control, and the tab's
					// inline ContentTemplate is used instead.
					if ( s.Length < 5 )
					{
						template = tab.ContentTemplate;
					}
					else if ( Page != null && Context != null )
					{
						// If the user control cannot be loaded, the exception is swallowed. The
						// tab then falls through with no template and keeps whatever pane content
						// it already had.
						try
						{
							template = Page.LoadTemplate(s);
						}
						catch ( NullReferenceException )
						{}
						catch ( System.Web.HttpException )
						{}
					}
					if ( template != null )
					{
						// The pane is cleared before the template is instantiated, so a rebuild
						// from DataBind does not duplicate its children.
						tab.ContentPane.Controls.Clear();
						try
						{
							template.InstantiateIn(tab.ContentPane);
						}
						catch ( NullReferenceException ){}
					}
					if ( tab.ContentPane.HasControls() )
					{
						// oldPane is set only on the first build, when a pane holds controls that
						// did not come from a template, such as markup that was persisted inline.
						if ( template == null && checkOldOnce )
							rp.oldPane = true;
						try
						{
							Controls.Add( tab.ContentPane );
						}
						catch ( System.Web.HttpException ){}
					}
				}
			}
			// checkOldOnce makes sure later rebuilds never set oldPane.
			checkOldOnce = false;
		}


		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		private void ValidateID( Tab tab, int iUnique )
		{
			String sID = tab.ContentPane.ID;
			if ( sID != null && sID.Length > 0 )
				return;
			sID = null;
			int i, n = Tabs.Count;
			// Tries "_cp0", "_cp1", and so on until it finds an id that no other pane uses. It
			// gives up at 10000, and in that case sID stays null and is assigned as null.
			while ( sID == null && iUnique < 10000 )
			{
				sID = "_cp" + iUnique;
				for ( i=0; i<n; i++ )
				{
					TabItem ti = Tabs[ i ];
					if ( ti is Tab  &&  sID.Equals( ((Tab) ti).ContentPane.ID ) )
						break;
				}
				if ( i<n )
				{
					sID = null;
					++iUnique;
				}
			}
			// The tab and its pane are given the same id.
			tab.ContentPane.ID = tab.ID = sID;
		}


		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		public override void DataBind()
		{
			// Builds the children before binding, so that binding expressions inside pane
			// templates exist when base.DataBind walks the tree. The flag then stops
			// EnsureChildControls from building them a second time.
			CreateChildControls();
			ChildControlsCreated = true;
			base.DataBind();
		}

		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDataBinding(EventArgs e)
		{
			this.EnsureChildControls();
			base.OnDataBinding(e);
		}
		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		internal void EnsureChildren()
		{
			this.EnsureChildControls();
		}
		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		[
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public Tab GetSelectedTabReference()
		{
			return rp.SelectedTabReference;
		}
		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		[
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public void SetSelectedTabReference(Tab tab)
		{
			SelectedTab = Tabs.GetTabIndex( tab );
		}
		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		[
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public Tab GetTab(int index)
		{
			return Tabs.GetTab( index );
		}
		/// <summary>
		/// Returns the control with the specified ID.
		/// </summary>
		/// <param name="id">The ID of the control</param>
		/// <returns>The Control with the matching ID, if found.</returns>
		public override Control FindControl(string id)
		{
			EnsureChildControls();
			Control ctl = base.FindControl( id );
			if ( ctl != null )
				return ctl;
			if ( ctl == null && !findingInTabs )
			{
				// When no direct child matches, each Tab is asked in turn, which reaches controls
				// inside panes that are not in Controls. Mono's naming containers hand a failed
				// search back up to this method, so the tabs are asked once per search.
				findingInTabs = true;
				try
				{
					foreach ( Object o in Tabs )
						if ( o is Tab )
							if ( ( ctl = ((Tab) o).FindControl( id ) ) != null )
								return ctl;
				}
				finally { findingInTabs = false; }
			}
			return null;
		}

        #endregion // Control Overrides

        #region Interface Implementation IPostBackEventHandler

        /// <summary>
        /// (Internal Use Only) - Interface Implementation
        /// </summary>
        /// <param name="eventArgument"></param>
        public void RaisePostBackEvent(string eventArgument)
        {
            int i = -1;
            try
            { i = System.Convert.ToInt16(eventArgument); }
            catch (System.ArgumentException) { }
            catch (System.FormatException) { }
            catch (System.OverflowException) { }
            // The click is ignored when LoadPostData already handled a change (postValue is -1 or
            // more), so one click never raises TabClick twice. Arguments that fail to parse leave
            // i at -1 and are ignored too.
            if (i < 0 || this.postValue >= -1)
                return;
            this.SelectedTab = i;
            // Resets the marker so a later postback event in the same request is not blocked.
            this.postValue = -2;
            this.OnTabClick(GetSelectedTabReference());
        }

        #endregion // Interface Implementation IPostBackEventHandler

		#region Interface IPostBackDataHandler
		/// <summary>
        /// (Internal Use Only) - Interface Implementation
		/// </summary>
		/// <param name="key"></param>
		/// <param name="names"></param>
		/// <returns></returns>
        public bool LoadPostData( string key, System.Collections.Specialized.NameValueCollection names )
        {
			// postValue is -2 when nothing applies, -1 or more when a tab index was posted. The
			// flag returned to the page tells it whether RaisePostDataChangedEvent should fire
			// TabClick.
			this.postValue = this.rp.OnPostBack(names[rp.htmlID]); 
            // A change counts only when viewstate is on, since without it the previous selection
            // cannot be compared.
            bool b = this.EnableViewState && this.postValue >= -1 && this.postValue != this.SelectedTab; 
            // The posted value is assigned even when it did not change the selection, so the
            // selection always follows what the client sent; nothing posted (-2) leaves it.
            if (this.postValue >= -1)
                this.SelectedTab = this.postValue;
			if (!b)
				this.postValue = -2;
			return b;
        }

		/// <summary>
        /// (Internal Use Only) - Interface Implementation
		/// </summary>
        public void RaisePostDataChangedEvent()
        {
			this.OnTabClick(GetSelectedTabReference());
        }
		#endregion // Interface IPostBackDataHandler

		
		#region Overrides

		/// <summary>
        /// Raises the TabClick event.
		/// </summary>
		/// <param name="tab"></param>
		protected virtual void OnTabClick(Tab tab)
		{
			if ( TabClickEvent != null )
				TabClickEvent( this, new WebTabEvent( tab ) );
		}

		
		/// <summary>
        /// (Internal Use Only) - Interface Implementation
		/// </summary>
		string IGetClientSideEvents.GetClientSideControlName()
		{
			return (this.ID);
		}

		/// <summary>
        /// (Internal Use Only) - Interface Implementation
		/// </summary>
        object IGetClientSideEvents.GetClientSideEvents()
		{
			return (this.ClientSideEvents);
		}


		/// <summary>
		/// Called after the control loads its viewstate
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}
		


		/// <summary>
		/// Called when the server control is initialized
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// The selection as it stands after Init, before any viewstate or post data is applied.
			this.initIndex = this.SelectedTab;
            this.InitID();
		}



        /// <summary>
        /// (Internal Use Only)
        /// </summary>
        private void InitID()
        {
            // Once a form id has been found, later calls return at once. OnInit and OnPreRender
            // both call this method, so the work normally runs only once.
            if (this.rp.formID != null && this.rp.formID.Length > 0)
                return;
            int i;
            int browserType = 1;
            int browserMajor = 6;
            int browserMinor = 0;
            // Packs the browser into one int: type in the low bits, minor version from bit 4,
            // major version from bit 12. For example, type 1, major 6, minor 0 gives 1 | 6<<12 =
            // 24577. This first value is a default, so design mode and early returns still leave a
            // usable value.
            rp.browser = browserType | browserMajor << 12 | browserMinor << 4;
            rp.originalID = this.UniqueID;
            if (this.rp.designMode)
                return;
            Control control;
            for (control = this; control != null; control = control.Parent)
                if (control.Site != null && control.Site.DesignMode)
                {
                    this.rp.designMode = true;
                    return;
                }
            System.Web.UI.Page page = this.Page;
            if (page != null && (this.Site == null || !this.Site.DesignMode))
            {
                String e;
                // Keeps the leading part of the framework's postback call up to and including the
                // first comma, so the client script can append its own argument. The part is kept
                // only when the comma comes after position 6.
                if ((e = page.GetPostBackEventReference(this)) != null)
                    if ((i = e.IndexOf(',')) > 6)
                        this.rp.postMethod = e.Substring(0, i + 1);
                try
                {
                    if (page.Request != null && page.Request.Browser != null)
                    {
                        browserMajor = page.Request.Browser.MajorVersion;
                        browserMinor = (int)page.Request.Browser.MinorVersion;
                        e = page.Request.Browser.Browser;
                        if (e.IndexOf("Netscape") >= 0) 
                            browserType = 2;
                        else if (e.IndexOf("IE") < 0) 
                            browserType = 0;
                    }
                }
                catch (System.Web.HttpException) { }
            }
            // Recomputed from the request's browser data. Type 2 is used when the name contains
            // "Netscape", 0 when it contains neither "Netscape" nor "IE", and otherwise it stays
            // 1.
            rp.browser = browserType | browserMajor << 12 | browserMinor << 4;
            if (this.rp.postMethod == null)
                this.rp.postMethod = "__doPostBack('" + rp.originalID + "',";
            // Characters in the HTML id that are not letters or digits are replaced with 'x' for
            // browser type 1 at major version 4, and with '_' for every other browser.
            char chr = browserType == 1 && browserMajor == 4 ? 'x' : '_';
            StringBuilder s = new StringBuilder( this.UniqueID );
            i = s.Length;
            while (i-- > 0)
                if (!System.Char.IsLetterOrDigit(s[i]))
                    s[i] = chr;
            // The loop leaves i at -1, so this test rests only on the first character. When the id
            // starts with something other than a letter or digit, 'x' is put in front. For
            // example, "1Tab" becomes "x1Tab".
            if (i == 0 || !System.Char.IsLetterOrDigit(s[0]))
                s.Insert(0, 'x');
            this.rp.htmlID = s.ToString();
            if (page == null || page.Controls == null)
                return;
            // Searches the page's top-level controls from last to first and keeps the name of the
            // first HtmlForm found. Nested forms are not searched.
            for (i = page.Controls.Count; i-- > 0; )
            {
                Object obj = page.Controls[i];
                if (obj is HtmlForm)
                {
                    this.rp.formID = ((HtmlForm)obj).Name;
                    break;
                }
            }
        }

		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		/// <returns></returns>
		internal StateBag GetBag() { return this.ViewState; }
		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		/// <returns></returns>
		internal bool GetTrack() { return this.IsTrackingViewState; }

		#region tracking
		/// <summary>
		/// Called to inform the control to track viewstate
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			rp.TrackState();
		}

		/// <summary>
		/// Called when the server control saves its viewstate
		/// </summary>
		protected override object SaveViewState()
		{
			// The children must exist before saving, so the pane state is part of the tree that
			// gets saved.
			this.EnsureChildControls();
			object baseState = base.SaveViewState();
			// base state is still computed above, but with viewstate off nothing is returned.
			if (!this.EnableViewState)  return null;
			return rp.SaveState(baseState);
		}
		/// <summary>
		/// Called when the server control loads its viewstate
		/// </summary>
		protected override void LoadViewState(object savedState)
		{	
			// The saved state is an array when it comes from rp.SaveState, with the base state in
			// slot 0. Any other shape is handed straight to the base class.
			if (savedState is object[])
			{
				if (((object[]) savedState).Length > 0)
				{
					base.LoadViewState(((object[])savedState)[0]);
					rp.LoadState(savedState);
				}
			}
			else
				base.LoadViewState(savedState);
		}
		#endregion

		/// <summary>
		/// Called when the server control renders itself
		/// </summary>
		/// <param name="output"></param>
		protected override void Render(HtmlTextWriter output)
		{
			if (!this.Visible)
				return;
			this.GetRenderer().Render(output);
		}
		
		/// <summary>
		/// Called before the server control renders itself
		/// </summary>
        /// <param name="e"></param>
		protected override void OnPreRender(EventArgs e)
		{
            base.OnPreRender(e);
			String s = rp.JavaScript;
			// The tab script file is registered only for up-level browsers that are not IE4, and
			// only when the name is longer than 2 characters. The common script depends on the
			// same test.
			if (rp.IsUpLevel() && !this.GetRenderer().IsIE4() && s != null && s.Length > 2)
                s = "<script Language=\"javascript\" src=\"" + s + "\"></script>";
			else
				s = null;
			Page p = this.Page;
			if (p != null)
			{
				// Registering for both postback data and the raise event makes LoadPostData and
				// RaisePostBackEvent run on every postback, even when the control did not cause
				// it.
				p.RegisterRequiresRaiseEvent(this);
				p.RegisterRequiresPostBack(this);
				p.GetPostBackEventReference(this);
				if (s != null)
				{
					p.RegisterClientScriptBlock("IGTab", s);
					s = this.JavaScriptFileNameCommon;
					if (s.Length > 0)
						p.RegisterClientScriptBlock("IGCSOM", "<script language=\"javascript\" src=\"" + s + "\"></script>");
				}
			} 
			// The client is told to post back only when a server TabClick handler is attached or
			// AutoPostBack is on.
			rp.doPostBack = TabClickEvent != null || AutoPostBack;
			// Run again here because OnInit may have run before the control was placed under the
			// page's form.
			InitID();
		}
		#endregion Overrides


		/// <summary>
        /// (Internal Use Only)
		/// </summary>
		/// <returns></returns>
		private RendererBase GetRenderer()
		{
			if (this.renderer != null)
				return renderer;
			// An explicit UpLevel target always gets DHTML. Auto gets DHTML only when rp decides
			// the browser is up-level.
			if (this.BrowserTarget == BrowserTarget.UpLevel ||
				(rp.IsUpLevel() && this.BrowserTarget != BrowserTarget.DownLevel))
			{				
                renderer = new DhtmlRenderer(rp);
            }
			else
			{				
                renderer = new DownLevelRenderer(rp);
			}	
			return renderer;
		}


		/// <summary>
		/// (Internal Use Only)
		/// </summary>
		public override void Dispose()
		{

			if (this.license != null)
				license.Dispose();
			this.license = null;

			base.Dispose();


		}

	}


	/// <summary>
	/// Event data of a web tab control.
	/// </summary>
	public class WebTabEvent : System.EventArgs
	{
        private Tab tab;

		internal WebTabEvent( Tab tab )
		{
			this.tab = tab;
		}
		/// <summary>
        /// The tab that the user clicked.
		/// </summary>
		public Tab Tab
		{
			get	{ return this.tab; }
		}
		/// <summary>
        /// The Tag of the clicked tab if there was a tag.
        /// If there wasn't a tag, it will be null.
		/// </summary>
		public Object Data
		{
			// Null when there is no tab, such as when the selected index matched no Tab.
			get	{ return tab == null ? null : tab.Tag; }
		}
	}
}
