/*
 * A fixed row of controls for one input: a caption label, a Download check box and four numeric
 * boxes, each exposed as a byte property that reads and writes its box directly, so the control
 * keeps no separate copy of the values. Labels sets the caption from a row index, and Clear
 * restores the values the designer code starts with.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DC200
{
    /// <summary>
    /// One row of a profile box: the config, command, override and warning bytes of an input.
    /// </summary>
    public class InputCntl : UserControl
    {
        private IContainer components = null;
        private Label label1;
        private CheckBox chkDownload;
        private Label lblConfig;
        private NumericUpDown numConfig;
        private Label lblCommand;
        private NumericUpDown numCommand;
        private Label lblOverride;
        private NumericUpDown numOverride;
        private Label lblWarning;
        private NumericUpDown numWarning;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every numeric box has Maximum 255 and the default Minimum of 0, which keeps each value
        /// within a byte; Override starts at 20 and Warning at 5.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.chkDownload = new System.Windows.Forms.CheckBox();
            this.lblConfig = new System.Windows.Forms.Label();
            this.numConfig = new System.Windows.Forms.NumericUpDown();
            this.lblCommand = new System.Windows.Forms.Label();
            this.numCommand = new System.Windows.Forms.NumericUpDown();
            this.lblOverride = new System.Windows.Forms.Label();
            this.numOverride = new System.Windows.Forms.NumericUpDown();
            this.lblWarning = new System.Windows.Forms.Label();
            this.numWarning = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOverride)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // chkDownload
            // 
            this.chkDownload.AutoSize = true;
            this.chkDownload.Location = new System.Drawing.Point(60, 10);
            this.chkDownload.Name = "chkDownload";
            this.chkDownload.Size = new System.Drawing.Size(74, 17);
            this.chkDownload.TabIndex = 1;
            this.chkDownload.Text = "Download";
            this.chkDownload.UseVisualStyleBackColor = true;
            // 
            // lblConfig
            // 
            this.lblConfig.AutoSize = true;
            this.lblConfig.Location = new System.Drawing.Point(150, 12);
            this.lblConfig.Name = "lblConfig";
            this.lblConfig.Size = new System.Drawing.Size(45, 13);
            this.lblConfig.TabIndex = 2;
            this.lblConfig.Text = "Config";
            // 
            // numConfig
            // 
            this.numConfig.Location = new System.Drawing.Point(195, 10);
            this.numConfig.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numConfig.Name = "numConfig";
            this.numConfig.Size = new System.Drawing.Size(60, 20);
            this.numConfig.TabIndex = 3;
            // 
            // lblCommand
            // 
            this.lblCommand.AutoSize = true;
            this.lblCommand.Location = new System.Drawing.Point(275, 12);
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.Size = new System.Drawing.Size(54, 13);
            this.lblCommand.TabIndex = 4;
            this.lblCommand.Text = "Command";
            // 
            // numCommand
            // 
            this.numCommand.Location = new System.Drawing.Point(335, 10);
            this.numCommand.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numCommand.Name = "numCommand";
            this.numCommand.Size = new System.Drawing.Size(60, 20);
            this.numCommand.TabIndex = 5;
            // 
            // lblOverride
            // 
            this.lblOverride.AutoSize = true;
            this.lblOverride.Location = new System.Drawing.Point(415, 12);
            this.lblOverride.Name = "lblOverride";
            this.lblOverride.Size = new System.Drawing.Size(47, 13);
            this.lblOverride.TabIndex = 6;
            this.lblOverride.Text = "Override";
            // 
            // numOverride
            // 
            this.numOverride.Location = new System.Drawing.Point(470, 10);
            this.numOverride.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numOverride.Name = "numOverride";
            this.numOverride.Size = new System.Drawing.Size(60, 20);
            this.numOverride.TabIndex = 7;
            this.numOverride.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.Location = new System.Drawing.Point(550, 12);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(47, 13);
            this.lblWarning.TabIndex = 8;
            this.lblWarning.Text = "Warning";
            // 
            // numWarning
            // 
            this.numWarning.Location = new System.Drawing.Point(605, 10);
            this.numWarning.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numWarning.Name = "numWarning";
            this.numWarning.Size = new System.Drawing.Size(60, 20);
            this.numWarning.TabIndex = 9;
            this.numWarning.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // InputCntl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.numWarning);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.numOverride);
            this.Controls.Add(this.lblOverride);
            this.Controls.Add(this.numCommand);
            this.Controls.Add(this.lblCommand);
            this.Controls.Add(this.numConfig);
            this.Controls.Add(this.lblConfig);
            this.Controls.Add(this.chkDownload);
            this.Controls.Add(this.label1);
            this.Name = "InputCntl";
            this.Size = new System.Drawing.Size(935, 37);
            ((System.ComponentModel.ISupportInitialize)(this.numConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOverride)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public InputCntl()
        {
            InitializeComponent();
        }

        public string Description
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public bool Download
        {
            get { return chkDownload.Checked; }
            set { chkDownload.Checked = value; }
        }

        public byte Config
        {
            // The cast from decimal cannot overflow because the box is limited to 0 to 255, and
            // any byte passed to the setter lies inside that range.
            get { return (byte)numConfig.Value; }
            set { numConfig.Value = value; }
        }

        public byte Command
        {
            get { return (byte)numCommand.Value; }
            set { numCommand.Value = value; }
        }

        public byte Override
        {
            get { return (byte)numOverride.Value; }
            set { numOverride.Value = value; }
        }

        public byte Warning
        {
            get { return (byte)numWarning.Value; }
            set { numWarning.Value = value; }
        }

        /// <summary>
        /// Names the row "Input N", numbered from 0 when zeroBased, else from 1.
        /// </summary>
        public void Labels(int index, bool zeroBased)
        {
            // For example, index 2 gives "Input 3" when zeroBased is false and "Input 2" when it
            // is true.
            label1.Text = "Input " + (index + (zeroBased ? 0 : 1)).ToString();
        }

        /// <summary>
        /// Back to the values a new row starts with.
        /// </summary>
        public void Clear()
        {
            Config = 0;
            Command = 0;
            Override = 20;
            Warning = 5;
            Download = false;
        }
    }
}
