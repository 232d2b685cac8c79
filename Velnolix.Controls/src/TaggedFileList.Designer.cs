namespace Velnolix.Controls
{
    partial class TaggedFileList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaggedFileList));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.lstIcons = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiExpandFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toonInVerkennerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toonNetwerkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.hernoemenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verwijderenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRotatePDF = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSplitPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.uitDeLijstHalenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnClearWorkbench = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSpecificFile = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSpecificDirectory = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSpecificUri = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.vandaagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gisterenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.afgelopenWeekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vorigeWeekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dezeMaandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vorigeMaandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.bewaakteMappenInstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nieuwsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnMultipleFiles = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFileTagFilterNone = new System.Windows.Forms.ToolStripButton();
            this.tsmiFileTagFilterNo = new System.Windows.Forms.ToolStripButton();
            this.tsmiFileTagFilterYes = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lstIcons);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // lstIcons
            // 
            resources.ApplyResources(this.lstIcons, "lstIcons");
            this.lstIcons.AllowDrop = true;
            this.lstIcons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstIcons.ContextMenuStrip = this.contextMenuStrip1;
            this.lstIcons.FullRowSelect = true;
            this.lstIcons.HideSelection = false;
            this.lstIcons.LabelEdit = true;
            this.lstIcons.LargeImageList = this.imageList2;
            this.lstIcons.MultiSelect = false;
            this.lstIcons.Name = "lstIcons";
            this.lstIcons.ShowItemToolTips = true;
            this.lstIcons.UseCompatibleStateImageBehavior = false;
            this.lstIcons.View = System.Windows.Forms.View.Details;
            this.lstIcons.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.lstIcons_QueryContinueDrag);
            this.lstIcons.Resize += new System.EventHandler(this.lstIcons_Resize);
            this.lstIcons.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstIcons_AfterLabelEdit);
            this.lstIcons.SelectedIndexChanged += new System.EventHandler(this.lstIcons_SelectedIndexChanged);
            this.lstIcons.SizeChanged += new System.EventHandler(this.lstIcons_SizeChanged);
            this.lstIcons.DoubleClick += new System.EventHandler(this.lstIcons_DoubleClick);
            this.lstIcons.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstIcons_DragDrop);
            this.lstIcons.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstIcons_ColumnClick);
            this.lstIcons.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.lstIcons_RetrieveVirtualItem);
            this.lstIcons.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstIcons_ItemSelectionChanged);
            this.lstIcons.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstIcons_DragEnter);
            this.lstIcons.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstIcons_KeyUp);
            this.lstIcons.DragLeave += new System.EventHandler(this.lstIcons_DragLeave);
            this.lstIcons.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstIcons_BeforeLabelEdit);
            this.lstIcons.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstIcons_ItemDrag);
            this.lstIcons.DragOver += new System.Windows.Forms.DragEventHandler(this.lstIcons_DragOver);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExpandFolder,
            this.toonInVerkennerToolStripMenuItem,
            this.openenToolStripMenuItem,
            this.toonNetwerkToolStripMenuItem,
            this.toolStripSeparator6,
            this.hernoemenToolStripMenuItem,
            this.verwijderenToolStripMenuItem,
            this.tsmiRotatePDF,
            this.tsmiSplitPDF,
            this.toolStripSeparator5,
            this.uitDeLijstHalenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // tsmiExpandFolder
            // 
            this.tsmiExpandFolder.Name = "tsmiExpandFolder";
            resources.ApplyResources(this.tsmiExpandFolder, "tsmiExpandFolder");
            this.tsmiExpandFolder.Click += new System.EventHandler(this.inhoudTonenToolStripMenuItem_Click);
            // 
            // toonInVerkennerToolStripMenuItem
            // 
            this.toonInVerkennerToolStripMenuItem.Name = "toonInVerkennerToolStripMenuItem";
            resources.ApplyResources(this.toonInVerkennerToolStripMenuItem, "toonInVerkennerToolStripMenuItem");
            this.toonInVerkennerToolStripMenuItem.Click += new System.EventHandler(this.toonInVerkennerToolStripMenuItem_Click);
            // 
            // openenToolStripMenuItem
            // 
            this.openenToolStripMenuItem.Name = "openenToolStripMenuItem";
            resources.ApplyResources(this.openenToolStripMenuItem, "openenToolStripMenuItem");
            this.openenToolStripMenuItem.Click += new System.EventHandler(this.openenToolStripMenuItem_Click);
            // 
            // toonNetwerkToolStripMenuItem
            // 
            this.toonNetwerkToolStripMenuItem.Name = "toonNetwerkToolStripMenuItem";
            resources.ApplyResources(this.toonNetwerkToolStripMenuItem, "toonNetwerkToolStripMenuItem");
            this.toonNetwerkToolStripMenuItem.Click += new System.EventHandler(this.toonNetwerkToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Click += new System.EventHandler(this.toolStripSeparator6_Click);
            // 
            // hernoemenToolStripMenuItem
            // 
            this.hernoemenToolStripMenuItem.Name = "hernoemenToolStripMenuItem";
            resources.ApplyResources(this.hernoemenToolStripMenuItem, "hernoemenToolStripMenuItem");
            this.hernoemenToolStripMenuItem.Click += new System.EventHandler(this.hernoemenToolStripMenuItem_Click);
            // 
            // verwijderenToolStripMenuItem
            // 
            this.verwijderenToolStripMenuItem.Name = "verwijderenToolStripMenuItem";
            resources.ApplyResources(this.verwijderenToolStripMenuItem, "verwijderenToolStripMenuItem");
            this.verwijderenToolStripMenuItem.Click += new System.EventHandler(this.verwijderenToolStripMenuItem_Click);
            // 
            // tsmiRotatePDF
            // 
            this.tsmiRotatePDF.Name = "tsmiRotatePDF";
            resources.ApplyResources(this.tsmiRotatePDF, "tsmiRotatePDF");
            this.tsmiRotatePDF.Click += new System.EventHandler(this.tsmiRotatePDF_Click);
            // 
            // tsmiSplitPDF
            // 
            resources.ApplyResources(this.tsmiSplitPDF, "tsmiSplitPDF");
            this.tsmiSplitPDF.Name = "tsmiSplitPDF";
            this.tsmiSplitPDF.Click += new System.EventHandler(this.tsmiSplitPDF_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // uitDeLijstHalenToolStripMenuItem
            // 
            this.uitDeLijstHalenToolStripMenuItem.Name = "uitDeLijstHalenToolStripMenuItem";
            resources.ApplyResources(this.uitDeLijstHalenToolStripMenuItem, "uitDeLijstHalenToolStripMenuItem");
            this.uitDeLijstHalenToolStripMenuItem.Click += new System.EventHandler(this.uitDeLijstHalenToolStripMenuItem_Click);
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            resources.ApplyResources(this.imageList2, "imageList2");
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnClearWorkbench,
            this.toolStripSeparator1,
            this.tsbtnSpecificFile,
            this.tsbtnSpecificDirectory,
            this.tsbtnSpecificUri,
            this.toolStripSeparator4,
            this.toolStripButton1,
            this.toolStripSeparator3,
            this.tsbtnMultipleFiles,
            this.toolStripSeparator2,
            this.tsmiFileTagFilterNone,
            this.tsmiFileTagFilterNo,
            this.tsmiFileTagFilterYes});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbtnClearWorkbench
            // 
            this.tsbtnClearWorkbench.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnClearWorkbench, "tsbtnClearWorkbench");
            this.tsbtnClearWorkbench.Name = "tsbtnClearWorkbench";
            this.tsbtnClearWorkbench.Click += new System.EventHandler(this.tsbtnClearWorkbench_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbtnSpecificFile
            // 
            this.tsbtnSpecificFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnSpecificFile, "tsbtnSpecificFile");
            this.tsbtnSpecificFile.Name = "tsbtnSpecificFile";
            this.tsbtnSpecificFile.Click += new System.EventHandler(this.tsbtnSpecificFile_Click);
            // 
            // tsbtnSpecificDirectory
            // 
            this.tsbtnSpecificDirectory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnSpecificDirectory, "tsbtnSpecificDirectory");
            this.tsbtnSpecificDirectory.Name = "tsbtnSpecificDirectory";
            this.tsbtnSpecificDirectory.Click += new System.EventHandler(this.tsbtnSpecificDirectory_Click);
            // 
            // tsbtnSpecificUri
            // 
            this.tsbtnSpecificUri.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnSpecificUri, "tsbtnSpecificUri");
            this.tsbtnSpecificUri.Name = "tsbtnSpecificUri";
            this.tsbtnSpecificUri.Click += new System.EventHandler(this.tsbtnSpecificUri_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vandaagToolStripMenuItem,
            this.gisterenToolStripMenuItem,
            this.afgelopenWeekToolStripMenuItem,
            this.vorigeWeekToolStripMenuItem,
            this.dezeMaandToolStripMenuItem,
            this.vorigeMaandToolStripMenuItem,
            this.toolStripMenuItem1,
            this.bewaakteMappenInstellenToolStripMenuItem,
            this.nieuwsToolStripMenuItem});
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            this.toolStripButton1.ButtonClick += new System.EventHandler(this.toolStripButton1_ButtonClick);
            // 
            // vandaagToolStripMenuItem
            // 
            this.vandaagToolStripMenuItem.Name = "vandaagToolStripMenuItem";
            resources.ApplyResources(this.vandaagToolStripMenuItem, "vandaagToolStripMenuItem");
            this.vandaagToolStripMenuItem.Click += new System.EventHandler(this.vandaagToolStripMenuItem_Click);
            // 
            // gisterenToolStripMenuItem
            // 
            this.gisterenToolStripMenuItem.Name = "gisterenToolStripMenuItem";
            resources.ApplyResources(this.gisterenToolStripMenuItem, "gisterenToolStripMenuItem");
            this.gisterenToolStripMenuItem.Click += new System.EventHandler(this.gisterenToolStripMenuItem_Click);
            // 
            // afgelopenWeekToolStripMenuItem
            // 
            this.afgelopenWeekToolStripMenuItem.Name = "afgelopenWeekToolStripMenuItem";
            resources.ApplyResources(this.afgelopenWeekToolStripMenuItem, "afgelopenWeekToolStripMenuItem");
            this.afgelopenWeekToolStripMenuItem.Click += new System.EventHandler(this.afgelopenWeekToolStripMenuItem_Click);
            // 
            // vorigeWeekToolStripMenuItem
            // 
            this.vorigeWeekToolStripMenuItem.Name = "vorigeWeekToolStripMenuItem";
            resources.ApplyResources(this.vorigeWeekToolStripMenuItem, "vorigeWeekToolStripMenuItem");
            this.vorigeWeekToolStripMenuItem.Click += new System.EventHandler(this.vorigeWeekToolStripMenuItem_Click);
            // 
            // dezeMaandToolStripMenuItem
            // 
            this.dezeMaandToolStripMenuItem.Name = "dezeMaandToolStripMenuItem";
            resources.ApplyResources(this.dezeMaandToolStripMenuItem, "dezeMaandToolStripMenuItem");
            this.dezeMaandToolStripMenuItem.Click += new System.EventHandler(this.dezeMaandToolStripMenuItem_Click);
            // 
            // vorigeMaandToolStripMenuItem
            // 
            this.vorigeMaandToolStripMenuItem.Name = "vorigeMaandToolStripMenuItem";
            resources.ApplyResources(this.vorigeMaandToolStripMenuItem, "vorigeMaandToolStripMenuItem");
            this.vorigeMaandToolStripMenuItem.Click += new System.EventHandler(this.vorigeMaandToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // bewaakteMappenInstellenToolStripMenuItem
            // 
            this.bewaakteMappenInstellenToolStripMenuItem.Name = "bewaakteMappenInstellenToolStripMenuItem";
            resources.ApplyResources(this.bewaakteMappenInstellenToolStripMenuItem, "bewaakteMappenInstellenToolStripMenuItem");
            this.bewaakteMappenInstellenToolStripMenuItem.Click += new System.EventHandler(this.bewaakteMappenInstellenToolStripMenuItem_Click);
            // 
            // nieuwsToolStripMenuItem
            // 
            this.nieuwsToolStripMenuItem.Name = "nieuwsToolStripMenuItem";
            resources.ApplyResources(this.nieuwsToolStripMenuItem, "nieuwsToolStripMenuItem");
            this.nieuwsToolStripMenuItem.Click += new System.EventHandler(this.nieuwsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbtnMultipleFiles
            // 
            this.tsbtnMultipleFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnMultipleFiles, "tsbtnMultipleFiles");
            this.tsbtnMultipleFiles.Name = "tsbtnMultipleFiles";
            this.tsbtnMultipleFiles.Click += new System.EventHandler(this.tsbtnMultipleFiles_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiFileTagFilterNone
            // 
            this.tsmiFileTagFilterNone.Checked = true;
            this.tsmiFileTagFilterNone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiFileTagFilterNone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsmiFileTagFilterNone, "tsmiFileTagFilterNone");
            this.tsmiFileTagFilterNone.Name = "tsmiFileTagFilterNone";
            this.tsmiFileTagFilterNone.CheckedChanged += new System.EventHandler(this.tsmiFileTagFilterNone_CheckedChanged);
            this.tsmiFileTagFilterNone.CheckStateChanged += new System.EventHandler(this.tsmiFileTagFilterNone_CheckStateChanged);
            this.tsmiFileTagFilterNone.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // tsmiFileTagFilterNo
            // 
            this.tsmiFileTagFilterNo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsmiFileTagFilterNo, "tsmiFileTagFilterNo");
            this.tsmiFileTagFilterNo.Name = "tsmiFileTagFilterNo";
            this.tsmiFileTagFilterNo.CheckedChanged += new System.EventHandler(this.tsmiFileTagFilterNo_CheckedChanged);
            this.tsmiFileTagFilterNo.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // tsmiFileTagFilterYes
            // 
            this.tsmiFileTagFilterYes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsmiFileTagFilterYes, "tsmiFileTagFilterYes");
            this.tsmiFileTagFilterYes.Name = "tsmiFileTagFilterYes";
            this.tsmiFileTagFilterYes.CheckStateChanged += new System.EventHandler(this.tsmiFileTagFilterYes_CheckStateChanged);
            this.tsmiFileTagFilterYes.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "world_icon.gif");
            // 
            // TaggedFileList
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "TaggedFileList";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TaggedFileList_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TaggedFileList_MouseDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TaggedFileList_KeyDown);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ListView lstIcons;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnClearWorkbench;
        private System.Windows.Forms.ToolStripButton tsbtnSpecificFile;
        private System.Windows.Forms.ToolStripButton tsbtnMultipleFiles;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toonInVerkennerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem hernoemenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verwijderenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uitDeLijstHalenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSplitPDF;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSplitButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem vandaagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gisterenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem afgelopenWeekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vorigeWeekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiExpandFolder;
        private System.Windows.Forms.ToolStripMenuItem dezeMaandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vorigeMaandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiRotatePDF;
        private System.Windows.Forms.ToolStripButton tsmiFileTagFilterNo;
        private System.Windows.Forms.ToolStripButton tsmiFileTagFilterYes;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem bewaakteMappenInstellenToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsmiFileTagFilterNone;
        private System.Windows.Forms.ToolStripMenuItem toonNetwerkToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripButton tsbtnSpecificUri;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbtnSpecificDirectory;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStripMenuItem nieuwsToolStripMenuItem;


    }
}
