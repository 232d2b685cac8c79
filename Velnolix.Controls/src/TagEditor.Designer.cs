using System.Windows.Forms;

namespace Velnolix.Controls
{
	partial class TagEditor
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagEditor));
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.txtTags = new System.Windows.Forms.TextBox();
			this.ts_Tags = new System.Windows.Forms.ToolStrip();
			this.tsbtnEndEdit = new System.Windows.Forms.ToolStripButton();
			this.tsbtNameTags = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.delayedWrite = new Velnolix.Controls.DelayedWrite();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.ts_Tags.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.BackgroundImage = null;
			resources.ApplyResources(this.toolStripContainer1.BottomToolStripPanel, "toolStripContainer1.BottomToolStripPanel");
			// 
			// toolStripContainer1.ContentPanel
			// 
			resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
			this.toolStripContainer1.ContentPanel.BackgroundImage = null;
			this.toolStripContainer1.ContentPanel.Controls.Add(this.txtTags);
			// 
			// toolStripContainer1.LeftToolStripPanel
			// 
			this.toolStripContainer1.LeftToolStripPanel.BackgroundImage = null;
			resources.ApplyResources(this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel");
			this.toolStripContainer1.Name = "toolStripContainer1";
			// 
			// toolStripContainer1.RightToolStripPanel
			// 
			this.toolStripContainer1.RightToolStripPanel.BackgroundImage = null;
			resources.ApplyResources(this.toolStripContainer1.RightToolStripPanel, "toolStripContainer1.RightToolStripPanel");
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.BackgroundImage = null;
			resources.ApplyResources(this.toolStripContainer1.TopToolStripPanel, "toolStripContainer1.TopToolStripPanel");
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.ts_Tags);
			// 
			// txtTags
			// 
			resources.ApplyResources(this.txtTags, "txtTags");
			this.txtTags.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.txtTags.BackgroundImage = null;
			this.txtTags.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtTags.Name = "txtTags";
			this.txtTags.TextChanged += new System.EventHandler(this.txtTags_TextChanged);
			// 
			// ts_Tags
			// 
			resources.ApplyResources(this.ts_Tags, "ts_Tags");
			this.ts_Tags.BackgroundImage = null;
			this.ts_Tags.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtNameTags,
            this.tsbtnEndEdit,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripLabel1});
			this.ts_Tags.Name = "ts_Tags";
			// 
			// tsbtnEndEdit
			// 
			resources.ApplyResources(this.tsbtnEndEdit, "tsbtnEndEdit");
			this.tsbtnEndEdit.BackgroundImage = null;
			this.tsbtnEndEdit.Checked = true;
			this.tsbtnEndEdit.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbtnEndEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbtnEndEdit.Name = "tsbtnEndEdit";
			this.tsbtnEndEdit.Click += new System.EventHandler(this.tsbtnEndEdit_Click);
			// 
			// tsbtNameTags
			// 
			resources.ApplyResources(this.tsbtNameTags, "tsbtNameTags");
			this.tsbtNameTags.BackgroundImage = null;
			this.tsbtNameTags.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbtNameTags.Name = "tsbtNameTags";
			this.tsbtNameTags.Click += new System.EventHandler(this.tsbtNameTags_Click);
			// 
			// toolStripButton1
			// 
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.BackgroundImage = null;
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton2
			// 
			resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.BackgroundImage = null;
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Name = "toolStripButton2";
			// 
			// toolStripLabel1
			// 
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel1.BackColor = System.Drawing.Color.Transparent;
			this.toolStripLabel1.BackgroundImage = null;
			this.toolStripLabel1.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
			// 
			// delayedWrite
			// 
			this.delayedWrite.Interval = 1000;
			this.delayedWrite.Silent = false;
			this.delayedWrite.PerformAction += new Velnolix.Controls.DelayedWrite.PerformActionDelegate(this.WriteKeywords);
			// 
			// TagEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.toolStripContainer1);
			this.Name = "TagEditor";
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.ContentPanel.PerformLayout();
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.ts_Tags.ResumeLayout(false);
			this.ts_Tags.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private ToolStripContainer toolStripContainer1;
		private TextBox txtTags;
		private ToolStrip ts_Tags;
		private ToolStripButton toolStripButton1;
		public ToolStripButton tsbtnEndEdit;
		private ToolStripButton tsbtNameTags;
		private ToolStripButton toolStripButton2;
		private ToolStripLabel toolStripLabel1;
		private DelayedWrite delayedWrite;


	}
}
