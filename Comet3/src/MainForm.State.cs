using System.Net.Sockets;
using Comet3.Forms;
using Comet3.Helpers;
using Comet3.Services;
using Comet3.UI;
using RemoteViewing.Vnc;

namespace Comet3
{
    public partial class MainForm : Form
    {
        // ---- Layout sizes ----
        private const int FoldButtonSize = 24;
        private const int GroupingStripHeight = 33;
        private const int ShellIconSize = 18;
        private const int RTFieldGap = 12;
        private const int RCPasswordWidth = 80;
        private const int RCAddressWidth = 100;
        private const int RCPortWidth = 70;
        private const int RCFieldGap = 20;
        private const int InfoColumnWidth = 400;
        private const int NavTabPadding = 26;
        private const int SideTabColumnWidth = 36;
        private const int RTChannelColumnWidth = 200;
        private const int TerminalStatusGap = 13;
        private const double TreeModelColumnMaxShare = 0.4;

        // ---- The shared instrument link (terminal, detect, settings, retrieve, real time) ----
        private ITerminalTransport _transport;
        private TaskCompletionSource _transportTeardown;
        // The execute session: the session of the connected transport (or of the selected cloud
        // station); a retrieve runs on it, so ending the session also cancels the retrieve.
        private CancellationTokenSource _executeCts;
        // The transport session the execute session was started on (None for a cloud station).
        private CancellationToken _executeSessionToken;
        private bool _terminalConnectInProgress;
        private bool _detectInProgress;
        private bool _settingsInProgress;
        private bool _retrieveInProgress;

        // ---- Terminal ----
        private Task _terminalKeyChain = Task.CompletedTask;
        private readonly object _terminalQueueLock = new object();
        private readonly List<(TerminalEntryKind Kind, string Text)> _pendingTerminalEntries = new();
        private System.Windows.Forms.Timer _terminalUiFlushTimer;
        private Label _terminalStatusDot;

        // ---- Retrieve ----
        private CancellationTokenSource _retrieveCancellationTokenSource;
        private RetrieveStatusForm _retrieveStatusForm;
        private RetrieveStatusForm _retrieveResultForm;
        // The cancel and error paths wait for a device player still running; here the retrieve
        // runs inside RetrieveData, which has returned by then, so none is ever set.
        private DevicePlayer _currentDevicePlayer;

        private sealed class DevicePlayer
        {
            public Task RunTask;
        }

        // ---- Remote control ----
        private IRawTransport _rcTransport;
        private bool _isRcSessionActive;
        private bool _guiRcReady;
        private bool _rcDisconnectInProgress;
        private Task _rcWriteChain = Task.CompletedTask;
        private VncClient _vncClient;
        private TcpClient _tcpClient;
        private bool _isConnected;
        private bool _isBusy;

        // ---- Real time ----
        private readonly Dictionary<string, string> _channels = new();
        private readonly List<(string, string)> _rtHeaderMappings = new();
        private readonly Dictionary<string, RealTimeTile> _tiles = new();
        private WindDialTile _windTile;
        private WindChannelPair _rtWindPair;
        private int _rtWindSpeedIndex = -1;
        private int _rtWindDirIndex = -1;
        private Dictionary<int, int> _rtTacmetFieldColumns;
        private bool _rtIsTacmet;
        private bool _rtPollingActive;
        private CancellationTokenSource _rtCts;
        private int _pollingIntervalMs;
        private Control _dragHoverTile;
        private readonly Color _normalTileBackColor = Theme.CardBg;
        private readonly Color _dragHoverBackColor = Theme.LightBlue;

        // ---- Station tree and explorer ----
        private readonly CometTreeBuilder _cometTreeBuilder = new();
        private readonly Dictionary<string, string> _refiledStationPaths = new(StringComparer.OrdinalIgnoreCase);
        private StationExplorer _stationExplorer;
        private TreeNode _contextMenuNodeOverride;
        private Panel _emptyTreeHintPanel;
        private SegmentedToggle _groupingToggle;
        private Panel _groupingStrip;
        private Button _foldAllButton;
        private ToolStripSeparator _siteMenuSeparator;
        private ToolStripMenuItem _newSiteMenuItem;
        private ToolStripMenuItem _renameSiteMenuItem;
        private ToolStripMenuItem _deleteSiteMenuItem;
        private ToolStripMenuItem _assignToSiteMenuItem;
        private ToolStripMenuItem _removeFromSiteMenuItem;
        private TreeNode _siteMenuNode;
        private ComboBox _siteCombo;
        private Label _siteFieldCaption;
        private Panel _siteFieldSpacer;

        // ---- Station data and charts ----
        private readonly DataFolderTabBuilder _dataFolderTabBuilder = new();
        private readonly ChartFolderTabBuilder _chartFolderTabBuilder = new();
        private Panel _retrievalPanel;
        private ComboBox _retrievalCombo;
        private Label _retrievalCount;
        private List<CometTreeBuilder.Retrieval> _retrievalItems = new();
        private string _retrievalStationName = "";
        private bool _populatingRetrievals;

        // ---- Navigation and shell ----
        private readonly List<NavTab> _navTabs = new();
        private readonly List<SideTab> _sideTabs = new();
        private Panel _tabStripHost;
        private Button _btnTabsLeft;
        private Button _btnTabsRight;
        private int _tabStripOffset;
        private Label _settingsInstrument;
        private System.Windows.Forms.Timer _updateCheckTimer;
        // The package the update feed named with the newer version it reported.
        private string _updatePackageUrl;
        private Version _updateVersion;
    }
}
