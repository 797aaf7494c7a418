/*
 * Shows the properties of the link selected in the current list and lets the user edit its note
 * and download folder. The constructor fetches a seven-element properties array for the selected
 * node from ListAlgorithms and fills the labels and text boxes from it. The OK handler normalises
 * the folder and relocates the partial download if the folder changed, then writes the note and
 * folder back to the same node.
 */
namespace DataGet3
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A letöltendő listán kijelölt link tulajdonságai; a megjegyzés és a letöltés helye módosítható.
    /// </summary>
    public class LinkProperties : XtraForm
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox textBox1;
        private TextBox textBox2;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private TreeList list;
        /// <summary>
        /// Read once in the constructor. OK compares the edited folder with element 5 and takes the
        /// file name from the last '/' segment of element 0.
        /// </summary>
        private string[] properties;

        public LinkProperties()
        {
            this.InitializeComponent();
            ListAlgorithms lists = new ListAlgorithms();
            this.list = lists.SelectTreeList();
            // 0: link, 1: %, 2: méret, 3: letöltött méret, 4: megjegyzés, 5: letöltés helye, 6: folytatási adat
            this.properties = lists.GetLinkProperties(this.list);
            this.label1.Text = "Link: " + this.properties[0];
            this.label2.Text = "Állapot: " + this.properties[1] + "%   Méret: " + this.properties[2] + "   Letöltve: " + this.properties[3] + "   Szegmensek: " + this.properties[6];
            this.textBox1.Text = this.properties[4];
            this.textBox2.Text = this.properties[5];
        }

        /// <summary>
        /// Appends a backslash unless the text already ends in '\' or '/', so C:\dl becomes C:\dl\
        /// before it is compared with the stored folder. RelocateDownload is called only on a real
        /// change, with the old folder, the file name and the new folder; for a link ending in
        /// /file.zip the name is file.zip.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            string folder = this.textBox2.Text;
            if (!folder.EndsWith("\\") && !folder.EndsWith("/"))
            {
                folder = folder + "\\";
            }
            if (folder != this.properties[5])
            {
                string[] pathsep = this.properties[0].Split('/');
                new FileIO().RelocateDownload(this.properties[5], pathsep[pathsep.Length - 1], folder);
            }
            new ListAlgorithms().ChangeLinkProperties(this.list, new string[] { this.textBox1.Text, folder });
            this.Close();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog {
                Description = "Válassza ki a mappát, ahová a fájlt szeretné letölteni."
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The backslash is added here too, so a picked folder passes the separator check
                // on OK unchanged.
                this.textBox2.Text = dialog.SelectedPath + '\\';
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(456, 18);
            this.label1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(456, 18);
            this.label2.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 18);
            this.label3.TabIndex = 2;
            this.label3.Text = "Megjegyzés:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(118, 63);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(350, 20);
            this.textBox1.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 18);
            this.label4.TabIndex = 4;
            this.label4.Text = "Letöltés helye:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(118, 93);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(314, 20);
            this.textBox2.TabIndex = 5;
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(438, 91);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(30, 23);
            this.simpleButton3.TabIndex = 6;
            this.simpleButton3.Text = "...";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(312, 130);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 7;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(393, 130);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 8;
            this.simpleButton2.Text = "Mégsem";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // LinkProperties
            // 
            this.AcceptButton = this.simpleButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(480, 165);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::DataGet3.Properties.Resources.DataGetIdle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LinkProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tulajdonságok";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
