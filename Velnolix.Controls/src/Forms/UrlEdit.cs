/*
 * Dialog that asks for a web address. OK, or Enter through AcceptButton, parses the trimmed text
 * as an absolute Uri. Invalid input gets a message box and the dialog stays open. Valid input gets
 * its Document from the FileReader's DocumentIndex, stores it in Result and closes with OK. Result
 * stays null after Cancel.
 */
using System;
using System.Windows.Forms;

namespace Velnolix.Forms
{
    /// <summary>
    /// Asks for the address of a web page; Result is its document.
    /// </summary>
    public class UrlEdit : Form
    {
        internal TextBox txtAddress = new TextBox();
        internal Button btnOk = new Button();
        private Document myResult;

        public UrlEdit()
        {
            Text = "Website toevoegen";
            Size = new System.Drawing.Size(400, 110);
            Label label = new Label();
            label.Text = "Adres:";
            label.AutoSize = true;
            label.SetBounds(8, 12, 50, 20);
            txtAddress.SetBounds(60, 8, 310, 20);
            btnOk.Text = "OK";
            btnOk.SetBounds(214, 40, 75, 25);
            btnOk.Click += delegate { Accept(); };
            Button btnCancel = new Button();
            btnCancel.Text = "Annuleren";
            btnCancel.SetBounds(295, 40, 75, 25);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label, txtAddress, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public Document Result
        {
            get { return myResult; }
        }

        private void Accept()
        {
            Uri uri;
            if (!Uri.TryCreate(txtAddress.Text.Trim(), UriKind.Absolute, out uri))
            {
                MessageBox.Show(this, "Geef een geldig webadres op, bijvoorbeeld http://www.example.com.", Text);
                return;
            }
            myResult = FileReader.GetInstance().DocumentIndex.GetOrCreateDocument(uri);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
