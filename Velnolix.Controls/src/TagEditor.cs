/*
 * Shows the keywords of one document in a text box and writes edits back to that document after a
 * delay. DelayedWrite is started on each text change and later calls WriteKeywords with the
 * document captured at that moment. A SelectionChanged event from the attached file list switches
 * CurrentDocument. The switch first finishes any pending write, then loads the new keywords with
 * Silent held true. AddTag and RemoveTag keep the Tags list and the text in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace Velnolix.Controls
{
	/// <summary>
	/// A WinForms control for editing tagged document files.
	/// </summary>
	public partial class TagEditor : UserControl, TagEntry
	{
		private FileReader fr;
		private ITaggedFileList mySource;
		private TaggedFileListDelegate mySourceDelegate;
		private bool myReadOnly = false;
		private List<TagType> myTags = new List<TagType>();
		private Document myCurrentDocument = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public TagEditor()
		{
			// Must run first, since it creates txtTags and delayedWrite, which every other member
			// uses.
			InitializeComponent();
			fr = FileReader.GetInstance();
		}

		/// <summary>
		/// Record a text change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void txtTags_TextChanged(object sender, EventArgs e)
		{
			if(CurrentDocument != null)
			{
				// Start takes the document as a ref object; it comes back to WriteKeywords as the
				// attachment.
				object o = CurrentDocument;
				delayedWrite.Start(ref o);
			}
		}
		#region Timer

		private void timer_Tick(object sender, EventArgs e)
		{
		}
		#endregion

		#region ** Source

		/// <summary>
		/// Gets or sets the file list being edited by this control.
		/// </summary>
		public ITaggedFileList Source
		{
			get { return mySource; }
			set 
			{
				// Unhook the old list first so its selection changes no longer switch the document
				// here.
				if(mySourceDelegate != null && mySource != null)
					mySource.SelectionChanged -= mySourceDelegate;

				mySource = value;

				if (mySource != null)
				{
					// The delegate is kept in a field so the same instance can be removed when
					// Source changes again.
					mySourceDelegate = new TaggedFileListDelegate(filelist_SelectionChanged);
					mySource.SelectionChanged += mySourceDelegate;
				}
			}
		}

		/// <summary>
		/// Clears all tags.
		/// </summary>
		public void Clear()
		{
			Tags.Clear();
			txtTags.Clear();
		}

		/// <summary>
		/// Respond to a selection change from the file list.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void filelist_SelectionChanged(object sender, DocumentEventArgs e)
		{
			// Null arguments or a null document are ignored, so this path never clears or disables
			// the editor.
			if (e != null)
			{
				if (e.Document != null)
				{
					try
					{
						delayedWrite.Silent = true;
						    // modifying the text locally should not trigger writeback
						CurrentDocument = e.Document;
					}
					finally
					{
						delayedWrite.Silent = false;
					}
				}
			}
		}
		/// <summary>
		/// Sets text on the local control
		/// </summary>
		/// <param name="doc">The doc.</param>
		private void setInternalText(Document doc)
		{
			try
			{
				// Reading Keywords may throw PathTooLongException; it is reported and the text box
				// keeps its previous text.
				if(doc == null)
				{
					txtTags.Text = string.Empty;
				}
				else
				{
					txtTags.Text = doc.Keywords;
				}
			}
			catch (PathTooLongException pe)
			{
				FileReader.GetInstance().ReportError("TagEditor.setInternalText", pe);
			}
		}
		#endregion

		#region ** Events
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			// Replaces all text with the reader's current keyword, then moves focus back to the
			// source list.
			txtTags.Text = fr.CurrentKeyword;
			if(mySource !=null)
			{
				Control c = mySource as Control;
				c.Focus();
			}
		}
		#endregion

		public bool ReadOnly
		{
			get { return myReadOnly; }
			set 
			{ 
				myReadOnly = value;
				txtTags.ReadOnly = myReadOnly;
			}
		}

		public string GetText()
		{
			return txtTags.Text;
		}

		private void SetText(string val)
		{
			txtTags.Text = val;
		}

		public void AddTag(TagType item)
		{
			AddText(item.Name);
			Tags.Add(item);
		}

		private void AddText(String val)
		{
			string addme;
			// Names with a space are quoted and joined with one space, e.g. text a plus red car
			// gives a "red car".
			if(val.Contains(" "))
				addme = "\"" + val + "\"";
			else
				addme = val;

			if (txtTags.Text.Length == 0)
			{
				txtTags.Text = addme;
			}
			else
			{
				txtTags.Text += " ";
				txtTags.Text += addme;
			}
		}

		/// <summary>
		/// Gets the tags.
		/// </summary>
		/// <value>The tags.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<TagType> Tags
		{
			get { return myTags; }
			set { myTags = value; }
		}

		public void RemoveTag(TagType item)
		{
			// The text is always edited, even when the tag is not in the list.
			RemoveText(item.Name);
			if(myTags.Contains(item))
				myTags.Remove(item);
		}

		private void RemoveText(String val)
		{
			txtTags.Text = fr.RemoveSearchText(val, txtTags.Text);
		}

		/// <summary>
		/// Sets the file preview.
		/// </summary>
		/// <param name="doc">The doc.</param>
		private void SetFilePreview(Document doc)
		{
			if(doc == null)
			{
				toolStripLabel1.Text = string.Empty;
				toolStripLabel1.ToolTipText = string.Empty;
			}
			else
			{
				// Exact type match, so subclasses of WebDocument take the file-info branch; the
				// tooltip shows only the path part of the Uri.
				if (doc.GetType() == typeof(WebDocument))
				{
					toolStripLabel1.Text = (doc as WebDocument).Title;
					toolStripLabel1.ToolTipText = (doc as WebDocument).Uri.AbsolutePath;
				}
				else
				{
					toolStripLabel1.Text = doc.Info.Name;
					toolStripLabel1.ToolTipText = doc.Info.FullName;
				}
			}
		}

		public Document CurrentDocument
		{
			get { return myCurrentDocument; }
			set
			{
				try 
				{					
					// WriteKeywords reads the text box when it fires, so a write left pending past
					// the switch would store the new document's keywords in the old one.
					if( delayedWrite.Enabled)
						delayedWrite.Finish(); // save any old changes, it's too late.

					delayedWrite.Silent = true;
					myCurrentDocument = value;
					SetFilePreview(value);
					// With no document the whole control is disabled.
					if(myCurrentDocument == null)
					{
						txtTags.Clear();
						Enabled = false;
					}
					else
					{
						SetText(myCurrentDocument.Keywords);
						Enabled = true;
					}
				}
				finally
				{
					delayedWrite.Silent = false;
				}
			}
		}
		
		private void tsbtnEndEdit_Click(object sender, EventArgs e)
		{
			this.Visible = false;
		}

		private void tsbtNameTags_Click(object sender, EventArgs e)
		{
			ExtractFileTags();
		}

		private void ExtractFileTags()
		{
			if(this.CurrentDocument == null)
				return;

			// Null or blank results add nothing; otherwise the text is appended after a space,
			// which fires TextChanged and schedules a write.
			string extracted = CurrentDocument.ExtractFileSystemTags();
			if(extracted == null)
				return;

			if(extracted.Trim().Length == 0)
				return;

			txtTags.AppendText(" ");
			txtTags.AppendText(extracted);
		}


		#region delay writer
		private void WriteKeywords(object attachment)
		{
			if(attachment != null)
			{
				Document doc = attachment as Document;
				// Stores the text as it is when the write fires, not as it was at the keystroke
				// that started it.
				doc.Keywords = txtTags.Text;
			}
		}
		#endregion


	}
}
