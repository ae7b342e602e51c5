/*
 * Reads four digital inputs from a device through the parent form's DaliSend and logs each reading
 * as a four-character string of 0s and 1s, newest first. The Read button and a 500 ms timer, which
 * runs while Poll is checked, both go through Poll. Optional masking replaces unchecked inputs
 * with dashes, and "Change only" skips a reading equal to the last logged one. The caller must set
 * m_Parent and m_Address before readings can happen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DC200
{
    public class frmPollInputs : Form
    {
        private IContainer components;
        /// <summary>
        /// While this is null, Poll returns without sending anything.
        /// </summary>
        public Form1 m_Parent;
        public byte m_Address;
        private ListBox lbInputs;
        private Button cmdRead;
        private Button cmdClear;
        private CheckBox chkPoll;
        private CheckBox chkChange;
        private GroupBox groupBox1;
        private CheckBox chkMask1;
        private CheckBox chkMask2;
        private CheckBox chkMask3;
        private CheckBox chkMask4;
        private CheckBox chkMask;
        private CheckBox chkSound;
        private System.Windows.Forms.Timer tmrPoll;
        /// <summary>
        /// The last string added to the list, after masking. It starts empty, so the first reading
        /// is always logged and beeps if sound is on.
        /// </summary>
        private string m_LastPoll;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbInputs = new System.Windows.Forms.ListBox();
            this.cmdRead = new System.Windows.Forms.Button();
            this.cmdClear = new System.Windows.Forms.Button();
            this.chkPoll = new System.Windows.Forms.CheckBox();
            this.chkChange = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkMask1 = new System.Windows.Forms.CheckBox();
            this.chkMask2 = new System.Windows.Forms.CheckBox();
            this.chkMask3 = new System.Windows.Forms.CheckBox();
            this.chkMask4 = new System.Windows.Forms.CheckBox();
            this.chkMask = new System.Windows.Forms.CheckBox();
            this.chkSound = new System.Windows.Forms.CheckBox();
            this.tmrPoll = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbInputs
            // 
            this.lbInputs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbInputs.FormattingEnabled = true;
            this.lbInputs.Location = new System.Drawing.Point(2, 1);
            this.lbInputs.Name = "lbInputs";
            this.lbInputs.Size = new System.Drawing.Size(120, 251);
            this.lbInputs.TabIndex = 0;
            // 
            // cmdRead
            // 
            this.cmdRead.Location = new System.Drawing.Point(149, 12);
            this.cmdRead.Name = "cmdRead";
            this.cmdRead.Size = new System.Drawing.Size(75, 23);
            this.cmdRead.TabIndex = 1;
            this.cmdRead.Text = "Read";
            this.cmdRead.UseVisualStyleBackColor = true;
            this.cmdRead.Click += new System.EventHandler(this.cmdRead_Click);
            // 
            // cmdClear
            // 
            this.cmdClear.Location = new System.Drawing.Point(149, 41);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(75, 23);
            this.cmdClear.TabIndex = 2;
            this.cmdClear.Text = "Clear";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // chkPoll
            // 
            this.chkPoll.AutoSize = true;
            this.chkPoll.Location = new System.Drawing.Point(149, 80);
            this.chkPoll.Name = "chkPoll";
            this.chkPoll.Size = new System.Drawing.Size(43, 17);
            this.chkPoll.TabIndex = 3;
            this.chkPoll.Text = "Poll";
            this.chkPoll.UseVisualStyleBackColor = true;
            this.chkPoll.CheckedChanged += new System.EventHandler(this.chkPoll_CheckedChanged);
            // 
            // chkChange
            // 
            this.chkChange.AutoSize = true;
            this.chkChange.Location = new System.Drawing.Point(149, 103);
            this.chkChange.Name = "chkChange";
            this.chkChange.Size = new System.Drawing.Size(85, 17);
            this.chkChange.TabIndex = 4;
            this.chkChange.Text = "Change only";
            this.chkChange.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkMask1);
            this.groupBox1.Controls.Add(this.chkMask2);
            this.groupBox1.Controls.Add(this.chkMask3);
            this.groupBox1.Controls.Add(this.chkMask4);
            this.groupBox1.Location = new System.Drawing.Point(128, 170);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(135, 46);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mask";
            // 
            // chkMask1
            // 
            this.chkMask1.Location = new System.Drawing.Point(99, 16);
            this.chkMask1.Name = "chkMask1";
            this.chkMask1.Size = new System.Drawing.Size(25, 17);
            this.chkMask1.TabIndex = 4;
            this.chkMask1.Text = "1";
            this.chkMask1.UseVisualStyleBackColor = true;
            // 
            // chkMask2
            // 
            this.chkMask2.Location = new System.Drawing.Point(68, 16);
            this.chkMask2.Name = "chkMask2";
            this.chkMask2.Size = new System.Drawing.Size(25, 17);
            this.chkMask2.TabIndex = 3;
            this.chkMask2.Text = "2";
            this.chkMask2.UseVisualStyleBackColor = true;
            // 
            // chkMask3
            // 
            this.chkMask3.Location = new System.Drawing.Point(37, 16);
            this.chkMask3.Name = "chkMask3";
            this.chkMask3.Size = new System.Drawing.Size(25, 17);
            this.chkMask3.TabIndex = 2;
            this.chkMask3.Text = "3";
            this.chkMask3.UseVisualStyleBackColor = true;
            // 
            // chkMask4
            // 
            this.chkMask4.Location = new System.Drawing.Point(6, 16);
            this.chkMask4.Name = "chkMask4";
            this.chkMask4.Size = new System.Drawing.Size(25, 17);
            this.chkMask4.TabIndex = 1;
            this.chkMask4.Text = "4";
            this.chkMask4.UseVisualStyleBackColor = true;
            // 
            // chkMask
            // 
            this.chkMask.AutoSize = true;
            this.chkMask.Location = new System.Drawing.Point(149, 151);
            this.chkMask.Name = "chkMask";
            this.chkMask.Size = new System.Drawing.Size(87, 17);
            this.chkMask.TabIndex = 0;
            this.chkMask.Text = "Enable mask";
            this.chkMask.UseVisualStyleBackColor = true;
            // 
            // chkSound
            // 
            this.chkSound.AutoSize = true;
            this.chkSound.Location = new System.Drawing.Point(149, 128);
            this.chkSound.Name = "chkSound";
            this.chkSound.Size = new System.Drawing.Size(111, 17);
            this.chkSound.TabIndex = 6;
            this.chkSound.Text = "Sound on change";
            this.chkSound.UseVisualStyleBackColor = true;
            // 
            // tmrPoll
            // 
            this.tmrPoll.Interval = 500;
            this.tmrPoll.Tick += new System.EventHandler(this.tmrPoll_Tick);
            // 
            // frmPollInputs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 264);
            this.Controls.Add(this.chkSound);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkChange);
            this.Controls.Add(this.chkPoll);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.chkMask);
            this.Controls.Add(this.cmdRead);
            this.Controls.Add(this.lbInputs);
            this.Name = "frmPollInputs";
            this.Text = "Poll inputs";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public frmPollInputs()
        {
            InitializeComponent();
            m_LastPoll = String.Empty;
        }

        private void cmdRead_Click(object sender, EventArgs e)
        {
            Poll();
        }

        /// <summary>
        /// Msg positions 0 to 3 hold inputs 4 to 1. A character is kept where its box is checked
        /// and becomes "-" otherwise, so "1010" with only boxes 4 and 1 checked gives "1--0". A Msg
        /// shorter than four characters throws, which disables the Poll box and returns the
        /// characters built so far.
        /// </summary>
        private string ParseMask(string Msg)
        {
            // Inputs come back in format 4321
            // mask from form in format 4321
            string Result = "????";
            try
            {
                Result = String.Empty;
                if (chkMask4.Checked == false)
                    Result += "-";
                else
                    Result += Msg[0];

                if (chkMask3.Checked == false)
                    Result += "-";
                else
                    Result += Msg[1];

                if (chkMask2.Checked == false)
                    Result += "-";
                else
                    Result += Msg[2];

                if (chkMask1.Checked == false)
                    Result += "-";
                else
                    Result += Msg[3];
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                chkPoll.Enabled = false;
            }
            return Result;
        }

        private void Poll()
        {
            byte[] Data = new byte[3];
            byte Value;
            string Key;

            if (m_Parent == null)
                return;

            try
            {
                // Only a return of 1 counts as a reply. Any other result, or an exception, leaves
                // the list unchanged.
                if (m_Parent.DaliSend(2, m_Address, false, 160, ref Data) == 1)
                {
                    // Bits 3 to 0 of Data[1] become characters from left to right, so 0x0A gives
                    // "1010". Higher bits are ignored.
                    Value = Data[1];
                    if ((Value & 8) > 0)
                        Key = "1";
                    else
                        Key = "0";

                    if ((Value & 4) > 0)
                        Key += "1";
                    else
                        Key += "0";

                    if ((Value & 2) > 0)
                        Key += "1";
                    else
                        Key += "0";

                    if ((Value & 1) > 0)
                        Key += "1";
                    else
                        Key += "0";

                    if (chkMask.Checked)
                        Key = ParseMask(Key);

                    if (chkChange.Checked && m_LastPoll == Key)
                        return;

                    // Inserting at the top, then removing index 100, keeps at most 100 entries by
                    // dropping the oldest.
                    lbInputs.Items.Insert(0, Key);

                    if (chkSound.Checked && m_LastPoll != Key)
                    {
                        System.Media.SystemSounds.Beep.Play();
                    }
                    m_LastPoll = Key;
                    // Fill buffer to 100 entries and then start using it as a ring buffer
                    if (lbInputs.Items.Count > 100)
                        lbInputs.Items.RemoveAt(100);
                }
            }
            catch
            {
            }
        }

        private void tmrPoll_Tick(object sender, EventArgs e)
        {
            Poll();
        }

        private void chkPoll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPoll.Checked)
                tmrPoll.Enabled = true;
            else
                tmrPoll.Enabled = false;

        }

        /// <summary>
        /// m_LastPoll is kept, so with "Change only" checked, a repeat of the last reading still
        /// won't be shown again.
        /// </summary>
        private void cmdClear_Click(object sender, EventArgs e)
        {
            lbInputs.Items.Clear();
        }
    }
}
