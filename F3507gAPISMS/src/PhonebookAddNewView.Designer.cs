using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Semc.MobileComputing.Pcsw.Card;


namespace F3507gAPI_SMS
{
    /// <summary>
    /// This is the Windows Forms Designer
    /// </summary>
    partial class PhonebookAddNewView : BlankForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhonebookAddNewView));
            this.textBoxNewName = new System.Windows.Forms.TextBox();
            this.labelNewName = new System.Windows.Forms.Label();
            this.labelNewType = new System.Windows.Forms.Label();
            this.comboBoxNewType = new System.Windows.Forms.ComboBox();
            this.labelNewNumber = new System.Windows.Forms.Label();
            this.textBoxNewNumber = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAddNewEntry = new System.Windows.Forms.Button();
            this.buttonModifyEntry = new System.Windows.Forms.Button();
            this.buttonCancel1 = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.buttonCancel1);
            this.PanelBody.Controls.Add(this.buttonModifyEntry);
            this.PanelBody.Controls.Add(this.buttonAddNewEntry);
            this.PanelBody.Controls.Add(this.buttonCancel);
            this.PanelBody.Controls.Add(this.textBoxNewNumber);
            this.PanelBody.Controls.Add(this.labelNewNumber);
            this.PanelBody.Controls.Add(this.comboBoxNewType);
            this.PanelBody.Controls.Add(this.labelNewType);
            this.PanelBody.Controls.Add(this.labelNewName);
            this.PanelBody.Controls.Add(this.textBoxNewName);
            this.PanelBody.Size = new System.Drawing.Size(361, 147);

            // 
            // textBoxNewName
            // 
            this.textBoxNewName.Location = new System.Drawing.Point(87, 9);
            this.textBoxNewName.MaxLength = 24;
            this.textBoxNewName.Name = "textBoxNewName";
            this.textBoxNewName.Size = new System.Drawing.Size(262, 20);
            this.textBoxNewName.TabIndex = 0;
            this.textBoxNewName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelNewName
            // 
            this.labelNewName.AutoSize = true;
            this.labelNewName.Location = new System.Drawing.Point(8, 12);
            this.labelNewName.Name = "labelNewName";
            this.labelNewName.Size = new System.Drawing.Size(38, 13);
            this.labelNewName.TabIndex = 1;
            this.labelNewName.Text = "Name:";
            this.labelNewName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNewType
            // 
            this.labelNewType.AutoSize = true;
            this.labelNewType.Location = new System.Drawing.Point(8, 41);
            this.labelNewType.Name = "labelNewType";
            this.labelNewType.Size = new System.Drawing.Size(34, 13);
            this.labelNewType.TabIndex = 2;
            this.labelNewType.Text = "Type:";
            // 
            // comboBoxNewType
            // 
            this.comboBoxNewType.FormattingEnabled = true;
            this.comboBoxNewType.Items.AddRange(new object[] {
            "Home",
            "Mobile",
            "Work",
            "Other"});
            this.comboBoxNewType.Location = new System.Drawing.Point(87, 38);
            this.comboBoxNewType.Name = "comboBoxNewType";
            this.comboBoxNewType.Size = new System.Drawing.Size(118, 21);
            this.comboBoxNewType.TabIndex = 3;
            this.comboBoxNewType.SelectedIndexChanged += new System.EventHandler(this.comboBoxNewType_SelectedIndexChanged);
            this.comboBoxNewType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxNewType_KeyPress);
            this.comboBoxNewType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelNewNumber
            // 
            this.labelNewNumber.AutoSize = true;
            this.labelNewNumber.Location = new System.Drawing.Point(8, 68);
            this.labelNewNumber.Name = "labelNewNumber";
            this.labelNewNumber.Size = new System.Drawing.Size(47, 13);
            this.labelNewNumber.TabIndex = 4;
            this.labelNewNumber.Text = "Number:";
            // 
            // textBoxNewNumber
            // 
            this.textBoxNewNumber.Location = new System.Drawing.Point(87, 65);
            this.textBoxNewNumber.MaxLength = 20;
            this.textBoxNewNumber.Name = "textBoxNewNumber";
            this.textBoxNewNumber.Size = new System.Drawing.Size(262, 20);
            this.textBoxNewNumber.TabIndex = 5;
            this.textBoxNewNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtNewNumber_MouseDown);
            
            this.textBoxNewNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewNumber_KeyPress);
            this.textBoxNewNumber.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtNewNumber_MouseUp);
            this.textBoxNewNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewNumber_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(184, 91);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(165, 22);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.btnClose_Click);
            this.buttonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent); 
            // 
            // buttonAddNewEntry
            // 
            this.buttonAddNewEntry.Location = new System.Drawing.Point(11, 91);
            this.buttonAddNewEntry.Name = "buttonAddNewEntry";
            this.buttonAddNewEntry.Size = new System.Drawing.Size(165, 22);
            this.buttonAddNewEntry.TabIndex = 8;
            this.buttonAddNewEntry.UseVisualStyleBackColor = true;
            this.buttonAddNewEntry.Click += new System.EventHandler(this.buttonAddNewEntry_Click);
            this.buttonAddNewEntry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // buttonModifyEntry
            // 
            this.buttonModifyEntry.Location = new System.Drawing.Point(11, 119);
            this.buttonModifyEntry.Name = "buttonModifyEntry";
            this.buttonModifyEntry.Size = new System.Drawing.Size(165, 22);
            this.buttonModifyEntry.TabIndex = 10;
            this.buttonModifyEntry.UseVisualStyleBackColor = true;
            this.buttonModifyEntry.Click += new System.EventHandler(this.btnModifyEntry_Click);
            this.buttonModifyEntry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.Location = new System.Drawing.Point(184, 119);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(165, 22);
            this.buttonCancel1.TabIndex = 11;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            this.buttonCancel1.Click += new System.EventHandler(this.btnClose1_Click);
            this.buttonCancel1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // PhonebookAddNewView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 175);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhonebookAddNewView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PhonebookAddNewView_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PhonebookAddNew_FormClosing_1);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelNewName;
        private System.Windows.Forms.TextBox textBoxNewName;
        private System.Windows.Forms.Label labelNewType;
        private System.Windows.Forms.TextBox textBoxNewNumber;
        private System.Windows.Forms.Label labelNewNumber;
        private System.Windows.Forms.ComboBox comboBoxNewType;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAddNewEntry;
        private System.Windows.Forms.Button buttonModifyEntry;
        private System.Windows.Forms.Button buttonCancel1;
    }
}
