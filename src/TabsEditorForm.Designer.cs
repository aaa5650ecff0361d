namespace Infragistics.WebUI.UltraWebTab
{
	public partial class TabsEditorForm
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTabs = new System.Windows.Forms.Label();
			this.lblProps = new System.Windows.Forms.Label();
			this.lblSep = new System.Windows.Forms.Label();
			this.lbTabItems = new System.Windows.Forms.ListBox();
			this.propTabItem = new System.Windows.Forms.PropertyGrid();
			this.cmdAddTabItem = new System.Windows.Forms.Button();
			this.cmdRemoveTab = new System.Windows.Forms.Button();
			this.cmdMoveUp = new System.Windows.Forms.Button();
			this.cmdMoveDown = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdApply = new System.Windows.Forms.Button();
			this.mnuAddItems = new System.Windows.Forms.ContextMenu();
			this.mnuAddTab = new System.Windows.Forms.MenuItem();
			this.mnuAddTabSeparator = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// lblTabs
			// 
			this.lblTabs.Location = new System.Drawing.Point(8, 8);
			this.lblTabs.Name = "lblTabs";
			this.lblTabs.Size = new System.Drawing.Size(200, 16);
			this.lblTabs.TabIndex = 0;
			this.lblTabs.Text = "&Tab items:";
			// 
			// lbTabItems
			// 
			this.lbTabItems.IntegralHeight = false;
			this.lbTabItems.Location = new System.Drawing.Point(8, 26);
			this.lbTabItems.Name = "lbTabItems";
			this.lbTabItems.Size = new System.Drawing.Size(200, 280);
			this.lbTabItems.TabIndex = 1;
			this.lbTabItems.SelectedIndexChanged += new System.EventHandler(this.lbTabItems_SelectedIndexChanged);
			// 
			// cmdAddTabItem
			// 
			this.cmdAddTabItem.Location = new System.Drawing.Point(216, 26);
			this.cmdAddTabItem.Name = "cmdAddTabItem";
			this.cmdAddTabItem.Size = new System.Drawing.Size(80, 24);
			this.cmdAddTabItem.TabIndex = 2;
			this.cmdAddTabItem.Text = "&Add...";
			this.cmdAddTabItem.Click += new System.EventHandler(this.cmdAddTabItem_Click);
			// 
			// mnuAddItems
			// 
			this.mnuAddItems.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuAddTab,
				this.mnuAddTabSeparator});
			// 
			// mnuAddTab
			// 
			this.mnuAddTab.Index = 0;
			this.mnuAddTab.Text = "Tab";
			this.mnuAddTab.Click += new System.EventHandler(this.mnuAddTab_Click);
			// 
			// mnuAddTabSeparator
			// 
			this.mnuAddTabSeparator.Index = 1;
			this.mnuAddTabSeparator.Text = "Tab Separator";
			this.mnuAddTabSeparator.Click += new System.EventHandler(this.mnuAddTabSeparator_Click);
			// 
			// cmdRemoveTab
			// 
			this.cmdRemoveTab.Location = new System.Drawing.Point(216, 56);
			this.cmdRemoveTab.Name = "cmdRemoveTab";
			this.cmdRemoveTab.Size = new System.Drawing.Size(80, 24);
			this.cmdRemoveTab.TabIndex = 3;
			this.cmdRemoveTab.Text = "&Remove";
			this.cmdRemoveTab.Click += new System.EventHandler(this.cmdRemoveItem_Click);
			// 
			// cmdMoveUp
			// 
			this.cmdMoveUp.Location = new System.Drawing.Point(216, 96);
			this.cmdMoveUp.Name = "cmdMoveUp";
			this.cmdMoveUp.Size = new System.Drawing.Size(80, 24);
			this.cmdMoveUp.TabIndex = 4;
			this.cmdMoveUp.Text = "Move &Up";
			this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
			// 
			// cmdMoveDown
			// 
			this.cmdMoveDown.Location = new System.Drawing.Point(216, 126);
			this.cmdMoveDown.Name = "cmdMoveDown";
			this.cmdMoveDown.Size = new System.Drawing.Size(80, 24);
			this.cmdMoveDown.TabIndex = 5;
			this.cmdMoveDown.Text = "Move &Down";
			this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
			// 
			// lblProps
			// 
			this.lblProps.Location = new System.Drawing.Point(304, 8);
			this.lblProps.Name = "lblProps";
			this.lblProps.Size = new System.Drawing.Size(260, 16);
			this.lblProps.TabIndex = 6;
			this.lblProps.Text = "&Properties:";
			// 
			// propTabItem
			// 
			this.propTabItem.Location = new System.Drawing.Point(304, 26);
			this.propTabItem.Name = "propTabItem";
			this.propTabItem.Size = new System.Drawing.Size(260, 280);
			this.propTabItem.TabIndex = 7;
			this.propTabItem.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propTabItem_PropertyValueChanged);
			// 
			// lblSep
			// 
			this.lblSep.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSep.Location = new System.Drawing.Point(8, 316);
			this.lblSep.Name = "lblSep";
			this.lblSep.Size = new System.Drawing.Size(556, 2);
			this.lblSep.TabIndex = 8;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(332, 328);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(72, 24);
			this.cmdOK.TabIndex = 9;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOKClick);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(412, 328);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 10;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancelClick);
			// 
			// cmdApply
			// 
			this.cmdApply.Location = new System.Drawing.Point(492, 328);
			this.cmdApply.Name = "cmdApply";
			this.cmdApply.Size = new System.Drawing.Size(72, 24);
			this.cmdApply.TabIndex = 11;
			this.cmdApply.Text = "&Apply";
			this.cmdApply.Click += new System.EventHandler(this.cmdApplyClick);
			// 
			// TabsEditorForm
			// 
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(572, 362);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblTabs,
				this.lbTabItems,
				this.cmdAddTabItem,
				this.cmdRemoveTab,
				this.cmdMoveUp,
				this.cmdMoveDown,
				this.lblProps,
				this.propTabItem,
				this.lblSep,
				this.cmdOK,
				this.cmdCancel,
				this.cmdApply});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TabsEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tabs Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TabsEditorFormClosing);
			this.Load += new System.EventHandler(this.TabsEditorForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
