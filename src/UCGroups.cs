/*
 * One input row whose sixteen group check boxes are packed into two bytes: GroupLower and
 * GroupUpper each loop over eight boxes of m_Groups, in both directions. The flags property merges
 * a stored byte with the Inverted box. The constructor must build m_Groups after
 * InitializeComponent, because the box fields are null until then, and GetGroups, SetGroups and
 * Labels all index that array.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DC200
{
    /// <summary>
    /// One row of the Inputs box: the PIR flags of an input and its map of the 16 DALI groups.
    /// </summary>
    public class UCGroups : UserControl
    {
        private IContainer components = null;
        private Label label1;
        private CheckBox chkDownload;
        private CheckBox chkInverted;
        private CheckBox chkGroup0;
        private CheckBox chkGroup1;
        private CheckBox chkGroup2;
        private CheckBox chkGroup3;
        private CheckBox chkGroup4;
        private CheckBox chkGroup5;
        private CheckBox chkGroup6;
        private CheckBox chkGroup7;
        private CheckBox chkGroup8;
        private CheckBox chkGroup9;
        private CheckBox chkGroup10;
        private CheckBox chkGroup11;
        private CheckBox chkGroup12;
        private CheckBox chkGroup13;
        private CheckBox chkGroup14;
        private CheckBox chkGroup15;
        // chkGroup0 to chkGroup15 in group order: GroupLower bit n is group n, GroupUpper bit n
        // is group 8+n.
        private CheckBox[] m_Groups;
        // The PIR flags byte; only bit 0 (Inverted) is shown, the other bits are kept as set.
        private byte m_Flags;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The group boxes sit 43 pixels apart starting at x = 215, and carry the captions 1 to 16
        /// until Labels renumbers them.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.chkDownload = new System.Windows.Forms.CheckBox();
            this.chkInverted = new System.Windows.Forms.CheckBox();
            this.chkGroup0 = new System.Windows.Forms.CheckBox();
            this.chkGroup1 = new System.Windows.Forms.CheckBox();
            this.chkGroup2 = new System.Windows.Forms.CheckBox();
            this.chkGroup3 = new System.Windows.Forms.CheckBox();
            this.chkGroup4 = new System.Windows.Forms.CheckBox();
            this.chkGroup5 = new System.Windows.Forms.CheckBox();
            this.chkGroup6 = new System.Windows.Forms.CheckBox();
            this.chkGroup7 = new System.Windows.Forms.CheckBox();
            this.chkGroup8 = new System.Windows.Forms.CheckBox();
            this.chkGroup9 = new System.Windows.Forms.CheckBox();
            this.chkGroup10 = new System.Windows.Forms.CheckBox();
            this.chkGroup11 = new System.Windows.Forms.CheckBox();
            this.chkGroup12 = new System.Windows.Forms.CheckBox();
            this.chkGroup13 = new System.Windows.Forms.CheckBox();
            this.chkGroup14 = new System.Windows.Forms.CheckBox();
            this.chkGroup15 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // chkDownload
            // 
            this.chkDownload.AutoSize = true;
            this.chkDownload.Location = new System.Drawing.Point(60, 5);
            this.chkDownload.Name = "chkDownload";
            this.chkDownload.Size = new System.Drawing.Size(74, 17);
            this.chkDownload.TabIndex = 1;
            this.chkDownload.Text = "Download";
            this.chkDownload.UseVisualStyleBackColor = true;
            // 
            // chkInverted
            // 
            this.chkInverted.AutoSize = true;
            this.chkInverted.Location = new System.Drawing.Point(140, 5);
            this.chkInverted.Name = "chkInverted";
            this.chkInverted.Size = new System.Drawing.Size(65, 17);
            this.chkInverted.TabIndex = 2;
            this.chkInverted.Text = "Inverted";
            this.chkInverted.UseVisualStyleBackColor = true;
            // 
            // chkGroup0
            // 
            this.chkGroup0.Location = new System.Drawing.Point(215, 5);
            this.chkGroup0.Name = "chkGroup0";
            this.chkGroup0.Size = new System.Drawing.Size(40, 17);
            this.chkGroup0.TabIndex = 3;
            this.chkGroup0.Text = "1";
            this.chkGroup0.UseVisualStyleBackColor = true;
            // 
            // chkGroup1
            // 
            this.chkGroup1.Location = new System.Drawing.Point(258, 5);
            this.chkGroup1.Name = "chkGroup1";
            this.chkGroup1.Size = new System.Drawing.Size(40, 17);
            this.chkGroup1.TabIndex = 4;
            this.chkGroup1.Text = "2";
            this.chkGroup1.UseVisualStyleBackColor = true;
            // 
            // chkGroup2
            // 
            this.chkGroup2.Location = new System.Drawing.Point(301, 5);
            this.chkGroup2.Name = "chkGroup2";
            this.chkGroup2.Size = new System.Drawing.Size(40, 17);
            this.chkGroup2.TabIndex = 5;
            this.chkGroup2.Text = "3";
            this.chkGroup2.UseVisualStyleBackColor = true;
            // 
            // chkGroup3
            // 
            this.chkGroup3.Location = new System.Drawing.Point(344, 5);
            this.chkGroup3.Name = "chkGroup3";
            this.chkGroup3.Size = new System.Drawing.Size(40, 17);
            this.chkGroup3.TabIndex = 6;
            this.chkGroup3.Text = "4";
            this.chkGroup3.UseVisualStyleBackColor = true;
            // 
            // chkGroup4
            // 
            this.chkGroup4.Location = new System.Drawing.Point(387, 5);
            this.chkGroup4.Name = "chkGroup4";
            this.chkGroup4.Size = new System.Drawing.Size(40, 17);
            this.chkGroup4.TabIndex = 7;
            this.chkGroup4.Text = "5";
            this.chkGroup4.UseVisualStyleBackColor = true;
            // 
            // chkGroup5
            // 
            this.chkGroup5.Location = new System.Drawing.Point(430, 5);
            this.chkGroup5.Name = "chkGroup5";
            this.chkGroup5.Size = new System.Drawing.Size(40, 17);
            this.chkGroup5.TabIndex = 8;
            this.chkGroup5.Text = "6";
            this.chkGroup5.UseVisualStyleBackColor = true;
            // 
            // chkGroup6
            // 
            this.chkGroup6.Location = new System.Drawing.Point(473, 5);
            this.chkGroup6.Name = "chkGroup6";
            this.chkGroup6.Size = new System.Drawing.Size(40, 17);
            this.chkGroup6.TabIndex = 9;
            this.chkGroup6.Text = "7";
            this.chkGroup6.UseVisualStyleBackColor = true;
            // 
            // chkGroup7
            // 
            this.chkGroup7.Location = new System.Drawing.Point(516, 5);
            this.chkGroup7.Name = "chkGroup7";
            this.chkGroup7.Size = new System.Drawing.Size(40, 17);
            this.chkGroup7.TabIndex = 10;
            this.chkGroup7.Text = "8";
            this.chkGroup7.UseVisualStyleBackColor = true;
            // 
            // chkGroup8
            // 
            this.chkGroup8.Location = new System.Drawing.Point(559, 5);
            this.chkGroup8.Name = "chkGroup8";
            this.chkGroup8.Size = new System.Drawing.Size(40, 17);
            this.chkGroup8.TabIndex = 11;
            this.chkGroup8.Text = "9";
            this.chkGroup8.UseVisualStyleBackColor = true;
            // 
            // chkGroup9
            // 
            this.chkGroup9.Location = new System.Drawing.Point(602, 5);
            this.chkGroup9.Name = "chkGroup9";
            this.chkGroup9.Size = new System.Drawing.Size(40, 17);
            this.chkGroup9.TabIndex = 12;
            this.chkGroup9.Text = "10";
            this.chkGroup9.UseVisualStyleBackColor = true;
            // 
            // chkGroup10
            // 
            this.chkGroup10.Location = new System.Drawing.Point(645, 5);
            this.chkGroup10.Name = "chkGroup10";
            this.chkGroup10.Size = new System.Drawing.Size(40, 17);
            this.chkGroup10.TabIndex = 13;
            this.chkGroup10.Text = "11";
            this.chkGroup10.UseVisualStyleBackColor = true;
            // 
            // chkGroup11
            // 
            this.chkGroup11.Location = new System.Drawing.Point(688, 5);
            this.chkGroup11.Name = "chkGroup11";
            this.chkGroup11.Size = new System.Drawing.Size(40, 17);
            this.chkGroup11.TabIndex = 14;
            this.chkGroup11.Text = "12";
            this.chkGroup11.UseVisualStyleBackColor = true;
            // 
            // chkGroup12
            // 
            this.chkGroup12.Location = new System.Drawing.Point(731, 5);
            this.chkGroup12.Name = "chkGroup12";
            this.chkGroup12.Size = new System.Drawing.Size(40, 17);
            this.chkGroup12.TabIndex = 15;
            this.chkGroup12.Text = "13";
            this.chkGroup12.UseVisualStyleBackColor = true;
            // 
            // chkGroup13
            // 
            this.chkGroup13.Location = new System.Drawing.Point(774, 5);
            this.chkGroup13.Name = "chkGroup13";
            this.chkGroup13.Size = new System.Drawing.Size(40, 17);
            this.chkGroup13.TabIndex = 16;
            this.chkGroup13.Text = "14";
            this.chkGroup13.UseVisualStyleBackColor = true;
            // 
            // chkGroup14
            // 
            this.chkGroup14.Location = new System.Drawing.Point(817, 5);
            this.chkGroup14.Name = "chkGroup14";
            this.chkGroup14.Size = new System.Drawing.Size(40, 17);
            this.chkGroup14.TabIndex = 17;
            this.chkGroup14.Text = "15";
            this.chkGroup14.UseVisualStyleBackColor = true;
            // 
            // chkGroup15
            // 
            this.chkGroup15.Location = new System.Drawing.Point(860, 5);
            this.chkGroup15.Name = "chkGroup15";
            this.chkGroup15.Size = new System.Drawing.Size(40, 17);
            this.chkGroup15.TabIndex = 18;
            this.chkGroup15.Text = "16";
            this.chkGroup15.UseVisualStyleBackColor = true;
            // 
            // UCGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.chkGroup15);
            this.Controls.Add(this.chkGroup14);
            this.Controls.Add(this.chkGroup13);
            this.Controls.Add(this.chkGroup12);
            this.Controls.Add(this.chkGroup11);
            this.Controls.Add(this.chkGroup10);
            this.Controls.Add(this.chkGroup9);
            this.Controls.Add(this.chkGroup8);
            this.Controls.Add(this.chkGroup7);
            this.Controls.Add(this.chkGroup6);
            this.Controls.Add(this.chkGroup5);
            this.Controls.Add(this.chkGroup4);
            this.Controls.Add(this.chkGroup3);
            this.Controls.Add(this.chkGroup2);
            this.Controls.Add(this.chkGroup1);
            this.Controls.Add(this.chkGroup0);
            this.Controls.Add(this.chkInverted);
            this.Controls.Add(this.chkDownload);
            this.Controls.Add(this.label1);
            this.Name = "UCGroups";
            this.Size = new System.Drawing.Size(918, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public UCGroups()
        {
            InitializeComponent();
            m_Groups = new CheckBox[] { chkGroup0, chkGroup1, chkGroup2, chkGroup3, chkGroup4, chkGroup5, chkGroup6, chkGroup7,
                chkGroup8, chkGroup9, chkGroup10, chkGroup11, chkGroup12, chkGroup13, chkGroup14, chkGroup15 };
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

        public bool Inverted
        {
            get { return chkInverted.Checked; }
            set { chkInverted.Checked = value; }
        }

        public byte flags
        {
            // Bit 0 comes from the check box rather than from m_Flags, so a user's change to
            // Inverted takes effect: with m_Flags 0x06 and the box checked, the result is 0x07.
            get { return (byte)((m_Flags & 0xFE) | (Inverted ? 1 : 0)); }
            set
            {
                m_Flags = value;
                Inverted = (value & 1) != 0;
            }
        }

        public byte GroupLower
        {
            get { return GetGroups(0); }
            set { SetGroups(0, value); }
        }

        public byte GroupUpper
        {
            get { return GetGroups(8); }
            set { SetGroups(8, value); }
        }

        private byte GetGroups(int first)
        {
            int value = 0;
            for (int n = 0; n < 8; n++)
            {
                // With first 8 and boxes 9 and 11 (indexes 8 and 10) checked, bits 0 and 2 are set
                // and the byte is 5.
                if (m_Groups[first + n].Checked) value |= 1 << n;
            }
            return (byte)value;
        }

        private void SetGroups(int first, byte value)
        {
            for (int n = 0; n < 8; n++)
            {
                // All eight boxes are overwritten, so a zero bit unchecks a box that was checked
                // before.
                m_Groups[first + n].Checked = (value & (1 << n)) != 0;
            }
        }

        /// <summary>
        /// Names the row "Input N" and numbers the group boxes, from 0 when zeroBased, else from 1.
        /// </summary>
        public void Labels(int index, bool zeroBased)
        {
            int first = zeroBased ? 0 : 1;
            label1.Text = "Input " + (index + first).ToString();
            for (int n = 0; n < m_Groups.Length; n++)
            {
                // Only the captions change; the bit each box stands for stays tied to its array
                // index.
                m_Groups[n].Text = (n + first).ToString();
            }
        }

        public void Clear()
        {
            GroupLower = 0;
            GroupUpper = 0;
            // Setting flags to 0 both clears the stored byte and unchecks Inverted.
            flags = 0;
            Download = false;
        }
    }
}
