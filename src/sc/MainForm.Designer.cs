using System;
using System.Windows.Forms;

namespace SC
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ToolStripPanel BottomToolStripPanel;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel workingStatusLabel;
        private ToolStripPanel TopToolStripPanel;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem openDirectoryMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripPanel RightToolStripPanel;
        private ToolStripPanel LeftToolStripPanel;
        private ToolStripContentPanel ContentPanel;
        private ToolStripProgressBar workingProgressBar;
        private ToolStrip toolStrip;
        private ToolStripDropDownButton sortDropDownButton;
        private ToolStripMenuItem nameOrderMenuItem;
        private ToolStripMenuItem modifiedTimOrderMenuItem;
        private ToolStripMenuItem saveAsMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem myHelpMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripStatusLabel messageStatusLabel;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton firstButton;
        private ToolStripButton lastButton;
        private ToolStripButton openXMLButton;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton previousButton;
        private ToolStripButton nextButton;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripDropDownButton rateDropDownButton;
        private ToolStripMenuItem freeRateMenuItem;
        private ToolStripMenuItem r11RateMenuItem;
        private ToolStripMenuItem r23RateMenuItem;
        private ToolStripMenuItem r12RateMenuItem;
        private ToolStripMenuItem r32RateMenuItem;
        private ToolStripMenuItem r21RateMenuItem;
        private SplitContainer splitContainer;
        private PictureBox pictureBox;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton fullScreenButton;
        private ToolStripButton bgTileButton;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripLabel fileNameLabel;
        private ToolStripButton newDirectoryButton;
        private ToolStripButton saveButton;
        private OpenFileDialog openFileDialog;
        private FolderBrowserDialog folderBrowserDialog;
        private SaveFileDialog saveFileDialog;
        private ToolStripButton saveAsButton;
        private ToolStripMenuItem toolMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem saveMenuItem;
        private ImageList tabImageList;
        private ToolStripButton colorSelectButton;
        private ColorDialog colorDialog;
        private ToolStripMenuItem openXMLMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ContextMenuStrip selectionListContextMenu;
        private ToolStripMenuItem removeContextMenuItem;
        private ImageList folderViewImageList;
        private System.ComponentModel.BackgroundWorker imageReadWorker;
        private System.ComponentModel.BackgroundWorker imageRandomReadWorker;
        private TabControl tabControl;
        private TabPage directoryTab;
        private SplitContainer splitContainer1;
        private ListView folderView;
        private ListView selectionList;
        private ColumnHeader xColumnHeader;
        private ColumnHeader yColumnHeader;
        private ColumnHeader wColumnHeader;
        private ColumnHeader hColumnHeader;
        private ToolStripMenuItem exportSelectedRectanglesToolStripMenuItem;
        private ToolStripMenuItem exportUnselectedRegionToolStripMenuItem;
        private ToolStripMenuItem r34RateMenuItem;
        private ToolStripMenuItem r43RateMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.directoryTab = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.folderView = new System.Windows.Forms.ListView();
            this.folderViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.selectionList = new System.Windows.Forms.ListView();
            this.xColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.yColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.wColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.hColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tabImageList = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.selectionListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.workingProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.workingStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.messageStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDirectoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openXMLMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.exportSelectedRectanglesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportUnselectedRegionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.newDirectoryButton = new System.Windows.Forms.ToolStripButton();
            this.openXMLButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.saveAsButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.firstButton = new System.Windows.Forms.ToolStripButton();
            this.previousButton = new System.Windows.Forms.ToolStripButton();
            this.nextButton = new System.Windows.Forms.ToolStripButton();
            this.lastButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.sortDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.nameOrderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifiedTimOrderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.rateDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.freeRateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.r11RateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.r12RateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.r23RateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.r34RateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.r32RateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.r43RateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.r21RateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.colorSelectButton = new System.Windows.Forms.ToolStripButton();
            this.fullScreenButton = new System.Windows.Forms.ToolStripButton();
            this.bgTileButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.fileNameLabel = new System.Windows.Forms.ToolStripLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.imageReadWorker = new System.ComponentModel.BackgroundWorker();
            this.imageRandomReadWorker = new System.ComponentModel.BackgroundWorker();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.directoryTab.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.selectionListContextMenu.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.AccessibleDescription = null;
            this.splitContainer.AccessibleName = null;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.BackgroundImage = null;
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer.Font = null;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.AccessibleDescription = null;
            this.splitContainer.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer.Panel1, "splitContainer.Panel1");
            this.splitContainer.Panel1.BackgroundImage = null;
            this.splitContainer.Panel1.Controls.Add(this.tabControl);
            this.splitContainer.Panel1.Font = null;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.AccessibleDescription = null;
            this.splitContainer.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitContainer.Panel2.BackgroundImage = null;
            this.splitContainer.Panel2.Controls.Add(this.pictureBox);
            this.splitContainer.Panel2.Font = null;
            // 
            // tabControl
            // 
            this.tabControl.AccessibleDescription = null;
            this.tabControl.AccessibleName = null;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.BackgroundImage = null;
            this.tabControl.Controls.Add(this.directoryTab);
            this.tabControl.Font = null;
            this.tabControl.ImageList = this.tabImageList;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // directoryTab
            // 
            this.directoryTab.AccessibleDescription = null;
            this.directoryTab.AccessibleName = null;
            resources.ApplyResources(this.directoryTab, "directoryTab");
            this.directoryTab.BackgroundImage = null;
            this.directoryTab.Controls.Add(this.splitContainer1);
            this.directoryTab.Font = null;
            this.directoryTab.Name = "directoryTab";
            this.directoryTab.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.AccessibleDescription = null;
            this.splitContainer1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackgroundImage = null;
            this.splitContainer1.Font = null;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleDescription = null;
            this.splitContainer1.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackgroundImage = null;
            this.splitContainer1.Panel1.Controls.Add(this.folderView);
            this.splitContainer1.Panel1.Font = null;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AccessibleDescription = null;
            this.splitContainer1.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackgroundImage = null;
            this.splitContainer1.Panel2.Controls.Add(this.selectionList);
            this.splitContainer1.Panel2.Font = null;
            // 
            // folderView
            // 
            this.folderView.AccessibleDescription = null;
            this.folderView.AccessibleName = null;
            resources.ApplyResources(this.folderView, "folderView");
            this.folderView.BackgroundImage = null;
            this.folderView.Font = null;
            this.folderView.LargeImageList = this.folderViewImageList;
            this.folderView.MultiSelect = false;
            this.folderView.Name = "folderView";
            this.folderView.OwnerDraw = true;
            this.folderView.UseCompatibleStateImageBehavior = false;
            this.folderView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.folderView_DrawItem);
            this.folderView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.folderView_ItemSelectionChanged);
            // 
            // folderViewImageList
            // 
            this.folderViewImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.folderViewImageList, "folderViewImageList");
            this.folderViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // selectionList
            // 
            this.selectionList.AccessibleDescription = null;
            this.selectionList.AccessibleName = null;
            this.selectionList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.selectionList, "selectionList");
            this.selectionList.BackgroundImage = null;
            this.selectionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.xColumnHeader,
            this.yColumnHeader,
            this.wColumnHeader,
            this.hColumnHeader});
            this.selectionList.Font = null;
            this.selectionList.FullRowSelect = true;
            this.selectionList.GridLines = true;
            this.selectionList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.selectionList.Name = "selectionList";
            this.selectionList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.selectionList.UseCompatibleStateImageBehavior = false;
            this.selectionList.View = System.Windows.Forms.View.Details;
            this.selectionList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectionList_MouseClick);
            this.selectionList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.selectionList_ItemSelectionChanged);
            // 
            // xColumnHeader
            // 
            resources.ApplyResources(this.xColumnHeader, "xColumnHeader");
            // 
            // yColumnHeader
            // 
            resources.ApplyResources(this.yColumnHeader, "yColumnHeader");
            // 
            // wColumnHeader
            // 
            resources.ApplyResources(this.wColumnHeader, "wColumnHeader");
            // 
            // hColumnHeader
            // 
            resources.ApplyResources(this.hColumnHeader, "hColumnHeader");
            // 
            // tabImageList
            // 
            this.tabImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tabImageList.ImageStream")));
            this.tabImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.tabImageList.Images.SetKeyName(0, "folder-saved-search.png");
            this.tabImageList.Images.SetKeyName(1, "document-properties.png");
            // 
            // pictureBox
            // 
            this.pictureBox.AccessibleDescription = null;
            this.pictureBox.AccessibleName = null;
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox.BackgroundImage = null;
            this.pictureBox.Font = null;
            this.pictureBox.ImageLocation = null;
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // selectionListContextMenu
            // 
            this.selectionListContextMenu.AccessibleDescription = null;
            this.selectionListContextMenu.AccessibleName = null;
            resources.ApplyResources(this.selectionListContextMenu, "selectionListContextMenu");
            this.selectionListContextMenu.BackgroundImage = null;
            this.selectionListContextMenu.Font = null;
            this.selectionListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeContextMenuItem});
            this.selectionListContextMenu.Name = "folderContextMenu";
            // 
            // removeContextMenuItem
            // 
            this.removeContextMenuItem.AccessibleDescription = null;
            this.removeContextMenuItem.AccessibleName = null;
            resources.ApplyResources(this.removeContextMenuItem, "removeContextMenuItem");
            this.removeContextMenuItem.BackgroundImage = null;
            this.removeContextMenuItem.Name = "removeContextMenuItem";
            this.removeContextMenuItem.ShortcutKeyDisplayString = null;
            this.removeContextMenuItem.Click += new System.EventHandler(this.removeContextMenuItem_Click);
            // 
            // BottomToolStripPanel
            // 
            this.BottomToolStripPanel.AccessibleDescription = null;
            this.BottomToolStripPanel.AccessibleName = null;
            resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
            this.BottomToolStripPanel.BackgroundImage = null;
            this.BottomToolStripPanel.Font = null;
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // statusStrip
            // 
            this.statusStrip.AccessibleDescription = null;
            this.statusStrip.AccessibleName = null;
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.BackgroundImage = null;
            this.statusStrip.Font = null;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workingProgressBar,
            this.workingStatusLabel,
            this.messageStatusLabel});
            this.statusStrip.Name = "statusStrip";
            // 
            // workingProgressBar
            // 
            this.workingProgressBar.AccessibleDescription = null;
            this.workingProgressBar.AccessibleName = null;
            resources.ApplyResources(this.workingProgressBar, "workingProgressBar");
            this.workingProgressBar.Name = "workingProgressBar";
            // 
            // workingStatusLabel
            // 
            this.workingStatusLabel.AccessibleDescription = null;
            this.workingStatusLabel.AccessibleName = null;
            resources.ApplyResources(this.workingStatusLabel, "workingStatusLabel");
            this.workingStatusLabel.BackgroundImage = null;
            this.workingStatusLabel.Name = "workingStatusLabel";
            // 
            // messageStatusLabel
            // 
            this.messageStatusLabel.AccessibleDescription = null;
            this.messageStatusLabel.AccessibleName = null;
            resources.ApplyResources(this.messageStatusLabel, "messageStatusLabel");
            this.messageStatusLabel.BackgroundImage = null;
            this.messageStatusLabel.Name = "messageStatusLabel";
            this.messageStatusLabel.Spring = true;
            // 
            // TopToolStripPanel
            // 
            this.TopToolStripPanel.AccessibleDescription = null;
            this.TopToolStripPanel.AccessibleName = null;
            resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
            this.TopToolStripPanel.BackgroundImage = null;
            this.TopToolStripPanel.Font = null;
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // menuStrip
            // 
            this.menuStrip.AccessibleDescription = null;
            this.menuStrip.AccessibleName = null;
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.BackgroundImage = null;
            this.menuStrip.Font = null;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.toolMenuItem,
            this.helpMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.AccessibleDescription = null;
            this.fileMenuItem.AccessibleName = null;
            resources.ApplyResources(this.fileMenuItem, "fileMenuItem");
            this.fileMenuItem.BackgroundImage = null;
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDirectoryMenuItem,
            this.openXMLMenuItem,
            this.toolStripSeparator2,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.toolStripSeparator1,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.ShortcutKeyDisplayString = null;
            // 
            // openDirectoryMenuItem
            // 
            this.openDirectoryMenuItem.AccessibleDescription = null;
            this.openDirectoryMenuItem.AccessibleName = null;
            resources.ApplyResources(this.openDirectoryMenuItem, "openDirectoryMenuItem");
            this.openDirectoryMenuItem.BackgroundImage = null;
            this.openDirectoryMenuItem.Image = global::SC.Properties.Resources.document_new;
            this.openDirectoryMenuItem.Name = "openDirectoryMenuItem";
            this.openDirectoryMenuItem.ShortcutKeyDisplayString = null;
            this.openDirectoryMenuItem.Click += new System.EventHandler(this.newDirectoryButton_Click);
            // 
            // openXMLMenuItem
            // 
            this.openXMLMenuItem.AccessibleDescription = null;
            this.openXMLMenuItem.AccessibleName = null;
            resources.ApplyResources(this.openXMLMenuItem, "openXMLMenuItem");
            this.openXMLMenuItem.BackgroundImage = null;
            this.openXMLMenuItem.Image = global::SC.Properties.Resources.document_open;
            this.openXMLMenuItem.Name = "openXMLMenuItem";
            this.openXMLMenuItem.ShortcutKeyDisplayString = null;
            this.openXMLMenuItem.Click += new System.EventHandler(this.openXMLButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.AccessibleDescription = null;
            this.saveMenuItem.AccessibleName = null;
            resources.ApplyResources(this.saveMenuItem, "saveMenuItem");
            this.saveMenuItem.BackgroundImage = null;
            this.saveMenuItem.Image = global::SC.Properties.Resources.document_save;
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeyDisplayString = null;
            this.saveMenuItem.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.AccessibleDescription = null;
            this.saveAsMenuItem.AccessibleName = null;
            resources.ApplyResources(this.saveAsMenuItem, "saveAsMenuItem");
            this.saveAsMenuItem.BackgroundImage = null;
            this.saveAsMenuItem.Image = global::SC.Properties.Resources.document_save_as;
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.ShortcutKeyDisplayString = null;
            this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.AccessibleDescription = null;
            this.exitMenuItem.AccessibleName = null;
            resources.ApplyResources(this.exitMenuItem, "exitMenuItem");
            this.exitMenuItem.BackgroundImage = null;
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.ShortcutKeyDisplayString = null;
            this.exitMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolMenuItem
            // 
            this.toolMenuItem.AccessibleDescription = null;
            this.toolMenuItem.AccessibleName = null;
            resources.ApplyResources(this.toolMenuItem, "toolMenuItem");
            this.toolMenuItem.BackgroundImage = null;
            this.toolMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator9,
            this.exportSelectedRectanglesToolStripMenuItem,
            this.exportUnselectedRegionToolStripMenuItem});
            this.toolMenuItem.Name = "toolMenuItem";
            this.toolMenuItem.ShortcutKeyDisplayString = null;
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.AccessibleDescription = null;
            this.toolStripSeparator9.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // exportSelectedRectanglesToolStripMenuItem
            // 
            this.exportSelectedRectanglesToolStripMenuItem.AccessibleDescription = null;
            this.exportSelectedRectanglesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.exportSelectedRectanglesToolStripMenuItem, "exportSelectedRectanglesToolStripMenuItem");
            this.exportSelectedRectanglesToolStripMenuItem.BackgroundImage = null;
            this.exportSelectedRectanglesToolStripMenuItem.Name = "exportSelectedRectanglesToolStripMenuItem";
            this.exportSelectedRectanglesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.exportSelectedRectanglesToolStripMenuItem.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // exportUnselectedRegionToolStripMenuItem
            // 
            this.exportUnselectedRegionToolStripMenuItem.AccessibleDescription = null;
            this.exportUnselectedRegionToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.exportUnselectedRegionToolStripMenuItem, "exportUnselectedRegionToolStripMenuItem");
            this.exportUnselectedRegionToolStripMenuItem.BackgroundImage = null;
            this.exportUnselectedRegionToolStripMenuItem.Name = "exportUnselectedRegionToolStripMenuItem";
            this.exportUnselectedRegionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.exportUnselectedRegionToolStripMenuItem.Click += new System.EventHandler(this.negButton_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.AccessibleDescription = null;
            this.helpMenuItem.AccessibleName = null;
            resources.ApplyResources(this.helpMenuItem, "helpMenuItem");
            this.helpMenuItem.BackgroundImage = null;
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myHelpMenuItem,
            this.toolStripSeparator3,
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.ShortcutKeyDisplayString = null;
            // 
            // myHelpMenuItem
            // 
            this.myHelpMenuItem.AccessibleDescription = null;
            this.myHelpMenuItem.AccessibleName = null;
            resources.ApplyResources(this.myHelpMenuItem, "myHelpMenuItem");
            this.myHelpMenuItem.BackgroundImage = null;
            this.myHelpMenuItem.Image = global::SC.Properties.Resources.help_browser;
            this.myHelpMenuItem.Name = "myHelpMenuItem";
            this.myHelpMenuItem.ShortcutKeyDisplayString = null;
            this.myHelpMenuItem.Click += new System.EventHandler(this.myHelpMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AccessibleDescription = null;
            this.toolStripSeparator3.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.AccessibleDescription = null;
            this.aboutMenuItem.AccessibleName = null;
            resources.ApplyResources(this.aboutMenuItem, "aboutMenuItem");
            this.aboutMenuItem.BackgroundImage = null;
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.ShortcutKeyDisplayString = null;
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // RightToolStripPanel
            // 
            this.RightToolStripPanel.AccessibleDescription = null;
            this.RightToolStripPanel.AccessibleName = null;
            resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
            this.RightToolStripPanel.BackgroundImage = null;
            this.RightToolStripPanel.Font = null;
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // LeftToolStripPanel
            // 
            this.LeftToolStripPanel.AccessibleDescription = null;
            this.LeftToolStripPanel.AccessibleName = null;
            resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
            this.LeftToolStripPanel.BackgroundImage = null;
            this.LeftToolStripPanel.Font = null;
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // ContentPanel
            // 
            this.ContentPanel.AccessibleDescription = null;
            this.ContentPanel.AccessibleName = null;
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.BackgroundImage = null;
            this.ContentPanel.Font = null;
            // 
            // toolStrip
            // 
            this.toolStrip.AccessibleDescription = null;
            this.toolStrip.AccessibleName = null;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.BackgroundImage = null;
            this.toolStrip.Font = null;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newDirectoryButton,
            this.openXMLButton,
            this.toolStripSeparator10,
            this.saveButton,
            this.saveAsButton,
            this.toolStripSeparator4,
            this.firstButton,
            this.previousButton,
            this.nextButton,
            this.lastButton,
            this.toolStripSeparator6,
            this.sortDropDownButton,
            this.toolStripSeparator5,
            this.rateDropDownButton,
            this.toolStripSeparator7,
            this.colorSelectButton,
            this.fullScreenButton,
            this.bgTileButton,
            this.toolStripSeparator8,
            this.fileNameLabel});
            this.toolStrip.Name = "toolStrip";
            // 
            // newDirectoryButton
            // 
            this.newDirectoryButton.AccessibleDescription = null;
            this.newDirectoryButton.AccessibleName = null;
            resources.ApplyResources(this.newDirectoryButton, "newDirectoryButton");
            this.newDirectoryButton.BackgroundImage = null;
            this.newDirectoryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newDirectoryButton.Image = global::SC.Properties.Resources.document_new;
            this.newDirectoryButton.Name = "newDirectoryButton";
            this.newDirectoryButton.Click += new System.EventHandler(this.newDirectoryButton_Click);
            // 
            // openXMLButton
            // 
            this.openXMLButton.AccessibleDescription = null;
            this.openXMLButton.AccessibleName = null;
            resources.ApplyResources(this.openXMLButton, "openXMLButton");
            this.openXMLButton.BackgroundImage = null;
            this.openXMLButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openXMLButton.Image = global::SC.Properties.Resources.document_open;
            this.openXMLButton.Name = "openXMLButton";
            this.openXMLButton.Click += new System.EventHandler(this.openXMLButton_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.AccessibleDescription = null;
            this.toolStripSeparator10.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // saveButton
            // 
            this.saveButton.AccessibleDescription = null;
            this.saveButton.AccessibleName = null;
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.BackgroundImage = null;
            this.saveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveButton.Image = global::SC.Properties.Resources.document_save;
            this.saveButton.Name = "saveButton";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // saveAsButton
            // 
            this.saveAsButton.AccessibleDescription = null;
            this.saveAsButton.AccessibleName = null;
            resources.ApplyResources(this.saveAsButton, "saveAsButton");
            this.saveAsButton.BackgroundImage = null;
            this.saveAsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveAsButton.Image = global::SC.Properties.Resources.document_save_as;
            this.saveAsButton.Name = "saveAsButton";
            this.saveAsButton.Click += new System.EventHandler(this.saveAsButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.AccessibleDescription = null;
            this.toolStripSeparator4.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // firstButton
            // 
            this.firstButton.AccessibleDescription = null;
            this.firstButton.AccessibleName = null;
            resources.ApplyResources(this.firstButton, "firstButton");
            this.firstButton.BackgroundImage = null;
            this.firstButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.firstButton.Image = global::SC.Properties.Resources.go_first;
            this.firstButton.Name = "firstButton";
            this.firstButton.Click += new System.EventHandler(this.firstButton_Click);
            // 
            // previousButton
            // 
            this.previousButton.AccessibleDescription = null;
            this.previousButton.AccessibleName = null;
            resources.ApplyResources(this.previousButton, "previousButton");
            this.previousButton.BackgroundImage = null;
            this.previousButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.previousButton.Image = global::SC.Properties.Resources.go_previous;
            this.previousButton.Name = "previousButton";
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.AccessibleDescription = null;
            this.nextButton.AccessibleName = null;
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.BackgroundImage = null;
            this.nextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextButton.Image = global::SC.Properties.Resources.go_next;
            this.nextButton.Name = "nextButton";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // lastButton
            // 
            this.lastButton.AccessibleDescription = null;
            this.lastButton.AccessibleName = null;
            resources.ApplyResources(this.lastButton, "lastButton");
            this.lastButton.BackgroundImage = null;
            this.lastButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lastButton.Image = global::SC.Properties.Resources.go_last;
            this.lastButton.Name = "lastButton";
            this.lastButton.Click += new System.EventHandler(this.lastButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.AccessibleDescription = null;
            this.toolStripSeparator6.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // sortDropDownButton
            // 
            this.sortDropDownButton.AccessibleDescription = null;
            this.sortDropDownButton.AccessibleName = null;
            resources.ApplyResources(this.sortDropDownButton, "sortDropDownButton");
            this.sortDropDownButton.BackgroundImage = null;
            this.sortDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sortDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nameOrderMenuItem,
            this.modifiedTimOrderMenuItem});
            this.sortDropDownButton.Name = "sortDropDownButton";
            // 
            // nameOrderMenuItem
            // 
            this.nameOrderMenuItem.AccessibleDescription = null;
            this.nameOrderMenuItem.AccessibleName = null;
            resources.ApplyResources(this.nameOrderMenuItem, "nameOrderMenuItem");
            this.nameOrderMenuItem.BackgroundImage = null;
            this.nameOrderMenuItem.CheckOnClick = true;
            this.nameOrderMenuItem.Name = "nameOrderMenuItem";
            this.nameOrderMenuItem.ShortcutKeyDisplayString = null;
            this.nameOrderMenuItem.Click += new System.EventHandler(this.sortMenuItem_Click);
            // 
            // modifiedTimOrderMenuItem
            // 
            this.modifiedTimOrderMenuItem.AccessibleDescription = null;
            this.modifiedTimOrderMenuItem.AccessibleName = null;
            resources.ApplyResources(this.modifiedTimOrderMenuItem, "modifiedTimOrderMenuItem");
            this.modifiedTimOrderMenuItem.BackgroundImage = null;
            this.modifiedTimOrderMenuItem.CheckOnClick = true;
            this.modifiedTimOrderMenuItem.Name = "modifiedTimOrderMenuItem";
            this.modifiedTimOrderMenuItem.ShortcutKeyDisplayString = null;
            this.modifiedTimOrderMenuItem.Click += new System.EventHandler(this.sortMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AccessibleDescription = null;
            this.toolStripSeparator5.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // rateDropDownButton
            // 
            this.rateDropDownButton.AccessibleDescription = null;
            this.rateDropDownButton.AccessibleName = null;
            resources.ApplyResources(this.rateDropDownButton, "rateDropDownButton");
            this.rateDropDownButton.BackgroundImage = null;
            this.rateDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.freeRateMenuItem,
            this.r11RateMenuItem,
            this.r12RateMenuItem,
            this.r23RateMenuItem,
            this.r34RateMenuItem,
            this.r32RateMenuItem,
            this.r43RateMenuItem,
            this.r21RateMenuItem});
            this.rateDropDownButton.Name = "rateDropDownButton";
            // 
            // freeRateMenuItem
            // 
            this.freeRateMenuItem.AccessibleDescription = null;
            this.freeRateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.freeRateMenuItem, "freeRateMenuItem");
            this.freeRateMenuItem.BackgroundImage = null;
            this.freeRateMenuItem.CheckOnClick = true;
            this.freeRateMenuItem.Name = "freeRateMenuItem";
            this.freeRateMenuItem.ShortcutKeyDisplayString = null;
            this.freeRateMenuItem.Tag = "0.0";
            this.freeRateMenuItem.Click += new System.EventHandler(this.rateMenuItem_Click);
            // 
            // r11RateMenuItem
            // 
            this.r11RateMenuItem.AccessibleDescription = null;
            this.r11RateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.r11RateMenuItem, "r11RateMenuItem");
            this.r11RateMenuItem.BackgroundImage = null;
            this.r11RateMenuItem.CheckOnClick = true;
            this.r11RateMenuItem.Name = "r11RateMenuItem";
            this.r11RateMenuItem.ShortcutKeyDisplayString = null;
            this.r11RateMenuItem.Tag = "1.0";
            this.r11RateMenuItem.Click += new System.EventHandler(this.rateMenuItem_Click);
            // 
            // r12RateMenuItem
            // 
            this.r12RateMenuItem.AccessibleDescription = null;
            this.r12RateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.r12RateMenuItem, "r12RateMenuItem");
            this.r12RateMenuItem.BackgroundImage = null;
            this.r12RateMenuItem.CheckOnClick = true;
            this.r12RateMenuItem.Name = "r12RateMenuItem";
            this.r12RateMenuItem.ShortcutKeyDisplayString = null;
            this.r12RateMenuItem.Tag = "2.0";
            this.r12RateMenuItem.Click += new System.EventHandler(this.rateMenuItem_Click);
            // 
            // r23RateMenuItem
            // 
            this.r23RateMenuItem.AccessibleDescription = null;
            this.r23RateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.r23RateMenuItem, "r23RateMenuItem");
            this.r23RateMenuItem.BackgroundImage = null;
            this.r23RateMenuItem.CheckOnClick = true;
            this.r23RateMenuItem.Name = "r23RateMenuItem";
            this.r23RateMenuItem.ShortcutKeyDisplayString = null;
            this.r23RateMenuItem.Tag = "1.5";
            this.r23RateMenuItem.Click += new System.EventHandler(this.rateMenuItem_Click);
            // 
            // r34RateMenuItem
            // 
            this.r34RateMenuItem.AccessibleDescription = null;
            this.r34RateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.r34RateMenuItem, "r34RateMenuItem");
            this.r34RateMenuItem.BackgroundImage = null;
            this.r34RateMenuItem.CheckOnClick = true;
            this.r34RateMenuItem.Name = "r34RateMenuItem";
            this.r34RateMenuItem.ShortcutKeyDisplayString = null;
            this.r34RateMenuItem.Tag = "1.333";
            this.r34RateMenuItem.Click += new System.EventHandler(this.rateMenuItem_Click);
            // 
            // r32RateMenuItem
            // 
            this.r32RateMenuItem.AccessibleDescription = null;
            this.r32RateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.r32RateMenuItem, "r32RateMenuItem");
            this.r32RateMenuItem.BackgroundImage = null;
            this.r32RateMenuItem.CheckOnClick = true;
            this.r32RateMenuItem.Name = "r32RateMenuItem";
            this.r32RateMenuItem.ShortcutKeyDisplayString = null;
            this.r32RateMenuItem.Tag = "0.666";
            this.r32RateMenuItem.Click += new System.EventHandler(this.rateMenuItem_Click);
            // 
            // r43RateMenuItem
            // 
            this.r43RateMenuItem.AccessibleDescription = null;
            this.r43RateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.r43RateMenuItem, "r43RateMenuItem");
            this.r43RateMenuItem.BackgroundImage = null;
            this.r43RateMenuItem.CheckOnClick = true;
            this.r43RateMenuItem.Name = "r43RateMenuItem";
            this.r43RateMenuItem.ShortcutKeyDisplayString = null;
            this.r43RateMenuItem.Tag = "0.75";
            this.r43RateMenuItem.Click += new System.EventHandler(this.rateMenuItem_Click);
            // 
            // r21RateMenuItem
            // 
            this.r21RateMenuItem.AccessibleDescription = null;
            this.r21RateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.r21RateMenuItem, "r21RateMenuItem");
            this.r21RateMenuItem.BackgroundImage = null;
            this.r21RateMenuItem.CheckOnClick = true;
            this.r21RateMenuItem.Name = "r21RateMenuItem";
            this.r21RateMenuItem.ShortcutKeyDisplayString = null;
            this.r21RateMenuItem.Tag = "0.5";
            this.r21RateMenuItem.Click += new System.EventHandler(this.rateMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.AccessibleDescription = null;
            this.toolStripSeparator7.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // colorSelectButton
            // 
            this.colorSelectButton.AccessibleDescription = null;
            this.colorSelectButton.AccessibleName = null;
            resources.ApplyResources(this.colorSelectButton, "colorSelectButton");
            this.colorSelectButton.BackgroundImage = null;
            this.colorSelectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.colorSelectButton.Image = global::SC.Properties.Resources.applications_graphics;
            this.colorSelectButton.Name = "colorSelectButton";
            this.colorSelectButton.Click += new System.EventHandler(this.colorSelectButton_Click);
            // 
            // fullScreenButton
            // 
            this.fullScreenButton.AccessibleDescription = null;
            this.fullScreenButton.AccessibleName = null;
            resources.ApplyResources(this.fullScreenButton, "fullScreenButton");
            this.fullScreenButton.BackgroundImage = null;
            this.fullScreenButton.CheckOnClick = true;
            this.fullScreenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fullScreenButton.Image = global::SC.Properties.Resources.view_fullscreen;
            this.fullScreenButton.Name = "fullScreenButton";
            this.fullScreenButton.Click += new System.EventHandler(this.fullScreenButton_Click);
            // 
            // bgTileButton
            // 
            this.bgTileButton.AccessibleDescription = null;
            this.bgTileButton.AccessibleName = null;
            resources.ApplyResources(this.bgTileButton, "bgTileButton");
            this.bgTileButton.BackgroundImage = null;
            this.bgTileButton.CheckOnClick = true;
            this.bgTileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bgTileButton.Image = global::SC.Properties.Resources.tile1;
            this.bgTileButton.Name = "bgTileButton";
            this.bgTileButton.Click += new System.EventHandler(this.bgTileButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.AccessibleDescription = null;
            this.toolStripSeparator8.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AccessibleDescription = null;
            this.fileNameLabel.AccessibleName = null;
            resources.ApplyResources(this.fileNameLabel, "fileNameLabel");
            this.fileNameLabel.BackgroundImage = null;
            this.fileNameLabel.Name = "fileNameLabel";
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "xml";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.RestoreDirectory = true;
            this.openFileDialog.SupportMultiDottedExtensions = true;
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xml";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.SupportMultiDottedExtensions = true;
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.Color = System.Drawing.Color.Blue;
            this.colorDialog.FullOpen = true;
            // 
            // imageReadWorker
            // 
            this.imageReadWorker.WorkerSupportsCancellation = true;
            this.imageReadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.imageReadWorker_DoWork);
            this.imageReadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.thumbnailWorker_RunWorkerCompleted);
            // 
            // imageRandomReadWorker
            // 
            this.imageRandomReadWorker.WorkerSupportsCancellation = true;
            this.imageRandomReadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.imageRandomReadWorker_DoWork);
            this.imageRandomReadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.thumbnailWorker_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.Font = null;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.ImageKnife_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImageKnife_KeyDown);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.directoryTab.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.selectionListContextMenu.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
