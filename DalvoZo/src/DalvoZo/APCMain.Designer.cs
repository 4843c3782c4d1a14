using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace DalvoZo
{
	public partial class APCMain
	{
		public static int SampleLimit;
		public static APCMain Instance;
		public static bool Tester, IsActive, isReady;

		private IContainer components;
		private SplitContainer mainSplitContainer, leftSplitContainer;
		private PanelEx icmTrainerPanel;
		private DevComponents.DotNetBar.TabControl statsTabControl;
		private TabControlPanel tourneysTabPanel, lobbyTabPanel, playersTabPanel, spinAndGosTabPanel,
			globalLobbyTabPanel;
		private DataGridViewX tourneysGrid, lobbyGrid, playersGrid, dataGridViewX6, globalLobbyGrid;
		private DataGridViewTextBoxColumn tourneysColumn1, tourneysColumn2, tourneysColumn4, tourneysColumn6,
			tourneysColumn8, tourneysColumn10, tourneysColumn11, tourneysColumn12, tourneysColumn13, tourneysColumn14,
			tourneysColumn15, tourneysColumn16, tourneysColumn17, tourneysColumn18, tourneysColumn19, tourneysColumn20,
			tourneysColumn22, lobbyColumn1, lobbyColumn2, lobbyColumn3, lobbyColumn4, playersColumn1, playersColumn2,
			playersColumn3, playersColumn4, playersColumn5, playersColumn6, playersColumn7, playersColumn8,
			playersColumn9, Column9, Column18, Column21, Column23, Column25, Column27, Column1, Column2, Column3,
			Column4, Column5, Column6, Column7, Column8, Column10, Column11, Column13, globalLobbyColumn1,
			globalLobbyColumn2, globalLobbyColumn4, globalLobbyColumn6, globalLobbyColumn8, globalLobbyColumn10,
			globalLobbyColumn11, globalLobbyColumn12, globalLobbyColumn13, globalLobbyColumn14, globalLobbyColumn15,
			globalLobbyColumn16, globalLobbyColumn17, globalLobbyColumn18, globalLobbyColumn19, globalLobbyColumn21,
			unusedColumn1, unusedColumn2, unusedColumn4, unusedColumn6, unusedColumn8, unusedColumn10, unusedColumn11,
			unusedColumn12, unusedColumn13, unusedColumn14, unusedColumn15, unusedColumn16, unusedColumn17,
			unusedColumn18, unusedColumn19, unusedColumn21;
		private DataGridViewImageColumn tourneysColumn3, tourneysColumn5, tourneysColumn7, tourneysColumn9,
			tourneysColumn21, playersColumn10, Column20, Column22, Column24, Column26, Column12, globalLobbyColumn3,
			globalLobbyColumn5, globalLobbyColumn7, globalLobbyColumn9, globalLobbyColumn20, unusedColumn3,
			unusedColumn5, unusedColumn7, unusedColumn9, unusedColumn20;
		private TabItem tourneysTabItem, lobbyTabItem, playersTabItem, spinAndGosTabItem, globalLobbyTabItem;
		private Label label13, label12, label11;
		private PictureBox pictureBox37, minimizePictureBox, maximizePictureBox, closePictureBox, logoPictureBox,
			iconPictureBox;
		private NumericUpDown numericUpDown6;
		private ToggleSwitchControl toggleSwitch;
		private ScrollablePanel scrollablePanel;
		private StyleManager styleManager1;
		private ItemContainer spacerContainer, licenseContainer;
		private Bar menuBar;
		private ControlContainerItem logoContainerItem;
		private ButtonItem fileMenuButton, openTestHandButton, goToHandButton, importHandHistoryButton,
			exportHandHistoryButton, refreshButton, exitButton, statsMenuButton, showIcmTrainerButton, showLobbyButton,
			autoOpenStatsButton, pcSettingsButton, showPcButton, editPlayerButton, addPlayerButton, toolsMenuButton,
			pokerCopilotButton, editProfileButton, replayerMenuButton, previewReplayerButton, licenseButton;
		private ToolTip toolTip;

		public APCMain()
		{
			InitializeComponent();
			Instance = this;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
