using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace F3507gAPI_SMS
{
    partial class BlankForm : Form
    {
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelBanner;
		protected System.Windows.Forms.Panel PanelBody;
		private System.Windows.Forms.PictureBox pictureBoxRight;
        private System.Windows.Forms.PictureBox pictureBoxLeft;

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlankForm));
			this.panelBanner = new System.Windows.Forms.Panel();
			this.pictureBoxRight = new System.Windows.Forms.PictureBox();
			this.PanelBody = new System.Windows.Forms.Panel();
			this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
			this.panelBanner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBanner
			// 
			this.panelBanner.BackColor = System.Drawing.Color.White;
			this.panelBanner.BackgroundImage = global::F3507gAPI_SMS.Properties.Resources.banner_centre;
			this.panelBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panelBanner.Controls.Add(this.pictureBoxRight);
			this.panelBanner.Controls.Add(this.pictureBoxLeft);
			this.panelBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBanner.Location = new System.Drawing.Point(0, 0);
			this.panelBanner.Name = "panelBanner";
			this.panelBanner.Size = new System.Drawing.Size(363, 28);
			this.panelBanner.TabIndex = 13;
			// 
			// pictureBoxRight
			// 
			this.pictureBoxRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxRight.Image = global::F3507gAPI_SMS.Properties.Resources.banner_right;
			this.pictureBoxRight.Location = new System.Drawing.Point(205, 0);
			this.pictureBoxRight.Name = "pictureBoxRight";
			this.pictureBoxRight.Size = new System.Drawing.Size(158, 28);
			this.pictureBoxRight.TabIndex = 1;
			this.pictureBoxRight.TabStop = false;
			this.pictureBoxRight.Visible = false;
			// 
			// PanelBody
			// 
			this.PanelBody.BackColor = System.Drawing.Color.Transparent;
			this.PanelBody.BackgroundImage = global::F3507gAPI_SMS.Properties.Resources.background2;
			this.PanelBody.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.PanelBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelBody.Location = new System.Drawing.Point(0, 28);
			this.PanelBody.Name = "PanelBody";
			this.PanelBody.Size = new System.Drawing.Size(363, 166);
			this.PanelBody.TabIndex = 14;
			// 
			// pictureBoxLeft
			// 
			this.pictureBoxLeft.Image = global::F3507gAPI_SMS.Properties.Resources.banner_left;
			this.pictureBoxLeft.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxLeft.Name = "pictureBoxLeft";
			this.pictureBoxLeft.Size = new System.Drawing.Size(158, 28);
			this.pictureBoxLeft.TabIndex = 0;
			this.pictureBoxLeft.TabStop = false;
			this.pictureBoxLeft.Visible = false;
			// 
			// BlankForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(363, 194);
			this.Controls.Add(this.PanelBody);
			this.Controls.Add(this.panelBanner);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(324, 130);
			this.Name = "BlankForm";
			this.Text = "BlankForm";
			this.panelBanner.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
			this.ResumeLayout(false);

        }

		#endregion

	}
}
