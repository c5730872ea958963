/*
 * Shows a tabbed options dialog that edits a working copy of a TickerSettings object and returns
 * it through GetSettings. The constructor clones the caller's settings and sets the numeric
 * ranges. It then calls LoadItems, which copies every setting into its control, and itemsRefresh,
 * which works out enabled states, info icons and whether OK can be pressed. Most control handlers
 * write straight back into the working copy; those whose choice affects other controls also call
 * itemsRefresh, and colour, scheme and sub-dialog changes call LoadItems to redraw everything.
 * Several settings are shown as fixed values and never written while AppHelper.IsRegistered() is
 * false, and btnOK_Click settles the scroll distance, lock position and start-up flag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DesktopTicker;


/// <summary>
/// Inherits okButton, cancelButton, tabControl, tabPage, helpPictureBox and toolTip from BaseForm;
/// none of them is declared here. The base constructor receives readOnlyMode and okEnabled
/// unchanged.
/// </summary>
internal sealed class OptionsForm : BaseForm
{
    
    #region Variables
   /// <summary>
   /// Container passed to timerSound and errorProvider at creation, so disposing it in Dispose also
   /// disposes those two.
   /// </summary>
   private System.ComponentModel.IContainer components;
   private System.Windows.Forms.ColorDialog colorDialog;
   private System.Windows.Forms.Button btnRestoreDefaults;
   private System.Windows.Forms.ComboBox cbColorScheme;
   private System.Windows.Forms.Label lblColorScheme;
   private System.Windows.Forms.PictureBox picColorScheme;
   private System.Windows.Forms.Label lblFontStyle;
   private System.Windows.Forms.Button btnCustomColors;
   private System.Windows.Forms.OpenFileDialog openFileDialogSound;
   private System.Windows.Forms.Timer timerSound;
   private System.Windows.Forms.ComboBox cbTextCase;
   private System.Windows.Forms.Label lblTextCase;
   private System.Windows.Forms.TabPage tabFeed;
   private System.Windows.Forms.Label lblRefreshMinutes;
   private System.Windows.Forms.NumericUpDown numRefreshEvery;
   private System.Windows.Forms.CheckBox chkRefreshEvery;
   private System.Windows.Forms.ComboBox cbFeedTitleFormat;
   private System.Windows.Forms.Label lblFeedTitleFormat;
   private System.Windows.Forms.ComboBox cbFeedItemOrder;
   private System.Windows.Forms.Label lblFeedItemOrder;
   private System.Windows.Forms.Button btnSelectCustomSound;
   private System.Windows.Forms.Button btnPreviewSound;
   private System.Windows.Forms.Label lblNewItemSound;
   private System.Windows.Forms.ComboBox cbNewItemSound;
   private System.Windows.Forms.Label lblFeedItemFormat;
   private System.Windows.Forms.ComboBox cbFeedItemFormat;
   private System.Windows.Forms.ComboBox cbFeedImageStyle;
   private System.Windows.Forms.Label lblFeedImageStyle;
   private System.Windows.Forms.NumericUpDown numFeedTitleFontSize;
   private System.Windows.Forms.Label lblFeedTitleFontSize;
   private System.Windows.Forms.Button btnBorderColor;
   private System.Windows.Forms.Panel pnlBorderColor;
   private System.Windows.Forms.Label lblBorderColor;
   private System.Windows.Forms.CheckBox chkShowFeedIcon;
   private System.Windows.Forms.CheckBox chkPauseOnHover;
   private System.Windows.Forms.CheckBox chkScrollOnStart;
   private System.Windows.Forms.CheckBox chkStripHtml;
   private System.Windows.Forms.TabPage tabPopup;
   private System.Windows.Forms.CheckBox chkMultilineText;
   private System.Windows.Forms.PictureBox picAnimateTextInfo;
   private System.Windows.Forms.CheckBox chkShowDescription;
   private System.Windows.Forms.CheckBox chkAnimateText;
   private System.Windows.Forms.CheckBox chkScrollReverse;
   private System.Windows.Forms.NumericUpDown numScrollDistance;
   private System.Windows.Forms.Label lblScrollDistance;
   private System.Windows.Forms.CheckBox chkBlinkNewItems;
   private System.Windows.Forms.Button btnFontPreview;
   private System.Windows.Forms.ComboBox cbNotificationIcon;
   private System.Windows.Forms.Label lblNotificationIcon;
   private System.Windows.Forms.CheckBox chkNotifyOnNewItem;
   private System.Windows.Forms.CheckBox chkShowFavicons;
   private System.Windows.Forms.ErrorProvider errorProvider;
   private System.Windows.Forms.ComboBox cbTaskbarIcon;
   private System.Windows.Forms.Label lblTaskbarIcon;
   private System.Windows.Forms.TabPage tabReading;
   private System.Windows.Forms.Button btnSaveSettingsFile;
   private System.Windows.Forms.Button btnLoadSettingsFile;
   private System.Windows.Forms.Label lblSaveSettingsFile;
   private System.Windows.Forms.Label lblLoadSettingsFile;
   private System.Windows.Forms.SaveFileDialog saveFileDialogSettings;
   private System.Windows.Forms.OpenFileDialog openFileDialogSettings;
   private System.Windows.Forms.CheckBox chkStartWithWindows;
   private System.Windows.Forms.PictureBox picStartWithWindowsInfo;
   private System.Windows.Forms.ComboBox cbControlClick;
   private System.Windows.Forms.CheckBox chkShowFeedName;
   private System.Windows.Forms.Label lblControlClick;
   private System.Windows.Forms.ComboBox cbReadLaterButton;
   private System.Windows.Forms.Label lblReadLaterButton;
   private System.Windows.Forms.TabPage tabFilters;
   private System.Windows.Forms.GroupBox grpIncludeWords;
   private System.Windows.Forms.GroupBox grpExcludeWords;
   private System.Windows.Forms.Button btnAddExcludeWord;
   private System.Windows.Forms.TextBox txtExcludeWord;
   private System.Windows.Forms.Button btnSortExcludeWords;
   private System.Windows.Forms.Button btnDeleteExcludeWords;
   private System.Windows.Forms.ListBox lstExcludeWords;
   private System.Windows.Forms.Label lblExcludeFilterType;
   private System.Windows.Forms.ComboBox cbExcludeFilterType;
   private System.Windows.Forms.Button btnAddIncludeWord;
   private System.Windows.Forms.TextBox txtIncludeWord;
   private System.Windows.Forms.Button btnSortIncludeWords;
   private System.Windows.Forms.Button btnDeleteIncludeWords;
   private System.Windows.Forms.ListBox lstIncludeWords;
   private System.Windows.Forms.Label lblIncludeFilterType;
   private System.Windows.Forms.ComboBox cbIncludeFilterType;
   private System.Windows.Forms.Label lblRetrieveSaved;
   private System.Windows.Forms.Button btnRetrieveSaved;
   private System.Windows.Forms.TabPage tabMouse;
   private System.Windows.Forms.Label lblItemWidthUnit;
   private System.Windows.Forms.NumericUpDown numItemWidth;
   private System.Windows.Forms.Label lblItemWidth;
   private System.Windows.Forms.Label lblItemHeightUnit;
   private System.Windows.Forms.NumericUpDown numItemHeight;
   private System.Windows.Forms.Label lblItemHeight;
   private System.Windows.Forms.ComboBox cbShowItems;
   private System.Windows.Forms.Label lblShowItems;
   private System.Windows.Forms.Label lblItemSpacingUnit;
   private System.Windows.Forms.NumericUpDown numItemSpacing;
   private System.Windows.Forms.Label lblItemSpacing;
   private System.Windows.Forms.CheckBox chkHighlightNewItems;
   private System.Windows.Forms.CheckBox chkShowTimestamp;
   private System.Windows.Forms.ComboBox cbBranding;
   private System.Windows.Forms.Label lblBranding;
   private System.Windows.Forms.Button btnTextColor;
   private System.Windows.Forms.Panel pnlTextColor;
   private System.Windows.Forms.Label lblTextColor;
   private System.Windows.Forms.Button btnBackColor;
   private System.Windows.Forms.Panel pnlBackColor;
   private System.Windows.Forms.Label lblBackColor;
   private System.Windows.Forms.CheckBox chkShowHeader;
   private System.Windows.Forms.CheckBox chkShowFeedBranding;
   private System.Windows.Forms.CheckBox chkShowStockTicker;
   private System.Windows.Forms.PictureBox picStockTickerInfo;


    /// <summary>
    /// The working copy every handler reads and writes. The sub-dialogs, file load and Retrieve
    /// replace the whole object, so code must always go through this field and never keep an older
    /// reference.
    /// </summary>
    private TickerSettings settings = null;
   /// <summary>
   /// Plays only custom WAV previews; system sounds go through SystemSound.Play. timerSound and
   /// FormClosing stop it.
   /// </summary>
   private System.Media.SoundPlayer soundPlayer = null;
   /// <summary>
   /// Copied from readOnlyMode in the constructor. itemsRefresh enables OK only while this is
   /// false, so a read-only dialog never gets OK back through a refresh.
   /// </summary>
   private bool okLocked = false;
   /// <summary>
   /// Start-with-Windows value read from the caller's settings at open. btnOK_Click writes it back
   /// whenever the checkbox is disabled.
   /// </summary>
   private bool originalStartWithWindows = false;
   /// <summary>
   /// Picks what the next Sort click does: false sorts, true reverses. Adding a word resets it to
   /// false so the next click sorts the new list.
   /// </summary>
   private bool includeWordsSorted = false;
   private bool excludeWordsSorted = false;
   /// <summary>
   /// File that Retrieve loads from, worked out once in the constructor; its existence controls
   /// btnRetrieveSaved each time the Reading tab is selected.
   /// </summary>
   private string savedSettingsPath;
   #endregion
    #region Constructors
    /// <summary>
    /// readOnlyMode goes to the base form and also locks OK through okLocked; okEnabled goes only
    /// to the base form.
    /// </summary>
    public OptionsForm(TickerSettings settings, bool readOnlyMode, bool okEnabled)
        : base(readOnlyMode, okEnabled)
    {
        // Must run first: every later line uses controls that InitializeComponent creates.
        InitializeComponent();

        //Local vars for easy access
        this.settings = settings.Clone();
        // Read from the caller's settings object, not the clone, so it keeps the value from before
        // any edit in this dialog.
        this.originalStartWithWindows = settings.StartWithWindows();
        // The file name depends on the clone's StartWithWindows value, so the path is fixed when
        // the dialog opens and does not follow later checkbox changes.
        this.savedSettingsPath = AppHelper.Ensured(Path.Combine(AppHelper.GetFolderPath(AppHelper.GetProgramFolder()), AppHelper.GetSettingsFileName(this.settings.StartWithWindows())));

        //Load the form
        numRefreshEvery.Maximum = 9999;
        numRefreshEvery.Minimum = 1;
        // numItemWidth's maximum of 1000 from InitializeComponent is replaced by 9999 here, so
        // stored widths up to 9999 load.
        numItemHeight.Maximum = 9999;
        numItemHeight.Minimum = 1;
        numItemWidth.Maximum = 9999;
        numItemWidth.Minimum = 1;
        numItemSpacing.Maximum = 9999;
        numItemSpacing.Minimum = 1;
        // Replaces the 0..200 range from InitializeComponent. Since LoadItems assigns the absolute
        // stored distance, a stored value such as -300 or 5 would throw here.
        numScrollDistance.Maximum = 250;
        numScrollDistance.Minimum = 10;

        // Created here rather than in InitializeComponent, so components does not own it; Dispose
        // releases it separately.
        soundPlayer = new System.Media.SoundPlayer();


        // Replaces the 10000 ms interval from InitializeComponent; it sets how long a custom sound
        // preview plays before timerSound_Tick stops it.
        timerSound.Interval = AppHelper.GetSoundTimerInterval();

        // Set before itemsRefresh, because itemsRefresh ends by enabling okButton from !okLocked.
        okLocked = readOnlyMode;
        // LoadItems sets control values, and each change raises that control's handler, which
        // writes back into settings. itemsRefresh then runs once more on the final state.
        LoadItems();
        // Also sets OK's enabled state from okLocked and the reachability check. That is why
        // okLocked has to be set above it.
        itemsRefresh();

        //If there is more than 1 desktop ticker running, add a counter to the window title
        if (AppHelper.GetInstanceLock().GetResultCode() > 1)
        {
            this.Text = this.Text + " (" + AppHelper.GetInstanceLock().GetResultCode().ToString() + ")";
        }
    }
    #endregion
    #region Disposable Interface
    /// <summary>
    /// soundPlayer is disposed only inside the components branch, together with the container that
    /// owns timerSound and errorProvider.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
            soundPlayer.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

#region Designer
    /// <summary>
    /// Creates the controls, places them on the five added tab pages and the inherited General
    /// page, fills each combo box and wires every handler. Several handlers cast SelectedIndex
    /// straight to an enum or switch on it, so the order of combo items here is part of the
    /// settings mapping and must not change without them. Layout is suspended during setup and
    /// resumed at the end.
    /// </summary>
    private  void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.btnCustomColors = new System.Windows.Forms.Button();
        this.lblFontStyle = new System.Windows.Forms.Label();
        this.picColorScheme = new System.Windows.Forms.PictureBox();
        this.cbColorScheme = new System.Windows.Forms.ComboBox();
        this.lblColorScheme = new System.Windows.Forms.Label();
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.btnRestoreDefaults = new System.Windows.Forms.Button();
        this.openFileDialogSound = new System.Windows.Forms.OpenFileDialog();
        this.timerSound = new System.Windows.Forms.Timer(this.components);
        this.lblTextCase = new System.Windows.Forms.Label();
        this.cbTextCase = new System.Windows.Forms.ComboBox();
        this.tabFeed = new System.Windows.Forms.TabPage();
        this.picStockTickerInfo = new System.Windows.Forms.PictureBox();
        this.lblControlClick = new System.Windows.Forms.Label();
        this.cbControlClick = new System.Windows.Forms.ComboBox();
        this.chkShowFavicons = new System.Windows.Forms.CheckBox();
        this.chkBlinkNewItems = new System.Windows.Forms.CheckBox();
        this.chkStripHtml = new System.Windows.Forms.CheckBox();
        this.chkScrollOnStart = new System.Windows.Forms.CheckBox();
        this.chkPauseOnHover = new System.Windows.Forms.CheckBox();
        this.numFeedTitleFontSize = new System.Windows.Forms.NumericUpDown();
        this.lblFeedTitleFontSize = new System.Windows.Forms.Label();
        this.cbFeedImageStyle = new System.Windows.Forms.ComboBox();
        this.lblFeedImageStyle = new System.Windows.Forms.Label();
        this.lblFeedItemFormat = new System.Windows.Forms.Label();
        this.cbFeedItemFormat = new System.Windows.Forms.ComboBox();
        this.cbFeedItemOrder = new System.Windows.Forms.ComboBox();
        this.lblFeedItemOrder = new System.Windows.Forms.Label();
        this.cbFeedTitleFormat = new System.Windows.Forms.ComboBox();
        this.lblFeedTitleFormat = new System.Windows.Forms.Label();
        this.lblRefreshMinutes = new System.Windows.Forms.Label();
        this.numRefreshEvery = new System.Windows.Forms.NumericUpDown();
        this.chkRefreshEvery = new System.Windows.Forms.CheckBox();
        this.btnSelectCustomSound = new System.Windows.Forms.Button();
        this.btnPreviewSound = new System.Windows.Forms.Button();
        this.lblNewItemSound = new System.Windows.Forms.Label();
        this.cbNewItemSound = new System.Windows.Forms.ComboBox();
        this.chkShowFeedIcon = new System.Windows.Forms.CheckBox();
        this.btnBorderColor = new System.Windows.Forms.Button();
        this.pnlBorderColor = new System.Windows.Forms.Panel();
        this.lblBorderColor = new System.Windows.Forms.Label();
        this.tabPopup = new System.Windows.Forms.TabPage();
        this.chkShowStockTicker = new System.Windows.Forms.CheckBox();
        this.btnTextColor = new System.Windows.Forms.Button();
        this.pnlTextColor = new System.Windows.Forms.Panel();
        this.lblTextColor = new System.Windows.Forms.Label();
        this.btnBackColor = new System.Windows.Forms.Button();
        this.pnlBackColor = new System.Windows.Forms.Panel();
        this.lblBackColor = new System.Windows.Forms.Label();
        this.chkShowFeedName = new System.Windows.Forms.CheckBox();
        this.btnFontPreview = new System.Windows.Forms.Button();
        this.chkScrollReverse = new System.Windows.Forms.CheckBox();
        this.numScrollDistance = new System.Windows.Forms.NumericUpDown();
        this.lblScrollDistance = new System.Windows.Forms.Label();
        this.chkMultilineText = new System.Windows.Forms.CheckBox();
        this.picAnimateTextInfo = new System.Windows.Forms.PictureBox();
        this.chkShowDescription = new System.Windows.Forms.CheckBox();
        this.chkAnimateText = new System.Windows.Forms.CheckBox();
        this.lblNotificationIcon = new System.Windows.Forms.Label();
        this.cbNotificationIcon = new System.Windows.Forms.ComboBox();
        this.chkNotifyOnNewItem = new System.Windows.Forms.CheckBox();
        this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
        this.lblTaskbarIcon = new System.Windows.Forms.Label();
        this.cbTaskbarIcon = new System.Windows.Forms.ComboBox();
        this.tabReading = new System.Windows.Forms.TabPage();
        this.lblRetrieveSaved = new System.Windows.Forms.Label();
        this.btnRetrieveSaved = new System.Windows.Forms.Button();
        this.btnSaveSettingsFile = new System.Windows.Forms.Button();
        this.btnLoadSettingsFile = new System.Windows.Forms.Button();
        this.lblSaveSettingsFile = new System.Windows.Forms.Label();
        this.lblLoadSettingsFile = new System.Windows.Forms.Label();
        this.saveFileDialogSettings = new System.Windows.Forms.SaveFileDialog();
        this.openFileDialogSettings = new System.Windows.Forms.OpenFileDialog();
        this.chkStartWithWindows = new System.Windows.Forms.CheckBox();
        this.picStartWithWindowsInfo = new System.Windows.Forms.PictureBox();
        this.cbReadLaterButton = new System.Windows.Forms.ComboBox();
        this.lblReadLaterButton = new System.Windows.Forms.Label();
        this.tabFilters = new System.Windows.Forms.TabPage();
        this.grpExcludeWords = new System.Windows.Forms.GroupBox();
        this.btnAddExcludeWord = new System.Windows.Forms.Button();
        this.txtExcludeWord = new System.Windows.Forms.TextBox();
        this.btnSortExcludeWords = new System.Windows.Forms.Button();
        this.btnDeleteExcludeWords = new System.Windows.Forms.Button();
        this.lstExcludeWords = new System.Windows.Forms.ListBox();
        this.lblExcludeFilterType = new System.Windows.Forms.Label();
        this.cbExcludeFilterType = new System.Windows.Forms.ComboBox();
        this.grpIncludeWords = new System.Windows.Forms.GroupBox();
        this.btnAddIncludeWord = new System.Windows.Forms.Button();
        this.txtIncludeWord = new System.Windows.Forms.TextBox();
        this.btnSortIncludeWords = new System.Windows.Forms.Button();
        this.btnDeleteIncludeWords = new System.Windows.Forms.Button();
        this.lstIncludeWords = new System.Windows.Forms.ListBox();
        this.lblIncludeFilterType = new System.Windows.Forms.Label();
        this.cbIncludeFilterType = new System.Windows.Forms.ComboBox();
        this.tabMouse = new System.Windows.Forms.TabPage();
        this.chkHighlightNewItems = new System.Windows.Forms.CheckBox();
        this.chkShowTimestamp = new System.Windows.Forms.CheckBox();
        this.lblItemWidthUnit = new System.Windows.Forms.Label();
        this.numItemWidth = new System.Windows.Forms.NumericUpDown();
        this.lblItemWidth = new System.Windows.Forms.Label();
        this.lblItemHeightUnit = new System.Windows.Forms.Label();
        this.numItemHeight = new System.Windows.Forms.NumericUpDown();
        this.lblItemHeight = new System.Windows.Forms.Label();
        this.cbShowItems = new System.Windows.Forms.ComboBox();
        this.lblShowItems = new System.Windows.Forms.Label();
        this.lblItemSpacingUnit = new System.Windows.Forms.Label();
        this.numItemSpacing = new System.Windows.Forms.NumericUpDown();
        this.lblItemSpacing = new System.Windows.Forms.Label();
        this.lblBranding = new System.Windows.Forms.Label();
        this.cbBranding = new System.Windows.Forms.ComboBox();
        this.chkShowHeader = new System.Windows.Forms.CheckBox();
        this.chkShowFeedBranding = new System.Windows.Forms.CheckBox();
        this.tabControl.SuspendLayout();
        this.tabPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picColorScheme)).BeginInit();
        this.tabFeed.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picStockTickerInfo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numFeedTitleFontSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numRefreshEvery)).BeginInit();
        this.tabPopup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numScrollDistance)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picAnimateTextInfo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
        this.tabReading.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picStartWithWindowsInfo)).BeginInit();
        this.tabFilters.SuspendLayout();
        this.grpExcludeWords.SuspendLayout();
        this.grpIncludeWords.SuspendLayout();
        this.tabMouse.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numItemWidth)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numItemHeight)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numItemSpacing)).BeginInit();
        this.SuspendLayout();
        // 
        // OKButton
        // 
        this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.okButton.Location = new System.Drawing.Point(271, 416);
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.okButton.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // CancelButton
        // 
        this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cancelButton.Location = new System.Drawing.Point(352, 416);
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        // 
        // tabControlOptions
        // 
        this.tabControl.Controls.Add(this.tabMouse);
        this.tabControl.Controls.Add(this.tabFeed);
        this.tabControl.Controls.Add(this.tabPopup);
        this.tabControl.Controls.Add(this.tabFilters);
        this.tabControl.Controls.Add(this.tabReading);
        this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tabControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.tabControl.Size = new System.Drawing.Size(419, 402);
        this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
        this.tabControl.Controls.SetChildIndex(this.tabReading, 0);
        this.tabControl.Controls.SetChildIndex(this.tabFilters, 0);
        this.tabControl.Controls.SetChildIndex(this.tabPopup, 0);
        this.tabControl.Controls.SetChildIndex(this.tabFeed, 0);
        this.tabControl.Controls.SetChildIndex(this.tabMouse, 0);
        this.tabControl.Controls.SetChildIndex(this.tabPage, 0);
        // 
        // tabGeneral
        // 
        this.tabPage.Controls.Add(this.chkShowFeedBranding);
        this.tabPage.Controls.Add(this.chkShowHeader);
        this.tabPage.Controls.Add(this.cbBranding);
        this.tabPage.Controls.Add(this.lblBranding);
        this.tabPage.Controls.Add(this.lblReadLaterButton);
        this.tabPage.Controls.Add(this.cbReadLaterButton);
        this.tabPage.Controls.Add(this.picStartWithWindowsInfo);
        this.tabPage.Controls.Add(this.chkStartWithWindows);
        this.tabPage.Controls.Add(this.cbTaskbarIcon);
        this.tabPage.Controls.Add(this.lblTaskbarIcon);
        this.tabPage.Controls.Add(this.chkNotifyOnNewItem);
        this.tabPage.Controls.Add(this.cbNotificationIcon);
        this.tabPage.Controls.Add(this.lblNotificationIcon);
        this.tabPage.Controls.Add(this.chkScrollReverse);
        this.tabPage.Controls.Add(this.numScrollDistance);
        this.tabPage.Controls.Add(this.lblScrollDistance);
        this.tabPage.Controls.Add(this.chkMultilineText);
        this.tabPage.Controls.Add(this.picAnimateTextInfo);
        this.tabPage.Controls.Add(this.chkShowDescription);
        this.tabPage.Controls.Add(this.chkAnimateText);
        this.tabPage.Controls.Add(this.btnSelectCustomSound);
        this.tabPage.Controls.Add(this.btnPreviewSound);
        this.tabPage.Controls.Add(this.lblNewItemSound);
        this.tabPage.Controls.Add(this.cbNewItemSound);
        this.tabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.tabPage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.tabPage.Size = new System.Drawing.Size(411, 376);
        this.tabPage.TabIndex = 1;
        this.tabPage.Text = "General";
        // 
        // btnHelp
        // 
        this.helpPictureBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.helpPictureBox.Location = new System.Drawing.Point(407, 6);
        this.helpPictureBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.toolTip.SetToolTip(this.helpPictureBox, "Restart Desktop Ticker immediately, using the new settings.");
        this.helpPictureBox.Click += new System.EventHandler(this.btnHelp_Click);
        // 
        // btnCustomColors
        // 
        this.btnCustomColors.Location = new System.Drawing.Point(219, 18);
        this.btnCustomColors.Size = new System.Drawing.Size(75, 23);
        this.btnCustomColors.TabIndex = 4030;
        this.btnCustomColors.Text = "Customize...";
        this.btnCustomColors.UseVisualStyleBackColor = true;
        this.btnCustomColors.Click += new System.EventHandler(this.btnCustomColors_Click);
        // 
        // lblFontStyle
        // 
        this.lblFontStyle.AutoSize = true;
        this.lblFontStyle.Location = new System.Drawing.Point(21, 178);
        this.lblFontStyle.Size = new System.Drawing.Size(33, 13);
        this.lblFontStyle.TabIndex = 4080;
        this.lblFontStyle.Text = "Style:";
        // 
        // picColorScheme
        // 
        this.picColorScheme.Image = ImageResources.LoadBlackSchemeImage();
        this.picColorScheme.Location = new System.Drawing.Point(220, 17);
        this.picColorScheme.Size = new System.Drawing.Size(72, 25);
        this.picColorScheme.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picColorScheme.TabIndex = 27;
        this.picColorScheme.TabStop = false;
        // 
        // cbColorScheme
        // 
        this.cbColorScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbColorScheme.FormattingEnabled = true;
        this.cbColorScheme.Items.AddRange(new object[] {
        "Blue",
        "Black",
        "Grey",
        "White",
        "Windows Theme",
        "Custom"});
        this.cbColorScheme.Location = new System.Drawing.Point(108, 20);
        this.cbColorScheme.Size = new System.Drawing.Size(104, 21);
        this.cbColorScheme.TabIndex = 4020;
        this.cbColorScheme.SelectedIndexChanged += new System.EventHandler(this.cbColorScheme_SelectedIndexChanged);
        // 
        // lblColorScheme
        // 
        this.lblColorScheme.AutoSize = true;
        this.lblColorScheme.Location = new System.Drawing.Point(21, 22);
        this.lblColorScheme.Size = new System.Drawing.Size(81, 13);
        this.lblColorScheme.TabIndex = 4010;
        this.lblColorScheme.Text = "Colour Scheme:";
        // 
        // colorDialog
        // 
        this.colorDialog.FullOpen = true;
        // 
        // btnRestoreDefaults
        // 
        this.btnRestoreDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnRestoreDefaults.Location = new System.Drawing.Point(8, 416);
        this.btnRestoreDefaults.Size = new System.Drawing.Size(75, 23);
        this.btnRestoreDefaults.TabIndex = 4999;
        this.btnRestoreDefaults.Text = "&Advanced...";
        this.btnRestoreDefaults.UseVisualStyleBackColor = true;
        this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
        // 
        // openFileDialogSound
        // 
        this.openFileDialogSound.DefaultExt = "wav";
        this.openFileDialogSound.FileName = "file.wav";
        this.openFileDialogSound.Filter = "WAV audio or alert sounds (interval-based)|*.wav";
        // 
        // timerSound
        // 
        this.timerSound.Interval = 10000;
        this.timerSound.Tick += new System.EventHandler(this.timerSound_Tick);
        // 
        // lblTextCase
        // 
        this.lblTextCase.AutoSize = true;
        this.lblTextCase.Location = new System.Drawing.Point(150, 178);
        this.lblTextCase.Size = new System.Drawing.Size(35, 13);
        this.lblTextCase.TabIndex = 4090;
        this.lblTextCase.Text = "Case:";
        // 
        // cbTextCase
        // 
        this.cbTextCase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbTextCase.FormattingEnabled = true;
        this.cbTextCase.Items.AddRange(new object[] {
        "Original",
        "Lowercase",
        "Uppercase"});
        this.cbTextCase.Location = new System.Drawing.Point(197, 175);
        this.cbTextCase.Size = new System.Drawing.Size(72, 21);
        this.cbTextCase.TabIndex = 4091;
        this.cbTextCase.SelectedIndexChanged += new System.EventHandler(this.cbTextCase_SelectedIndexChanged);
        // 
        // tabFeed
        // 
        this.tabFeed.Controls.Add(this.picStockTickerInfo);
        this.tabFeed.Controls.Add(this.lblControlClick);
        this.tabFeed.Controls.Add(this.cbControlClick);
        this.tabFeed.Controls.Add(this.chkShowFavicons);
        this.tabFeed.Controls.Add(this.chkBlinkNewItems);
        this.tabFeed.Controls.Add(this.chkStripHtml);
        this.tabFeed.Controls.Add(this.chkScrollOnStart);
        this.tabFeed.Controls.Add(this.chkPauseOnHover);
        this.tabFeed.Controls.Add(this.numFeedTitleFontSize);
        this.tabFeed.Controls.Add(this.lblFeedTitleFontSize);
        this.tabFeed.Controls.Add(this.cbFeedImageStyle);
        this.tabFeed.Controls.Add(this.lblFeedImageStyle);
        this.tabFeed.Controls.Add(this.lblFeedItemFormat);
        this.tabFeed.Controls.Add(this.cbFeedItemFormat);
        this.tabFeed.Controls.Add(this.cbFeedItemOrder);
        this.tabFeed.Controls.Add(this.lblFeedItemOrder);
        this.tabFeed.Controls.Add(this.cbFeedTitleFormat);
        this.tabFeed.Controls.Add(this.lblFeedTitleFormat);
        this.tabFeed.Controls.Add(this.lblRefreshMinutes);
        this.tabFeed.Controls.Add(this.numRefreshEvery);
        this.tabFeed.Controls.Add(this.chkRefreshEvery);
        this.tabFeed.Location = new System.Drawing.Point(4, 22);
        this.tabFeed.Padding = new System.Windows.Forms.Padding(3);
        this.tabFeed.Size = new System.Drawing.Size(411, 376);
        this.tabFeed.TabIndex = 2;
        this.tabFeed.Text = "Extra";
        this.tabFeed.UseVisualStyleBackColor = true;
        // 
        // picStockTickerInfo
        // 
        this.picStockTickerInfo.Image = ImageResources.LoadInfoImage();
        this.picStockTickerInfo.Location = new System.Drawing.Point(347, 89);
        this.picStockTickerInfo.Size = new System.Drawing.Size(17, 17);
        this.picStockTickerInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picStockTickerInfo.TabIndex = 3191;
        this.picStockTickerInfo.TabStop = false;
        this.toolTip.SetToolTip(this.picStockTickerInfo, "Configure this app to launch at startup to enable.");
        this.picStockTickerInfo.Visible = false;
        // 
        // lblControlClick
        // 
        this.lblControlClick.AutoSize = true;
        this.lblControlClick.Location = new System.Drawing.Point(19, 240);
        this.lblControlClick.Size = new System.Drawing.Size(98, 13);
        this.lblControlClick.TabIndex = 3165;
        this.lblControlClick.Text = "Middle-click action:";
        // 
        // cbControlClick
        // 
        this.cbControlClick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbControlClick.FormattingEnabled = true;
        this.cbControlClick.Items.AddRange(new object[] {
        "Nothing",
        "Hide article",
        "Read later"});
        this.cbControlClick.Location = new System.Drawing.Point(124, 237);
        this.cbControlClick.Size = new System.Drawing.Size(149, 21);
        this.cbControlClick.TabIndex = 3166;
        this.cbControlClick.SelectedIndexChanged += new System.EventHandler(this.cbControlClick_SelectedIndexChanged);
        // 
        // chkShowFavicons
        // 
        this.chkShowFavicons.AutoSize = true;
        this.chkShowFavicons.Location = new System.Drawing.Point(19, 142);
        this.chkShowFavicons.Size = new System.Drawing.Size(90, 17);
        this.chkShowFavicons.TabIndex = 3115;
        this.chkShowFavicons.Text = "Group items";
        this.chkShowFavicons.UseVisualStyleBackColor = true;
        this.chkShowFavicons.CheckedChanged += new System.EventHandler(this.chkShowFavicons_CheckedChanged);
        // 
        // chkBlinkNewItems
        // 
        this.chkBlinkNewItems.AutoSize = true;
        this.chkBlinkNewItems.Location = new System.Drawing.Point(19, 119);
        this.chkBlinkNewItems.Size = new System.Drawing.Size(100, 17);
        this.chkBlinkNewItems.TabIndex = 3110;
        this.chkBlinkNewItems.Text = "Hide all images";
        this.chkBlinkNewItems.UseVisualStyleBackColor = true;
        this.chkBlinkNewItems.CheckedChanged += new System.EventHandler(this.chkBlinkNewItems_CheckedChanged);
        // 
        // chkStripHtml
        // 
        this.chkStripHtml.AutoSize = true;
        this.chkStripHtml.Location = new System.Drawing.Point(19, 292);
        this.chkStripHtml.Size = new System.Drawing.Size(130, 17);
        this.chkStripHtml.TabIndex = 3180;
        this.chkStripHtml.Text = "Skip system unread";
        this.chkStripHtml.UseVisualStyleBackColor = true;
        this.chkStripHtml.CheckedChanged += new System.EventHandler(this.chkStripHtml_CheckedChanged);
        // 
        // chkScrollOnStart
        // 
        this.chkScrollOnStart.AutoSize = true;
        this.chkScrollOnStart.Location = new System.Drawing.Point(19, 315);
        this.chkScrollOnStart.Size = new System.Drawing.Size(179, 17);
        this.chkScrollOnStart.TabIndex = 3190;
        this.chkScrollOnStart.Text = "Skip articles marked as read";
        this.chkScrollOnStart.UseVisualStyleBackColor = true;
        this.chkScrollOnStart.CheckedChanged += new System.EventHandler(this.chkScrollOnStart_CheckedChanged);
        // 
        // chkPauseOnHover
        // 
        this.chkPauseOnHover.AutoSize = true;
        this.chkPauseOnHover.Location = new System.Drawing.Point(19, 269);
        this.chkPauseOnHover.Size = new System.Drawing.Size(143, 17);
        this.chkPauseOnHover.TabIndex = 3170;
        this.chkPauseOnHover.Text = "Skip their system \'mark as unread\' even if they are unread in any Desktop Ticker" +
            " icon";
        this.chkPauseOnHover.UseVisualStyleBackColor = true;
        this.chkPauseOnHover.CheckedChanged += new System.EventHandler(this.chkPauseOnHover_CheckedChanged);
        // 
        // numFeedTitleFontSize
        // 
        this.numFeedTitleFontSize.Location = new System.Drawing.Point(301, 87);
        this.numFeedTitleFontSize.Minimum = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.numFeedTitleFontSize.Size = new System.Drawing.Size(40, 21);
        this.numFeedTitleFontSize.TabIndex = 3100;
        this.numFeedTitleFontSize.Value = new decimal(new int[] {
        100,
        0,
        0,
        0});
        this.numFeedTitleFontSize.ValueChanged += new System.EventHandler(this.numFeedTitleFontSize_ValueChanged);
        // 
        // lblFeedTitleFontSize
        // 
        this.lblFeedTitleFontSize.AutoSize = true;
        this.lblFeedTitleFontSize.Location = new System.Drawing.Point(233, 90);
        this.lblFeedTitleFontSize.Size = new System.Drawing.Size(62, 13);
        this.lblFeedTitleFontSize.TabIndex = 3090;
        this.lblFeedTitleFontSize.Text = "Font size %:";
        // 
        // cbFeedImageStyle
        // 
        this.cbFeedImageStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbFeedImageStyle.FormattingEnabled = true;
        this.cbFeedImageStyle.Items.AddRange(new object[] {
        "Title bar",
        "Taskbar"});
        this.cbFeedImageStyle.Location = new System.Drawing.Point(124, 87);
        this.cbFeedImageStyle.Size = new System.Drawing.Size(90, 21);
        this.cbFeedImageStyle.TabIndex = 3080;
        this.cbFeedImageStyle.SelectedIndexChanged += new System.EventHandler(this.cbFeedImageStyle_SelectedIndexChanged);
        // 
        // lblFeedImageStyle
        // 
        this.lblFeedImageStyle.AutoSize = true;
        this.lblFeedImageStyle.Location = new System.Drawing.Point(19, 90);
        this.lblFeedImageStyle.Size = new System.Drawing.Size(67, 13);
        this.lblFeedImageStyle.TabIndex = 3070;
        this.lblFeedImageStyle.Text = "Title size:";
        // 
        // lblFeedItemFormat
        // 
        this.lblFeedItemFormat.AutoSize = true;
        this.lblFeedItemFormat.Location = new System.Drawing.Point(19, 56);
        this.lblFeedItemFormat.Size = new System.Drawing.Size(63, 13);
        this.lblFeedItemFormat.TabIndex = 3050;
        this.lblFeedItemFormat.Text = "News item style:";
        // 
        // cbFeedItemFormat
        // 
        this.cbFeedItemFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbFeedItemFormat.FormattingEnabled = true;
        this.cbFeedItemFormat.Items.AddRange(new object[] {
        "Text only",
        "Text and image"});
        this.cbFeedItemFormat.Location = new System.Drawing.Point(124, 53);
        this.cbFeedItemFormat.Size = new System.Drawing.Size(149, 21);
        this.cbFeedItemFormat.TabIndex = 3060;
        this.cbFeedItemFormat.SelectedIndexChanged += new System.EventHandler(this.cbFeedItemFormat_SelectedIndexChanged);
        // 
        // cbFeedItemOrder
        // 
        this.cbFeedItemOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbFeedItemOrder.FormattingEnabled = true;
        this.cbFeedItemOrder.Items.AddRange(new object[] {
        "Original",
        "Reverse",
        "Newest first",
        "Oldest first",
        "Title A-Z",
        "Title Z-A"});
        this.cbFeedItemOrder.Location = new System.Drawing.Point(124, 169);
        this.cbFeedItemOrder.Size = new System.Drawing.Size(149, 21);
        this.cbFeedItemOrder.TabIndex = 3130;
        this.cbFeedItemOrder.SelectedIndexChanged += new System.EventHandler(this.cbFeedItemOrder_SelectedIndexChanged);
        // 
        // lblFeedItemOrder
        // 
        this.lblFeedItemOrder.AutoSize = true;
        this.lblFeedItemOrder.Location = new System.Drawing.Point(19, 172);
        this.lblFeedItemOrder.Size = new System.Drawing.Size(62, 13);
        this.lblFeedItemOrder.TabIndex = 3120;
        this.lblFeedItemOrder.Text = "News item order:";
        // 
        // cbFeedTitleFormat
        // 
        this.cbFeedTitleFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbFeedTitleFormat.FormattingEnabled = true;
        this.cbFeedTitleFormat.Items.AddRange(new object[] {
        "Text only",
        "Text and image",
        "Image only"});
        this.cbFeedTitleFormat.Location = new System.Drawing.Point(124, 19);
        this.cbFeedTitleFormat.Size = new System.Drawing.Size(149, 21);
        this.cbFeedTitleFormat.TabIndex = 3040;
        this.cbFeedTitleFormat.SelectedIndexChanged += new System.EventHandler(this.cbFeedTitleFormat_SelectedIndexChanged);
        // 
        // lblFeedTitleFormat
        // 
        this.lblFeedTitleFormat.AutoSize = true;
        this.lblFeedTitleFormat.Location = new System.Drawing.Point(19, 22);
        this.lblFeedTitleFormat.Size = new System.Drawing.Size(61, 13);
        this.lblFeedTitleFormat.TabIndex = 3030;
        this.lblFeedTitleFormat.Text = "News title style:";
        // 
        // lblRefreshMinutes
        // 
        this.lblRefreshMinutes.AutoSize = true;
        this.lblRefreshMinutes.Location = new System.Drawing.Point(188, 205);
        this.lblRefreshMinutes.Size = new System.Drawing.Size(32, 13);
        this.lblRefreshMinutes.TabIndex = 3160;
        this.lblRefreshMinutes.Text = "mins.";
        // 
        // numRefreshEvery
        // 
        this.numRefreshEvery.Location = new System.Drawing.Point(115, 203);
        this.numRefreshEvery.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numRefreshEvery.Size = new System.Drawing.Size(66, 21);
        this.numRefreshEvery.TabIndex = 3150;
        this.numRefreshEvery.Value = new decimal(new int[] {
        20,
        0,
        0,
        0});
        this.numRefreshEvery.ValueChanged += new System.EventHandler(this.numRefreshEvery_ValueChanged);
        // 
        // chkRefreshEvery
        // 
        this.chkRefreshEvery.AutoSize = true;
        this.chkRefreshEvery.Location = new System.Drawing.Point(19, 204);
        this.chkRefreshEvery.Size = new System.Drawing.Size(90, 17);
        this.chkRefreshEvery.TabIndex = 3140;
        this.chkRefreshEvery.Text = "Refresh every:";
        this.chkRefreshEvery.UseVisualStyleBackColor = true;
        this.chkRefreshEvery.CheckedChanged += new System.EventHandler(this.chkRefreshEvery_CheckedChanged);
        // 
        // btnSelectCustomSound
        // 
        this.btnSelectCustomSound.Location = new System.Drawing.Point(264, 170);
        this.btnSelectCustomSound.Size = new System.Drawing.Size(27, 21);
        this.btnSelectCustomSound.TabIndex = 1123;
        this.btnSelectCustomSound.Text = "...";
        this.btnSelectCustomSound.UseVisualStyleBackColor = true;
        this.btnSelectCustomSound.Click += new System.EventHandler(this.btnSelectCustomSound_Click);
        // 
        // btnPreviewSound
        // 
        this.btnPreviewSound.Image = ImageResources.LoadPlaySoundImage();
        this.btnPreviewSound.Location = new System.Drawing.Point(231, 170);
        this.btnPreviewSound.Size = new System.Drawing.Size(27, 21);
        this.btnPreviewSound.TabIndex = 1122;
        this.btnPreviewSound.UseVisualStyleBackColor = true;
        this.btnPreviewSound.Click += new System.EventHandler(this.btnPreviewSound_Click);
        // 
        // lblNewItemSound
        // 
        this.lblNewItemSound.AutoSize = true;
        this.lblNewItemSound.Location = new System.Drawing.Point(13, 173);
        this.lblNewItemSound.Size = new System.Drawing.Size(87, 13);
        this.lblNewItemSound.TabIndex = 1120;
        this.lblNewItemSound.Text = "New item sound:";
        // 
        // cbNewItemSound
        // 
        this.cbNewItemSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbNewItemSound.FormattingEnabled = true;
        this.cbNewItemSound.Items.AddRange(new object[] {
        "None",
        "Alert (Beep)",
        "Critical stop",
        "Default",
        "Exclamation",
        "Asterisk",
        "Custom"});
        this.cbNewItemSound.Location = new System.Drawing.Point(109, 170);
        this.cbNewItemSound.Size = new System.Drawing.Size(115, 21);
        this.cbNewItemSound.TabIndex = 1121;
        this.cbNewItemSound.SelectedIndexChanged += new System.EventHandler(this.cbNewItemSound_SelectedIndexChanged);
        // 
        // chkShowFeedIcon
        // 
        this.chkShowFeedIcon.AutoSize = true;
        this.chkShowFeedIcon.Location = new System.Drawing.Point(24, 140);
        this.chkShowFeedIcon.Size = new System.Drawing.Size(83, 17);
        this.chkShowFeedIcon.TabIndex = 4060;
        this.chkShowFeedIcon.Text = "Mark as read";
        this.chkShowFeedIcon.UseVisualStyleBackColor = true;
        this.chkShowFeedIcon.CheckedChanged += new System.EventHandler(this.chkShowFeedIcon_CheckedChanged);
        // 
        // btnBorderColor
        // 
        this.btnBorderColor.Location = new System.Drawing.Point(227, 137);
        this.btnBorderColor.Size = new System.Drawing.Size(27, 21);
        this.btnBorderColor.TabIndex = 4072;
        this.btnBorderColor.Text = "...";
        this.btnBorderColor.UseVisualStyleBackColor = true;
        this.btnBorderColor.Click += new System.EventHandler(this.btnBorderColor_Click);
        // 
        // pnlBorderColor
        // 
        this.pnlBorderColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlBorderColor.Location = new System.Drawing.Point(197, 137);
        this.pnlBorderColor.Size = new System.Drawing.Size(27, 21);
        this.pnlBorderColor.TabIndex = 4071;
        // 
        // lblBorderColor
        // 
        this.lblBorderColor.AutoSize = true;
        this.lblBorderColor.Location = new System.Drawing.Point(149, 141);
        this.lblBorderColor.Size = new System.Drawing.Size(42, 13);
        this.lblBorderColor.TabIndex = 4070;
        this.lblBorderColor.Text = "Colour& font:";
        // 
        // tabPopup
        // 
        this.tabPopup.Controls.Add(this.chkShowStockTicker);
        this.tabPopup.Controls.Add(this.btnTextColor);
        this.tabPopup.Controls.Add(this.pnlTextColor);
        this.tabPopup.Controls.Add(this.lblTextColor);
        this.tabPopup.Controls.Add(this.btnBackColor);
        this.tabPopup.Controls.Add(this.pnlBackColor);
        this.tabPopup.Controls.Add(this.lblBackColor);
        this.tabPopup.Controls.Add(this.chkShowFeedName);
        this.tabPopup.Controls.Add(this.btnFontPreview);
        this.tabPopup.Controls.Add(this.btnBorderColor);
        this.tabPopup.Controls.Add(this.pnlBorderColor);
        this.tabPopup.Controls.Add(this.lblBorderColor);
        this.tabPopup.Controls.Add(this.chkShowFeedIcon);
        this.tabPopup.Controls.Add(this.cbTextCase);
        this.tabPopup.Controls.Add(this.lblTextCase);
        this.tabPopup.Controls.Add(this.btnCustomColors);
        this.tabPopup.Controls.Add(this.lblFontStyle);
        this.tabPopup.Controls.Add(this.picColorScheme);
        this.tabPopup.Controls.Add(this.cbColorScheme);
        this.tabPopup.Controls.Add(this.lblColorScheme);
        this.tabPopup.Location = new System.Drawing.Point(4, 22);
        this.tabPopup.Padding = new System.Windows.Forms.Padding(3);
        this.tabPopup.Size = new System.Drawing.Size(411, 376);
        this.tabPopup.TabIndex = 3;
        this.tabPopup.Text = "Pop-up";
        this.tabPopup.UseVisualStyleBackColor = true;
        // 
        // chkShowStockTicker
        // 
        this.chkShowStockTicker.AutoSize = true;
        this.chkShowStockTicker.Location = new System.Drawing.Point(24, 237);
        this.chkShowStockTicker.Size = new System.Drawing.Size(213, 17);
        this.chkShowStockTicker.TabIndex = 4110;
        this.chkShowStockTicker.Text = ResourceDecoder.GetString(1673258575);
        this.chkShowStockTicker.UseVisualStyleBackColor = true;
        this.chkShowStockTicker.CheckedChanged += new System.EventHandler(this.chkShowStockTicker_CheckedChanged);
        // 
        // btnTextColor
        // 
        this.btnTextColor.Location = new System.Drawing.Point(154, 96);
        this.btnTextColor.Size = new System.Drawing.Size(27, 21);
        this.btnTextColor.TabIndex = 4052;
        this.btnTextColor.Text = "...";
        this.btnTextColor.UseVisualStyleBackColor = true;
        this.btnTextColor.Click += new System.EventHandler(this.btnTextColor_Click);
        // 
        // pnlTextColor
        // 
        this.pnlTextColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlTextColor.Location = new System.Drawing.Point(127, 96);
        this.pnlTextColor.Size = new System.Drawing.Size(27, 21);
        this.pnlTextColor.TabIndex = 4051;
        // 
        // lblTextColor
        // 
        this.lblTextColor.AutoSize = true;
        this.lblTextColor.Location = new System.Drawing.Point(21, 100);
        this.lblTextColor.Size = new System.Drawing.Size(100, 13);
        this.lblTextColor.TabIndex = 4050;
        this.lblTextColor.Text = "Copy text Colour &font:";
        // 
        // btnBackColor
        // 
        this.btnBackColor.Location = new System.Drawing.Point(154, 64);
        this.btnBackColor.Size = new System.Drawing.Size(27, 21);
        this.btnBackColor.TabIndex = 4042;
        this.btnBackColor.Text = "...";
        this.btnBackColor.UseVisualStyleBackColor = true;
        this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
        // 
        // pnlBackColor
        // 
        this.pnlBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlBackColor.Location = new System.Drawing.Point(127, 64);
        this.pnlBackColor.Size = new System.Drawing.Size(27, 21);
        this.pnlBackColor.TabIndex = 4041;
        // 
        // lblBackColor
        // 
        this.lblBackColor.AutoSize = true;
        this.lblBackColor.Location = new System.Drawing.Point(21, 68);
        this.lblBackColor.Size = new System.Drawing.Size(87, 13);
        this.lblBackColor.TabIndex = 4040;
        this.lblBackColor.Text = "Older items &font:";
        // 
        // chkShowFeedName
        // 
        this.chkShowFeedName.AutoSize = true;
        this.chkShowFeedName.Location = new System.Drawing.Point(24, 214);
        this.chkShowFeedName.Size = new System.Drawing.Size(151, 17);
        this.chkShowFeedName.TabIndex = 4100;
        this.chkShowFeedName.Text = "Shadow outlines";
        this.chkShowFeedName.UseVisualStyleBackColor = true;
        this.chkShowFeedName.CheckedChanged += new System.EventHandler(this.chkShowFeedName_CheckedChanged);
        // 
        // btnFontPreview
        // 
        this.btnFontPreview.Location = new System.Drawing.Point(60, 174);
        this.btnFontPreview.Size = new System.Drawing.Size(75, 23);
        this.btnFontPreview.TabIndex = 4081;
        this.btnFontPreview.Text = "Customize...";
        this.btnFontPreview.UseVisualStyleBackColor = true;
        this.btnFontPreview.Click += new System.EventHandler(this.btnFontPreview_Click);
        // 
        // chkScrollReverse
        // 
        this.chkScrollReverse.AutoSize = true;
        this.chkScrollReverse.Location = new System.Drawing.Point(213, 240);
        this.chkScrollReverse.Size = new System.Drawing.Size(110, 17);
        this.chkScrollReverse.TabIndex = 1142;
        this.chkScrollReverse.Text = "Scroll down each";
        this.chkScrollReverse.UseVisualStyleBackColor = true;
        // 
        // numScrollDistance
        // 
        this.numScrollDistance.Location = new System.Drawing.Point(151, 238);
        this.numScrollDistance.Maximum = new decimal(new int[] {
        200,
        0,
        0,
        0});
        this.numScrollDistance.Size = new System.Drawing.Size(41, 21);
        this.numScrollDistance.TabIndex = 1141;
        this.numScrollDistance.Value = new decimal(new int[] {
        50,
        0,
        0,
        0});
        // 
        // lblScrollDistance
        // 
        this.lblScrollDistance.AutoSize = true;
        this.lblScrollDistance.Location = new System.Drawing.Point(13, 240);
        this.lblScrollDistance.Size = new System.Drawing.Size(132, 13);
        this.lblScrollDistance.TabIndex = 1140;
        this.lblScrollDistance.Text = "Scroll wheel horizontally:";
        // 
        // chkMultilineText
        // 
        this.chkMultilineText.AutoSize = true;
        this.chkMultilineText.Location = new System.Drawing.Point(30, 94);
        this.chkMultilineText.Size = new System.Drawing.Size(261, 17);
        this.chkMultilineText.TabIndex = 1110;
        this.chkMultilineText.Text = "Only appear in the notification icons if minimized";
        this.chkMultilineText.UseVisualStyleBackColor = true;
        this.chkMultilineText.CheckedChanged += new System.EventHandler(this.chkMultilineText_CheckedChanged);
        // 
        // picAnimateTextInfo
        // 
        this.picAnimateTextInfo.Image = ImageResources.LoadInfoImage();
        this.picAnimateTextInfo.Location = new System.Drawing.Point(212, 40);
        this.picAnimateTextInfo.Size = new System.Drawing.Size(17, 17);
        this.picAnimateTextInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picAnimateTextInfo.TabIndex = 1091;
        this.picAnimateTextInfo.TabStop = false;
        this.toolTip.SetToolTip(this.picAnimateTextInfo, "Configure this app to launch at startup to enable.");
        this.picAnimateTextInfo.Visible = false;
        // 
        // chkShowDescription
        // 
        this.chkShowDescription.AutoSize = true;
        this.chkShowDescription.Location = new System.Drawing.Point(16, 17);
        this.chkShowDescription.Size = new System.Drawing.Size(94, 17);
        this.chkShowDescription.TabIndex = 1080;
        this.chkShowDescription.Text = "Hide when idle";
        this.chkShowDescription.UseVisualStyleBackColor = true;
        this.chkShowDescription.CheckedChanged += new System.EventHandler(this.chkShowDescription_CheckedChanged);
        // 
        // chkAnimateText
        // 
        this.chkAnimateText.AutoSize = true;
        this.chkAnimateText.Location = new System.Drawing.Point(16, 40);
        this.chkAnimateText.Size = new System.Drawing.Size(193, 17);
        this.chkAnimateText.TabIndex = 1090;
        this.chkAnimateText.Text = "Launch when Windows starts:";
        this.chkAnimateText.UseVisualStyleBackColor = true;
        this.chkAnimateText.CheckedChanged += new System.EventHandler(this.chkAnimateText_CheckedChanged);
        // 
        // lblNotificationIcon
        // 
        this.lblNotificationIcon.AutoSize = true;
        this.lblNotificationIcon.Location = new System.Drawing.Point(13, 121);
        this.lblNotificationIcon.Size = new System.Drawing.Size(115, 13);
        this.lblNotificationIcon.TabIndex = 1111;
        this.lblNotificationIcon.Text = "Notification icons show:";
        // 
        // cbNotificationIcon
        // 
        this.cbNotificationIcon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbNotificationIcon.FormattingEnabled = true;
        this.cbNotificationIcon.Items.AddRange(new object[] {
        "Never",
        "When minimized",
        "New articles",
        "New articles & minimized",
        "Always"});
        this.cbNotificationIcon.Location = new System.Drawing.Point(137, 118);
        this.cbNotificationIcon.Size = new System.Drawing.Size(179, 21);
        this.cbNotificationIcon.TabIndex = 1112;
        this.cbNotificationIcon.SelectedIndexChanged += new System.EventHandler(this.cbNotificationIcon_SelectedIndexChanged);
        // 
        // chkNotifyOnNewItem
        // 
        this.chkNotifyOnNewItem.AutoSize = true;
        this.chkNotifyOnNewItem.Location = new System.Drawing.Point(30, 145);
        this.chkNotifyOnNewItem.Size = new System.Drawing.Size(281, 17);
        this.chkNotifyOnNewItem.TabIndex = 1113;
        this.chkNotifyOnNewItem.Text = "Allow multiple Desktop Tickers in notification icons";
        this.chkNotifyOnNewItem.UseVisualStyleBackColor = true;
        this.chkNotifyOnNewItem.CheckedChanged += new System.EventHandler(this.chkNotifyOnNewItem_CheckedChanged);
        // 
        // errorProvider
        // 
        this.errorProvider.BlinkRate = 0;
        this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
        this.errorProvider.ContainerControl = this;
        // 
        // lblTaskbarIcon
        // 
        this.lblTaskbarIcon.AutoSize = true;
        this.lblTaskbarIcon.Location = new System.Drawing.Point(13, 70);
        this.lblTaskbarIcon.Size = new System.Drawing.Size(98, 13);
        this.lblTaskbarIcon.TabIndex = 1100;
        this.lblTaskbarIcon.Text = "Main window shows:";
        // 
        // cbTaskbarIcon
        // 
        this.cbTaskbarIcon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbTaskbarIcon.FormattingEnabled = true;
        this.cbTaskbarIcon.Items.AddRange(new object[] {
        "Never",
        "When minimized",
        "Always"});
        this.cbTaskbarIcon.Location = new System.Drawing.Point(120, 67);
        this.cbTaskbarIcon.Size = new System.Drawing.Size(121, 21);
        this.cbTaskbarIcon.TabIndex = 1101;
        this.cbTaskbarIcon.SelectedIndexChanged += new System.EventHandler(this.cbTaskbarIcon_SelectedIndexChanged);
        // 
        // tabReading
        // 
        this.tabReading.Controls.Add(this.lblRetrieveSaved);
        this.tabReading.Controls.Add(this.btnRetrieveSaved);
        this.tabReading.Controls.Add(this.btnSaveSettingsFile);
        this.tabReading.Controls.Add(this.btnLoadSettingsFile);
        this.tabReading.Controls.Add(this.lblSaveSettingsFile);
        this.tabReading.Controls.Add(this.lblLoadSettingsFile);
        this.tabReading.Location = new System.Drawing.Point(4, 22);
        this.tabReading.Margin = new System.Windows.Forms.Padding(2);
        this.tabReading.Padding = new System.Windows.Forms.Padding(2);
        this.tabReading.Size = new System.Drawing.Size(411, 376);
        this.tabReading.TabIndex = 4;
        this.tabReading.Text = "Reading";
        this.tabReading.UseVisualStyleBackColor = true;
        // 
        // lblRetrieveSaved
        // 
        this.lblRetrieveSaved.AutoSize = true;
        this.lblRetrieveSaved.Location = new System.Drawing.Point(26, 142);
        this.lblRetrieveSaved.Size = new System.Drawing.Size(102, 13);
        this.lblRetrieveSaved.TabIndex = 9040;
        this.lblRetrieveSaved.Text = "Retrieve for reading?";
        // 
        // btnRetrieveSaved
        // 
        this.btnRetrieveSaved.Enabled = false;
        this.btnRetrieveSaved.Location = new System.Drawing.Point(161, 137);
        this.btnRetrieveSaved.Size = new System.Drawing.Size(75, 23);
        this.btnRetrieveSaved.TabIndex = 9050;
        this.btnRetrieveSaved.Text = "Retrieve";
        this.btnRetrieveSaved.UseVisualStyleBackColor = true;
        this.btnRetrieveSaved.Click += new System.EventHandler(this.btnRetrieveSaved_Click);
        // 
        // btnSaveSettingsFile
        // 
        this.btnSaveSettingsFile.Location = new System.Drawing.Point(161, 80);
        this.btnSaveSettingsFile.Margin = new System.Windows.Forms.Padding(2);
        this.btnSaveSettingsFile.Size = new System.Drawing.Size(75, 23);
        this.btnSaveSettingsFile.TabIndex = 9030;
        this.btnSaveSettingsFile.Text = "Import...";
        this.btnSaveSettingsFile.UseVisualStyleBackColor = true;
        this.btnSaveSettingsFile.Click += new System.EventHandler(this.btnSaveSettingsFile_Click);
        // 
        // btnLoadSettingsFile
        // 
        this.btnLoadSettingsFile.Location = new System.Drawing.Point(161, 23);
        this.btnLoadSettingsFile.Margin = new System.Windows.Forms.Padding(2);
        this.btnLoadSettingsFile.Size = new System.Drawing.Size(75, 23);
        this.btnLoadSettingsFile.TabIndex = 9010;
        this.btnLoadSettingsFile.Text = "Export...";
        this.btnLoadSettingsFile.UseVisualStyleBackColor = true;
        this.btnLoadSettingsFile.Click += new System.EventHandler(this.btnLoadSettingsFile_Click);
        // 
        // lblSaveSettingsFile
        // 
        this.lblSaveSettingsFile.AutoSize = true;
        this.lblSaveSettingsFile.Location = new System.Drawing.Point(26, 85);
        this.lblSaveSettingsFile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lblSaveSettingsFile.Size = new System.Drawing.Size(119, 13);
        this.lblSaveSettingsFile.TabIndex = 9020;
        this.lblSaveSettingsFile.Text = "Save customization file:";
        // 
        // lblLoadSettingsFile
        // 
        this.lblLoadSettingsFile.AutoSize = true;
        this.lblLoadSettingsFile.Location = new System.Drawing.Point(26, 28);
        this.lblLoadSettingsFile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lblLoadSettingsFile.Size = new System.Drawing.Size(131, 13);
        this.lblLoadSettingsFile.TabIndex = 9000;
        this.lblLoadSettingsFile.Text = "Load customization file:";
        // 
        // saveFileDialogSettings
        // 
        this.saveFileDialogSettings.Filter = "Desktop Ticker Customization|*.dt";
        // 
        // openFileDialogSettings
        // 
        this.openFileDialogSettings.Filter = "Desktop Ticker Customization|*.dt";
        // 
        // chkStartWithWindows
        // 
        this.chkStartWithWindows.AutoSize = true;
        this.chkStartWithWindows.Location = new System.Drawing.Point(16, 320);
        this.chkStartWithWindows.Size = new System.Drawing.Size(188, 17);
        this.chkStartWithWindows.TabIndex = 1170;
        this.chkStartWithWindows.Text = "Emulate taskbar click to activate";
        this.chkStartWithWindows.UseVisualStyleBackColor = true;
        this.chkStartWithWindows.CheckedChanged += new System.EventHandler(this.chkStartWithWindows_CheckedChanged);
        // 
        // picStartWithWindowsInfo
        // 
        this.picStartWithWindowsInfo.Image = ImageResources.LoadInfoImage();
        this.picStartWithWindowsInfo.Location = new System.Drawing.Point(210, 320);
        this.picStartWithWindowsInfo.Size = new System.Drawing.Size(17, 17);
        this.picStartWithWindowsInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picStartWithWindowsInfo.TabIndex = 1142;
        this.picStartWithWindowsInfo.TabStop = false;
        this.toolTip.SetToolTip(this.picStartWithWindowsInfo, "Configure this app to launch at startup to enable.");
        this.picStartWithWindowsInfo.Visible = false;
        // 
        // cbReadLaterButton
        // 
        this.cbReadLaterButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbReadLaterButton.FormattingEnabled = true;
        this.cbReadLaterButton.Items.AddRange(new object[] {
        "Newest",
        "Oldest",
        "Show List"});
        this.cbReadLaterButton.Location = new System.Drawing.Point(160, 204);
        this.cbReadLaterButton.Size = new System.Drawing.Size(121, 21);
        this.cbReadLaterButton.TabIndex = 1131;
        this.cbReadLaterButton.SelectedIndexChanged += new System.EventHandler(this.cbReadLaterButton_SelectedIndexChanged);
        // 
        // lblReadLaterButton
        // 
        this.lblReadLaterButton.AutoSize = true;
        this.lblReadLaterButton.Location = new System.Drawing.Point(13, 207);
        this.lblReadLaterButton.Size = new System.Drawing.Size(138, 13);
        this.lblReadLaterButton.TabIndex = 1130;
        this.lblReadLaterButton.Text = "Read Later button action:";
        // 
        // tabFilters
        // 
        this.tabFilters.Controls.Add(this.grpExcludeWords);
        this.tabFilters.Controls.Add(this.grpIncludeWords);
        this.tabFilters.Location = new System.Drawing.Point(4, 22);
        this.tabFilters.Size = new System.Drawing.Size(411, 376);
        this.tabFilters.TabIndex = 5;
        this.tabFilters.Text = "Article Filters";
        this.tabFilters.UseVisualStyleBackColor = true;
        // 
        // grpExcludeWords
        // 
        this.grpExcludeWords.Controls.Add(this.btnAddExcludeWord);
        this.grpExcludeWords.Controls.Add(this.txtExcludeWord);
        this.grpExcludeWords.Controls.Add(this.btnSortExcludeWords);
        this.grpExcludeWords.Controls.Add(this.btnDeleteExcludeWords);
        this.grpExcludeWords.Controls.Add(this.lstExcludeWords);
        this.grpExcludeWords.Controls.Add(this.lblExcludeFilterType);
        this.grpExcludeWords.Controls.Add(this.cbExcludeFilterType);
        this.grpExcludeWords.Location = new System.Drawing.Point(11, 192);
        this.grpExcludeWords.Size = new System.Drawing.Size(390, 175);
        this.grpExcludeWords.TabIndex = 5090;
        this.grpExcludeWords.TabStop = false;
        this.grpExcludeWords.Text = "Filter out articles, only show articles <typematch> this:";
        // 
        // btnAddExcludeWord
        // 
        this.btnAddExcludeWord.Location = new System.Drawing.Point(309, 143);
        this.btnAddExcludeWord.Size = new System.Drawing.Size(75, 23);
        this.btnAddExcludeWord.TabIndex = 5160;
        this.btnAddExcludeWord.Text = "&Add";
        this.btnAddExcludeWord.UseVisualStyleBackColor = true;
        this.btnAddExcludeWord.Click += new System.EventHandler(this.btnAddExcludeWord_Click);
        // 
        // txtExcludeWord
        // 
        this.txtExcludeWord.Location = new System.Drawing.Point(9, 143);
        this.txtExcludeWord.Size = new System.Drawing.Size(294, 21);
        this.txtExcludeWord.TabIndex = 5150;
        this.txtExcludeWord.TextChanged += new System.EventHandler(this.txtFilterWord_TextChanged);
        this.txtExcludeWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtExcludeWord_KeyDown);
        // 
        // btnSortExcludeWords
        // 
        this.btnSortExcludeWords.Location = new System.Drawing.Point(309, 97);
        this.btnSortExcludeWords.Size = new System.Drawing.Size(75, 23);
        this.btnSortExcludeWords.TabIndex = 5140;
        this.btnSortExcludeWords.Text = "&Delete";
        this.btnSortExcludeWords.UseVisualStyleBackColor = true;
        this.btnSortExcludeWords.Click += new System.EventHandler(this.btnSortExcludeWords_Click);
        // 
        // btnDeleteExcludeWords
        // 
        this.btnDeleteExcludeWords.Location = new System.Drawing.Point(309, 68);
        this.btnDeleteExcludeWords.Size = new System.Drawing.Size(75, 23);
        this.btnDeleteExcludeWords.TabIndex = 5130;
        this.btnDeleteExcludeWords.Text = "&Sort Z->A";
        this.btnDeleteExcludeWords.UseVisualStyleBackColor = true;
        this.btnDeleteExcludeWords.Click += new System.EventHandler(this.btnDeleteExcludeWords_Click);
        // 
        // lstExcludeWords
        // 
        this.lstExcludeWords.FormattingEnabled = true;
        this.lstExcludeWords.Location = new System.Drawing.Point(9, 51);
        this.lstExcludeWords.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.lstExcludeWords.Size = new System.Drawing.Size(294, 82);
        this.lstExcludeWords.TabIndex = 5120;
        this.lstExcludeWords.SelectedIndexChanged += new System.EventHandler(this.lstExcludeWords_SelectedIndexChanged);
        // 
        // lblExcludeFilterType
        // 
        this.lblExcludeFilterType.AutoSize = true;
        this.lblExcludeFilterType.Location = new System.Drawing.Point(6, 23);
        this.lblExcludeFilterType.Size = new System.Drawing.Size(58, 13);
        this.lblExcludeFilterType.TabIndex = 5100;
        this.lblExcludeFilterType.Text = "Search for:";
        // 
        // cbExcludeFilterType
        // 
        this.cbExcludeFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbExcludeFilterType.FormattingEnabled = true;
        this.cbExcludeFilterType.Items.AddRange(new object[] {
        "Any text (Title)",
        "Any text (Title & summary)",
        "All text (Title)",
        "All text (Title & summary)"});
        this.cbExcludeFilterType.Location = new System.Drawing.Point(70, 20);
        this.cbExcludeFilterType.Size = new System.Drawing.Size(252, 21);
        this.cbExcludeFilterType.TabIndex = 5110;
        this.cbExcludeFilterType.SelectedIndexChanged += new System.EventHandler(this.cbExcludeFilterType_SelectedIndexChanged);
        // 
        // grpIncludeWords
        // 
        this.grpIncludeWords.Controls.Add(this.btnAddIncludeWord);
        this.grpIncludeWords.Controls.Add(this.txtIncludeWord);
        this.grpIncludeWords.Controls.Add(this.btnSortIncludeWords);
        this.grpIncludeWords.Controls.Add(this.btnDeleteIncludeWords);
        this.grpIncludeWords.Controls.Add(this.lstIncludeWords);
        this.grpIncludeWords.Controls.Add(this.lblIncludeFilterType);
        this.grpIncludeWords.Controls.Add(this.cbIncludeFilterType);
        this.grpIncludeWords.Location = new System.Drawing.Point(11, 11);
        this.grpIncludeWords.Size = new System.Drawing.Size(390, 175);
        this.grpIncludeWords.TabIndex = 5010;
        this.grpIncludeWords.TabStop = false;
        this.grpIncludeWords.Text = "Keep only articles <typematch> this:";
        // 
        // btnAddIncludeWord
        // 
        this.btnAddIncludeWord.Location = new System.Drawing.Point(309, 142);
        this.btnAddIncludeWord.Size = new System.Drawing.Size(75, 23);
        this.btnAddIncludeWord.TabIndex = 5080;
        this.btnAddIncludeWord.Text = "&Add";
        this.btnAddIncludeWord.UseVisualStyleBackColor = true;
        this.btnAddIncludeWord.Click += new System.EventHandler(this.btnAddIncludeWord_Click);
        // 
        // txtIncludeWord
        // 
        this.txtIncludeWord.Location = new System.Drawing.Point(9, 143);
        this.txtIncludeWord.Size = new System.Drawing.Size(294, 21);
        this.txtIncludeWord.TabIndex = 5070;
        this.txtIncludeWord.TextChanged += new System.EventHandler(this.txtFilterWord_TextChanged);
        this.txtIncludeWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIncludeWord_KeyDown);
        // 
        // btnSortIncludeWords
        // 
        this.btnSortIncludeWords.Location = new System.Drawing.Point(309, 96);
        this.btnSortIncludeWords.Size = new System.Drawing.Size(75, 23);
        this.btnSortIncludeWords.TabIndex = 5060;
        this.btnSortIncludeWords.Text = "&Delete";
        this.btnSortIncludeWords.UseVisualStyleBackColor = true;
        this.btnSortIncludeWords.Click += new System.EventHandler(this.btnSortIncludeWords_Click);
        // 
        // btnDeleteIncludeWords
        // 
        this.btnDeleteIncludeWords.Location = new System.Drawing.Point(309, 67);
        this.btnDeleteIncludeWords.Size = new System.Drawing.Size(75, 23);
        this.btnDeleteIncludeWords.TabIndex = 5050;
        this.btnDeleteIncludeWords.Text = "&Sort A->Z";
        this.btnDeleteIncludeWords.UseVisualStyleBackColor = true;
        this.btnDeleteIncludeWords.Click += new System.EventHandler(this.btnDeleteIncludeWords_Click);
        // 
        // lstIncludeWords
        // 
        this.lstIncludeWords.FormattingEnabled = true;
        this.lstIncludeWords.Location = new System.Drawing.Point(9, 51);
        this.lstIncludeWords.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.lstIncludeWords.Size = new System.Drawing.Size(294, 82);
        this.lstIncludeWords.TabIndex = 5040;
        this.lstIncludeWords.SelectedIndexChanged += new System.EventHandler(this.lstIncludeWords_SelectedIndexChanged);
        // 
        // lblIncludeFilterType
        // 
        this.lblIncludeFilterType.AutoSize = true;
        this.lblIncludeFilterType.Location = new System.Drawing.Point(6, 23);
        this.lblIncludeFilterType.Size = new System.Drawing.Size(58, 13);
        this.lblIncludeFilterType.TabIndex = 5020;
        this.lblIncludeFilterType.Text = "Search for:";
        // 
        // cbIncludeFilterType
        // 
        this.cbIncludeFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbIncludeFilterType.FormattingEnabled = true;
        this.cbIncludeFilterType.Items.AddRange(new object[] {
        "Any text (Title)",
        "Any text (Title & summary)",
        "All text (Title)",
        "All text (Title & summary)"});
        this.cbIncludeFilterType.Location = new System.Drawing.Point(70, 20);
        this.cbIncludeFilterType.Size = new System.Drawing.Size(252, 21);
        this.cbIncludeFilterType.TabIndex = 5030;
        this.cbIncludeFilterType.SelectedIndexChanged += new System.EventHandler(this.cbIncludeFilterType_SelectedIndexChanged);
        // 
        // tabMouse
        // 
        this.tabMouse.Controls.Add(this.chkHighlightNewItems);
        this.tabMouse.Controls.Add(this.chkShowTimestamp);
        this.tabMouse.Controls.Add(this.lblItemWidthUnit);
        this.tabMouse.Controls.Add(this.numItemWidth);
        this.tabMouse.Controls.Add(this.lblItemWidth);
        this.tabMouse.Controls.Add(this.lblItemHeightUnit);
        this.tabMouse.Controls.Add(this.numItemHeight);
        this.tabMouse.Controls.Add(this.lblItemHeight);
        this.tabMouse.Controls.Add(this.cbShowItems);
        this.tabMouse.Controls.Add(this.lblShowItems);
        this.tabMouse.Controls.Add(this.lblItemSpacingUnit);
        this.tabMouse.Controls.Add(this.numItemSpacing);
        this.tabMouse.Controls.Add(this.lblItemSpacing);
        this.tabMouse.Location = new System.Drawing.Point(4, 22);
        this.tabMouse.Padding = new System.Windows.Forms.Padding(3);
        this.tabMouse.Size = new System.Drawing.Size(411, 376);
        this.tabMouse.TabIndex = 6;
        this.tabMouse.Text = "Mouse";
        this.tabMouse.UseVisualStyleBackColor = true;
        // 
        // chkHighlightNewItems
        // 
        this.chkHighlightNewItems.AutoSize = true;
        this.chkHighlightNewItems.Location = new System.Drawing.Point(20, 180);
        this.chkHighlightNewItems.Size = new System.Drawing.Size(189, 17);
        this.chkHighlightNewItems.TabIndex = 2170;
        this.chkHighlightNewItems.Text = "Mark all articles as read (single-click)";
        this.chkHighlightNewItems.UseVisualStyleBackColor = true;
        this.chkHighlightNewItems.CheckedChanged += new System.EventHandler(this.chkHighlightNewItems_CheckedChanged);
        // 
        // chkShowTimestamp
        // 
        this.chkShowTimestamp.AutoSize = true;
        this.chkShowTimestamp.Location = new System.Drawing.Point(20, 156);
        this.chkShowTimestamp.Size = new System.Drawing.Size(169, 17);
        this.chkShowTimestamp.TabIndex = 2160;
        this.chkShowTimestamp.Text = "Highlight on mouse-over";
        this.chkShowTimestamp.UseVisualStyleBackColor = true;
        this.chkShowTimestamp.CheckedChanged += new System.EventHandler(this.chkShowTimestamp_CheckedChanged);
        // 
        // lblItemWidthUnit
        // 
        this.lblItemWidthUnit.AutoSize = true;
        this.lblItemWidthUnit.Location = new System.Drawing.Point(215, 122);
        this.lblItemWidthUnit.Size = new System.Drawing.Size(44, 13);
        this.lblItemWidthUnit.TabIndex = 2143;
        this.lblItemWidthUnit.Text = "seconds";
        // 
        // numItemWidth
        // 
        this.numItemWidth.Location = new System.Drawing.Point(165, 120);
        this.numItemWidth.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.numItemWidth.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numItemWidth.Size = new System.Drawing.Size(45, 21);
        this.numItemWidth.TabIndex = 2142;
        this.numItemWidth.Value = new decimal(new int[] {
        240,
        0,
        0,
        0});
        this.numItemWidth.ValueChanged += new System.EventHandler(this.numItemWidth_ValueChanged);
        // 
        // lblItemWidth
        // 
        this.lblItemWidth.AutoSize = true;
        this.lblItemWidth.BackColor = System.Drawing.Color.Transparent;
        this.lblItemWidth.Location = new System.Drawing.Point(17, 122);
        this.lblItemWidth.Size = new System.Drawing.Size(143, 13);
        this.lblItemWidth.TabIndex = 2141;
        this.lblItemWidth.Text = "Double-click reading interval:";
        // 
        // lblItemHeightUnit
        // 
        this.lblItemHeightUnit.AutoSize = true;
        this.lblItemHeightUnit.Location = new System.Drawing.Point(204, 89);
        this.lblItemHeightUnit.Size = new System.Drawing.Size(44, 13);
        this.lblItemHeightUnit.TabIndex = 2073;
        this.lblItemHeightUnit.Text = "seconds";
        // 
        // numItemHeight
        // 
        this.numItemHeight.Location = new System.Drawing.Point(154, 87);
        this.numItemHeight.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numItemHeight.Size = new System.Drawing.Size(45, 21);
        this.numItemHeight.TabIndex = 2072;
        this.numItemHeight.Value = new decimal(new int[] {
        60,
        0,
        0,
        0});
        this.numItemHeight.ValueChanged += new System.EventHandler(this.numItemHeight_ValueChanged);
        // 
        // lblItemHeight
        // 
        this.lblItemHeight.AutoSize = true;
        this.lblItemHeight.Location = new System.Drawing.Point(17, 89);
        this.lblItemHeight.Size = new System.Drawing.Size(130, 13);
        this.lblItemHeight.TabIndex = 2071;
        this.lblItemHeight.Text = "Hightlight reading interval:";
        // 
        // cbShowItems
        // 
        this.cbShowItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbShowItems.FormattingEnabled = true;
        this.cbShowItems.Items.AddRange(new object[] {
        "Before this session",
        "Since midnight",
        "New articles"});
        this.cbShowItems.Location = new System.Drawing.Point(60, 52);
        this.cbShowItems.Size = new System.Drawing.Size(149, 21);
        this.cbShowItems.TabIndex = 2022;
        this.cbShowItems.SelectedIndexChanged += new System.EventHandler(this.cbShowItems_SelectedIndexChanged);
        // 
        // lblShowItems
        // 
        this.lblShowItems.AutoSize = true;
        this.lblShowItems.Location = new System.Drawing.Point(17, 55);
        this.lblShowItems.Size = new System.Drawing.Size(37, 13);
        this.lblShowItems.TabIndex = 2021;
        this.lblShowItems.Text = "Read:";
        // 
        // lblItemSpacingUnit
        // 
        this.lblItemSpacingUnit.AutoSize = true;
        this.lblItemSpacingUnit.Location = new System.Drawing.Point(192, 21);
        this.lblItemSpacingUnit.Size = new System.Drawing.Size(44, 13);
        this.lblItemSpacingUnit.TabIndex = 2013;
        this.lblItemSpacingUnit.Text = "seconds";
        // 
        // numItemSpacing
        // 
        this.numItemSpacing.Location = new System.Drawing.Point(124, 19);
        this.numItemSpacing.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numItemSpacing.Size = new System.Drawing.Size(62, 21);
        this.numItemSpacing.TabIndex = 2012;
        this.numItemSpacing.Value = new decimal(new int[] {
        20,
        0,
        0,
        0});
        this.numItemSpacing.ValueChanged += new System.EventHandler(this.numItemSpacing_ValueChanged);
        // 
        // lblItemSpacing
        // 
        this.lblItemSpacing.AutoSize = true;
        this.lblItemSpacing.Location = new System.Drawing.Point(17, 21);
        this.lblItemSpacing.Size = new System.Drawing.Size(101, 13);
        this.lblItemSpacing.TabIndex = 2011;
        this.lblItemSpacing.Text = "Mouse-over interval:";
        // 
        // lblBranding
        // 
        this.lblBranding.AutoSize = true;
        this.lblBranding.Location = new System.Drawing.Point(13, 273);
        this.lblBranding.Size = new System.Drawing.Size(78, 13);
        this.lblBranding.TabIndex = 1150;
        this.lblBranding.Text = "Desktop Ticker:";
        // 
        // cbBranding
        // 
        this.cbBranding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbBranding.FormattingEnabled = true;
        this.cbBranding.Items.AddRange(new object[] {
        "Notification icon",
        "Pop-up messages"});
        this.cbBranding.Location = new System.Drawing.Point(97, 270);
        this.cbBranding.Size = new System.Drawing.Size(121, 21);
        this.cbBranding.TabIndex = 1151;
        this.cbBranding.SelectedIndexChanged += new System.EventHandler(this.cbBranding_SelectedIndexChanged);
        // 
        // chkShowHeader
        // 
        this.chkShowHeader.AutoSize = true;
        this.chkShowHeader.Location = new System.Drawing.Point(30, 297);
        this.chkShowHeader.Size = new System.Drawing.Size(276, 17);
        this.chkShowHeader.TabIndex = 1160;
        this.chkShowHeader.Text = "Each article shows a selectable Desktop Ticker icon";
        this.chkShowHeader.UseVisualStyleBackColor = true;
        this.chkShowHeader.CheckedChanged += new System.EventHandler(this.chkShowHeader_CheckedChanged);
        // 
        // chkShowFeedBranding
        // 
        this.chkShowFeedBranding.AutoSize = true;
        this.chkShowFeedBranding.Location = new System.Drawing.Point(16, 343);
        this.chkShowFeedBranding.Size = new System.Drawing.Size(202, 17);
        this.chkShowFeedBranding.TabIndex = 1180;
        this.chkShowFeedBranding.Text = "Confirm exit from notification icon menu";
        this.chkShowFeedBranding.UseVisualStyleBackColor = true;
        this.chkShowFeedBranding.CheckedChanged += new System.EventHandler(this.chkShowFeedBranding_CheckedChanged);
        // 
        // OptionsForm
        // 
        this.AcceptButton = null;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.ClientSize = new System.Drawing.Size(435, 447);
        this.Controls.Add(this.btnRestoreDefaults);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsForm_FormClosing);
        this.Controls.SetChildIndex(this.btnRestoreDefaults, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.tabControl, 0);
        this.Controls.SetChildIndex(this.helpPictureBox, 0);
        this.tabControl.ResumeLayout(false);
        this.tabPage.ResumeLayout(false);
        this.tabPage.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picColorScheme)).EndInit();
        this.tabFeed.ResumeLayout(false);
        this.tabFeed.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picStockTickerInfo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numFeedTitleFontSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numRefreshEvery)).EndInit();
        this.tabPopup.ResumeLayout(false);
        this.tabPopup.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numScrollDistance)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picAnimateTextInfo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
        this.tabReading.ResumeLayout(false);
        this.tabReading.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picStartWithWindowsInfo)).EndInit();
        this.tabFilters.ResumeLayout(false);
        this.grpExcludeWords.ResumeLayout(false);
        this.grpExcludeWords.PerformLayout();
        this.grpIncludeWords.ResumeLayout(false);
        this.grpIncludeWords.PerformLayout();
        this.tabMouse.ResumeLayout(false);
        this.tabMouse.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numItemWidth)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numItemHeight)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numItemSpacing)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion Designer

    #region Public Methods

    /// <summary>
    /// Returns whatever object the field holds now, which may be a replacement from a sub-dialog or
    /// a loaded file rather than the clone made in the constructor.
    /// </summary>
    public TickerSettings GetSettings()
    {
        return this.settings;
    }
    #endregion
    #region Appearance - Event handlers
    /// <summary>
    /// The colour dialog opens on the stored colour; Cancel changes nothing. LoadItems repaints the
    /// swatch panels after a change.
    /// </summary>
    private void btnBackColor_Click(object sender, EventArgs e)
    {
        colorDialog.Color = settings.BackColor();
        if (colorDialog.ShowDialog() == DialogResult.OK)
        {
            settings.SetBackColor(colorDialog.Color);
            LoadItems();
        }
    }

    /// <summary>
    /// Same flow as the back colour, for the text colour and pnlTextColor.
    /// </summary>
    private void btnTextColor_Click(object sender, EventArgs e)
    {
        colorDialog.Color = settings.TextColor();
        if (colorDialog.ShowDialog() == DialogResult.OK)
        {
            settings.SetTextColor(colorDialog.Color);
            LoadItems();
        }
    }

    /// <summary>
    /// Reset changes values that decide enabled states, so both LoadItems (controls) and
    /// itemsRefresh (enabled state and OK) run.
    /// </summary>
    private void btnRestoreDefaults_Click(object sender, EventArgs e)
    {
        settings.ResetToDefaults();
        LoadItems();
        itemsRefresh();
    }
    #endregion

    #region Private Subroutines

    /// <summary>
    /// Copies settings into every control, in order. Each assignment that changes a control raises
    /// its handler, which writes the value back and sometimes calls itemsRefresh or LoadItems
    /// again. That nested LoadItems call stops because controls already holding the stored value
    /// raise no change event. The cbColorScheme handler also checks the current scheme before
    /// reloading. When the file or sub-dialog code replaces the settings object, this method is how
    /// the form catches up.
    /// </summary>
    private void LoadItems()
    {
        // Paired with the AppHelper.LogExit() call at the end of this method. The sub-dialog, import
        // and export handlers use the same bracket.
        AppHelper.LogEnter(ResourceDecoder.GetString(1673260127), false);

        // The only place the three swatch panels are painted, so each colour handler calls
        // LoadItems after a change.
        pnlBackColor.BackColor = settings.BackColor();
        pnlTextColor.BackColor = settings.TextColor();
        pnlBorderColor.BackColor = settings.BorderColor();

        // These values must lie within the 1..9999 ranges set in the constructor, or the
        // assignment throws.
        numItemHeight.Value = settings.ItemHeight();
        numItemWidth.Value = settings.ItemWidth();
        numItemSpacing.Value = settings.ItemSpacing();

        chkShowDescription.Checked = settings.ShowDescription();
        chkShowTimestamp.Checked = settings.ShowTimestamp();
        // Also decides btnBorderColor's enabled state, which itemsRefresh copies from this
        // checkbox.
        chkShowFeedIcon.Checked = settings.ShowFeedIcon();
        // When IsRegistered() is false the box shows unchecked whatever is stored. The handler ignores
        // changes while IsRegistered() is false, so the stored value survives.
        chkAnimateText.Checked = settings.AnimateText() && AppHelper.IsRegistered();

        // The icon shows exactly when chkAnimateText is disabled while registered, with a hint per
        // cause. Missing ShowDescription gives the first hint, and an unlocked, docked position
        // gives the second; they match the conditions in itemsRefresh. When unregistered, the icon
        // is hidden.
        if (!settings.ShowDescription() && AppHelper.IsRegistered())
        {
            toolTip.SetToolTip(this.picAnimateTextInfo, "Configure Desktop Ticker to appear in the notification icons to enable.");
            this.picAnimateTextInfo.Visible = true;
        }
        else if (!settings.LockPosition() && settings.DockStyle() != DockStyle.None && AppHelper.IsRegistered())
        {
            toolTip.SetToolTip(this.picAnimateTextInfo, "Configure this app to launch at startup to enable.");
            this.picAnimateTextInfo.Visible = true;
        }
        else
        {
            this.picAnimateTextInfo.Visible = false;
        }

        // Also runs chkShowFeedName's handler, which writes the same value back.
        chkShowFeedName.Checked = settings.ShowFeedName();
        // Uses the enum value directly as the combo index, so the enum's numbers must match the
        // seven sound entries in order; the handler casts back the other way and calls
        // itemsRefresh.
        cbNewItemSound.SelectedIndex = (int)settings.NewItemSound();
        // Forced unchecked when unregistered, like chkAnimateText; its handler skips the write in
        // that case.
        chkMultilineText.Checked = settings.MultilineText() && AppHelper.IsRegistered();
        chkPauseOnHover.Checked = settings.PauseOnHover();
        chkStripHtml.Checked = settings.StripHtml();
        chkScrollOnStart.Checked = settings.ScrollOnStart();

        // If the stored value matches no case, the combo keeps its previous selection and no
        // handler runs.
        switch (settings.ShowItems())
        {
            case ShowItems.All:
                cbShowItems.SelectedIndex = 0;
                break;
            case ShowItems.Recent:
                cbShowItems.SelectedIndex = 1;
                break;
            case ShowItems.New:
                cbShowItems.SelectedIndex = 2;
                break;
        }

        // Setting the index raises cbColorScheme_SelectedIndexChanged, whose check finds the
        // scheme already matches and so does not call LoadItems again. The Windows and Custom
        // cases leave some visibility alone; the two assignments after the text-case switch set
        // both controls for every scheme.
        switch (settings.SchemeKind())
        {
            case ColorScheme.Blue:
                this.cbColorScheme.SelectedIndex = 0;
                picColorScheme.Image = ImageResources.LoadBlueSchemeImage();
                btnCustomColors.Visible = false;
                break;
            case ColorScheme.Black:
                this.cbColorScheme.SelectedIndex = 1;
                picColorScheme.Image = ImageResources.LoadBlackSchemeImage();
                btnCustomColors.Visible = false;
                break;
            case ColorScheme.Grey:
                this.cbColorScheme.SelectedIndex = 2;
                picColorScheme.Image = ImageResources.LoadGreySchemeImage();
                btnCustomColors.Visible = false;
                break;
            case ColorScheme.White:
                this.cbColorScheme.SelectedIndex = 3;
                picColorScheme.Image = ImageResources.LoadWhiteSchemeImage();
                btnCustomColors.Visible = false;
                break;
            case ColorScheme.Windows:
                this.cbColorScheme.SelectedIndex = 4;
                picColorScheme.Image = ImageResources.LoadWindowsSchemeImage();
                break;
            case ColorScheme.Custom:
                this.cbColorScheme.SelectedIndex = 5;
                break;
        }

        // The three cases match the Original, Lowercase, Uppercase order of the combo items.
        switch (settings.TextCase()){
            case TextCase.Original:
                this.cbTextCase.SelectedIndex = 0;
                break;
            case TextCase.Lowercase:
                this.cbTextCase.SelectedIndex = 1;
                break;
            case TextCase.Uppercase:
                this.cbTextCase.SelectedIndex = 2;
                break;
        }

        // The preview picture and the Customize button sit at almost the same spot, so exactly one
        // of them is visible: the picture for built-in schemes, the button for Custom.
        picColorScheme.Visible = (settings.SchemeKind() != ColorScheme.Custom);
        btnCustomColors.Visible = (settings.SchemeKind() == ColorScheme.Custom);


        //*** FEED ***
        chkRefreshEvery.Checked = settings.ShowFeedCount();
        // Must lie in the 1..9999 range set in the constructor.
        numRefreshEvery.Value = settings.FeedItemLimit();
        // numFeedTitleFontSize keeps its range from InitializeComponent, a minimum of 10 and the
        // default maximum of 100, so a stored FeedRefreshMinutes outside 10..100 makes this
        // assignment throw.
        numFeedTitleFontSize.Value = settings.FeedRefreshMinutes();

        // Index 1 (text and image) is one of the conditions itemsRefresh uses to enable
        // cbFeedImageStyle.
        switch (settings.FeedTitleFormat())
        {
            case FeedTitleFormat.TextOnly:
                cbFeedTitleFormat.SelectedIndex = 0;
                break;
            case FeedTitleFormat.TextAndImage:
                cbFeedTitleFormat.SelectedIndex = 1;
                break;
            case FeedTitleFormat.ImageOnly:
                cbFeedTitleFormat.SelectedIndex = 2;
                break;
        }

        // Any index above 0 here also enables cbFeedImageStyle in itemsRefresh.
        switch (settings.FeedItemFormat())
        {
            case FeedItemFormat.TextOnly:
                cbFeedItemFormat.SelectedIndex = 0;
                break;
            case FeedItemFormat.TextAndImage:
                cbFeedItemFormat.SelectedIndex = 1;
                break;
        }

        // Index 1 (Background) is needed before numFeedTitleFontSize can be enabled.
        switch (settings.FeedImageStyle())
        {
            case FeedImageStyle.Icon:
                cbFeedImageStyle.SelectedIndex = 0;
                break;
            case FeedImageStyle.Background:
                cbFeedImageStyle.SelectedIndex = 1;
                break;
        }

        // Six cases in the combo's item order; the handler writes back by casting the index, so
        // the enum order has to match too.
        switch (settings.FeedItemOrder())
        {
            case FeedItemOrder.Original:
                cbFeedItemOrder.SelectedIndex = 0;
                break;
            case FeedItemOrder.Reverse:
                cbFeedItemOrder.SelectedIndex = 1;
                break;
            case FeedItemOrder.NewestFirst:
                cbFeedItemOrder.SelectedIndex = 2;
                break;
            case FeedItemOrder.OldestFirst:
                cbFeedItemOrder.SelectedIndex = 3;
                break;
            case FeedItemOrder.Alphabetical:
                cbFeedItemOrder.SelectedIndex = 4;
                break;
            case FeedItemOrder.AlphabeticalReverse:
                cbFeedItemOrder.SelectedIndex = 5;
                break;
        }

        // The sign of ScrollDistance holds the direction. For example, -50 checks chkScrollReverse
        // and shows 50, and 50 leaves it unchecked and shows 50. Neither control has a change
        // handler; btnOK_Click rebuilds the signed value from them.
        chkScrollReverse.Checked = this.settings.ScrollDistance() < 0;
        // The absolute value must lie in 10..250, the range set in the constructor.
        numScrollDistance.Value = Math.Abs(this.settings.ScrollDistance());
        chkBlinkNewItems.Checked = settings.BlinkNewItems();

        chkHighlightNewItems.Checked = settings.HighlightNewItems();

        // When IsRegistered() is false the combos show fixed values (Always / Never) rather than the stored
        // ones. Their handlers skip the write in that case, so the stored modes are kept.
        if (!AppHelper.IsRegistered())
        {
            // Index 2 is Always for the taskbar combo and index 0 is Never for the notification
            // combo. The reachability check in itemsRefresh reads the stored modes, not these
            // shown values.
            cbTaskbarIcon.SelectedIndex = 2;
            cbNotificationIcon.SelectedIndex = 0;
        }
        else
        {
            // The three cases follow the combo order Never, When minimized, Always, which the
            // handler also relies on when casting the index.
            switch (settings.ShowTaskbarIconMode())
            {
                case ShowTaskbarIcon.Never:
                    cbTaskbarIcon.SelectedIndex = 0;
                    break;
                case ShowTaskbarIcon.Minimized:
                    cbTaskbarIcon.SelectedIndex = 1;
                    break;
                case ShowTaskbarIcon.Always:
                    cbTaskbarIcon.SelectedIndex = 2;
                    break;
            }

            // Five cases in item order; itemsRefresh treats Never and NewItems as unreachable when
            // the taskbar mode is Never.
            switch (settings.ShowNotificationIcon())
            {
                case ShowNotificationIcon.Never:
                    cbNotificationIcon.SelectedIndex = 0;
                    break;
                case ShowNotificationIcon.Minimized:
                    cbNotificationIcon.SelectedIndex = 1;
                    break;
                case ShowNotificationIcon.NewItems:
                    cbNotificationIcon.SelectedIndex = 2;
                    break;
                case ShowNotificationIcon.MinimizedNewItems:
                    cbNotificationIcon.SelectedIndex = 3;
                    break;
                case ShowNotificationIcon.Always:
                    cbNotificationIcon.SelectedIndex = 4;
                    break;
            }
        }

        // Forced unchecked when unregistered; its handler skips the write in that case.
        chkNotifyOnNewItem.Checked = settings.NotifyOnNewItem() && AppHelper.IsRegistered();
        // Only writes back through its handler; no other control depends on it.
        chkShowFavicons.Checked = settings.ShowFavicons();
        // A GetResultCode() result of -1 forces the box to show checked whatever is stored.
        chkStartWithWindows.Checked = AppHelper.GetInstanceLock().GetResultCode() == -1 || settings.StartWithWindows();

        // Index order Nothing, HideItem, ReadLater; cbControlClick's handler casts the index back.
        switch (settings.ControlClickFunction())
        {
            case ControlClickFunction.Nothing:
                cbControlClick.SelectedIndex = 0;
                break;
            case ControlClickFunction.HideItem:
                cbControlClick.SelectedIndex = 1;
                break;
            case ControlClickFunction.ReadLater:
                cbControlClick.SelectedIndex = 2;
                break;
        }

        // Index order ReadNewest, ReadOldest, ShowList, matching the cast in cbReadLaterButton's
        // handler.
        switch (settings.ReadLaterButtonFunction())
        {
            case ReadLaterButtonFunction.ReadNewest:
                cbReadLaterButton.SelectedIndex = 0;
                break;
            case ReadLaterButtonFunction.ReadOldest:
                cbReadLaterButton.SelectedIndex = 1;
                break;
            case ReadLaterButtonFunction.ShowList:
                cbReadLaterButton.SelectedIndex = 2;
                break;
        }

        //Filter Terms
        switch (settings.IncludeFilterType())
        {
            // Both filter combos share one four-value order; their handlers cast the index back.
            case TextFilterType.AnyTextTitle:
                cbIncludeFilterType.SelectedIndex = 0;
                break;
            case TextFilterType.AnyTextTitleSummary:
                cbIncludeFilterType.SelectedIndex = 1;
                break;
            case TextFilterType.AllTextTitle:
                cbIncludeFilterType.SelectedIndex = 2;
                break;
            case TextFilterType.AllTextTitleSummary:
                cbIncludeFilterType.SelectedIndex = 3;
                break;
        }

        // Same mapping as the include combo, for the exclude filter type.
        switch (settings.ExcludeFilterType())
        {
            case TextFilterType.AnyTextTitle:
                cbExcludeFilterType.SelectedIndex = 0;
                break;
            case TextFilterType.AnyTextTitleSummary:
                cbExcludeFilterType.SelectedIndex = 1;
                break;
            case TextFilterType.AllTextTitle:
                cbExcludeFilterType.SelectedIndex = 2;
                break;
            case TextFilterType.AllTextTitleSummary:
                cbExcludeFilterType.SelectedIndex = 3;
                break;
        }


        //Desktop or popup
        if (settings.BrandingType() == BrandingType.Splash)
        {
            // Only Splash maps to the second entry; every other branding value shows the first,
            // and choosing that entry writes (BrandingType)0 back.
            cbBranding.SelectedIndex = 1;
        }
        else
        {
            cbBranding.SelectedIndex = 0;
        }

        // Enabled by itemsRefresh only for TickerItem branding, but filled from settings either
        // way.
        chkShowHeader.Checked = settings.ShowHeader();
        chkShowFeedBranding.Checked = settings.ShowFeedBranding();
        // Forced unchecked when unregistered; the handler skips the write then.
        chkShowStockTicker.Checked = settings.ShowStockTicker() && AppHelper.IsRegistered();
        // The info icon follows the stored value alone, even when IsRegistered() is false and the box is
        // shown unchecked.
        picStockTickerInfo.Visible = settings.ShowStockTicker();

        // The word lists are rebuilt from the current settings object here, so a replaced object's
        // words appear after any reload.
        LoadIncludeWords();
        LoadExcludeWords();
        // Closes the LogEnter bracket opened at the top of this method.
        AppHelper.LogExit();
    }

    /// <summary>
    /// Works out every dependent enabled or visible state from settings and a few combo selections,
    /// then decides whether OK is available. It reads cbFeedTitleFormat, cbFeedItemFormat,
    /// cbFeedImageStyle, chkRefreshEvery and chkShowFeedIcon directly, so those must already
    /// reflect settings. Called after any change that affects another control's state.
    /// </summary>
    private void itemsRefresh()
    {
        // Clears markers left by an earlier invalid combination; only the reachability check at
        // the end sets them again.
        errorProvider.Clear();
        // Example: ShowDescription on, position unlocked and DockStyle not None gives false, which
        // matches the second info-icon branch in LoadItems.
        chkAnimateText.Enabled = settings.ShowDescription() && (settings.LockPosition() || settings.DockStyle() == DockStyle.None) && AppHelper.IsRegistered();
        // Any system sound other than None can be previewed. A custom sound can be previewed only
        // when its file exists, so a missing path disables the button.
        btnPreviewSound.Enabled = settings.NewItemSound() != NewItemSound.None && (settings.NewItemSound() != NewItemSound.Custom || File.Exists(settings.CustomSoundFile()));
        btnSelectCustomSound.Enabled = settings.NewItemSound() == NewItemSound.Custom;
        // Enabled when the title format is text and image (index 1) or the item format is anything
        // but text only.
        cbFeedImageStyle.Enabled = cbFeedTitleFormat.SelectedIndex == 1 || cbFeedItemFormat.SelectedIndex > 0;
        numRefreshEvery.Enabled = chkRefreshEvery.Checked;
        // Needs image style enabled and set to Background (index 1), with the stock ticker off.
        // For example, Background with ShowStockTicker on still disables it.
        numFeedTitleFontSize.Enabled = cbFeedImageStyle.Enabled && cbFeedImageStyle.SelectedIndex == 1 && !settings.ShowStockTicker();
        lblFeedTitleFontSize.Enabled = numFeedTitleFontSize.Enabled;
        btnBorderColor.Enabled = chkShowFeedIcon.Checked;
        cbTaskbarIcon.Enabled = AppHelper.IsRegistered();
        // Enabled only for the Always or Minimized taskbar modes, and only while registered, since
        // cbTaskbarIcon.Enabled follows IsRegistered.
        chkMultilineText.Enabled = (settings.ShowTaskbarIconMode() == ShowTaskbarIcon.Always || settings.ShowTaskbarIconMode() == ShowTaskbarIcon.Minimized) && cbTaskbarIcon.Enabled;
        cbNotificationIcon.Enabled = AppHelper.IsRegistered();
        // Reads the stored mode, so choosing Never in the combo disables this checkbox on the next
        // refresh.
        chkNotifyOnNewItem.Enabled = (settings.ShowNotificationIcon() != ShowNotificationIcon.Never) && AppHelper.IsRegistered();
        // Enabled only when GetResultCode() is exactly 1. The branches below choose an explanation for the
        // other results.
        chkStartWithWindows.Enabled = AppHelper.GetInstanceLock().GetResultCode() == 1;

        // Picks a hint by result code: above 1, exactly -1, or any other value below 1 except -5.
        // For example, 0 or -2 takes the third hint, while -5 shows no icon.
        if (!chkStartWithWindows.Enabled)
        {
            if (AppHelper.GetInstanceLock().GetResultCode() > 1)
            {
                toolTip.SetToolTip(this.picStartWithWindowsInfo, ResourceDecoder.GetString(1673260067));
                picStartWithWindowsInfo.Visible = true;
            }
            else if (AppHelper.GetInstanceLock().GetResultCode() == -1)
            {
                toolTip.SetToolTip(this.picStartWithWindowsInfo, ResourceDecoder.GetString(1673260521));
                picStartWithWindowsInfo.Visible = true;
            }
            else if (AppHelper.GetInstanceLock().GetResultCode() < 1 && AppHelper.GetInstanceLock().GetResultCode() != -5)
            {
                toolTip.SetToolTip(this.picStartWithWindowsInfo, ResourceDecoder.GetString(1673260429));
                picStartWithWindowsInfo.Visible = true;
            }
        }

        // The header checkbox only applies to TickerItem branding.
        chkShowHeader.Enabled = settings.BrandingType() == BrandingType.TickerItem;
        chkShowStockTicker.Enabled = AppHelper.IsRegistered();
        // Refreshes the filter buttons too, so a settings reload also updates the word-list
        // buttons.
        UpdateFilterButtons();

        //The ticker must stay reachable from the taskbar or the notification area
        if (settings.ShowTaskbarIconMode() == ShowTaskbarIcon.Never)
        {
            // With the taskbar mode at Never, the notification mode must show the icon at some
            // point other than only on new items. For example, Never with Never or NewItems
            // disables OK and marks both combos, while Never with MinimizedNewItems passes. The
            // early return keeps OK disabled.
            if (settings.ShowNotificationIcon() == ShowNotificationIcon.Never || settings.ShowNotificationIcon() == ShowNotificationIcon.NewItems)
            {
                okButton.Enabled = false;
                string message = ResourceDecoder.GetString(1673260459);
                errorProvider.SetError(this.cbTaskbarIcon, message);
                errorProvider.SetError(this.cbNotificationIcon, message);
                return;
            }
        }

        // Reached only when the ticker stays reachable; a read-only dialog still keeps OK
        // disabled.
        okButton.Enabled = !okLocked;
    }
#endregion Private Subroutines
    #region REST OF FORM - Event handlers

    //Change color scheme preference and immediately update display to reflect new scheme
    private void cbColorScheme_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The index order matches the combo items Blue, Black, Grey, White, Windows Theme, Custom.
        // Each case reloads only when the scheme actually changes; that check stops the nested
        // call, because LoadItems sets this same index.
        switch (this.cbColorScheme.SelectedIndex)
        {
            case 0:   //blue
                if (settings.SchemeKind() != ColorScheme.Blue)
                {
                    settings.SetColorScheme(ColorScheme.Blue);
                    LoadItems();
                }
                break;

            case 1:   //black
                if (settings.SchemeKind() != ColorScheme.Black)
                {
                    settings.SetColorScheme(ColorScheme.Black);
                    LoadItems();
                }
                break;

            case 2:     //grey
                if (settings.SchemeKind() != ColorScheme.Grey)
                {
                    settings.SetColorScheme(ColorScheme.Grey);
                    LoadItems();
                }
                break;
            case 3:     //white
                if (settings.SchemeKind() != ColorScheme.White)
                {
                    settings.SetColorScheme(ColorScheme.White);
                    LoadItems();
                }
                break;
            case 4:     //windows
                if (settings.SchemeKind() != ColorScheme.Windows)
                {
                    settings.SetColorScheme(ColorScheme.Windows);
                    LoadItems();
                }
                break;
            case 5:         //custom
                if (settings.SchemeKind() != ColorScheme.Custom)
                {
                    settings.SetColorScheme(ColorScheme.Custom);
                    // LoadItems then swaps the preview picture for the Customize button.
                    LoadItems();
                }
                break;
        }
    }

    /// <summary>
    /// Convert.ToInt32 is exact here because NumericUpDown has zero decimal places by default; the
    /// constructor range keeps the value within 1..9999.
    /// </summary>
    private void numItemHeight_ValueChanged(object sender, EventArgs e)
    {
        settings.SetItemHeight(Convert.ToInt32(numItemHeight.Value));
    }

    /// <summary>
    /// The value stays within 1..9999, so the int conversion cannot overflow.
    /// </summary>
    private void numItemWidth_ValueChanged(object sender, EventArgs e)
    {
        settings.SetItemWidth(Convert.ToInt32(numItemWidth.Value));
    }

    /// <summary>
    /// Maps combo entries back to ShowItems in the same order LoadItems uses.
    /// </summary>
    private void cbShowItems_SelectedIndexChanged(object sender, EventArgs e)
    {
        switch (cbShowItems.SelectedIndex)
        {
            case 0:
                settings.SetShowItems(ShowItems.All);
                break;
            case 1:
                settings.SetShowItems(ShowItems.Recent);
                break;
            case 2:
                settings.SetShowItems(ShowItems.New);
                break;
        }
    }

    /// <summary>
    /// Called on every change, including the assignment LoadItems makes.
    /// </summary>
    private void numItemSpacing_ValueChanged(object sender, EventArgs e)
    {
        settings.SetItemSpacing(Convert.ToInt32(numItemSpacing.Value));
    }

    private void chkShowFeedName_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetShowFeedName(chkShowFeedName.Checked);
    }

    private void chkAnimateText_CheckedChanged(object sender, EventArgs e)
    {
        // While IsRegistered() is false the box is forced unchecked by LoadItems, and that must not
        // overwrite the stored value.
        if (AppHelper.IsRegistered())
        {
            settings.SetAnimateText(chkAnimateText.Checked);
        }
    }

    private void chkShowTimestamp_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetShowTimestamp(chkShowTimestamp.Checked);
    }

    /// <summary>
    /// itemsRefresh updates chkAnimateText's enabled state, and LoadItems updates
    /// picAnimateTextInfo, which only LoadItems sets. Both depend on ShowDescription.
    /// </summary>
    private void chkShowDescription_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetShowDescription(chkShowDescription.Checked);
        itemsRefresh();
        LoadItems();
    }

    /// <summary>
    /// Passes the current working copy to SettingsForm. On OK the field is replaced by the object
    /// the dialog returns, and LoadItems shows it; on Cancel nothing changes.
    /// </summary>
    private void btnCustomColors_Click(object sender, EventArgs e)
    {
        AppHelper.LogEnter(ResourceDecoder.GetString(1673260402), false);

        System.Windows.Forms.Cursor current = this.Cursor;
        try
        {
            this.Cursor = Cursors.WaitCursor;

            using (SettingsForm dlg = new SettingsForm(this.settings))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.settings = dlg.GetPreferences();
                    LoadItems();
                }
            }
        }
        finally
        {
            // Restores the cursor even if the sub-dialog throws.
            this.Cursor = current;
        }

        AppHelper.LogExit();
    }

    private void cbNewItemSound_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Casts the index straight to NewItemSound, relying on the combo order matching the enum;
        // itemsRefresh then updates the preview and file buttons.
        settings.SetNewItemSound((NewItemSound)cbNewItemSound.SelectedIndex);
        itemsRefresh();
    }

    /// <summary>
    /// Custom sounds play through soundPlayer for one timer interval; the other choices go through
    /// the system sound from settings. A custom choice with a missing file does nothing, and a null
    /// system sound plays nothing. Any exception becomes an error message, so the dialog stays
    /// open.
    /// </summary>
    private void btnPreviewSound_Click(object sender, EventArgs e)
    {
        try
        {
            //If custom and a sound file is set, play that
            if (settings.NewItemSound() == NewItemSound.Custom)
            {
                if (File.Exists(settings.CustomSoundFile()))
                {
                    //The timer stops the playback after its interval
                    timerSound.Enabled = false;

                    soundPlayer.SoundLocation = settings.CustomSoundFile();
                    // Load reads the file synchronously, so a missing or invalid WAV throws here
                    // and reaches the catch below.
                    soundPlayer.Load();
                    soundPlayer.Play();

                    timerSound.Enabled = true;
                }
            }
            else
            {
                //Play whatever sound is selected

                System.Media.SystemSound sound = GetSettings().NewItemSystemSound();

                if ((sound != null))
                {
                    sound.Play();
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("Unable to play sound: " + ex.Message, ResourceDecoder.GetString(1673233809), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void btnSelectCustomSound_Click(object sender, EventArgs e)
    {
        //Get a sound file to play for the 'new item' notification
        openFileDialogSound.FileName = settings.CustomSoundFile();
        if (openFileDialogSound.ShowDialog() == DialogResult.OK)
        {
            settings.SetCustomSoundFile(openFileDialogSound.FileName);
            // Enables preview once the chosen file exists.
            itemsRefresh();
        }
    }

    /// <summary>
    /// Stops a running preview when the dialog closes; exceptions are swallowed so closing is never
    /// blocked.
    /// </summary>
    private void OptionsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        try
        {
            timerSound.Enabled = false;
            soundPlayer.Stop();
        }
        catch
        {

        }
    }

    /// <summary>
    /// Acts as a one-shot timer: the first tick turns the timer off and cuts the preview, so each
    /// preview lasts one interval.
    /// </summary>
    private void timerSound_Tick(object sender, System.EventArgs e)
    {
        try
        {
            timerSound.Enabled = false;
            soundPlayer.Stop();
        }
        catch
        {
        }
    }


    private void btnHelp_Click(object sender, EventArgs e)
    {
        AppHelper.ShowHelp(AppHelper.GetHelpTopic(), this);
    }

    /// <summary>
    /// Same registration check as chkAnimateText: a forced unchecked state must not overwrite the
    /// stored value.
    /// </summary>
    private void chkMultilineText_CheckedChanged(object sender, EventArgs e)
    {
        if (AppHelper.IsRegistered())
        {
            settings.SetMultilineText(chkMultilineText.Checked);
        }
    }

    /// <summary>
    /// Index order matches the three TextCase cases in LoadItems.
    /// </summary>
    private void cbTextCase_SelectedIndexChanged(object sender, EventArgs e)
    {
        switch (cbTextCase.SelectedIndex)
        {
            case 0:
                settings.SetTextCase(TextCase.Original);
                break;
            case 1:
                settings.SetTextCase(TextCase.Lowercase);
                break;
            case 2:
                settings.SetTextCase(TextCase.Uppercase);
                break;
        }
    }


    //FEED/RSS READER
    private void chkRefreshEvery_CheckedChanged(object sender, EventArgs e)
    {
        // The refresh enables or disables numRefreshEvery to match this checkbox.
        settings.SetShowFeedCount(chkRefreshEvery.Checked);
        itemsRefresh();
    }

    private void numRefreshEvery_ValueChanged(object sender, EventArgs e)
    {
        // The constructor range keeps this within 1..9999.
        settings.SetFeedItemLimit(Convert.ToInt32(numRefreshEvery.Value));
    }

    private void cbFeedTitleFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
        // itemsRefresh reads this combo's index to enable cbFeedImageStyle.
        settings.SetFeedTitleFormat((FeedTitleFormat)cbFeedTitleFormat.SelectedIndex);

        itemsRefresh();
    }

    private void cbFeedItemOrder_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Casts the index straight to the enum; the six items must stay in the enum's order.
        settings.SetFeedItemOrder((FeedItemOrder)cbFeedItemOrder.SelectedIndex);
    }

    private void cbFeedItemFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The refresh re-evaluates cbFeedImageStyle, since any format other than text only enables
        // it.
        settings.SetFeedItemFormat((FeedItemFormat)cbFeedItemFormat.SelectedIndex);
        itemsRefresh();
    }

    private void cbFeedImageStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The refresh re-evaluates numFeedTitleFontSize, which needs index 1.
        settings.SetFeedImageStyle((FeedImageStyle)cbFeedImageStyle.SelectedIndex);
        itemsRefresh();
    }

    private void numFeedTitleFontSize_ValueChanged(object sender, EventArgs e)
    {
        // The value stays within 10..100 from InitializeComponent.
        settings.SetFeedRefreshMinutes(Convert.ToInt32(numFeedTitleFontSize.Value));
    }

    /// <summary>
    /// Same colour flow as the back colour, for the border swatch.
    /// </summary>
    private void btnBorderColor_Click(object sender, EventArgs e)
    {
        colorDialog.Color = settings.BorderColor();
        if (colorDialog.ShowDialog() == DialogResult.OK)
        {
            settings.SetBorderColor(colorDialog.Color);
            LoadItems();
        }
    }

    private void chkShowFeedIcon_CheckedChanged(object sender, EventArgs e)
    {
        // The refresh sets btnBorderColor's enabled state from this checkbox.
        settings.SetShowFeedIcon(chkShowFeedIcon.Checked);
        itemsRefresh();
    }

    private void chkPauseOnHover_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetPauseOnHover(chkPauseOnHover.Checked);
    }

    private void chkScrollOnStart_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetScrollOnStart(chkScrollOnStart.Checked);
    }

    private void chkStripHtml_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetStripHtml(chkStripHtml.Checked);
    }

    private void chkBlinkNewItems_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetBlinkNewItems(chkBlinkNewItems.Checked);
    }

    /// <summary>
    /// Writes the values that have no live handler. Checked reverse with 50 stores -50, and
    /// unchecked stores 50. A false AnimateText forces LockPosition on. The start flag is put back
    /// whenever its checkbox was disabled, which undoes LoadItems forcing it checked for result
    /// code -1.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        if (chkScrollReverse.Checked)
            settings.SetScrollDistance(-Convert.ToInt32(numScrollDistance.Value));
        else
            settings.SetScrollDistance(Convert.ToInt32(numScrollDistance.Value));

        if (!settings.AnimateText())
        {
            settings.SetLockPosition(true);
        }
        // The checkbox is disabled whenever GetResultCode() is not 1. In that case the value the form opened
        // with is restored, whatever the box shows.
        if (!chkStartWithWindows.Enabled) //if cannot be selected
        {
            settings.SetStartWithWindows(originalStartWithWindows);  //don't change it
        }
    }

    private void chkHighlightNewItems_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetHighlightNewItems(chkHighlightNewItems.Checked);
    }

    //*** OTHER OPTIONS ***
    private void btnFontPreview_Click(object sender, EventArgs e)
    {
        // Same sub-dialog pattern as Customize colours, using FontPreviewForm; on OK its settings
        // object replaces the field.
        AppHelper.LogEnter(ResourceDecoder.GetString(1673260746), false);

        System.Windows.Forms.Cursor current = this.Cursor;
        try
        {
            this.Cursor = Cursors.WaitCursor;

            using (FontPreviewForm dlg = new FontPreviewForm(this.settings))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.settings = dlg.GetSettings();
                    LoadItems();
                }
            }
        }
        finally
        {
            this.Cursor = current;
        }

        AppHelper.LogExit();
    }

    /// <summary>
    /// The refresh re-runs the reachability check, so OK can be disabled or enabled again as the
    /// mode changes.
    /// </summary>
    private void cbNotificationIcon_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (AppHelper.IsRegistered())
        {
            // Relies on the five combo items following the ShowNotificationIcon order.
            settings.SetShowNotificationIcon((ShowNotificationIcon)cbNotificationIcon.SelectedIndex);
            itemsRefresh();
        }
    }

    private void chkNotifyOnNewItem_CheckedChanged(object sender, EventArgs e)
    {
        if (AppHelper.IsRegistered())
        {
            // Skipped when unregistered, so the forced unchecked display keeps the stored value.
            settings.SetNotifyOnNewItem(chkNotifyOnNewItem.Checked);
        }
    }

    private void chkShowFavicons_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetShowFavicons(chkShowFavicons.Checked);
    }

    /// <summary>
    /// Skipped when unregistered, which keeps the forced Always display from being stored.
    /// </summary>
    private void cbTaskbarIcon_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (AppHelper.IsRegistered())
        {
            // The refresh updates chkMultilineText's enabled state and the reachability check.
            settings.SetShowTaskbarIconMode((ShowTaskbarIcon)cbTaskbarIcon.SelectedIndex);
            itemsRefresh();
        }
    }

    private void btnSaveSettingsFile_Click(object sender, EventArgs e)
    {
        AppHelper.LogEnter(ResourceDecoder.GetString(1673260799), false);

        // Offers a default file name each time; the filter limits the dialog to .dt files.
        saveFileDialogSettings.FileName = "DesktopTicker.dt";
        if (saveFileDialogSettings.ShowDialog() == DialogResult.OK)
        {
            System.Windows.Forms.Cursor current = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Writes the current working copy, including unsaved edits made in this dialog.
                // Any exception is shown and the dialog stays open.
                settings.SaveSettings(saveFileDialogSettings.FileName, true, false);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Customization file could not be saved. To resolve this:\n"
                                + "This appears to be a problem with writing to your Windows folder. Please close Desktop Ticker and try again.\n"
                                + "Error message: " + ex.Message,
                                ResourceDecoder.GetString(1673233809),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = current;
            }
        }

        AppHelper.LogExit();
    }

    /// <summary>
    /// Loads into a fresh object and adopts it only when LoadSettings reports success. The current
    /// window Location and Size are copied over first, so importing preferences does not move or
    /// resize the ticker. On failure or exception the current settings stay in place.
    /// </summary>
    private void btnLoadSettingsFile_Click(object sender, EventArgs e)
    {
        AppHelper.LogEnter(ResourceDecoder.GetString(1673260612), false);

        if (openFileDialogSettings.ShowDialog() == DialogResult.OK)
        {
            System.Windows.Forms.Cursor current = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                TickerSettings loaded = new TickerSettings();

                bool loadSuccess = loaded.LoadSettings(openFileDialogSettings.FileName);

                if (loadSuccess)
                {
                    loaded.SetLocation(settings.Location());
                    loaded.SetSize(settings.Size());

                    this.settings = loaded;
                    // LoadItems shows every loaded value and rebuilds the word lists from the new
                    // object.
                    this.LoadItems();

                }
                else
                {
                    MessageBox.Show("Customization file could not be loaded.", ResourceDecoder.GetString(1673233809), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Customization file could not be loaded. To resolve this: Click the preferences file again - it may be running at the same time as Install or Remove.\nError message: " + ex.Message, ResourceDecoder.GetString(1673233809), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = current;
            }
        }

        AppHelper.LogExit();
    }

    private void chkStartWithWindows_CheckedChanged(object sender, EventArgs e)
    {
        // Not checked for registration. When the checkbox is disabled, btnOK_Click restores the
        // original value.
        settings.SetStartWithWindows(chkStartWithWindows.Checked);
    }

    private void cbControlClick_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The item order Nothing, Hide article, Read later must match the enum cast.
        settings.SetControlClickFunction((ControlClickFunction)cbControlClick.SelectedIndex);
    }

    private void cbReadLaterButton_SelectedIndexChanged(object sender, EventArgs e)
    {
        settings.SetReadLaterButtonFunction((ReadLaterButtonFunction)cbReadLaterButton.SelectedIndex);
    }

    /// <summary>
    /// Enter adds the word only when the text is not blank; Handled stops the key being processed
    /// further.
    /// </summary>
    private void txtIncludeWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        //Capture Enter
        if (e.KeyCode == Keys.Return && txtIncludeWord.Text.Trim().Length > 0)
        {
            this.AddIncludeWord();
            e.Handled = true;
        }
    }

    /// <summary>
    /// Compares the raw text with each stored word, ignoring case. For example, adding "Apple" when
    /// "apple" exists does nothing, and the text box keeps its contents. A new word is added
    /// untrimmed, then the list is rebuilt and the new last item selected. The sort flag is reset
    /// so the next Sort click sorts instead of reversing.
    /// </summary>
    private void AddIncludeWord()
    {
        System.Windows.Forms.Cursor current = this.Cursor;
        try
        {
            this.Cursor = Cursors.WaitCursor;

            string word = txtIncludeWord.Text;
            bool exists = false;
            foreach (string s in settings.IncludeWords())
            {
                if (s.Equals(word, StringComparison.InvariantCultureIgnoreCase))
                {
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                settings.IncludeWords().Add(txtIncludeWord.Text);
                LoadIncludeWords();
                // Selecting the last item works because the word was appended to the end of the
                // list.
                lstIncludeWords.SelectedIndex = lstIncludeWords.Items.Count - 1;
                UpdateFilterButtons();
                txtIncludeWord.SelectAll();
                txtIncludeWord.Focus();
                includeWordsSorted = false;
            }
        }
        finally
        {
            this.Cursor = current;
        }
    }

    /// <summary>
    /// A whitespace-only entry is ignored, matching the disabled state UpdateFilterButtons gives
    /// the Add button.
    /// </summary>
    private void btnAddIncludeWord_Click(object sender, EventArgs e)
    {
        //If the text box is empty
        if (!string.IsNullOrEmpty(txtIncludeWord.Text.Trim()))
        {
            this.AddIncludeWord();
        }
    }

    /// <summary>
    /// Delete needs at least one selected item, Sort needs at least two items, and Add needs
    /// non-blank text. The exclude group follows the same rules.
    /// </summary>
    private void UpdateFilterButtons()
    {
        btnDeleteIncludeWords.Enabled = lstIncludeWords.Items.Count > 0 && lstIncludeWords.SelectedItems.Count > 0;
        btnSortIncludeWords.Enabled = lstIncludeWords.Items.Count > 1;
        btnAddIncludeWord.Enabled = !string.IsNullOrEmpty(txtIncludeWord.Text.Trim());
        btnDeleteExcludeWords.Enabled = lstExcludeWords.Items.Count > 0 && lstExcludeWords.SelectedItems.Count > 0;
        btnSortExcludeWords.Enabled = lstExcludeWords.Items.Count > 1;
        btnAddExcludeWord.Enabled = !string.IsNullOrEmpty(txtExcludeWord.Text.Trim());
    }

    /// <summary>
    /// Rebuilds the list box from settings, which also clears its selection; BeginUpdate and
    /// EndUpdate in finally avoid a redraw per item.
    /// </summary>
    private void LoadIncludeWords()
    {
        lstIncludeWords.BeginUpdate();
        try
        {
            lstIncludeWords.Items.Clear();
            foreach (string s in settings.IncludeWords())
            {
                lstIncludeWords.Items.Add(s);
            }
        }
        finally
        {
            lstIncludeWords.EndUpdate();
        }
    }

    private void lstIncludeWords_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateFilterButtons();
    }

    /// <summary>
    /// Clicks alternate between sorting and reversing the sorted list. For example, [b, a, c]
    /// becomes [a, b, c], then [c, b, a], then [a, b, c] again.
    /// </summary>
    private void btnSortIncludeWords_Click(object sender, EventArgs e)
    {
        System.Windows.Forms.Cursor current = this.Cursor;
        try
        {
            this.Cursor = Cursors.WaitCursor;

            if (includeWordsSorted)
            {
                settings.IncludeWords().Reverse();
            }
            else
            {
                settings.IncludeWords().Sort();
            }
            includeWordsSorted = !includeWordsSorted;

            // The list is rebuilt from settings, so the new order shows.
            LoadIncludeWords();
            UpdateFilterButtons();
        }
        finally
        {
            this.Cursor = current;
        }
    }

    /// <summary>
    /// Removes each selected word from settings by value, while the list box stays unchanged until
    /// the reload, so the loop over SelectedItems is stable. With exactly one item selected, the
    /// same position is selected again, or the one before when the last item went. For example,
    /// deleting index 2 of three items selects index 1, and deleting the only item sets -1, which
    /// clears the selection.
    /// </summary>
    private void btnDeleteIncludeWords_Click(object sender, EventArgs e)
    {
        System.Windows.Forms.Cursor current = this.Cursor;
        try
        {
            this.Cursor = Cursors.WaitCursor;

            //Get the index of the last selected item
            int lastSelected = -1;
            if (this.lstIncludeWords.SelectedItems.Count == 1)
                lastSelected = this.lstIncludeWords.SelectedIndex;

            for (int i = 0; i < this.lstIncludeWords.SelectedItems.Count; i++)
            {
                settings.IncludeWords().Remove(this.lstIncludeWords.SelectedItems[i].ToString());
            }

            //After removing the selected items, display the list in their place
            this.LoadIncludeWords();

            //Leave the last selected item selected
            if (lastSelected >= 0)
            {
                if (lastSelected < lstIncludeWords.Items.Count)
                    lstIncludeWords.SelectedIndex = lastSelected;
                else
                    lstIncludeWords.SelectedIndex = lastSelected - 1;
            }

            UpdateFilterButtons();
        }
        finally
        {
            this.Cursor = current;
        }
    }

    /// <summary>
    /// Same blank check as the include Add button.
    /// </summary>
    private void btnAddExcludeWord_Click(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(txtExcludeWord.Text.Trim()))
        {
            this.AddExcludeWord();
        }
    }

    /// <summary>
    /// Rebuild from settings, as for the include list.
    /// </summary>
    private void LoadExcludeWords()
    {
        lstExcludeWords.BeginUpdate();
        try
        {
            lstExcludeWords.Items.Clear();
            foreach (string s in settings.ExcludeWords())
            {
                lstExcludeWords.Items.Add(s);
            }
        }
        finally
        {
            lstExcludeWords.EndUpdate();
        }
    }

    /// <summary>
    /// Same rules as AddIncludeWord: case-insensitive duplicate check, raw text added, new last
    /// item selected, sort flag reset.
    /// </summary>
    private void AddExcludeWord()
    {
        System.Windows.Forms.Cursor current = this.Cursor;
        try
        {
            this.Cursor = Cursors.WaitCursor;

            string word = txtExcludeWord.Text;
            bool exists = false;
            foreach (string s in settings.ExcludeWords())
            {
                if (s.Equals(word, StringComparison.InvariantCultureIgnoreCase))
                {
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                settings.ExcludeWords().Add(txtExcludeWord.Text);
                LoadExcludeWords();
                lstExcludeWords.SelectedIndex = lstExcludeWords.Items.Count - 1;
                UpdateFilterButtons();
                txtExcludeWord.SelectAll();
                txtExcludeWord.Focus();
                excludeWordsSorted = false;
            }
        }
        finally
        {
            this.Cursor = current;
        }
    }

    /// <summary>
    /// Same removal and reselect rules as the include list, applied to ExcludeWords.
    /// </summary>
    private void btnDeleteExcludeWords_Click(object sender, EventArgs e)
    {
        System.Windows.Forms.Cursor current = this.Cursor;
        try
        {
            this.Cursor = Cursors.WaitCursor;

            //Get the index of the last selected item
            int lastSelected = -1;
            if (this.lstExcludeWords.SelectedItems.Count == 1)
                lastSelected = this.lstExcludeWords.SelectedIndex;

            for (int i = 0; i < this.lstExcludeWords.SelectedItems.Count; i++)
            {
                settings.ExcludeWords().Remove(this.lstExcludeWords.SelectedItems[i].ToString());
            }

            //After removing the selected items, display the list in their place
            this.LoadExcludeWords();

            //Leave the last selected item selected
            if (lastSelected >= 0)
            {
                if (lastSelected < lstExcludeWords.Items.Count)
                    lstExcludeWords.SelectedIndex = lastSelected;
                else
                    lstExcludeWords.SelectedIndex = lastSelected - 1;
            }

            UpdateFilterButtons();
        }
        finally
        {
            this.Cursor = current;
        }
    }

    /// <summary>
    /// Alternates sort and reverse like the include list, with its own flag.
    /// </summary>
    private void btnSortExcludeWords_Click(object sender, EventArgs e)
    {
        System.Windows.Forms.Cursor current = this.Cursor;
        try
        {
            this.Cursor = Cursors.WaitCursor;

            if (excludeWordsSorted)
            {
                settings.ExcludeWords().Reverse();
            }
            else
            {
                settings.ExcludeWords().Sort();
            }
            excludeWordsSorted = !excludeWordsSorted;

            LoadExcludeWords();
            UpdateFilterButtons();
        }
        finally
        {
            this.Cursor = current;
        }
    }

    /// <summary>
    /// Enter adds an exclude word when the text is not blank.
    /// </summary>
    private void txtExcludeWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        //Capture Enter
        if (e.KeyCode == Keys.Return && txtExcludeWord.Text.Trim().Length > 0)
        {
            this.AddExcludeWord();
            e.Handled = true;
        }
    }

    /// <summary>
    /// The four combo items must follow the TextFilterType order.
    /// </summary>
    private void cbIncludeFilterType_SelectedIndexChanged(object sender, EventArgs e)
    {
        settings.SetIncludeFilterType((TextFilterType)cbIncludeFilterType.SelectedIndex);
    }

    /// <summary>
    /// Shares the include combo's item order and enum mapping.
    /// </summary>
    private void cbExcludeFilterType_SelectedIndexChanged(object sender, EventArgs e)
    {
        settings.SetExcludeFilterType((TextFilterType)cbExcludeFilterType.SelectedIndex);
    }

    private void lstExcludeWords_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateFilterButtons();
    }

    /// <summary>
    /// Shared by both word text boxes; UpdateFilterButtons updates both Add buttons.
    /// </summary>
    private void txtFilterWord_TextChanged(object sender, EventArgs e)
    {
        UpdateFilterButtons();
    }

    /// <summary>
    /// Does nothing when the file is missing. Otherwise the user confirms after seeing the file's
    /// last write time, and the load follows the import rules: success replaces the settings but
    /// keeps the current Location and Size, and failure keeps the current settings.
    /// </summary>
    private void btnRetrieveSaved_Click(object sender, EventArgs e)
    {
        if (File.Exists(savedSettingsPath))
        {
            DateTime updated = File.GetLastWriteTime(this.savedSettingsPath);
            if (MessageBox.Show("Load my preferences file from " + updated.ToString() + "?", "Retrieve Reading History", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                System.Windows.Forms.Cursor current = this.Cursor;
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    TickerSettings loaded = new TickerSettings();

                    bool loadSuccess = loaded.LoadSettings(savedSettingsPath);

                    if (loadSuccess)
                    {
                        loaded.SetLocation(settings.Location());
                        loaded.SetSize(settings.Size());

                        this.settings = loaded;
                        this.LoadItems();
                    }
                    else
                    {
                        MessageBox.Show("No valid preferences in the preferences file.", "Retrieve Reading History", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Customization file could not be loaded. To resolve this: Click the preferences file again - it may be running at the same time as Install or Remove.\nError message: " + ex.Message, "Retrieve Reading History", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    this.Cursor = current;
                }
            }
        }
    }

    /// <summary>
    /// Re-checks the file each time the Reading tab is selected, so the Retrieve button reflects
    /// the file at that moment; InitializeComponent starts it disabled.
    /// </summary>
    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (tabControl.SelectedTab == tabReading)
        {
            System.Windows.Forms.Cursor current = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.btnRetrieveSaved.Enabled = File.Exists(this.savedSettingsPath);
            }
            finally
            {
                this.Cursor = current;
            }
        }
    }

    private void cbBranding_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Casts the index to BrandingType; the refresh enables chkShowHeader only for TickerItem.
        settings.SetBrandingType((BrandingType)cbBranding.SelectedIndex);
        itemsRefresh();
    }

    private void chkShowHeader_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetShowHeader(chkShowHeader.Checked);
    }

    private void chkShowFeedBranding_CheckedChanged(object sender, EventArgs e)
    {
        settings.SetShowFeedBranding(chkShowFeedBranding.Checked);
    }
    /// <summary>
    /// Skipped when unregistered. LoadItems updates picStockTickerInfo, which follows the stored
    /// value, and itemsRefresh updates numFeedTitleFontSize, which the stock ticker disables.
    /// </summary>
    private void chkShowStockTicker_CheckedChanged(object sender, EventArgs e)
    {
        if (AppHelper.IsRegistered())
        {
            settings.SetShowStockTicker(chkShowStockTicker.Checked);
            LoadItems();
            itemsRefresh();
        }
    }
    #endregion
}
