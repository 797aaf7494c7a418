/*
 * A dialog for choosing which toolbar buttons of the main form are shown. On opening, it copies
 * the main form's button visibility into its check boxes and radio group. OK writes the choices
 * back and closes, and Cancel closes without changes. The four after-download buttons are
 * exclusive: one check box switches the group on, and the radio selection picks the single button
 * shown. A separator before the first link of barButtonItem11 is drawn whenever at least one
 * option is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using System.Management;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using MyDownloader.Extension.Protocols;

namespace DataGet3
{
    public class CustomizeToolBox : DevExpress.XtraEditors.XtraForm
    {

        public CustomizeToolBox()
        {
            DevExpress.Skins.SkinManager.EnableFormSkins();
            // InitializeComponent must run before LoadSettings, because it creates the controls
            // and wires checkEdit2_CheckedChanged, which LoadSettings relies on to enable the
            // radio group.
            InitializeComponent();
            LoadSettings();
        }

        private void LoadSettings()  // Az jelenitit be a checkbox-ok. Ha Main.cs -ben azt latja, hogy INvisible - akkor Checked = false! Egyébként true.
        {
            Main frmMain = (Main)Application.OpenForms["Main"]; 

            if (frmMain.barButtonItem12.Visibility == DevExpress.XtraBars.BarItemVisibility.Always) checkEdit1.Checked  = true;
            
            // The boxes start unchecked, so only visible buttons need setting. If more than one of
            // buttons 13 to 16 is visible, the last match sets the radio index; for example, 14
            // and 16 visible gives index 3.
            if (frmMain.barButtonItem13.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
            {
                // Checking this box raises CheckedChanged, which enables radioGroup1.
                checkEdit2.Checked = true; 
                radioGroup1.SelectedIndex = 0; 
            }
            
            if (frmMain.barButtonItem14.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
            {
                checkEdit2.Checked = true;
                radioGroup1.SelectedIndex = 1;
            }
            
            if (frmMain.barButtonItem15.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
            {
                checkEdit2.Checked = true;
                radioGroup1.SelectedIndex = 2;
            }
            
            if (frmMain.barButtonItem16.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
            {
                checkEdit2.Checked = true;
                radioGroup1.SelectedIndex = 3;
            }
            
            if (frmMain.barButtonItem17.Visibility == DevExpress.XtraBars.BarItemVisibility.Always) checkEdit3.Checked = true;
            if (frmMain.barButtonItem18.Visibility == DevExpress.XtraBars.BarItemVisibility.Always) checkEdit4.Checked = true;
            if (frmMain.barButtonItem19.Visibility == DevExpress.XtraBars.BarItemVisibility.Always) checkEdit5.Checked = true;
        }



        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Closes without writing anything back to the main form.
            this.Dispose();
        }

        private void checkEdit2_CheckedChanged(object sender, EventArgs e)
        {
            // The radio group takes input only while its check box is ticked; the designer starts
            // it disabled.
            radioGroup1.Enabled = checkEdit2.Checked;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Becomes true if any option is shown, and then decides whether the separator is
            // drawn.
            Boolean IsSeperator = false;

            Main frmMain = (Main)Application.OpenForms["Main"]; 


            if (checkEdit1.Checked==true) 
            {
                IsSeperator = true;
                frmMain.barButtonItem12.Visibility = DevExpress.XtraBars.BarItemVisibility.Always; 
            }
            
            else 
            {
                frmMain.barButtonItem12.Visibility = DevExpress.XtraBars.BarItemVisibility.Never; 
            }


            if (checkEdit2.Checked == true) 
            {
                IsSeperator = true; 
                
                // Indexes 0 to 3 each show exactly one of buttons 13 to 16 and hide the other
                // three. With no item selected (index -1), no case matches and all four keep their
                // current visibility.
                switch (radioGroup1.SelectedIndex) 
                { 
                    case 0:
                        frmMain.barButtonItem13.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        frmMain.barButtonItem14.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        frmMain.barButtonItem15.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        frmMain.barButtonItem16.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        break;
                    case 1:
                        frmMain.barButtonItem13.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        frmMain.barButtonItem14.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        frmMain.barButtonItem15.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        frmMain.barButtonItem16.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        break;
                    case 2:
                        frmMain.barButtonItem13.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        frmMain.barButtonItem14.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        frmMain.barButtonItem15.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        frmMain.barButtonItem16.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        break;
                    case 3:
                        frmMain.barButtonItem13.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        frmMain.barButtonItem14.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        frmMain.barButtonItem15.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        frmMain.barButtonItem16.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        break;
                 }    
            }
            
            else 
            { 
                // When the box is unticked, all four are hidden whatever the radio selection is.
                frmMain.barButtonItem13.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                frmMain.barButtonItem14.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                frmMain.barButtonItem15.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                frmMain.barButtonItem16.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            if (checkEdit3.Checked == true) 
            {
                IsSeperator = true; 
                frmMain.barButtonItem17.Visibility = DevExpress.XtraBars.BarItemVisibility.Always; 
            }
            
            else 
            {
                frmMain.barButtonItem17.Visibility = DevExpress.XtraBars.BarItemVisibility.Never; 
            }
            if (checkEdit4.Checked == true) 
            {
                IsSeperator = true; 
                frmMain.barButtonItem18.Visibility = DevExpress.XtraBars.BarItemVisibility.Always; 
            }
            
            else 
            {
                frmMain.barButtonItem18.Visibility = DevExpress.XtraBars.BarItemVisibility.Never; 
            }
            
            if (checkEdit5.Checked == true) 
            {
                IsSeperator = true; 
                frmMain.barButtonItem19.Visibility = DevExpress.XtraBars.BarItemVisibility.Always; 
            }
            
            else 
            {
                frmMain.barButtonItem19.Visibility = DevExpress.XtraBars.BarItemVisibility.Never; 
            }
            // BeginGroup on the first link draws a separator before it. With all five boxes
            // unticked it is set to false, which removes the separator.
            frmMain.barButtonItem11.Links[0].BeginGroup = IsSeperator;

            // Closes the dialog only after every visibility change has been applied.
            this.Dispose();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer's component container before the base form does its own cleanup.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the designer layout. radioGroup1 starts disabled here and the checkEdit2 event is
        /// wired here, so changing either also changes how LoadSettings and the check box behave.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeToolBox));
            this.label1 = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(242, 72);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ebben az ablakban állíthatja be, hogy mely gombok jelenjenek meg az Eszköztárban." +
                " Célszerû a leggyakrabban használt eszközöket ide tenni, mert így azonnal, a kez" +
                "dõlapról elérhetõek egy kattintással.";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(113, 324);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(194, 324);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 2;
            this.simpleButton2.Text = "Mégsem";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.checkEdit5);
            this.groupControl1.Controls.Add(this.checkEdit4);
            this.groupControl1.Controls.Add(this.checkEdit3);
            this.groupControl1.Controls.Add(this.checkEdit2);
            this.groupControl1.Controls.Add(this.radioGroup1);
            this.groupControl1.Controls.Add(this.checkEdit1);
            this.groupControl1.Location = new System.Drawing.Point(16, 88);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(253, 230);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "Elérhetõ eszközök:";
            // 
            // checkEdit5
            // 
            this.checkEdit5.Location = new System.Drawing.Point(5, 206);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Caption = "RSS olvasó";
            this.checkEdit5.Size = new System.Drawing.Size(75, 18);
            this.checkEdit5.TabIndex = 5;
            // 
            // checkEdit4
            // 
            this.checkEdit4.Location = new System.Drawing.Point(5, 182);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = "Linkellenõrzõ";
            this.checkEdit4.Size = new System.Drawing.Size(90, 18);
            this.checkEdit4.TabIndex = 4;
            // 
            // checkEdit3
            // 
            this.checkEdit3.Location = new System.Drawing.Point(5, 158);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = "Dekriptáló";
            this.checkEdit3.Size = new System.Drawing.Size(75, 18);
            this.checkEdit3.TabIndex = 3;
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new System.Drawing.Point(5, 47);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "Letöltések befejeztével:";
            this.checkEdit2.Size = new System.Drawing.Size(144, 18);
            this.checkEdit2.TabIndex = 2;
            this.checkEdit2.CheckedChanged += new System.EventHandler(this.checkEdit2_CheckedChanged);
            // 
            // radioGroup1
            // 
            this.radioGroup1.Enabled = false;
            this.radioGroup1.Location = new System.Drawing.Point(7, 71);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Számítógép kikapcsolása"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Számítógép hibernálása"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Számítógép stand-by módba helyezése"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "DataGet bezárása")});
            this.radioGroup1.Size = new System.Drawing.Size(241, 81);
            this.radioGroup1.TabIndex = 1;
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(5, 23);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Sebességkorlátozó";
            this.checkEdit1.Size = new System.Drawing.Size(117, 18);
            this.checkEdit1.TabIndex = 0;
            // 
            // CustomizeToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 355);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeToolBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Eszköztár testreszabása";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
