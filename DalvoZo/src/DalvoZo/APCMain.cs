/*
 * Lays out a menu bar over split panels with five tabbed grids and wires their event handlers.
 */
using System;
using System.Windows.Forms;

namespace DalvoZo
{
	public partial class APCMain : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Layout stays suspended while all child controls are configured, then resumes at the end.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(APCMain));
			this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.leftSplitContainer = new System.Windows.Forms.SplitContainer();
			this.icmTrainerPanel = new DevComponents.DotNetBar.PanelEx();
			this.statsTabControl = new DevComponents.DotNetBar.TabControl();
			this.tourneysTabPanel = new DevComponents.DotNetBar.TabControlPanel();
			this.tourneysGrid = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.tourneysColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
			this.tourneysColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn5 = new System.Windows.Forms.DataGridViewImageColumn();
			this.tourneysColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn7 = new System.Windows.Forms.DataGridViewImageColumn();
			this.tourneysColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn9 = new System.Windows.Forms.DataGridViewImageColumn();
			this.tourneysColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysColumn21 = new System.Windows.Forms.DataGridViewImageColumn();
			this.tourneysColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tourneysTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.lobbyTabPanel = new DevComponents.DotNetBar.TabControlPanel();
			this.lobbyGrid = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.lobbyColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lobbyColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lobbyColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lobbyColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lobbyTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.playersTabPanel = new DevComponents.DotNetBar.TabControlPanel();
			this.label13 = new System.Windows.Forms.Label();
			this.pictureBox37 = new System.Windows.Forms.PictureBox();
			this.label12 = new System.Windows.Forms.Label();
			this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.playersGrid = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.playersColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playersColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playersColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playersColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playersColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playersColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playersColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playersColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playersColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playersColumn10 = new System.Windows.Forms.DataGridViewImageColumn();
			this.toggleSwitch = new ToggleSwitchControl();
			this.playersTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.spinAndGosTabPanel = new DevComponents.DotNetBar.TabControlPanel();
			this.dataGridViewX6 = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column20 = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column22 = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column24 = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column26 = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column12 = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.spinAndGosTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.globalLobbyTabPanel = new DevComponents.DotNetBar.TabControlPanel();
			this.globalLobbyGrid = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.globalLobbyColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
			this.globalLobbyColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn5 = new System.Windows.Forms.DataGridViewImageColumn();
			this.globalLobbyColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn7 = new System.Windows.Forms.DataGridViewImageColumn();
			this.globalLobbyColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn9 = new System.Windows.Forms.DataGridViewImageColumn();
			this.globalLobbyColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyColumn20 = new System.Windows.Forms.DataGridViewImageColumn();
			this.globalLobbyColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.globalLobbyTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.scrollablePanel = new ScrollablePanel();
			this.unusedColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
			this.unusedColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn5 = new System.Windows.Forms.DataGridViewImageColumn();
			this.unusedColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn7 = new System.Windows.Forms.DataGridViewImageColumn();
			this.unusedColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn9 = new System.Windows.Forms.DataGridViewImageColumn();
			this.unusedColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unusedColumn20 = new System.Windows.Forms.DataGridViewImageColumn();
			this.unusedColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.styleManager1 = new DevComponents.DotNetBar.StyleManager();
			this.spacerContainer = new DevComponents.DotNetBar.ItemContainer();
			this.menuBar = new DevComponents.DotNetBar.Bar();
			this.minimizePictureBox = new System.Windows.Forms.PictureBox();
			this.maximizePictureBox = new System.Windows.Forms.PictureBox();
			this.closePictureBox = new System.Windows.Forms.PictureBox();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.logoContainerItem = new DevComponents.DotNetBar.ControlContainerItem();
			this.fileMenuButton = new DevComponents.DotNetBar.ButtonItem();
			this.openTestHandButton = new DevComponents.DotNetBar.ButtonItem();
			this.goToHandButton = new DevComponents.DotNetBar.ButtonItem();
			this.importHandHistoryButton = new DevComponents.DotNetBar.ButtonItem();
			this.exportHandHistoryButton = new DevComponents.DotNetBar.ButtonItem();
			this.refreshButton = new DevComponents.DotNetBar.ButtonItem();
			this.exitButton = new DevComponents.DotNetBar.ButtonItem();
			this.statsMenuButton = new DevComponents.DotNetBar.ButtonItem();
			this.showIcmTrainerButton = new DevComponents.DotNetBar.ButtonItem();
			this.showLobbyButton = new DevComponents.DotNetBar.ButtonItem();
			this.autoOpenStatsButton = new DevComponents.DotNetBar.ButtonItem();
			this.pcSettingsButton = new DevComponents.DotNetBar.ButtonItem();
			this.showPcButton = new DevComponents.DotNetBar.ButtonItem();
			this.editPlayerButton = new DevComponents.DotNetBar.ButtonItem();
			this.addPlayerButton = new DevComponents.DotNetBar.ButtonItem();
			this.toolsMenuButton = new DevComponents.DotNetBar.ButtonItem();
			this.pokerCopilotButton = new DevComponents.DotNetBar.ButtonItem();
			this.editProfileButton = new DevComponents.DotNetBar.ButtonItem();
			this.replayerMenuButton = new DevComponents.DotNetBar.ButtonItem();
			this.previewReplayerButton = new DevComponents.DotNetBar.ButtonItem();
			this.licenseContainer = new DevComponents.DotNetBar.ItemContainer();
			this.licenseButton = new DevComponents.DotNetBar.ButtonItem();
			this.iconPictureBox = new System.Windows.Forms.PictureBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			this.leftSplitContainer.Panel1.SuspendLayout();
			this.leftSplitContainer.Panel2.SuspendLayout();
			this.leftSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statsTabControl)).BeginInit();
			this.statsTabControl.SuspendLayout();
			this.tourneysTabPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tourneysGrid)).BeginInit();
			this.lobbyTabPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lobbyGrid)).BeginInit();
			this.playersTabPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.playersGrid)).BeginInit();
			this.spinAndGosTabPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX6)).BeginInit();
			this.globalLobbyTabPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.globalLobbyGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.menuBar)).BeginInit();
			this.menuBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.minimizePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maximizePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.BackColor = System.Drawing.Color.Black;
			this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.mainSplitContainer.Location = new System.Drawing.Point(0, 24);
			this.mainSplitContainer.Name = "mainSplitContainer";
			// 
			// mainSplitContainer.Panel1
			// 
			this.mainSplitContainer.Panel1.Controls.Add(this.leftSplitContainer);
			// 
			// mainSplitContainer.Panel2
			// 
			this.mainSplitContainer.Panel2.Controls.Add(this.scrollablePanel);
			this.mainSplitContainer.Size = new System.Drawing.Size(1349, 756);
			this.mainSplitContainer.SplitterDistance = 799;
			this.mainSplitContainer.SplitterWidth = 1;
			this.mainSplitContainer.TabIndex = 0;
			// 
			// leftSplitContainer
			// 
			this.leftSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.leftSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.leftSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.leftSplitContainer.Name = "leftSplitContainer";
			this.leftSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// leftSplitContainer.Panel1
			// 
			this.leftSplitContainer.Panel1.Controls.Add(this.icmTrainerPanel);
			// 
			// leftSplitContainer.Panel2
			// 
			this.leftSplitContainer.Panel2.Controls.Add(this.statsTabControl);
			this.leftSplitContainer.Size = new System.Drawing.Size(799, 756);
			this.leftSplitContainer.SplitterDistance = 550;
			this.leftSplitContainer.SplitterWidth = 1;
			this.leftSplitContainer.TabIndex = 1;
			// 
			// icmTrainerPanel
			// 
			this.icmTrainerPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.icmTrainerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.icmTrainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.icmTrainerPanel.Location = new System.Drawing.Point(0, 0);
			this.icmTrainerPanel.Name = "icmTrainerPanel";
			this.icmTrainerPanel.Size = new System.Drawing.Size(799, 550);
			this.icmTrainerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.icmTrainerPanel.Style.BackColor1.Color = System.Drawing.Color.Black;
			this.icmTrainerPanel.Style.BackColor2.Color = System.Drawing.Color.Black;
			this.icmTrainerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.icmTrainerPanel.Style.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.icmTrainerPanel.Style.ForeColor.Color = System.Drawing.Color.White;
			this.icmTrainerPanel.Style.GradientAngle = 90;
			this.icmTrainerPanel.TabIndex = 1;
			this.icmTrainerPanel.Text = "ICM Trainer";
			// 
			// statsTabControl
			// 
			this.statsTabControl.BackColor = System.Drawing.Color.Black;
			this.statsTabControl.CanReorderTabs = true;
			// 
			// 
			// 
			this.statsTabControl.ColorScheme.TabBackground = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabBackground2 = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabItemBackground = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabItemBackground2 = System.Drawing.Color.White;
			this.statsTabControl.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabItemBorderDark = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabItemBorderLight = System.Drawing.Color.Gray;
			this.statsTabControl.ColorScheme.TabItemHotBackground = System.Drawing.Color.LightGray;
			this.statsTabControl.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.Gainsboro;
			this.statsTabControl.ColorScheme.TabItemHotBorder = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabItemHotBorderDark = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabItemHotBorderLight = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.LightGray;
			this.statsTabControl.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.Gainsboro;
			this.statsTabControl.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabItemSelectedBorderDark = System.Drawing.Color.Gray;
			this.statsTabControl.ColorScheme.TabItemSelectedBorderLight = System.Drawing.Color.Gray;
			this.statsTabControl.ColorScheme.TabItemSelectedText = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabItemText = System.Drawing.Color.Black;
			this.statsTabControl.ColorScheme.TabPanelBackground = System.Drawing.Color.Gainsboro;
			this.statsTabControl.ColorScheme.TabPanelBackground2 = System.Drawing.Color.White;
			this.statsTabControl.ColorScheme.TabPanelBorder = System.Drawing.Color.Black;
			this.statsTabControl.Controls.Add(this.tourneysTabPanel);
			this.statsTabControl.Controls.Add(this.lobbyTabPanel);
			this.statsTabControl.Controls.Add(this.playersTabPanel);
			this.statsTabControl.Controls.Add(this.spinAndGosTabPanel);
			this.statsTabControl.Controls.Add(this.globalLobbyTabPanel);
			this.statsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statsTabControl.Location = new System.Drawing.Point(0, 0);
			this.statsTabControl.Name = "statsTabControl";
			this.statsTabControl.SelectedTabFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.statsTabControl.SelectedTabIndex = 3;
			this.statsTabControl.Size = new System.Drawing.Size(799, 205);
			this.statsTabControl.TabIndex = 44;
			this.statsTabControl.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.statsTabControl.Tabs.Add(this.tourneysTabItem);
			this.statsTabControl.Tabs.Add(this.spinAndGosTabItem);
			this.statsTabControl.Tabs.Add(this.globalLobbyTabItem);
			this.statsTabControl.Tabs.Add(this.playersTabItem);
			this.statsTabControl.Tabs.Add(this.lobbyTabItem);
			this.statsTabControl.Text = "Sit & Go";
			// 
			// tourneysTabPanel
			// 
			this.tourneysTabPanel.Controls.Add(this.tourneysGrid);
			this.tourneysTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tourneysTabPanel.Location = new System.Drawing.Point(0, 26);
			this.tourneysTabPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tourneysTabPanel.Name = "tourneysTabPanel";
			this.tourneysTabPanel.Padding = new System.Windows.Forms.Padding(1);
			this.tourneysTabPanel.Size = new System.Drawing.Size(799, 179);
			// 
			// 
			// 
			this.tourneysTabPanel.Style.BackColor1.Color = System.Drawing.Color.Gainsboro;
			this.tourneysTabPanel.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tourneysTabPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tourneysTabPanel.Style.BorderColor.Color = System.Drawing.Color.Black;
			this.tourneysTabPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tourneysTabPanel.Style.GradientAngle = 90;
			this.tourneysTabPanel.TabIndex = 1;
			this.tourneysTabPanel.TabItem = this.tourneysTabItem;
			// 
			// tourneysGrid
			// 
			this.tourneysGrid.AllowUserToAddRows = false;
			this.tourneysGrid.AllowUserToDeleteRows = false;
			this.tourneysGrid.AllowUserToResizeColumns = false;
			this.tourneysGrid.AllowUserToResizeRows = false;
			this.tourneysGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.tourneysGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.tourneysGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.tourneysGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.tourneysGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tourneysGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tourneysColumn1,
            this.tourneysColumn2,
            this.tourneysColumn3,
            this.tourneysColumn4,
            this.tourneysColumn5,
            this.tourneysColumn6,
            this.tourneysColumn7,
            this.tourneysColumn8,
            this.tourneysColumn9,
            this.tourneysColumn10,
            this.tourneysColumn11,
            this.tourneysColumn12,
            this.tourneysColumn13,
            this.tourneysColumn14,
            this.tourneysColumn15,
            this.tourneysColumn16,
            this.tourneysColumn17,
            this.tourneysColumn18,
            this.tourneysColumn19,
            this.tourneysColumn20,
            this.tourneysColumn21,
            this.tourneysColumn22});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.tourneysGrid.DefaultCellStyle = dataGridViewCellStyle2;
			this.tourneysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tourneysGrid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(181)))), ((int)(((byte)(205)))));
			this.tourneysGrid.HighlightSelectedColumnHeaders = false;
			this.tourneysGrid.Location = new System.Drawing.Point(1, 1);
			this.tourneysGrid.MultiSelect = false;
			this.tourneysGrid.Name = "tourneysGrid";
			this.tourneysGrid.ReadOnly = true;
			this.tourneysGrid.RowHeadersVisible = false;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Red;
			this.tourneysGrid.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.tourneysGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.tourneysGrid.Size = new System.Drawing.Size(797, 177);
			this.tourneysGrid.TabIndex = 43;
			this.tourneysGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1a_CellDoubleClick);
			this.tourneysGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewX1_Paint);
			// 
			// tourneysColumn1
			// 
			this.tourneysColumn1.DataPropertyName = "HH_TourneyName";
			this.tourneysColumn1.HeaderText = "Name";
			this.tourneysColumn1.Name = "tourneysColumn1";
			this.tourneysColumn1.ReadOnly = true;
			this.tourneysColumn1.Width = 55;
			// 
			// tourneysColumn2
			// 
			this.tourneysColumn2.DataPropertyName = "HH_CreateTime";
			this.tourneysColumn2.HeaderText = "Create Time";
			this.tourneysColumn2.Name = "tourneysColumn2";
			this.tourneysColumn2.ReadOnly = true;
			this.tourneysColumn2.Width = 65;
			// 
			// tourneysColumn3
			// 
			this.tourneysColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			this.tourneysColumn3.DataPropertyName = "Crown";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle4.NullValue = null;
			this.tourneysColumn3.DefaultCellStyle = dataGridViewCellStyle4;
			this.tourneysColumn3.HeaderText = "";
			this.tourneysColumn3.Name = "tourneysColumn3";
			this.tourneysColumn3.ReadOnly = true;
			this.tourneysColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.tourneysColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.tourneysColumn3.Width = 5;
			// 
			// tourneysColumn4
			// 
			this.tourneysColumn4.DataPropertyName = "HH_TourneyRank";
			this.tourneysColumn4.HeaderText = "";
			this.tourneysColumn4.Name = "tourneysColumn4";
			this.tourneysColumn4.ReadOnly = true;
			this.tourneysColumn4.Width = 19;
			// 
			// tourneysColumn5
			// 
			this.tourneysColumn5.DataPropertyName = "HH_CreateIndex";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle5.NullValue = null;
			this.tourneysColumn5.DefaultCellStyle = dataGridViewCellStyle5;
			this.tourneysColumn5.HeaderText = "0";
			this.tourneysColumn5.Name = "tourneysColumn5";
			this.tourneysColumn5.ReadOnly = true;
			this.tourneysColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.tourneysColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.tourneysColumn5.Width = 52;
			// 
			// tourneysColumn6
			// 
			this.tourneysColumn6.DataPropertyName = "ICM";
			this.tourneysColumn6.HeaderText = "";
			this.tourneysColumn6.Name = "tourneysColumn6";
			this.tourneysColumn6.ReadOnly = true;
			this.tourneysColumn6.Width = 19;
			// 
			// tourneysColumn7
			// 
			this.tourneysColumn7.DataPropertyName = "HH_CreateIndex";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle6.NullValue = null;
			this.tourneysColumn7.DefaultCellStyle = dataGridViewCellStyle6;
			this.tourneysColumn7.FillWeight = 16F;
			this.tourneysColumn7.HeaderText = "";
			this.tourneysColumn7.Name = "tourneysColumn7";
			this.tourneysColumn7.ReadOnly = true;
			this.tourneysColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.tourneysColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.tourneysColumn7.Width = 54;
			// 
			// tourneysColumn8
			// 
			this.tourneysColumn8.DataPropertyName = "FirstPosition";
			this.tourneysColumn8.HeaderText = "";
			this.tourneysColumn8.Name = "tourneysColumn8";
			this.tourneysColumn8.ReadOnly = true;
			this.tourneysColumn8.Width = 19;
			// 
			// tourneysColumn9
			// 
			this.tourneysColumn9.DataPropertyName = "HH_CreateIndex";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle7.NullValue = null;
			this.tourneysColumn9.DefaultCellStyle = dataGridViewCellStyle7;
			this.tourneysColumn9.FillWeight = 16F;
			this.tourneysColumn9.HeaderText = "";
			this.tourneysColumn9.Name = "tourneysColumn9";
			this.tourneysColumn9.ReadOnly = true;
			this.tourneysColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.tourneysColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.tourneysColumn9.Width = 57;
			// 
			// tourneysColumn10
			// 
			this.tourneysColumn10.DataPropertyName = "SecondPosition";
			this.tourneysColumn10.HeaderText = "";
			this.tourneysColumn10.Name = "tourneysColumn10";
			this.tourneysColumn10.ReadOnly = true;
			this.tourneysColumn10.Width = 19;
			// 
			// tourneysColumn11
			// 
			this.tourneysColumn11.DataPropertyName = "HH_StartDate";
			dataGridViewCellStyle8.Format = "dd/MM HH:mm";
			this.tourneysColumn11.DefaultCellStyle = dataGridViewCellStyle8;
			this.tourneysColumn11.HeaderText = "StartDate";
			this.tourneysColumn11.Name = "tourneysColumn11";
			this.tourneysColumn11.ReadOnly = true;
			this.tourneysColumn11.Width = 38;
			// 
			// tourneysColumn12
			// 
			this.tourneysColumn12.HeaderText = "EndDate";
			this.tourneysColumn12.Name = "tourneysColumn12";
			this.tourneysColumn12.ReadOnly = true;
			this.tourneysColumn12.Width = 74;
			// 
			// tourneysColumn13
			// 
			this.tourneysColumn13.DataPropertyName = "HH_Speed";
			dataGridViewCellStyle9.Format = "dd/MM hh:mm";
			this.tourneysColumn13.DefaultCellStyle = dataGridViewCellStyle9;
			this.tourneysColumn13.HeaderText = "Speed";
			this.tourneysColumn13.Name = "tourneysColumn13";
			this.tourneysColumn13.ReadOnly = true;
			this.tourneysColumn13.Width = 49;
			// 
			// tourneysColumn14
			// 
			this.tourneysColumn14.DataPropertyName = "HH_TimeBanking";
			dataGridViewCellStyle10.Format = "dd/MM hh:mm";
			this.tourneysColumn14.DefaultCellStyle = dataGridViewCellStyle10;
			this.tourneysColumn14.HeaderText = "TimeBanking";
			this.tourneysColumn14.Name = "tourneysColumn14";
			this.tourneysColumn14.ReadOnly = true;
			this.tourneysColumn14.Width = 74;
			// 
			// tourneysColumn15
			// 
			this.tourneysColumn15.DataPropertyName = "HH_HeroCardsMarked";
			this.tourneysColumn15.HeaderText = "CardsMarked";
			this.tourneysColumn15.Name = "tourneysColumn15";
			this.tourneysColumn15.ReadOnly = true;
			this.tourneysColumn15.Width = 50;
			// 
			// tourneysColumn16
			// 
			this.tourneysColumn16.DataPropertyName = "HH_IsMarked";
			this.tourneysColumn16.HeaderText = "IsMarked";
			this.tourneysColumn16.Name = "tourneysColumn16";
			this.tourneysColumn16.ReadOnly = true;
			// 
			// tourneysColumn17
			// 
			this.tourneysColumn17.DataPropertyName = "Count";
			this.tourneysColumn17.HeaderText = "Count";
			this.tourneysColumn17.Name = "tourneysColumn17";
			this.tourneysColumn17.ReadOnly = true;
			this.tourneysColumn17.Width = 62;
			// 
			// tourneysColumn18
			// 
			this.tourneysColumn18.DataPropertyName = "HH_HandCount";
			this.tourneysColumn18.HeaderText = "HandCount";
			this.tourneysColumn18.Name = "tourneysColumn18";
			this.tourneysColumn18.ReadOnly = true;
			this.tourneysColumn18.Width = 55;
			// 
			// tourneysColumn19
			// 
			this.tourneysColumn19.DataPropertyName = "HH_BuyIn";
			dataGridViewCellStyle11.Format = "0\'#\"";
			dataGridViewCellStyle11.NullValue = "null";
			this.tourneysColumn19.DefaultCellStyle = dataGridViewCellStyle11;
			this.tourneysColumn19.HeaderText = "Buy-In";
			this.tourneysColumn19.Name = "tourneysColumn19";
			this.tourneysColumn19.ReadOnly = true;
			this.tourneysColumn19.Width = 72;
			// 
			// tourneysColumn20
			// 
			this.tourneysColumn20.DataPropertyName = "TourneyID";
			this.tourneysColumn20.HeaderText = "TourneyID";
			this.tourneysColumn20.Name = "tourneysColumn20";
			this.tourneysColumn20.ReadOnly = true;
			this.tourneysColumn20.Width = 66;
			// 
			// tourneysColumn21
			// 
			this.tourneysColumn21.DataPropertyName = "HH_Rebuy";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle12.NullValue = null;
			this.tourneysColumn21.DefaultCellStyle = dataGridViewCellStyle12;
			this.tourneysColumn21.HeaderText = "Rebuy";
			this.tourneysColumn21.Name = "tourneysColumn21";
			this.tourneysColumn21.ReadOnly = true;
			this.tourneysColumn21.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.tourneysColumn21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.tourneysColumn21.Width = 59;
			// 
			// tourneysColumn22
			// 
			this.tourneysColumn22.DataPropertyName = "HH_Food";
			dataGridViewCellStyle13.Format = "0\'#\"";
			dataGridViewCellStyle13.NullValue = "null";
			this.tourneysColumn22.DefaultCellStyle = dataGridViewCellStyle13;
			this.tourneysColumn22.HeaderText = "Food";
			this.tourneysColumn22.Name = "tourneysColumn22";
			this.tourneysColumn22.ReadOnly = true;
			this.tourneysColumn22.Width = 64;
			// 
			// tourneysTabItem
			// 
			this.tourneysTabItem.AttachedControl = this.tourneysTabPanel;
			this.tourneysTabItem.Image = DalvoZo.Properties.Resources.dine_save_dollar_icon_green;
			this.tourneysTabItem.Name = "tourneysTabItem";
			this.tourneysTabItem.Text = "Tourneys";
			this.tourneysTabItem.Visible = false;
			// 
			// lobbyTabPanel
			// 
			this.lobbyTabPanel.Controls.Add(this.lobbyGrid);
			this.lobbyTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lobbyTabPanel.Location = new System.Drawing.Point(0, 26);
			this.lobbyTabPanel.Name = "lobbyTabPanel";
			this.lobbyTabPanel.Padding = new System.Windows.Forms.Padding(1);
			this.lobbyTabPanel.Size = new System.Drawing.Size(799, 179);
			// 
			// 
			// 
			this.lobbyTabPanel.Style.BackColor1.Color = System.Drawing.Color.Gainsboro;
			this.lobbyTabPanel.Style.BackColor2.Color = System.Drawing.Color.White;
			this.lobbyTabPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.lobbyTabPanel.Style.BorderColor.Color = System.Drawing.Color.Black;
			this.lobbyTabPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.lobbyTabPanel.Style.GradientAngle = 90;
			this.lobbyTabPanel.TabIndex = 5;
			this.lobbyTabPanel.TabItem = this.lobbyTabItem;
			// 
			// lobbyGrid
			// 
			this.lobbyGrid.AllowUserToAddRows = false;
			this.lobbyGrid.AllowUserToDeleteRows = false;
			this.lobbyGrid.AllowUserToResizeColumns = false;
			this.lobbyGrid.AllowUserToResizeRows = false;
			this.lobbyGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.lobbyGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.lobbyGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle14.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.lobbyGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
			this.lobbyGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lobbyGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lobbyColumn1,
            this.lobbyColumn2,
            this.lobbyColumn3,
            this.lobbyColumn4});
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle15.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.lobbyGrid.DefaultCellStyle = dataGridViewCellStyle15;
			this.lobbyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lobbyGrid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(181)))), ((int)(((byte)(205)))));
			this.lobbyGrid.HighlightSelectedColumnHeaders = false;
			this.lobbyGrid.Location = new System.Drawing.Point(1, 1);
			this.lobbyGrid.MultiSelect = false;
			this.lobbyGrid.Name = "lobbyGrid";
			this.lobbyGrid.ReadOnly = true;
			this.lobbyGrid.RowHeadersVisible = false;
			dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.Red;
			this.lobbyGrid.RowsDefaultCellStyle = dataGridViewCellStyle16;
			this.lobbyGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.lobbyGrid.Size = new System.Drawing.Size(797, 177);
			this.lobbyGrid.TabIndex = 46;
			this.lobbyGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lobbyGrid_CellClick);
			this.lobbyGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lobbyGrid_CellDoubleClick);
			this.lobbyGrid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.lobbyGrid_CellMouseDoubleClick);
			// 
			// lobbyColumn1
			// 
			this.lobbyColumn1.HeaderText = "J";
			this.lobbyColumn1.Name = "lobbyColumn1";
			this.lobbyColumn1.ReadOnly = true;
			this.lobbyColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lobbyColumn2
			// 
			dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.lobbyColumn2.DefaultCellStyle = dataGridViewCellStyle17;
			this.lobbyColumn2.HeaderText = "C";
			this.lobbyColumn2.Name = "lobbyColumn2";
			this.lobbyColumn2.ReadOnly = true;
			this.lobbyColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lobbyColumn3
			// 
			dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.lobbyColumn3.DefaultCellStyle = dataGridViewCellStyle18;
			this.lobbyColumn3.HeaderText = "T";
			this.lobbyColumn3.Name = "lobbyColumn3";
			this.lobbyColumn3.ReadOnly = true;
			this.lobbyColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lobbyColumn4
			// 
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.lobbyColumn4.DefaultCellStyle = dataGridViewCellStyle19;
			this.lobbyColumn4.HeaderText = "S";
			this.lobbyColumn4.Name = "lobbyColumn4";
			this.lobbyColumn4.ReadOnly = true;
			this.lobbyColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lobbyTabItem
			// 
			this.lobbyTabItem.AttachedControl = this.lobbyTabPanel;
			this.lobbyTabItem.Image = DalvoZo.Properties.Resources.lobby_small;
			this.lobbyTabItem.Name = "lobbyTabItem";
			this.lobbyTabItem.Text = "Sit & Go Lobby";
			this.lobbyTabItem.Visible = false;
			// 
			// playersTabPanel
			// 
			this.playersTabPanel.Controls.Add(this.label13);
			this.playersTabPanel.Controls.Add(this.pictureBox37);
			this.playersTabPanel.Controls.Add(this.label12);
			this.playersTabPanel.Controls.Add(this.numericUpDown6);
			this.playersTabPanel.Controls.Add(this.label11);
			this.playersTabPanel.Controls.Add(this.playersGrid);
			this.playersTabPanel.Controls.Add(this.toggleSwitch);
			this.playersTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.playersTabPanel.Location = new System.Drawing.Point(0, 26);
			this.playersTabPanel.Margin = new System.Windows.Forms.Padding(0);
			this.playersTabPanel.Name = "playersTabPanel";
			this.playersTabPanel.Padding = new System.Windows.Forms.Padding(1);
			this.playersTabPanel.Size = new System.Drawing.Size(799, 179);
			// 
			// 
			// 
			this.playersTabPanel.Style.BackColor1.Color = System.Drawing.Color.Gainsboro;
			this.playersTabPanel.Style.BackColor2.Color = System.Drawing.Color.White;
			this.playersTabPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.playersTabPanel.Style.BorderColor.Color = System.Drawing.Color.Black;
			this.playersTabPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.playersTabPanel.Style.GradientAngle = 90;
			this.playersTabPanel.TabIndex = 4;
			this.playersTabPanel.TabItem = this.playersTabItem;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.Location = new System.Drawing.Point(695, 5);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(99, 13);
			this.label13.TabIndex = 51;
			this.label13.Text = "Tournament status";
			// 
			// pictureBox37
			// 
			this.pictureBox37.Image = DalvoZo.Properties.Resources.icon_red_arrow;
			this.pictureBox37.Location = new System.Drawing.Point(183, 6);
			this.pictureBox37.Name = "pictureBox37";
			this.pictureBox37.Size = new System.Drawing.Size(13, 13);
			this.pictureBox37.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox37.TabIndex = 49;
			this.pictureBox37.TabStop = false;
			this.pictureBox37.Click += new System.EventHandler(this.filterArrow_Click);
			this.pictureBox37.MouseEnter += new System.EventHandler(this.filterArrow_MouseEnter);
			this.pictureBox37.MouseLeave += new System.EventHandler(this.filterArrow_MouseLeave);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(123, 5);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(57, 13);
			this.label12.TabIndex = 48;
			this.label12.Text = "HCP Filter";
			// 
			// numericUpDown6
			// 
			this.numericUpDown6.Location = new System.Drawing.Point(69, 2);
			this.numericUpDown6.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.numericUpDown6.Name = "numericUpDown6";
			this.numericUpDown6.Size = new System.Drawing.Size(52, 20);
			this.numericUpDown6.TabIndex = 47;
			this.numericUpDown6.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.Location = new System.Drawing.Point(2, 5);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(63, 13);
			this.label11.TabIndex = 46;
			this.label11.Text = "Scan Mode";
			// 
			// playersGrid
			// 
			this.playersGrid.AllowUserToAddRows = false;
			this.playersGrid.AllowUserToDeleteRows = false;
			this.playersGrid.AllowUserToResizeColumns = false;
			this.playersGrid.AllowUserToResizeRows = false;
			this.playersGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.playersGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.playersGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle20.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.playersGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle20;
			this.playersGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.playersGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.playersColumn1,
            this.playersColumn2,
            this.playersColumn3,
            this.playersColumn4,
            this.playersColumn5,
            this.playersColumn6,
            this.playersColumn7,
            this.playersColumn8,
            this.playersColumn9,
            this.playersColumn10});
			dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle21.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.playersGrid.DefaultCellStyle = dataGridViewCellStyle21;
			this.playersGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.playersGrid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(181)))), ((int)(((byte)(205)))));
			this.playersGrid.HighlightSelectedColumnHeaders = false;
			this.playersGrid.Location = new System.Drawing.Point(1, 28);
			this.playersGrid.MultiSelect = false;
			this.playersGrid.Name = "playersGrid";
			this.playersGrid.ReadOnly = true;
			this.playersGrid.RowHeadersVisible = false;
			dataGridViewCellStyle22.SelectionBackColor = System.Drawing.Color.Red;
			this.playersGrid.RowsDefaultCellStyle = dataGridViewCellStyle22;
			this.playersGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.playersGrid.Size = new System.Drawing.Size(797, 150);
			this.playersGrid.TabIndex = 45;
			this.playersGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.playersGrid_CellContentClick);
			this.playersGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewX1_Paint);
			// 
			// playersColumn1
			// 
			this.playersColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.playersColumn1.Frozen = true;
			this.playersColumn1.HeaderText = "Name";
			this.playersColumn1.MinimumWidth = 150;
			this.playersColumn1.Name = "playersColumn1";
			this.playersColumn1.ReadOnly = true;
			this.playersColumn1.Width = 150;
			// 
			// playersColumn2
			// 
			this.playersColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.playersColumn2.Frozen = true;
			this.playersColumn2.HeaderText = "Tags";
			this.playersColumn2.MinimumWidth = 150;
			this.playersColumn2.Name = "playersColumn2";
			this.playersColumn2.ReadOnly = true;
			this.playersColumn2.Width = 150;
			// 
			// playersColumn3
			// 
			this.playersColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.playersColumn3.Frozen = true;
			this.playersColumn3.HeaderText = "#Hands";
			this.playersColumn3.MinimumWidth = 70;
			this.playersColumn3.Name = "playersColumn3";
			this.playersColumn3.ReadOnly = true;
			this.playersColumn3.Width = 70;
			// 
			// playersColumn4
			// 
			this.playersColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.playersColumn4.HeaderText = "Progress";
			this.playersColumn4.MinimumWidth = 70;
			this.playersColumn4.Name = "playersColumn4";
			this.playersColumn4.ReadOnly = true;
			this.playersColumn4.Width = 70;
			// 
			// playersColumn5
			// 
			this.playersColumn5.HeaderText = "AvgVar/Day";
			this.playersColumn5.Name = "playersColumn5";
			this.playersColumn5.ReadOnly = true;
			// 
			// playersColumn6
			// 
			this.playersColumn6.HeaderText = "AvgVar/Hand";
			this.playersColumn6.Name = "playersColumn6";
			this.playersColumn6.ReadOnly = true;
			// 
			// playersColumn7
			// 
			this.playersColumn7.HeaderText = "AvgDiff/Session";
			this.playersColumn7.Name = "playersColumn7";
			this.playersColumn7.ReadOnly = true;
			// 
			// playersColumn8
			// 
			this.playersColumn8.HeaderText = "AvgDiff/Tourney";
			this.playersColumn8.Name = "playersColumn8";
			this.playersColumn8.ReadOnly = true;
			// 
			// playersColumn9
			// 
			this.playersColumn9.HeaderText = "Day Var";
			this.playersColumn9.Name = "playersColumn9";
			this.playersColumn9.ReadOnly = true;
			// 
			// playersColumn10
			// 
			this.playersColumn10.HeaderText = "";
			this.playersColumn10.MinimumWidth = 100;
			this.playersColumn10.Name = "playersColumn10";
			this.playersColumn10.ReadOnly = true;
			// 
			// toggleSwitch
			// 
			this.toggleSwitch.BackColor = System.Drawing.Color.Transparent;
			this.toggleSwitch.SetChecked(false);
			this.toggleSwitch.Location = new System.Drawing.Point(677, 2);
			this.toggleSwitch.Name = "toggleSwitch";
			this.toggleSwitch.Size = new System.Drawing.Size(20, 20);
			this.toggleSwitch.TabIndex = 50;
			this.toggleSwitch.CheckedChanged += new System.EventHandler(this.toggleSwitch_CheckedChanged);
			// 
			// playersTabItem
			// 
			this.playersTabItem.AttachedControl = this.playersTabPanel;
			this.playersTabItem.Image = DalvoZo.Properties.Resources.player_small;
			this.playersTabItem.Name = "playersTabItem";
			this.playersTabItem.Text = "Players";
			// 
			// spinAndGosTabPanel
			// 
			this.spinAndGosTabPanel.Controls.Add(this.dataGridViewX6);
			this.spinAndGosTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spinAndGosTabPanel.Location = new System.Drawing.Point(0, 26);
			this.spinAndGosTabPanel.Margin = new System.Windows.Forms.Padding(0);
			this.spinAndGosTabPanel.Name = "spinAndGosTabPanel";
			this.spinAndGosTabPanel.Padding = new System.Windows.Forms.Padding(1);
			this.spinAndGosTabPanel.Size = new System.Drawing.Size(799, 179);
			// 
			// 
			// 
			this.spinAndGosTabPanel.Style.BackColor1.Color = System.Drawing.Color.Gainsboro;
			this.spinAndGosTabPanel.Style.BackColor2.Color = System.Drawing.Color.White;
			this.spinAndGosTabPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.spinAndGosTabPanel.Style.BorderColor.Color = System.Drawing.Color.Black;
			this.spinAndGosTabPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.spinAndGosTabPanel.Style.BorderWidth = 0;
			this.spinAndGosTabPanel.Style.GradientAngle = 90;
			this.spinAndGosTabPanel.TabIndex = 2;
			this.spinAndGosTabPanel.TabItem = this.spinAndGosTabItem;
			// 
			// dataGridViewX6
			// 
			this.dataGridViewX6.AllowUserToAddRows = false;
			this.dataGridViewX6.AllowUserToDeleteRows = false;
			this.dataGridViewX6.AllowUserToResizeColumns = false;
			this.dataGridViewX6.AllowUserToResizeRows = false;
			this.dataGridViewX6.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGridViewX6.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dataGridViewX6.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle23.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewX6.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
			this.dataGridViewX6.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewX6.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column9,
            this.Column18,
            this.Column20,
            this.Column21,
            this.Column22,
            this.Column23,
            this.Column24,
            this.Column25,
            this.Column26,
            this.Column27,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13});
			dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle24.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewX6.DefaultCellStyle = dataGridViewCellStyle24;
			this.dataGridViewX6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewX6.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(181)))), ((int)(((byte)(205)))));
			this.dataGridViewX6.HighlightSelectedColumnHeaders = false;
			this.dataGridViewX6.Location = new System.Drawing.Point(1, 1);
			this.dataGridViewX6.MultiSelect = false;
			this.dataGridViewX6.Name = "dataGridViewX6";
			this.dataGridViewX6.ReadOnly = true;
			this.dataGridViewX6.RowHeadersVisible = false;
			dataGridViewCellStyle25.SelectionBackColor = System.Drawing.Color.Red;
			this.dataGridViewX6.RowsDefaultCellStyle = dataGridViewCellStyle25;
			this.dataGridViewX6.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewX6.Size = new System.Drawing.Size(797, 177);
			this.dataGridViewX6.TabIndex = 44;
			this.dataGridViewX6.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1a_CellDoubleClick);
			this.dataGridViewX6.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewX1_Paint);
			// 
			// Column9
			// 
			this.Column9.DataPropertyName = "GG_TourneyName";
			this.Column9.HeaderText = "Name";
			this.Column9.Name = "Column9";
			this.Column9.ReadOnly = true;
			this.Column9.Width = 55;
			// 
			// Column18
			// 
			this.Column18.DataPropertyName = "GG_CreateTime";
			this.Column18.HeaderText = "Create Time";
			this.Column18.Name = "Column18";
			this.Column18.ReadOnly = true;
			this.Column18.Width = 65;
			// 
			// Column20
			// 
			this.Column20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			this.Column20.DataPropertyName = "Crown";
			dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle26.NullValue = null;
			this.Column20.DefaultCellStyle = dataGridViewCellStyle26;
			this.Column20.HeaderText = "";
			this.Column20.Name = "Column20";
			this.Column20.ReadOnly = true;
			this.Column20.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Column20.Width = 5;
			// 
			// Column21
			// 
			this.Column21.DataPropertyName = "GG_TourneyRank";
			this.Column21.HeaderText = "";
			this.Column21.Name = "Column21";
			this.Column21.ReadOnly = true;
			this.Column21.Width = 19;
			// 
			// Column22
			// 
			this.Column22.DataPropertyName = "GG_CreateIndex";
			dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle27.NullValue = null;
			this.Column22.DefaultCellStyle = dataGridViewCellStyle27;
			this.Column22.HeaderText = "0";
			this.Column22.Name = "Column22";
			this.Column22.ReadOnly = true;
			this.Column22.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Column22.Width = 52;
			// 
			// Column23
			// 
			this.Column23.DataPropertyName = "ICM";
			this.Column23.HeaderText = "";
			this.Column23.Name = "Column23";
			this.Column23.ReadOnly = true;
			this.Column23.Width = 19;
			// 
			// Column24
			// 
			this.Column24.DataPropertyName = "GG_CreateIndex";
			dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle28.NullValue = null;
			this.Column24.DefaultCellStyle = dataGridViewCellStyle28;
			this.Column24.FillWeight = 16F;
			this.Column24.HeaderText = "";
			this.Column24.Name = "Column24";
			this.Column24.ReadOnly = true;
			this.Column24.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Column24.Width = 54;
			// 
			// Column25
			// 
			this.Column25.DataPropertyName = "FirstPosition";
			this.Column25.HeaderText = "";
			this.Column25.Name = "Column25";
			this.Column25.ReadOnly = true;
			this.Column25.Width = 19;
			// 
			// Column26
			// 
			this.Column26.DataPropertyName = "GG_CreateIndex";
			dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle29.NullValue = null;
			this.Column26.DefaultCellStyle = dataGridViewCellStyle29;
			this.Column26.FillWeight = 16F;
			this.Column26.HeaderText = "";
			this.Column26.Name = "Column26";
			this.Column26.ReadOnly = true;
			this.Column26.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column26.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Column26.Width = 57;
			// 
			// Column27
			// 
			this.Column27.DataPropertyName = "SecondPosition";
			this.Column27.HeaderText = "";
			this.Column27.Name = "Column27";
			this.Column27.ReadOnly = true;
			this.Column27.Width = 19;
			// 
			// Column1
			// 
			this.Column1.DataPropertyName = "GG_StartDate";
			dataGridViewCellStyle30.Format = "dd/MM HH:mm";
			this.Column1.DefaultCellStyle = dataGridViewCellStyle30;
			this.Column1.HeaderText = "StartDate";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Width = 38;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "EndDate";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.Width = 74;
			// 
			// Column3
			// 
			this.Column3.DataPropertyName = "GG_Speed";
			dataGridViewCellStyle31.Format = "dd/MM hh:mm";
			this.Column3.DefaultCellStyle = dataGridViewCellStyle31;
			this.Column3.HeaderText = "Speed";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.Width = 49;
			// 
			// Column4
			// 
			this.Column4.DataPropertyName = "GG_TimeBanking";
			dataGridViewCellStyle32.Format = "dd/MM hh:mm";
			this.Column4.DefaultCellStyle = dataGridViewCellStyle32;
			this.Column4.HeaderText = "TimeBanking";
			this.Column4.Name = "Column4";
			this.Column4.ReadOnly = true;
			this.Column4.Width = 74;
			// 
			// Column5
			// 
			this.Column5.DataPropertyName = "GG_HeroCardsMarked";
			this.Column5.HeaderText = "CardsMarked";
			this.Column5.Name = "Column5";
			this.Column5.ReadOnly = true;
			this.Column5.Width = 50;
			// 
			// Column6
			// 
			this.Column6.DataPropertyName = "GG_IsMarked";
			this.Column6.HeaderText = "IsMarked";
			this.Column6.Name = "Column6";
			this.Column6.ReadOnly = true;
			// 
			// Column7
			// 
			this.Column7.DataPropertyName = "Count";
			this.Column7.HeaderText = "Count";
			this.Column7.Name = "Column7";
			this.Column7.ReadOnly = true;
			this.Column7.Width = 62;
			// 
			// Column8
			// 
			this.Column8.DataPropertyName = "GG_HandCount";
			this.Column8.HeaderText = "HandsCount";
			this.Column8.Name = "Column8";
			this.Column8.ReadOnly = true;
			this.Column8.Width = 55;
			// 
			// Column10
			// 
			this.Column10.DataPropertyName = "GG_BuyIn";
			dataGridViewCellStyle33.Format = "0\'#\"";
			dataGridViewCellStyle33.NullValue = "null";
			this.Column10.DefaultCellStyle = dataGridViewCellStyle33;
			this.Column10.HeaderText = "Buy-In";
			this.Column10.Name = "Column10";
			this.Column10.ReadOnly = true;
			this.Column10.Width = 72;
			// 
			// Column11
			// 
			this.Column11.DataPropertyName = "TourneyID";
			this.Column11.HeaderText = "TourneyID";
			this.Column11.Name = "Column11";
			this.Column11.ReadOnly = true;
			this.Column11.Width = 66;
			// 
			// Column12
			// 
			this.Column12.DataPropertyName = "GG_Rebuy";
			dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle34.NullValue = null;
			this.Column12.DefaultCellStyle = dataGridViewCellStyle34;
			this.Column12.HeaderText = "Rebuy";
			this.Column12.Name = "Column12";
			this.Column12.ReadOnly = true;
			this.Column12.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Column12.Width = 59;
			// 
			// Column13
			// 
			this.Column13.DataPropertyName = "GG_Food";
			dataGridViewCellStyle35.Format = "0\'#\"";
			dataGridViewCellStyle35.NullValue = "null";
			this.Column13.DefaultCellStyle = dataGridViewCellStyle35;
			this.Column13.HeaderText = "Food";
			this.Column13.Name = "Column13";
			this.Column13.ReadOnly = true;
			this.Column13.Width = 64;
			// 
			// spinAndGosTabItem
			// 
			this.spinAndGosTabItem.AttachedControl = this.spinAndGosTabPanel;
			this.spinAndGosTabItem.Image = DalvoZo.Properties.Resources.dine_save_dollar_icon_red;
			this.spinAndGosTabItem.Name = "spinAndGosTabItem";
			this.spinAndGosTabItem.Text = "Spin & Gos";
			this.spinAndGosTabItem.Visible = false;
			// 
			// globalLobbyTabPanel
			// 
			this.globalLobbyTabPanel.Controls.Add(this.globalLobbyGrid);
			this.globalLobbyTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.globalLobbyTabPanel.Location = new System.Drawing.Point(0, 26);
			this.globalLobbyTabPanel.Margin = new System.Windows.Forms.Padding(0);
			this.globalLobbyTabPanel.Name = "globalLobbyTabPanel";
			this.globalLobbyTabPanel.Padding = new System.Windows.Forms.Padding(1);
			this.globalLobbyTabPanel.Size = new System.Drawing.Size(799, 179);
			// 
			// 
			// 
			this.globalLobbyTabPanel.Style.BackColor1.Color = System.Drawing.Color.Gainsboro;
			this.globalLobbyTabPanel.Style.BackColor2.Color = System.Drawing.Color.White;
			this.globalLobbyTabPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.globalLobbyTabPanel.Style.BorderColor.Color = System.Drawing.Color.Black;
			this.globalLobbyTabPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.globalLobbyTabPanel.Style.GradientAngle = 90;
			this.globalLobbyTabPanel.TabIndex = 3;
			this.globalLobbyTabPanel.TabItem = this.globalLobbyTabItem;
			// 
			// globalLobbyGrid
			// 
			this.globalLobbyGrid.AllowUserToAddRows = false;
			this.globalLobbyGrid.AllowUserToDeleteRows = false;
			this.globalLobbyGrid.AllowUserToResizeColumns = false;
			this.globalLobbyGrid.AllowUserToResizeRows = false;
			this.globalLobbyGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.globalLobbyGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.globalLobbyGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle36.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle36.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle36.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle36.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle36.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle36.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.globalLobbyGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle36;
			this.globalLobbyGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.globalLobbyGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.globalLobbyColumn1,
            this.globalLobbyColumn2,
            this.globalLobbyColumn3,
            this.globalLobbyColumn4,
            this.globalLobbyColumn5,
            this.globalLobbyColumn6,
            this.globalLobbyColumn7,
            this.globalLobbyColumn8,
            this.globalLobbyColumn9,
            this.globalLobbyColumn10,
            this.globalLobbyColumn11,
            this.globalLobbyColumn12,
            this.globalLobbyColumn13,
            this.globalLobbyColumn14,
            this.globalLobbyColumn15,
            this.globalLobbyColumn16,
            this.globalLobbyColumn17,
            this.globalLobbyColumn18,
            this.globalLobbyColumn19,
            this.globalLobbyColumn20,
            this.globalLobbyColumn21});
			dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle37.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle37.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle37.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle37.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle37.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle37.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.globalLobbyGrid.DefaultCellStyle = dataGridViewCellStyle37;
			this.globalLobbyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.globalLobbyGrid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(181)))), ((int)(((byte)(205)))));
			this.globalLobbyGrid.HighlightSelectedColumnHeaders = false;
			this.globalLobbyGrid.Location = new System.Drawing.Point(1, 1);
			this.globalLobbyGrid.MultiSelect = false;
			this.globalLobbyGrid.Name = "globalLobbyGrid";
			this.globalLobbyGrid.ReadOnly = true;
			this.globalLobbyGrid.RowHeadersVisible = false;
			dataGridViewCellStyle38.SelectionBackColor = System.Drawing.Color.Red;
			this.globalLobbyGrid.RowsDefaultCellStyle = dataGridViewCellStyle38;
			this.globalLobbyGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.globalLobbyGrid.Size = new System.Drawing.Size(797, 177);
			this.globalLobbyGrid.TabIndex = 44;
			this.globalLobbyGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1a_CellDoubleClick);
			this.globalLobbyGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewX1_Paint);
			// 
			// globalLobbyColumn1
			// 
			this.globalLobbyColumn1.DataPropertyName = "HH_TourneyName";
			this.globalLobbyColumn1.HeaderText = "Name";
			this.globalLobbyColumn1.Name = "globalLobbyColumn1";
			this.globalLobbyColumn1.ReadOnly = true;
			this.globalLobbyColumn1.Width = 55;
			// 
			// globalLobbyColumn2
			// 
			this.globalLobbyColumn2.DataPropertyName = "HH_CreateTime";
			this.globalLobbyColumn2.HeaderText = "Create Time";
			this.globalLobbyColumn2.Name = "globalLobbyColumn2";
			this.globalLobbyColumn2.ReadOnly = true;
			this.globalLobbyColumn2.Width = 65;
			// 
			// globalLobbyColumn3
			// 
			this.globalLobbyColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			this.globalLobbyColumn3.DataPropertyName = "Crown";
			dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle39.NullValue = null;
			this.globalLobbyColumn3.DefaultCellStyle = dataGridViewCellStyle39;
			this.globalLobbyColumn3.HeaderText = "";
			this.globalLobbyColumn3.Name = "globalLobbyColumn3";
			this.globalLobbyColumn3.ReadOnly = true;
			this.globalLobbyColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.globalLobbyColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.globalLobbyColumn3.Width = 5;
			// 
			// globalLobbyColumn4
			// 
			this.globalLobbyColumn4.DataPropertyName = "HH_TourneyRank";
			this.globalLobbyColumn4.HeaderText = "";
			this.globalLobbyColumn4.Name = "globalLobbyColumn4";
			this.globalLobbyColumn4.ReadOnly = true;
			this.globalLobbyColumn4.Width = 19;
			// 
			// globalLobbyColumn5
			// 
			this.globalLobbyColumn5.DataPropertyName = "HH_CreateIndex";
			dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle40.NullValue = null;
			this.globalLobbyColumn5.DefaultCellStyle = dataGridViewCellStyle40;
			this.globalLobbyColumn5.HeaderText = "0";
			this.globalLobbyColumn5.Name = "globalLobbyColumn5";
			this.globalLobbyColumn5.ReadOnly = true;
			this.globalLobbyColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.globalLobbyColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.globalLobbyColumn5.Width = 52;
			// 
			// globalLobbyColumn6
			// 
			this.globalLobbyColumn6.DataPropertyName = "ICM";
			this.globalLobbyColumn6.HeaderText = "";
			this.globalLobbyColumn6.Name = "globalLobbyColumn6";
			this.globalLobbyColumn6.ReadOnly = true;
			this.globalLobbyColumn6.Width = 19;
			// 
			// globalLobbyColumn7
			// 
			this.globalLobbyColumn7.DataPropertyName = "HH_CreateIndex";
			dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle41.NullValue = null;
			this.globalLobbyColumn7.DefaultCellStyle = dataGridViewCellStyle41;
			this.globalLobbyColumn7.FillWeight = 16F;
			this.globalLobbyColumn7.HeaderText = "";
			this.globalLobbyColumn7.Name = "globalLobbyColumn7";
			this.globalLobbyColumn7.ReadOnly = true;
			this.globalLobbyColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.globalLobbyColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.globalLobbyColumn7.Width = 54;
			// 
			// globalLobbyColumn8
			// 
			this.globalLobbyColumn8.DataPropertyName = "FirstPosition";
			this.globalLobbyColumn8.HeaderText = "";
			this.globalLobbyColumn8.Name = "globalLobbyColumn8";
			this.globalLobbyColumn8.ReadOnly = true;
			this.globalLobbyColumn8.Width = 19;
			// 
			// globalLobbyColumn9
			// 
			this.globalLobbyColumn9.DataPropertyName = "HH_CreateIndex";
			dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle42.NullValue = null;
			this.globalLobbyColumn9.DefaultCellStyle = dataGridViewCellStyle42;
			this.globalLobbyColumn9.FillWeight = 16F;
			this.globalLobbyColumn9.HeaderText = "";
			this.globalLobbyColumn9.Name = "globalLobbyColumn9";
			this.globalLobbyColumn9.ReadOnly = true;
			this.globalLobbyColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.globalLobbyColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.globalLobbyColumn9.Width = 57;
			// 
			// globalLobbyColumn10
			// 
			this.globalLobbyColumn10.DataPropertyName = "SecondPosition";
			this.globalLobbyColumn10.HeaderText = "";
			this.globalLobbyColumn10.Name = "globalLobbyColumn10";
			this.globalLobbyColumn10.ReadOnly = true;
			this.globalLobbyColumn10.Width = 19;
			// 
			// globalLobbyColumn11
			// 
			this.globalLobbyColumn11.DataPropertyName = "HH_StartDate";
			dataGridViewCellStyle43.Format = "dd/MM HH:mm";
			this.globalLobbyColumn11.DefaultCellStyle = dataGridViewCellStyle43;
			this.globalLobbyColumn11.HeaderText = "StartDate";
			this.globalLobbyColumn11.Name = "globalLobbyColumn11";
			this.globalLobbyColumn11.ReadOnly = true;
			this.globalLobbyColumn11.Width = 38;
			// 
			// globalLobbyColumn12
			// 
			this.globalLobbyColumn12.DataPropertyName = "HH_Speed";
			dataGridViewCellStyle44.Format = "dd/MM hh:mm";
			this.globalLobbyColumn12.DefaultCellStyle = dataGridViewCellStyle44;
			this.globalLobbyColumn12.HeaderText = "Speed";
			this.globalLobbyColumn12.Name = "globalLobbyColumn12";
			this.globalLobbyColumn12.ReadOnly = true;
			this.globalLobbyColumn12.Width = 49;
			// 
			// globalLobbyColumn13
			// 
			this.globalLobbyColumn13.DataPropertyName = "HH_TimeBanking";
			dataGridViewCellStyle45.Format = "dd/MM hh:mm";
			this.globalLobbyColumn13.DefaultCellStyle = dataGridViewCellStyle45;
			this.globalLobbyColumn13.HeaderText = "TimeBanking";
			this.globalLobbyColumn13.Name = "globalLobbyColumn13";
			this.globalLobbyColumn13.ReadOnly = true;
			this.globalLobbyColumn13.Width = 74;
			// 
			// globalLobbyColumn14
			// 
			this.globalLobbyColumn14.DataPropertyName = "HH_HeroCardsMarked";
			this.globalLobbyColumn14.HeaderText = "CardsMarked";
			this.globalLobbyColumn14.Name = "globalLobbyColumn14";
			this.globalLobbyColumn14.ReadOnly = true;
			this.globalLobbyColumn14.Width = 50;
			// 
			// globalLobbyColumn15
			// 
			this.globalLobbyColumn15.DataPropertyName = "HH_IsMarked";
			this.globalLobbyColumn15.HeaderText = "IsMarked";
			this.globalLobbyColumn15.Name = "globalLobbyColumn15";
			this.globalLobbyColumn15.ReadOnly = true;
			// 
			// globalLobbyColumn16
			// 
			this.globalLobbyColumn16.DataPropertyName = "Count";
			this.globalLobbyColumn16.HeaderText = "Count";
			this.globalLobbyColumn16.Name = "globalLobbyColumn16";
			this.globalLobbyColumn16.ReadOnly = true;
			this.globalLobbyColumn16.Width = 62;
			// 
			// globalLobbyColumn17
			// 
			this.globalLobbyColumn17.DataPropertyName = "HH_HandCount";
			this.globalLobbyColumn17.HeaderText = "HandCount";
			this.globalLobbyColumn17.Name = "globalLobbyColumn17";
			this.globalLobbyColumn17.ReadOnly = true;
			this.globalLobbyColumn17.Width = 55;
			// 
			// globalLobbyColumn18
			// 
			this.globalLobbyColumn18.DataPropertyName = "HH_BuyIn";
			dataGridViewCellStyle46.Format = "0\'#\"";
			dataGridViewCellStyle46.NullValue = "null";
			this.globalLobbyColumn18.DefaultCellStyle = dataGridViewCellStyle46;
			this.globalLobbyColumn18.HeaderText = "Buy-In";
			this.globalLobbyColumn18.Name = "globalLobbyColumn18";
			this.globalLobbyColumn18.ReadOnly = true;
			this.globalLobbyColumn18.Width = 72;
			// 
			// globalLobbyColumn19
			// 
			this.globalLobbyColumn19.DataPropertyName = "TourneyID";
			this.globalLobbyColumn19.HeaderText = "TourneyID";
			this.globalLobbyColumn19.Name = "globalLobbyColumn19";
			this.globalLobbyColumn19.ReadOnly = true;
			this.globalLobbyColumn19.Width = 66;
			// 
			// globalLobbyColumn20
			// 
			this.globalLobbyColumn20.DataPropertyName = "HH_Rebuy";
			dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle47.NullValue = null;
			this.globalLobbyColumn20.DefaultCellStyle = dataGridViewCellStyle47;
			this.globalLobbyColumn20.HeaderText = "Rebuy";
			this.globalLobbyColumn20.Name = "globalLobbyColumn20";
			this.globalLobbyColumn20.ReadOnly = true;
			this.globalLobbyColumn20.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.globalLobbyColumn20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.globalLobbyColumn20.Width = 59;
			// 
			// globalLobbyColumn21
			// 
			this.globalLobbyColumn21.DataPropertyName = "HH_Food";
			dataGridViewCellStyle48.Format = "0\'#\"";
			dataGridViewCellStyle48.NullValue = "null";
			this.globalLobbyColumn21.DefaultCellStyle = dataGridViewCellStyle48;
			this.globalLobbyColumn21.HeaderText = "Food";
			this.globalLobbyColumn21.Name = "globalLobbyColumn21";
			this.globalLobbyColumn21.ReadOnly = true;
			this.globalLobbyColumn21.Width = 64;
			// 
			// globalLobbyTabItem
			// 
			this.globalLobbyTabItem.AttachedControl = this.globalLobbyTabPanel;
			this.globalLobbyTabItem.Image = DalvoZo.Properties.Resources.cards_small;
			this.globalLobbyTabItem.Name = "globalLobbyTabItem";
			this.globalLobbyTabItem.Text = "Global Lobby";
			this.globalLobbyTabItem.Visible = false;
			// 
			// scrollablePanel
			// 
			this.scrollablePanel.AutoScroll = true;
			this.scrollablePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.scrollablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollablePanel.Location = new System.Drawing.Point(0, 0);
			this.scrollablePanel.Name = "scrollablePanel";
			this.scrollablePanel.Size = new System.Drawing.Size(549, 756);
			this.scrollablePanel.TabIndex = 0;
			// 
			// unusedColumn1 .. unusedColumn21
			// 
			this.unusedColumn1.Name = "unusedColumn1";
			this.unusedColumn2.Name = "unusedColumn2";
			this.unusedColumn3.Name = "unusedColumn3";
			this.unusedColumn4.Name = "unusedColumn4";
			this.unusedColumn5.Name = "unusedColumn5";
			this.unusedColumn6.Name = "unusedColumn6";
			this.unusedColumn7.Name = "unusedColumn7";
			this.unusedColumn8.Name = "unusedColumn8";
			this.unusedColumn9.Name = "unusedColumn9";
			this.unusedColumn10.Name = "unusedColumn10";
			this.unusedColumn11.Name = "unusedColumn11";
			this.unusedColumn12.Name = "unusedColumn12";
			this.unusedColumn13.Name = "unusedColumn13";
			this.unusedColumn14.Name = "unusedColumn14";
			this.unusedColumn15.Name = "unusedColumn15";
			this.unusedColumn16.Name = "unusedColumn16";
			this.unusedColumn17.Name = "unusedColumn17";
			this.unusedColumn18.Name = "unusedColumn18";
			this.unusedColumn19.Name = "unusedColumn19";
			this.unusedColumn20.Name = "unusedColumn20";
			this.unusedColumn21.Name = "unusedColumn21";
			// 
			// styleManager1
			// 
			this.styleManager1.ManagerColorTint = System.Drawing.Color.Black;
			this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007VistaGlass;
			// 
			// spacerContainer
			// 
			// 
			// 
			// 
			this.spacerContainer.BackgroundStyle.Class = "";
			this.spacerContainer.ItemSpacing = 100;
			this.spacerContainer.MinimumSize = new System.Drawing.Size(1, 0);
			this.spacerContainer.Name = "spacerContainer";
			// 
			// menuBar
			// 
			this.menuBar.AccessibleDescription = "DotNetBar Bar (toolStrip1)";
			this.menuBar.AccessibleName = "DotNetBar Bar";
			this.menuBar.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.menuBar.AntiAlias = true;
			this.menuBar.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
			// 
			// 
			// 
			this.menuBar.ColorScheme.BarCaptionBackground = System.Drawing.Color.Blue;
			this.menuBar.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.Yellow;
			this.menuBar.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.Empty;
			this.menuBar.ColorScheme.BarCaptionText = System.Drawing.Color.Empty;
			this.menuBar.ColorScheme.BarPopupBackground = System.Drawing.Color.Green;
			this.menuBar.ColorScheme.ExplorerBarBackground = System.Drawing.Color.Pink;
			this.menuBar.ColorScheme.ItemCheckedBackground = System.Drawing.Color.Empty;
			this.menuBar.ColorScheme.ItemCheckedBorder = System.Drawing.Color.Empty;
			this.menuBar.ColorScheme.ItemCheckedText = System.Drawing.Color.White;
			this.menuBar.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.DarkRed;
			this.menuBar.ColorScheme.ItemDisabledBackground = System.Drawing.Color.Red;
			this.menuBar.ColorScheme.ItemExpandedBackground = System.Drawing.Color.Empty;
			this.menuBar.ColorScheme.ItemExpandedBorder = System.Drawing.Color.Black;
			this.menuBar.ColorScheme.ItemExpandedShadow = System.Drawing.Color.Empty;
			this.menuBar.ColorScheme.ItemExpandedText = System.Drawing.Color.White;
			this.menuBar.ColorScheme.ItemHotBackground = System.Drawing.Color.White;
			this.menuBar.ColorScheme.ItemHotBackground2 = System.Drawing.Color.Gray;
			this.menuBar.ColorScheme.ItemHotBorder = System.Drawing.Color.Black;
			this.menuBar.ColorScheme.ItemHotText = System.Drawing.Color.Black;
			this.menuBar.ColorScheme.ItemPressedBackground = System.Drawing.Color.Yellow;
			this.menuBar.ColorScheme.ItemPressedText = System.Drawing.Color.White;
			this.menuBar.ColorScheme.ItemText = System.Drawing.Color.White;
			this.menuBar.ColorScheme.MenuBackground = System.Drawing.Color.Black;
			this.menuBar.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.menuBar.ColorScheme.MenuBarBackground = System.Drawing.Color.Gray;
			this.menuBar.ColorScheme.MenuBarBackground2 = System.Drawing.Color.Black;
			this.menuBar.ColorScheme.MenuBorder = System.Drawing.Color.Black;
			this.menuBar.ColorScheme.MenuSide = System.Drawing.Color.Maroon;
			this.menuBar.ColorScheme.MenuSide2 = System.Drawing.Color.DarkRed;
			this.menuBar.Controls.Add(this.minimizePictureBox);
			this.menuBar.Controls.Add(this.maximizePictureBox);
			this.menuBar.Controls.Add(this.closePictureBox);
			this.menuBar.Controls.Add(this.logoPictureBox);
			this.menuBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.menuBar.FadeEffect = true;
			this.menuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.logoContainerItem,
            this.fileMenuButton,
            this.statsMenuButton,
            this.toolsMenuButton,
            this.replayerMenuButton,
            this.licenseContainer});
			this.menuBar.Location = new System.Drawing.Point(0, 0);
			this.menuBar.MenuBar = true;
			this.menuBar.Name = "menuBar";
			this.menuBar.RoundCorners = false;
			this.menuBar.SingleLineColor = System.Drawing.Color.DarkRed;
			this.menuBar.Size = new System.Drawing.Size(1349, 24);
			this.menuBar.Stretch = true;
			this.menuBar.TabIndex = 13;
			this.menuBar.TabStop = false;
			this.menuBar.Text = "toolStrip1";
			this.menuBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuBar_KeyDown);
			this.menuBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.menuBar_MouseDown);
			this.menuBar.MouseLeave += new System.EventHandler(this.menuBar_MouseLeave);
			this.menuBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.menuBar_MouseMove);
			this.menuBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.menuBar_MouseUp);
			// 
			// minimizePictureBox
			// 
			this.minimizePictureBox.BackColor = System.Drawing.Color.Transparent;
			this.minimizePictureBox.Image = DalvoZo.Properties.Resources.min_icon;
			this.minimizePictureBox.Location = new System.Drawing.Point(1300, 3);
			this.minimizePictureBox.Name = "minimizePictureBox";
			this.minimizePictureBox.Size = new System.Drawing.Size(15, 15);
			this.minimizePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.minimizePictureBox.TabIndex = 14;
			this.minimizePictureBox.TabStop = false;
			this.toolTip.SetToolTip(this.minimizePictureBox, "Minimize");
			this.minimizePictureBox.Visible = false;
			this.minimizePictureBox.Click += new System.EventHandler(this.windowButton_Click);
			this.minimizePictureBox.MouseEnter += new System.EventHandler(this.windowButton_MouseEnter);
			this.minimizePictureBox.MouseLeave += new System.EventHandler(this.windowButton_MouseLeave);
			// 
			// maximizePictureBox
			// 
			this.maximizePictureBox.BackColor = System.Drawing.Color.Transparent;
			this.maximizePictureBox.Image = DalvoZo.Properties.Resources.max_icon;
			this.maximizePictureBox.Location = new System.Drawing.Point(1316, 3);
			this.maximizePictureBox.Name = "maximizePictureBox";
			this.maximizePictureBox.Size = new System.Drawing.Size(15, 15);
			this.maximizePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.maximizePictureBox.TabIndex = 13;
			this.maximizePictureBox.TabStop = false;
			this.toolTip.SetToolTip(this.maximizePictureBox, "Maximize");
			this.maximizePictureBox.Visible = false;
			this.maximizePictureBox.Click += new System.EventHandler(this.windowButton_Click);
			this.maximizePictureBox.MouseEnter += new System.EventHandler(this.windowButton_MouseEnter);
			this.maximizePictureBox.MouseLeave += new System.EventHandler(this.windowButton_MouseLeave);
			// 
			// closePictureBox
			// 
			this.closePictureBox.BackColor = System.Drawing.Color.Transparent;
			this.closePictureBox.Image = DalvoZo.Properties.Resources.close_icon;
			this.closePictureBox.Location = new System.Drawing.Point(1332, 3);
			this.closePictureBox.Name = "closePictureBox";
			this.closePictureBox.Size = new System.Drawing.Size(15, 15);
			this.closePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.closePictureBox.TabIndex = 12;
			this.closePictureBox.TabStop = false;
			this.toolTip.SetToolTip(this.closePictureBox, "Close");
			this.closePictureBox.Visible = false;
			this.closePictureBox.Click += new System.EventHandler(this.windowButton_Click);
			this.closePictureBox.MouseEnter += new System.EventHandler(this.windowButton_MouseEnter);
			this.closePictureBox.MouseLeave += new System.EventHandler(this.windowButton_MouseLeave);
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.logoPictureBox.Image = DalvoZo.Properties.Resources.APC_small_icon;
			this.logoPictureBox.Location = new System.Drawing.Point(3, 5);
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.Size = new System.Drawing.Size(20, 13);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.logoPictureBox.TabIndex = 0;
			this.logoPictureBox.TabStop = false;
			// 
			// logoContainerItem
			// 
			this.logoContainerItem.AllowItemResize = false;
			this.logoContainerItem.Control = this.logoPictureBox;
			this.logoContainerItem.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
			this.logoContainerItem.Name = "logoContainerItem";
			// 
			// fileMenuButton
			// 
			this.fileMenuButton.AutoCollapseOnClick = false;
			this.fileMenuButton.AutoExpandOnClick = true;
			this.fileMenuButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.fileMenuButton.CustomColorName = "Black";
			this.fileMenuButton.FontBold = true;
			this.fileMenuButton.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.fileMenuButton.HotFontBold = true;
			this.fileMenuButton.HotForeColor = System.Drawing.Color.White;
			this.fileMenuButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.fileMenuButton.KeyTips = "F";
			this.fileMenuButton.Name = "fileMenuButton";
			this.fileMenuButton.PopupFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fileMenuButton.ShowSubItems = false;
			this.fileMenuButton.SplitButton = true;
			this.fileMenuButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.openTestHandButton,
            this.goToHandButton,
            this.importHandHistoryButton,
            this.exportHandHistoryButton,
            this.refreshButton,
            this.exitButton});
			this.fileMenuButton.Text = "&File";
			this.fileMenuButton.Click += new System.EventHandler(this.menuButton_Click);
			this.fileMenuButton.MouseEnter += new System.EventHandler(this.menuButton_MouseEnter);
			this.fileMenuButton.MouseLeave += new System.EventHandler(this.menuButton_MouseLeave);
			this.fileMenuButton.MouseHover += new System.EventHandler(this.menuButton_MouseHover);
			// 
			// openTestHandButton
			// 
			this.openTestHandButton.Image = DalvoZo.Properties.Resources.test_on;
			this.openTestHandButton.ImageFixedSize = new System.Drawing.Size(20, 20);
			this.openTestHandButton.Name = "openTestHandButton";
			this.openTestHandButton.Text = "Open Test Hand";
			this.openTestHandButton.Visible = false;
			this.openTestHandButton.Click += new System.EventHandler(this.openTestHandButton_Click);
			// 
			// goToHandButton
			// 
			this.goToHandButton.Image = DalvoZo.Properties.Resources.icon_goto1;
			this.goToHandButton.Name = "goToHandButton";
			this.goToHandButton.Text = "Go To Hand";
			this.goToHandButton.Click += new System.EventHandler(this.goToHandButton_Click);
			// 
			// importHandHistoryButton
			// 
			this.importHandHistoryButton.Image = DalvoZo.Properties.Resources.export_icon_copy;
			this.importHandHistoryButton.Name = "importHandHistoryButton";
			this.importHandHistoryButton.Text = "Import HandHistory";
			this.importHandHistoryButton.Click += new System.EventHandler(this.importHandHistoryButton_Click);
			// 
			// exportHandHistoryButton
			// 
			this.exportHandHistoryButton.Image = DalvoZo.Properties.Resources.export_icon_copy;
			this.exportHandHistoryButton.Name = "exportHandHistoryButton";
			this.exportHandHistoryButton.Text = "Export HandHistory";
			this.exportHandHistoryButton.Click += new System.EventHandler(this.exportHandHistoryButton_Click);
			// 
			// refreshButton
			// 
			this.refreshButton.Image = DalvoZo.Properties.Resources.icon_refresh1;
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Text = "Refresh";
			this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
			// 
			// exitButton
			// 
			this.exitButton.Image = DalvoZo.Properties.Resources.exit;
			this.exitButton.ImageFixedSize = new System.Drawing.Size(20, 20);
			this.exitButton.Name = "exitButton";
			this.exitButton.Text = "Turbo mode";
			this.exitButton.Visible = false;
			this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// statsMenuButton
			// 
			this.statsMenuButton.AutoCollapseOnClick = false;
			this.statsMenuButton.AutoExpandOnClick = true;
			this.statsMenuButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.statsMenuButton.CustomColorName = "Black";
			this.statsMenuButton.FontBold = true;
			this.statsMenuButton.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.statsMenuButton.HotFontBold = true;
			this.statsMenuButton.HotForeColor = System.Drawing.Color.White;
			this.statsMenuButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.statsMenuButton.Name = "statsMenuButton";
			this.statsMenuButton.PopupFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statsMenuButton.ShowSubItems = false;
			this.statsMenuButton.SplitButton = true;
			this.statsMenuButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.showIcmTrainerButton,
            this.showLobbyButton,
            this.autoOpenStatsButton,
            this.pcSettingsButton,
            this.showPcButton,
            this.editPlayerButton,
            this.addPlayerButton});
			this.statsMenuButton.Text = "&Stats";
			this.statsMenuButton.Click += new System.EventHandler(this.menuButton_Click);
			this.statsMenuButton.MouseEnter += new System.EventHandler(this.menuButton_MouseEnter);
			this.statsMenuButton.MouseLeave += new System.EventHandler(this.menuButton_MouseLeave);
			this.statsMenuButton.MouseHover += new System.EventHandler(this.menuButton_MouseHover);
			// 
			// showIcmTrainerButton
			// 
			this.showIcmTrainerButton.Image = DalvoZo.Properties.Resources.chips_icon;
			this.showIcmTrainerButton.ImageFixedSize = new System.Drawing.Size(20, 14);
			this.showIcmTrainerButton.Name = "showIcmTrainerButton";
			this.showIcmTrainerButton.Text = "Show ICM Trainer";
			this.showIcmTrainerButton.Visible = false;
			this.showIcmTrainerButton.Click += new System.EventHandler(this.showIcmTrainerButton_Click);
			// 
			// showLobbyButton
			// 
			this.showLobbyButton.Image = DalvoZo.Properties.Resources.lobby2;
			this.showLobbyButton.ImageFixedSize = new System.Drawing.Size(20, 18);
			this.showLobbyButton.Name = "showLobbyButton";
			this.showLobbyButton.SubItemsExpandWidth = 16;
			this.showLobbyButton.Text = "Show Sit & Go Lobby";
			this.showLobbyButton.Click += new System.EventHandler(this.showLobbyButton_Click);
			// 
			// autoOpenStatsButton
			// 
			this.autoOpenStatsButton.Checked = true;
			this.autoOpenStatsButton.Image = DalvoZo.Properties.Resources.help_enabled;
			this.autoOpenStatsButton.ImageFixedSize = new System.Drawing.Size(20, 18);
			this.autoOpenStatsButton.Name = "autoOpenStatsButton";
			this.autoOpenStatsButton.SubItemsExpandWidth = 16;
			this.autoOpenStatsButton.Text = "&Auto Open Stats/Ranking";
			this.autoOpenStatsButton.Click += new System.EventHandler(this.autoOpenStatsButton_Click);
			// 
			// pcSettingsButton
			// 
			this.pcSettingsButton.Image = DalvoZo.Properties.Resources.pc;
			this.pcSettingsButton.ImageFixedSize = new System.Drawing.Size(20, 20);
			this.pcSettingsButton.Name = "pcSettingsButton";
			this.pcSettingsButton.Text = "PC Settings";
			this.pcSettingsButton.Click += new System.EventHandler(this.pcSettingsButton_Click);
			// 
			// showPcButton
			// 
			this.showPcButton.Checked = true;
			this.showPcButton.Image = DalvoZo.Properties.Resources.pokerPlayer_Small1;
			this.showPcButton.ImageFixedSize = new System.Drawing.Size(20, 18);
			this.showPcButton.Name = "showPcButton";
			this.showPcButton.SubItemsExpandWidth = 16;
			this.showPcButton.Text = "Show PC";
			this.showPcButton.Click += new System.EventHandler(this.showPcButton_Click);
			// 
			// editPlayerButton
			// 
			this.editPlayerButton.Image = DalvoZo.Properties.Resources.edit_player;
			this.editPlayerButton.ImageFixedSize = new System.Drawing.Size(20, 18);
			this.editPlayerButton.Name = "editPlayerButton";
			this.editPlayerButton.SubItemsExpandWidth = 16;
			this.editPlayerButton.Text = "Edit Player";
			this.editPlayerButton.Click += new System.EventHandler(this.editPlayerButton_Click);
			// 
			// addPlayerButton
			// 
			this.addPlayerButton.Image = DalvoZo.Properties.Resources.add_user;
			this.addPlayerButton.ImageFixedSize = new System.Drawing.Size(20, 18);
			this.addPlayerButton.Name = "addPlayerButton";
			this.addPlayerButton.SubItemsExpandWidth = 16;
			this.addPlayerButton.Text = "Add Player";
			this.addPlayerButton.Click += new System.EventHandler(this.addPlayerButton_Click);
			// 
			// toolsMenuButton
			// 
			this.toolsMenuButton.AutoCollapseOnClick = false;
			this.toolsMenuButton.AutoExpandOnClick = true;
			this.toolsMenuButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.toolsMenuButton.CustomColorName = "Black";
			this.toolsMenuButton.FontBold = true;
			this.toolsMenuButton.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.toolsMenuButton.HotFontBold = true;
			this.toolsMenuButton.HotForeColor = System.Drawing.Color.White;
			this.toolsMenuButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.toolsMenuButton.Name = "toolsMenuButton";
			this.toolsMenuButton.PopupFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolsMenuButton.ShowSubItems = false;
			this.toolsMenuButton.SplitButton = true;
			this.toolsMenuButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.pokerCopilotButton,
            this.editProfileButton});
			this.toolsMenuButton.Text = "Statistics";
			this.toolsMenuButton.Click += new System.EventHandler(this.menuButton_Click);
			this.toolsMenuButton.MouseEnter += new System.EventHandler(this.menuButton_MouseEnter);
			this.toolsMenuButton.MouseLeave += new System.EventHandler(this.menuButton_MouseLeave);
			this.toolsMenuButton.MouseHover += new System.EventHandler(this.menuButton_MouseHover);
			// 
			// pokerCopilotButton
			// 
			this.pokerCopilotButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.pokerCopilotButton.Image = DalvoZo.Properties.Resources.cards;
			this.pokerCopilotButton.ImageFixedSize = new System.Drawing.Size(20, 20);
			this.pokerCopilotButton.Name = "pokerCopilotButton";
			this.pokerCopilotButton.PersonalizedMenus = DevComponents.DotNetBar.ePersonalizedMenus.DisplayOnHover;
			this.pokerCopilotButton.Text = "Show Poker Copilot";
			this.pokerCopilotButton.Click += new System.EventHandler(this.pokerCopilotButton_Click);
			// 
			// editProfileButton
			// 
			this.editProfileButton.Image = DalvoZo.Properties.Resources.edit_profile1;
			this.editProfileButton.Name = "editProfileButton";
			this.editProfileButton.Text = "Edit Profile";
			this.editProfileButton.Click += new System.EventHandler(this.editProfileButton_Click);
			// 
			// replayerMenuButton
			// 
			this.replayerMenuButton.AutoCollapseOnClick = false;
			this.replayerMenuButton.AutoExpandOnClick = true;
			this.replayerMenuButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.replayerMenuButton.CustomColorName = "Black";
			this.replayerMenuButton.FontBold = true;
			this.replayerMenuButton.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.replayerMenuButton.HotFontBold = true;
			this.replayerMenuButton.HotForeColor = System.Drawing.Color.White;
			this.replayerMenuButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.replayerMenuButton.Name = "replayerMenuButton";
			this.replayerMenuButton.PopupFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.replayerMenuButton.ShowSubItems = false;
			this.replayerMenuButton.SplitButton = true;
			this.replayerMenuButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.previewReplayerButton});
			this.replayerMenuButton.Text = "&Replayer";
			this.replayerMenuButton.Click += new System.EventHandler(this.menuButton_Click);
			this.replayerMenuButton.MouseEnter += new System.EventHandler(this.menuButton_MouseEnter);
			this.replayerMenuButton.MouseLeave += new System.EventHandler(this.menuButton_MouseLeave);
			this.replayerMenuButton.MouseHover += new System.EventHandler(this.menuButton_MouseHover);
			// 
			// previewReplayerButton
			// 
			this.previewReplayerButton.Image = DalvoZo.Properties.Resources.aps1;
			this.previewReplayerButton.ImageFixedSize = new System.Drawing.Size(15, 15);
			this.previewReplayerButton.Name = "previewReplayerButton";
			this.previewReplayerButton.Text = "Preview Hand Replyer";
			this.previewReplayerButton.Click += new System.EventHandler(this.previewReplayerButton_Click);
			// 
			// licenseContainer
			// 
			// 
			// 
			// 
			this.licenseContainer.BackgroundStyle.Class = "";
			this.licenseContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
			this.licenseContainer.ItemSpacing = 100;
			this.licenseContainer.MinimumSize = new System.Drawing.Size(1075, 0);
			this.licenseContainer.Name = "licenseContainer";
			this.licenseContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.licenseButton});
			// 
			// licenseButton
			// 
			this.licenseButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.licenseButton.CustomColorName = "Black";
			this.licenseButton.FontBold = true;
			this.licenseButton.ForeColor = System.Drawing.Color.White;
			this.licenseButton.HotFontBold = true;
			this.licenseButton.HotForeColor = System.Drawing.Color.Black;
			this.licenseButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.licenseButton.ImagePaddingHorizontal = 200;
			this.licenseButton.Name = "licenseButton";
			this.licenseButton.PopupFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.licenseButton.SplitButton = true;
			this.licenseButton.SubItemsExpandWidth = 120;
			this.licenseButton.Text = "Lncensed to : test";
			this.licenseButton.Click += new System.EventHandler(this.licenseButton_Click);
			// 
			// iconPictureBox
			// 
			this.iconPictureBox.Location = new System.Drawing.Point(3, 2);
			this.iconPictureBox.Name = "iconPictureBox";
			this.iconPictureBox.Size = new System.Drawing.Size(29, 50);
			this.iconPictureBox.TabIndex = 0;
			this.iconPictureBox.TabStop = false;
			// 
			// APCMain
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1349, 780);
			this.Controls.Add(this.menuBar);
			this.Controls.Add(this.mainSplitContainer);
			this.Name = "APCMain";
			this.Text = "DalvoZo 3.0.7.0";
			this.Load += new System.EventHandler(this.APCMain_Load);
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			this.mainSplitContainer.ResumeLayout(false);
			this.leftSplitContainer.Panel1.ResumeLayout(false);
			this.leftSplitContainer.Panel2.ResumeLayout(false);
			this.leftSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statsTabControl)).EndInit();
			this.statsTabControl.ResumeLayout(false);
			this.tourneysTabPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tourneysGrid)).EndInit();
			this.lobbyTabPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lobbyGrid)).EndInit();
			this.playersTabPanel.ResumeLayout(false);
			this.playersTabPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.playersGrid)).EndInit();
			this.spinAndGosTabPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX6)).EndInit();
			this.globalLobbyTabPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.globalLobbyGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.menuBar)).EndInit();
			this.menuBar.ResumeLayout(false);
			this.menuBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.minimizePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maximizePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
			this.ResumeLayout(false);
		}

	}
}
