using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MineNor.Bas;

namespace MineNor.Cmn
{
    public class FrmCmnAbout : FrmBasChild
    {
        private IContainer components;
        private Label labelCompanyName;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label3;
        private Label label6;
        private Button buttonInfo;
        private Label label7;
        private Button buttonClose;
        private Label labelinfo;
        private PictureBox pictureBoxinfo;
        private Label labelSolutionVer;
        private Label labelVersion;
        private Label labelCopyright;
        private Panel panel1;
        private LinkLabel linkLabel1;

        public FrmCmnAbout()
        {
            // Must run first: the next lines append to the designer text, so "Application version"
            // becomes "Application version " followed by Program.applVer.
            this.InitializeComponent();

            labelVersion.Text += " " + Program.applVer;

            //Get and display copyright information
            System.Reflection.AssemblyCopyrightAttribute ass_ccopyright;
            System.Reflection.Assembly l_ass = System.Reflection.Assembly.GetExecutingAssembly();
            ass_ccopyright = (System.Reflection.AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(l_ass, typeof(System.Reflection.AssemblyCopyrightAttribute));
            // Expects the assembly to carry an AssemblyCopyrightAttribute; GetCustomAttribute
            // returns null when none is present.
            labelCopyright.Text = ass_ccopyright.Copyright;

            // The assembly's company, as Windows' Control.CompanyName reads it (Mono's names Mono's maker).
            this.labelCompanyName.Text = ((System.Reflection.AssemblyCompanyAttribute)Attribute.GetCustomAttribute(l_ass, typeof(System.Reflection.AssemblyCompanyAttribute))).Company;

            // Display solution version
            labelSolutionVer.Text += " " + Program.solnVer;

            this.statusStrip.Hide();

            // Store the link text as the link's data so it can be opened on click.
            this.linkLabel1.Links[0].LinkData = linkLabel1.Text;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string target = e.Link.LinkData as string;

            // Any link data that is not a string, or that lacks the "www" prefix, is ignored.
            if (null != target && target.StartsWith("www"))
            {
                System.Diagnostics.Process.Start(target);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The SetChildIndex(…, 0) calls each bring a control to the front, so panel1, which is set
        /// first, ends at the back, and the labels it overlaps draw above it.
        /// </summary>
        private void InitializeComponent()
        {
            PictureBox pictureBoxVeltevikPin;
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(FrmCmnAbout));

            this.labelCompanyName = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label7 = new Label();
            this.buttonClose = new Button();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.buttonInfo = new Button();
            this.labelinfo = new Label();
            this.pictureBoxinfo = new PictureBox();
            this.labelSolutionVer = new Label();
            this.labelVersion = new Label();
            this.labelCopyright = new Label();
            this.panel1 = new Panel();
            this.linkLabel1 = new LinkLabel();

            pictureBoxVeltevikPin = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxVeltevikPin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxinfo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // PictureBoxVeltevikPin
            pictureBoxVeltevikPin.Image = (Image)resources.GetObject("pictureBoxVeltevikPin.Image");
            pictureBoxVeltevikPin.Location = new Point(198, 27);
            pictureBoxVeltevikPin.Name = "pictureBoxVeltevikPin";
            pictureBoxVeltevikPin.Size = new Size(55, 80);
            pictureBoxVeltevikPin.TabIndex = 33;
            pictureBoxVeltevikPin.TabStop = false;
            // labelCompanyName
            this.labelCompanyName.Anchor =
                ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.labelCompanyName.AutoSize = true;
            this.labelCompanyName.BackColor = Color.White;
            this.labelCompanyName.Font =
                new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point,
                ((byte)(0)));
            this.labelCompanyName.Location = new Point(341, 18);
            this.labelCompanyName.Margin = new Padding(0);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new Size(122, 22);
            this.labelCompanyName.TabIndex = 2;
            this.labelCompanyName.Text = "Sample Company Inc\r\n";
            this.labelCompanyName.TextAlign =
                ContentAlignment.MiddleRight;
            // label1
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.White;
            this.label1.Font =
                new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.label1.Location = new Point(358, 39);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "abn 00 000 000 000";
            // label2
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.White;
            this.label2.Font =
                new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.label2.Location = new Point(256, 66);
            this.label2.Name = "label2";
            this.label2.Size = new Size(206, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "PO Box 100 SAMPLETOWN NSW 0000";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(410, 252);
            this.label7.Name = "label7";
            this.label7.Size = new Size(33, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Close";
            // buttonClose
            this.buttonClose.BackColor = SystemColors.Control;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Font =
                new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Image = (Image)resources.GetObject("buttonClose.Image");
            this.buttonClose.Location = new Point(385, 223);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(76, 28);
            this.buttonClose.TabIndex = 26;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new
                EventHandler(this.buttonClose_Click);
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new Point(296, 252);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "System Info.";
            this.label6.Visible = false;
            // label4
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.White;
            this.label4.Font =
                new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.label4.Location = new Point(331, 93);
            this.label4.Name = "label4";
            this.label4.Size = new Size(123, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Fax:     +612 0000 0001";
            // label3
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.White;
            this.label3.Font =
                new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.label3.Location = new Point(339, 84);
            this.label3.Name = "label3";
            this.label3.Size = new Size(123, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Phone: +612 0000 0000";
            // buttonInfo
            this.buttonInfo.BackColor = SystemColors.Control;
            this.buttonInfo.DialogResult = DialogResult.OK;
            this.buttonInfo.Font =
                new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.buttonInfo.Image = (Image)resources.GetObject("buttonInfo.Image");
            this.buttonInfo.Location = new Point(291, 223);
            this.buttonInfo.Name = "buttonInfo";
            this.buttonInfo.Size = new Size(76, 28);
            this.buttonInfo.TabIndex = 3;
            this.buttonInfo.UseVisualStyleBackColor = false;
            this.buttonInfo.Visible = false;
            // labelinfo
            this.labelinfo.AutoSize = true;
            this.labelinfo.BackColor = Color.White;
            this.labelinfo.Font =
                new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point,
                ((byte)(0)));
            this.labelinfo.ForeColor = Color.FromArgb(((int)(((byte)(0)))),
                ((int)(((byte)(71)))), ((int)(((byte)(142)))));
            this.labelinfo.Location = new Point(55, 20);
            this.labelinfo.Name = "labelinfo";
            this.labelinfo.Size = new Size(50, 17);
            this.labelinfo.TabIndex = 28;
            this.labelinfo.Text = "About";
            // pictureBoxinfo
            this.pictureBoxinfo.Image = global::MineNor.Properties.Resources.Info_Round_Blue_32_h_g;
            this.pictureBoxinfo.Location = new Point(12, 13);
            this.pictureBoxinfo.Name = "pictureBoxinfo";
            this.pictureBoxinfo.Padding = new Padding(5, 2, 2, 2);
            this.pictureBoxinfo.Size = new Size(41, 40);
            this.pictureBoxinfo.TabIndex = 29;
            this.pictureBoxinfo.TabStop = false;
            // labelSolutionVer
            this.labelSolutionVer.AutoSize = true;
            this.labelSolutionVer.Font =
                new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.labelSolutionVer.Location = new Point(13, 216);
            this.labelSolutionVer.Name = "labelSolutionVer";
            this.labelSolutionVer.Size = new Size(82, 13);
            this.labelSolutionVer.TabIndex = 32;
            this.labelSolutionVer.Text = "Solution version";
            // labelVersion
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font =
                new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.labelVersion.Location = new Point(13, 235);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(96, 13);
            this.labelVersion.TabIndex = 31;
            this.labelVersion.Text = "Application version";
            // labelCopyright
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Font =
                new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.labelCopyright.Location = new Point(13, 252);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new Size(51, 13);
            this.labelCopyright.TabIndex = 30;
            this.labelCopyright.Text = "Copyright";
            // panel1
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new Point(7, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(463, 262);
            this.panel1.TabIndex = 34;
            // linkLabel1
            this.linkLabel1.ActiveLinkColor = Color.Blue;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkColor = SystemColors.ControlText;
            this.linkLabel1.Location = new Point(335, 109);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(117, 13);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.company.example";
            this.linkLabel1.LinkClicked += new
                LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // FrmCmnAbout
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.BackColor = Color.White;
            this.ClientSize = new Size(477, 278);
            this.ControlBox = false;
            this.Controls.Add(pictureBoxVeltevikPin);
            this.Controls.Add(this.labelSolutionVer);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelinfo);
            this.Controls.Add(this.pictureBoxinfo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonInfo);
            this.Controls.Add(this.labelCompanyName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmCmnAbout";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.labelCompanyName, 0);
            this.Controls.SetChildIndex(this.buttonInfo, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.pictureBoxinfo, 0);
            this.Controls.SetChildIndex(this.labelinfo, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.labelVersion, 0);
            this.Controls.SetChildIndex(this.labelSolutionVer, 0);
            this.Controls.SetChildIndex(pictureBoxVeltevikPin, 0);
            ((System.ComponentModel.ISupportInitialize)(pictureBoxVeltevikPin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxinfo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
