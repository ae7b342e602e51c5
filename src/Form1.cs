/*
 * Edits, stores and transfers the settings of a four-input controller that is reached through a
 * network socket. The form's twelve controls hold per-input group data and two profiles, and
 * SaveConfig, DCSave and DCLoad move that data to and from an XML file through a DCDevice object.
 * Reading and writing the device runs as a stepwise sequence driven by timers: each tick advances
 * m_WritePos or m_ReadPos through 48 fixed positions, four per input selecting the input and the
 * rest moving one value, skipping controls whose Download box is clear. Every transfer goes
 * through SendExtended and GetExtended, which chain DaliSend frames, and m_Sent, m_Read and
 * m_Abort are shared between those helpers and the tick loops to decide when a tick ends or the
 * run stops.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using DaliSkt;
using System.Xml.Serialization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DC200.Properties;


namespace DC200
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Write opcodes run from 224 to 235; each pairs with the query opcode 17 higher, e.g.
        /// SET_OVERRIDE1 227 is read back with QUERY_OVERRIDE1 244, and VerifySetExtended always
        /// receives such a pair.
        /// </summary>
        const byte SET_CURRENTINPUT = 224;
        const byte SET_PIR_PROFILE1 = 225;
        const byte SET_PIR_PROFILE2 = 226;
        const byte SET_OVERRIDE1 = 227;
        const byte SET_OVERRIDE2 = 228;
        const byte SET_WARNING1 = 229;
        const byte SET_WARNING2 = 230;
        const byte SET_COMMAND1 = 231;
        const byte SET_COMMAND2 = 232;
        const byte SET_PIR_MAPL = 233;
        const byte SET_PIR_MAPH = 234;
        const byte SET_PIR_FLAGS = 235;
        /// <summary>
        /// Query opcodes 241 to 252, in the same order as the SET_ codes above, so each equals its
        /// SET_ partner plus 17 (SET_PIR_FLAGS 235 and QUERY_PIR_FLAGS 252).
        /// </summary>
        const byte QUERY_CURRENTINPUT = 241;
        const byte QUERY_PIR_PROFILE1 = 242;
        const byte QUERY_PIR_PROFILE2 = 243;
        const byte QUERY_OVERRIDE1 = 244;
        const byte QUERY_OVERRIDE2 = 245;
        const byte QUERY_WARNING1 = 246;
        const byte QUERY_WARNING2 = 247;
        const byte QUERY_COMMAND1 = 248;
        const byte QUERY_COMMAND2 = 249;
        const byte QUERY_PIR_MAPL = 250;
        const byte QUERY_PIR_MAPH = 251;
        const byte QUERY_PIR_FLAGS = 252;

        /// <summary>
        /// Single socket used by every DaliSend call; cmdConnect_Click sets its address and loop
        /// and opens it, and cmdDrop_Click and cmdClose_Click close it.
        /// </summary>
        private DaliSocket m_NetDali = new DaliSocket();
        private static IPAddress GroupAddress = IPAddress.Parse("255.255.255.255");
        private static int GroupPort = 1235;
        /// <summary>
        /// Builds the form, applies the optional command line, sets the label numbering and enables
        /// Connect only if the dongle check allows it.
        /// </summary>
        public Form1()
        {
            // Read before InitializeComponent, but only applied after the controls exist, since
            // the values are written into them.
            string[] cmds = Environment.GetCommandLineArgs();
            InitializeComponent();
            // Default line selection; a command-line loop index replaces it below.
            cboLoop.SelectedIndex = 0;

            if (cmds.Length > 1)
            {
                string cmdline = cmds[1];
                string[] fields;
                char[] spliton = { ',' };
                fields = cmdline.Split(spliton);
                this.txtIP.Text = fields[0];
                // The loop index has to be 0 or 1 (the two combo entries) and the address 0 to 63
                // (numAddress.Maximum), or the setter throws.
                this.cboLoop.SelectedIndex = int.Parse(fields[1]);
                this.numAddress.Value = decimal.Parse(fields[2]);
            }


            // Must come after the command-line block and InitializeComponent because it writes
            // into the user controls.
            Labels();

            // Save stays off until a file name exists, and the device buttons stay off until a
            // connection succeeds in cmdConnect_Click.
            cmdSave.Enabled = false;
            cmdSendVerify.Enabled = false;
            cmdRead.Enabled = false;
            // Runs last, so its title text replaces the designer caption and its Connect state is
            // final.
            CheckDongle();

        }

        /// <summary>
        /// Declared after the constructor, but field initializers run before the constructor body,
        /// so the object exists when CheckDongle runs.
        /// </summary>
        private DongleSupport m_Dongle = new DongleSupport();
        /// <summary>
        /// Re-applies numbering to all twelve controls using the saved ZeroBased setting; each
        /// group of four gets indexes 0 to 3, so the Profile 2 controls reuse the same indexes as
        /// Profile 1 and the group rows.
        /// </summary>
        public void Labels()
        {
            // Stored in m_ZeroBased so mnuOptions_Click can preload the options dialog with the
            // current choice.
            m_ZeroBased = new Settings().ZeroBased;

            ucGroups1.Labels(0, m_ZeroBased);
            ucGroups2.Labels(1, m_ZeroBased);
            ucGroups3.Labels(2, m_ZeroBased);
            ucGroups4.Labels(3, m_ZeroBased);
            inputCntl1.Labels(0, m_ZeroBased);
            inputCntl2.Labels(1, m_ZeroBased);
            inputCntl3.Labels(2, m_ZeroBased);
            inputCntl4.Labels(3, m_ZeroBased);

            // Second profile row starts again at index 0 because it describes the same four
            // inputs.
            inputCntl5.Labels(0, m_ZeroBased);
            inputCntl6.Labels(1, m_ZeroBased);
            inputCntl7.Labels(2, m_ZeroBased);
            inputCntl8.Labels(3, m_ZeroBased);
        }

        /// <summary>
        /// With an empty file name nothing happens; the button is normally disabled then by
        /// txtFileName_TextChanged.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (txtFileName.Text.Length > 0)
            {
                SaveConfig(this.txtFileName.Text);
            }
        }

        /// <summary>
        /// Copies the form into a new DCDevice and writes it to FileName; cmdLoad_Click reads the
        /// entries back by position, so the order of the AddInputs and AddItem calls here is what
        /// links each control to its stored entry.
        /// </summary>
        private void SaveConfig(string FileName)
        {
            byte level;
		    byte low;
		    byte high;
            // Loop is saved as the combo index and Address as the whole numAddress value, matching
            // how cmdLoad_Click restores them.
            DCDevice device = new DCDevice();
            device.Description = txtDescription.Text;
            device.IP = txtIP.Text;
            device.Loop = cboLoop.SelectedIndex;
            device.Address = (int)numAddress.Value;

            // Each group row contributes its flags byte and the lower and upper group bytes,
            // stored as Inputs[0] to Inputs[3] in input order.
            level = ucGroups1.flags;
            low = ucGroups1.GroupLower;
            high = ucGroups1.GroupUpper;
            InputSettings item = new InputSettings("Input1", 1, level, low, high);
            device.AddInputs(item);

            level = ucGroups2.flags;
            low = ucGroups2.GroupLower;
            high = ucGroups2.GroupUpper;
            item = new InputSettings("Input2", 2, level, low, high);
            device.AddInputs(item);

            level = ucGroups3.flags;
            low = ucGroups3.GroupLower;
            high = ucGroups3.GroupUpper;
            item = new InputSettings("Input3", 3, level, low, high);
            device.AddInputs(item);

            level = ucGroups4.flags;
            low = ucGroups4.GroupLower;
            high = ucGroups4.GroupUpper;
            item = new InputSettings("Input4", 4, level, low, high);
            device.AddInputs(item);


            // Two profiles of four entries each: Profiles[0] takes inputCntl1 to inputCntl4 and
            // Profiles[1] takes inputCntl5 to inputCntl8.
            ProfileInput ip;
            Profile profile = new Profile("Profile1", 1);
            // The profile is added to the device before its items are filled in below.
            device.AddProfiles(profile);

            ip = new ProfileInput("Input1", 1, inputCntl1.Config, inputCntl1.Command, inputCntl1.Override, inputCntl1.Warning);
            profile.AddItem(ip);
            ip = new ProfileInput("Input2", 2, inputCntl2.Config, inputCntl2.Command, inputCntl2.Override, inputCntl2.Warning);
            profile.AddItem(ip);
            ip = new ProfileInput("Input3", 3, inputCntl3.Config, inputCntl3.Command, inputCntl3.Override, inputCntl3.Warning);
            profile.AddItem(ip);
            ip = new ProfileInput("Input4", 4, inputCntl4.Config, inputCntl4.Command, inputCntl4.Override, inputCntl4.Warning);
            profile.AddItem(ip);

            // Entry names and numbers restart at Input1/1 because the second profile covers the
            // same four inputs.
            profile = new Profile("Profile2", 2);
            device.AddProfiles(profile);
            ip = new ProfileInput("Input1", 1, inputCntl5.Config, inputCntl5.Command, inputCntl5.Override, inputCntl5.Warning);
            profile.AddItem(ip);
            ip = new ProfileInput("Input2", 2, inputCntl6.Config, inputCntl6.Command, inputCntl6.Override, inputCntl6.Warning);
            profile.AddItem(ip);
            ip = new ProfileInput("Input3", 3, inputCntl7.Config, inputCntl7.Command, inputCntl7.Override, inputCntl7.Warning);
            profile.AddItem(ip);
            ip = new ProfileInput("Input4", 4, inputCntl8.Config, inputCntl8.Command, inputCntl8.Override, inputCntl8.Warning);
            profile.AddItem(ip);

            // Any exception from the file write is not caught here and leaves the click handler.
            DCSave(device, FileName);

        }

        /// <summary>
        /// Serializes the whole DCDevice graph as XML into fileName.
        /// </summary>
        public static void DCSave(DCDevice DC, string fileName)
        {
            XmlSerializer ser = new XmlSerializer(typeof(DCDevice));
            // FileMode.Create replaces an existing file of that name from the start, so old
            // content never survives past the new XML.
            FileStream fs = new FileStream(fileName, FileMode.Create);

            ser.Serialize(fs, DC);
            fs.Close();
        }

        /// <summary>
        /// The stream is closed once it has been read, whether or not Deserialize throws, so the
        /// file is not left open or locked.
        /// </summary>
        public static DCDevice DCLoad(string fileName)
        {
            // Construct an instance of the XmlSerializer with the type
            // of object that is being deserialized.
            XmlSerializer mySerializer = new XmlSerializer(typeof(DCDevice));
            // To read the file, create a FileStream.
            using (FileStream file = new FileStream(fileName, FileMode.Open))
            {
                // Call the Deserialize method and cast to the object type.
                return (DCDevice)mySerializer.Deserialize(file);
            }
        }

        /// <summary>
        /// Lets the user pick an XML file, deserializes it, then copies every stored value into the
        /// form's controls by fixed index.
        /// </summary>
        private void cmdLoad_Click(object sender, EventArgs e)
        {

            // Placeholder only; every path that reaches the copy code below has replaced it with
            // the loaded object.
            DCDevice DC = new DCDevice();
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Filter = "DC Config files (*.xml)|*.xml";
            OpenFileDialog1.FilterIndex = 1;
            OpenFileDialog1.RestoreDirectory = true;

            // Cancel returns before any control changes, so the form keeps whatever it showed
            // before.
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The file name is shown only after a successful load, which also enables Save
                    // through txtFileName_TextChanged.
                    DC = DCLoad(OpenFileDialog1.FileName);
                    this.txtFileName.Text = OpenFileDialog1.FileName;
                }
                catch (Exception ex)
                {
                    // A failed read leaves every field unchanged because of the return that
                    // follows.
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                    return;
                }
            }
            else
            {
                return;
            }

            // These copies sit outside the try block, so a file with fewer than four inputs or two
            // profiles of four items throws from here, after the fields above have already been
            // updated.
            txtDescription.Text = DC.Description;
            txtIP.Text = DC.IP;
            // A stored Loop outside 0 to 1 or an Address above 63 throws in these setters.
            cboLoop.SelectedIndex = DC.Loop;
            numAddress.Value = DC.Address;

            // Inputs[n] feeds ucGroups(n+1), mirroring the order written by SaveConfig.
            ucGroups1.flags = DC.Inputs[0].Flags;
            ucGroups1.GroupLower = DC.Inputs[0].GroupsLower;
            ucGroups1.GroupUpper = DC.Inputs[0].GroupsUpper;
            ucGroups2.flags = DC.Inputs[1].Flags;
            ucGroups2.GroupLower = DC.Inputs[1].GroupsLower;
            ucGroups2.GroupUpper = DC.Inputs[1].GroupsUpper;
            ucGroups3.flags = DC.Inputs[2].Flags;
            ucGroups3.GroupLower = DC.Inputs[2].GroupsLower;
            ucGroups3.GroupUpper = DC.Inputs[2].GroupsUpper;
            ucGroups4.flags = DC.Inputs[3].Flags;
            ucGroups4.GroupLower = DC.Inputs[3].GroupsLower;
            ucGroups4.GroupUpper = DC.Inputs[3].GroupsUpper;

            // Profiles[0].Items[0..3] go to inputCntl1 to inputCntl4 and Profiles[1].Items[0..3]
            // to inputCntl5 to inputCntl8.
            inputCntl1.Config = DC.Profiles[0].Items[0].Config;
            inputCntl1.Command = DC.Profiles[0].Items[0].Command;
            inputCntl1.Override = DC.Profiles[0].Items[0].Override;
            inputCntl1.Warning = DC.Profiles[0].Items[0].Warning;

            inputCntl2.Config = DC.Profiles[0].Items[1].Config;
            inputCntl2.Command = DC.Profiles[0].Items[1].Command;
            inputCntl2.Override = DC.Profiles[0].Items[1].Override;
            inputCntl2.Warning = DC.Profiles[0].Items[1].Warning;

            inputCntl3.Config = DC.Profiles[0].Items[2].Config;
            inputCntl3.Command = DC.Profiles[0].Items[2].Command;
            inputCntl3.Override = DC.Profiles[0].Items[2].Override;
            inputCntl3.Warning = DC.Profiles[0].Items[2].Warning;

            inputCntl4.Config = DC.Profiles[0].Items[3].Config;
            inputCntl4.Command = DC.Profiles[0].Items[3].Command;
            inputCntl4.Override = DC.Profiles[0].Items[3].Override;
            inputCntl4.Warning = DC.Profiles[0].Items[3].Warning;

            inputCntl5.Config = DC.Profiles[1].Items[0].Config;
            inputCntl5.Command = DC.Profiles[1].Items[0].Command;
            inputCntl5.Override = DC.Profiles[1].Items[0].Override;
            inputCntl5.Warning = DC.Profiles[1].Items[0].Warning;

            inputCntl6.Config = DC.Profiles[1].Items[1].Config;
            inputCntl6.Command = DC.Profiles[1].Items[1].Command;
            inputCntl6.Override = DC.Profiles[1].Items[1].Override;
            inputCntl6.Warning = DC.Profiles[1].Items[1].Warning;

            inputCntl7.Config = DC.Profiles[1].Items[2].Config;
            inputCntl7.Command = DC.Profiles[1].Items[2].Command;
            inputCntl7.Override = DC.Profiles[1].Items[2].Override;
            inputCntl7.Warning = DC.Profiles[1].Items[2].Warning;

            inputCntl8.Config = DC.Profiles[1].Items[3].Config;
            inputCntl8.Command = DC.Profiles[1].Items[3].Command;
            inputCntl8.Override = DC.Profiles[1].Items[3].Override;
            inputCntl8.Warning = DC.Profiles[1].Items[3].Warning;


        }

        /// <summary>
        /// Resets only the file and connection fields; input and profile values are left as they
        /// are and are reset separately by cmdClean_Click.
        /// </summary>
        private void cmdNew_Click(object sender, EventArgs e)
        {
            // Emptying the name fires txtFileName_TextChanged, which disables Save.
            txtFileName.Text = string.Empty;
            txtDescription.Text = string.Empty;
            txtIP.Text = string.Empty;
            cboLoop.SelectedIndex = 0;
            numAddress.Value = 0;
        }

        /// <summary>
        /// Calls Clear on all eight profile controls and all four group rows; the file name, IP and
        /// address are not touched.
        /// </summary>
        private void Clear()
        {
            inputCntl1.Clear();
            inputCntl2.Clear();
            inputCntl3.Clear();
            inputCntl4.Clear();
            inputCntl5.Clear();
            inputCntl6.Clear();
            inputCntl7.Clear();
            inputCntl8.Clear();
            ucGroups1.Clear();
            ucGroups2.Clear();
            ucGroups3.Clear();
            ucGroups4.Clear();
        }

        /// <summary>
        /// Asks for a destination and, unless cancelled, makes it the current file name and saves
        /// there.
        /// </summary>
        private void cmdSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Specify Destination Filename";
            saveFileDialog1.Filter = "DC Config files|*.xml";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.OverwritePrompt = true;
            // A freshly created dialog has an empty FileName, so this branch always runs and the
            // description is offered as the suggested name.
            if (saveFileDialog1.FileName == string.Empty)
            {
                saveFileDialog1.FileName = this.txtDescription.Text;
            }
            // Any result other than Cancel is treated as confirmation.
            if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                // Setting the name first both enables Save for later clicks and supplies the path
                // SaveConfig writes to.
                this.txtFileName.Text = saveFileDialog1.FileName;
                SaveConfig(this.txtFileName.Text);
            }

        }

        /// <summary>
        /// Keeps Save enabled exactly while a file name is shown; fired by cmdLoad_Click,
        /// cmdSaveAs_Click and cmdNew_Click through the label's text changes.
        /// </summary>
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            if (txtFileName.Text.Length > 0)
            {
                cmdSave.Enabled = true;
            }
            else
            {
                cmdSave.Enabled = false;
            }

        }

        /// <summary>
        /// Returns the socket's answer: 1 only when the device answered, 0 when nothing answered or
        /// the socket call throws. Each call blocks the UI
        /// thread for 80 ms, so one SendExtended costs at least 240 ms and one verified write
        /// attempt (five frames) at least 400 ms.
        /// </summary>
        public byte DaliSend(byte AddType, byte Address, bool Direct, byte Cmd, ref byte[] Data)
        {
            byte reply;

            // Starts at 0 so a thrown socket call reports no answer.
            reply = 0;
            try
            {
                // Data is passed by reference, so callers read any reply bytes from the array they
                // supplied.
                reply = m_NetDali.DaliSend(AddType, Address, Direct, Cmd, ref Data);
            }
            catch (Exception)
            {
            }
            // Runs after the try, so even a failed call is followed by the pause before the next
            // frame.
            System.Threading.Thread.Sleep(80);

            return reply;
        }

        /// <summary>
        /// Writes WriteValue with up to five attempts, each followed by a read-back with ReadCmd;
        /// it succeeds on the first attempt whose read-back answered and equals WriteValue, e.g.
        /// mismatches on attempts 1 and 2 and a match on 3 leave i at 2 and return true.
        /// </summary>
        private bool VerifySetExtended(byte Address, byte WriteCmd, byte ReadCmd, byte WriteValue)
        {
            bool fResult;
            byte byteResult;
            int i;

            // try initial time
            byteResult = 0;
            // Each attempt repeats the full write, not only the read-back, so a lost write frame
            // is re-sent.
            for (i = 0; i < 5; i++)
            {

                SendExtended(Address, WriteCmd, WriteValue);
                // A read that got no answer (result other than 1) counts the same as a mismatch.
                if (GetExtended(Address, ReadCmd, out byteResult) == 1)
                {
                    if (WriteValue == byteResult)
                    {
                        break;
                    }
                }
                // Reached only on a failed attempt, because a match breaks out first; one beep per
                // failed attempt.
                System.Media.SystemSounds.Beep.Play();
            }

            // i reaches 5 only when all five attempts failed.
            if (i < 5)
            {
                fResult = true;
            }
            else
            {
                // After five failures the user decides whether the whole verified write goes on;
                // m_CurrentInput names the input that the last select step chose.
                fResult = false;
                string msg;
                msg = "Failed to write input " + m_CurrentInput.ToString() + " ,Continue?";
                // Answering No stops the timer and sets m_Abort, which tmrSendVerify_Tick checks
                // before re-enabling itself, so the sequence ends after the current step.
                if (MessageBox.Show(msg, "Write Failed", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    tmrSendVerify.Enabled = false;
                    m_Abort = true;
                }
            }
            return fResult;
        }

        /// <summary>
        /// Sends a value to one device register as three frames in a fixed order: the value frame,
        /// a fixed frame that GetExtended also sends first, and finally the frame addressed to the
        /// device carrying Cmd.
        /// </summary>
        private void SendExtended(byte Address, byte Cmd, byte WriteValue)
        {
            // No reply bytes are expected from these frames, so no buffer is supplied.
            byte[] Data = null;
            DaliSend(3, 163, false, WriteValue, ref Data);
            DaliSend(3, 193, false, 234, ref Data);
            DaliSend(2, Address, false, Cmd, ref Data);
            // Signals the tick loops that this tick has done its network work and should end after
            // the current position.
            m_Sent = true;
        }

        /// <summary>
        /// Data needs three bytes because all three are logged, and the reply byte taken is
        /// Data[1]. The return value is whatever DaliSend gives: 1 only when the device answered.
        /// </summary>
        byte GetExtended(byte Address, byte Cmd, out byte byteResult)
        {
            // Reads one register: sends the same fixed frame that SendExtended uses as its second
            // step, then the query frame addressed to the device, and hands back the reply byte.
            byte result;
            byte[] Data = new byte[3];
            DaliSend(3, 193, false, 234, ref Data);
            result = DaliSend(2, Address, false, Cmd, ref Data);
            // Setting both flags ends the loop of either tmrSendVerify_Tick or tmrRead_Tick after
            // this step.
            m_Sent = true;
            m_Read = true;
            // Debug trace of the three reply bytes to the console.
            System.Console.WriteLine("Incomming=" + Data[0].ToString("X2") + "," + Data[1].ToString("X2") + "," + Data[2].ToString("X2"));

            // When the device did not answer, this is whatever the array held after DaliSend, so
            // callers must check the return value before trusting it.
            byteResult = Data[1];
            return result;
        }

        /// <summary>
        /// Reads a register until two successive answered reads agree, up to five rounds of two
        /// reads each; returns 1 and the agreed value on success, or 0 after asking the user
        /// whether to go on.
        /// </summary>
        private byte VerifyGetExtended(byte Address, byte Cmd, out byte byteResult)
        {
            byte byteRead = 0, result;
            // Only compared once fInRetry is set, by which time it holds the previous round's
            // second read, so this starting value is never used in a comparison.
            byte byteTemp = 1;
            bool fretry;
            byte fSuccess;
            bool fInRetry;
            fSuccess = 0;

            // read channel
            fretry = true;
            fInRetry = false;
            result = 0;
            int nRetryCnt = 0;

            // Round one: read A then B, success if B answered and A equals B. Later rounds first
            // compare a new A with the previous B, then read a new B. E.g. reads 5,7 fail round
            // one, then a new read of 7 matches the old 7 and succeeds.
            while (fretry)
            {
                result = GetExtended(Address, Cmd, out byteRead);
                // Only from the second round on, so a value that merely repeats across rounds is
                // also accepted.
                if (fInRetry)
                {
                    if (result == 1)
                    {
                        if (byteRead == byteTemp)
                        {
                            fSuccess = 1;
                            break;
                        }
                    }
                }

                // The second read of a round also becomes the reference for the next round's first
                // comparison.
                result = GetExtended(Address, Cmd, out byteTemp);
                if (result == 1)
                {
                    if (byteRead == byteTemp)
                    {
                        fSuccess = 1;
                        break;
                    }
                }

                // One beep for each failed round.
                System.Media.SystemSounds.Beep.Play();
                fInRetry = true;
                nRetryCnt++;
                // Five failed rounds, at least 320 ms each from four 80 ms frames, end the read
                // after about 1.6 s of frames plus beeps.
                if (nRetryCnt >= 5)
                {
                    fretry = false;
                    break;
                }
            }

            byteResult = byteRead;
            // Every successful break happens with nRetryCnt at 4 or less, so this test alone
            // decides the outcome.
            if (nRetryCnt < 5)
            {
                fSuccess = 1;
            }
            else
            {
                fSuccess = 0;

                string msg;
                msg = "Failed to read the input " + m_CurrentInput.ToString() + " ,Continue?";
                // No stops tmrRead and sets m_Abort so tmrRead_Tick does not re-enable itself; Yes
                // continues with the next position, and the control keeps its previous value
                // because the caller only assigns on a 1.
                if (MessageBox.Show(msg, "Read Failed", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    tmrRead.Enabled = false;
                    m_Abort = true;
                }

            }

            return fSuccess;
        }

        /// <summary>
        /// Requires a successful dongle challenge, then opens the socket on the normalised IP and
        /// chosen line, enabling the device buttons only when Open succeeds.
        /// </summary>
        private void cmdConnect_Click(object sender, EventArgs e)
        {
            // The challenge is repeated on every click, not just at start-up.
            if (!m_Dongle.DoChallange())
            {
                MessageBox.Show("Dongle not found. Contact your Lorsalix representative", "DCDALIO Editor");
            }
            else
            {
                string IP1 = txtIP.Text;
                // An IP that does not split into four parts makes ClearIP return false and the
                // click does nothing, without a message.
                if (ClearIP(ref IP1))
                {
                    m_NetDali.IPAddress = IP1;
                    // The combo index, 0 or 1, is used directly as the line number.
                    m_NetDali.Loop = (byte)cboLoop.SelectedIndex;
                    // On failure Read and verified Write are disabled again in case a previous
                    // connection had enabled them.
                    if (!m_NetDali.Open())
                    {
                        this.cmdSendVerify.Enabled = false;
                        cmdRead.Enabled = false;
                        MessageBox.Show("Controller " + m_NetDali.IPAddress, "Failed to connect", MessageBoxButtons.OK);
                    }
                    else
                    {
                        cmdSendVerify.Enabled = true;
                        cmdRead.Enabled = true;
                        cmdSend.Enabled = true;
                    }
                }
            }
        }

        private bool ClearIP(ref string sIP)
        {
            bool fResult;
            int num;
            int j;
            char[] spliton = { '.' };
            string[] fields;

            // A trailing dot or an extra part changes the count, e.g. "192.168.0.52." splits into
            // five parts and is refused.
            fields = sIP.Split(spliton);
            if (fields.Length == 4)
            {
                for (j = 0; j < 4; j++)
                {
                    // A non-numeric or empty part makes int.Parse throw, and the exception leaves
                    // cmdConnect_Click.
                    num = int.Parse(fields[j]);
                    fields[j] = num.ToString();
                }
                // sIP is replaced only in the four-part case, so on false the caller's string is
                // unchanged.
                sIP = fields[0] + "." + fields[1] + "." + fields[2] + "." + fields[3];

                fResult = true;
            }
            else
            {
                fResult = false;
            }

            return fResult;
        }

        /// <summary>
        /// Disables the device buttons before closing so none can start a transfer on a closed
        /// socket.
        /// </summary>
        private void cmdDrop_Click(object sender, EventArgs e)
        {
            cmdSendVerify.Enabled = false;
            cmdRead.Enabled = false;
            cmdSend.Enabled = false;
            m_NetDali.Close();
        }

        /// <summary>
        /// Starts the unverified write; unlike cmdSendVerify_Click there is no confirmation and
        /// m_Abort is not reset, since tmrWritePoll_Tick never checks it.
        /// </summary>
        private void cmdSend_Click(object sender, EventArgs e)
        {
            m_WritePos = 0;
            // The first step runs on the first tick, 500 ms later, after the fields below are set.
            tmrWritePoll.Enabled = true;
            // The address is captured once, so editing numAddress during a run does not redirect
            // it.
            m_Address = (byte)numAddress.Value;
            progressBar.Value = 0;
        }

        /// <summary>
        /// Runs one verified step per tick: positions 12(n-1) to 12(n-1)+11 belong to input n,
        /// beginning with an unverified select-input, then flags and the two group bytes, then the
        /// four Profile 1 values and the four Profile 2 values. E.g. position 29 = 24 + 5 is input
        /// 3, step 5: inputCntl3.Override with SET_OVERRIDE1.
        /// </summary>
        private void tmrSendVerify_Tick(object sender, EventArgs e)
        {

            // Cleared here and set by SendExtended, so the loop keeps advancing over unticked
            // controls without network traffic until a step actually sends something.
            m_Sent = false;
            // Disabled for the duration of the step because VerifySetExtended can show a
            // MessageBox, whose message loop would otherwise let further ticks run inside this
            // one.
            this.tmrSendVerify.Enabled = false;
            while (!m_Sent)
            {
                switch (m_WritePos)
                {
                    // Select-input steps are sent on every run regardless of the Download boxes,
                    // so later steps always address the right input.
                    case 0:
                        // Selection values are 0 to 3 while m_CurrentInput, used only in failure
                        // messages, counts 1 to 4.
                        SendExtended(m_Address, SET_CURRENTINPUT, 0);
                        m_CurrentInput = 1;
                        break;
                    // A cleared Download box skips the step without sending, and the while loop
                    // moves straight on to the next position in the same tick.
                    case 1:
                        if (ucGroups1.Download) VerifySetExtended(m_Address, SET_PIR_FLAGS, QUERY_PIR_FLAGS, ucGroups1.flags);
                        break;
                    case 2:
                        if (ucGroups1.Download) VerifySetExtended(m_Address, SET_PIR_MAPL, QUERY_PIR_MAPL, ucGroups1.GroupLower);
                        break;
                    case 3:
                        if (ucGroups1.Download) VerifySetExtended(m_Address, SET_PIR_MAPH, QUERY_PIR_MAPH, ucGroups1.GroupUpper);
                        break;
                    case 4:
                        if (inputCntl1.Download) VerifySetExtended(m_Address, SET_PIR_PROFILE1, QUERY_PIR_PROFILE1, inputCntl1.Config);
                        break;
                    case 5:
                        if (inputCntl1.Download) VerifySetExtended(m_Address, SET_OVERRIDE1, QUERY_OVERRIDE1, inputCntl1.Override);
                        break;
                    case 6:
                        if (inputCntl1.Download) VerifySetExtended(m_Address, SET_WARNING1, QUERY_WARNING1, inputCntl1.Warning);
                        break;
                    case 7:
                        if (inputCntl1.Download) VerifySetExtended(m_Address, SET_COMMAND1, QUERY_COMMAND1, inputCntl1.Command);
                        break;

                    // Profile 2 values use the *2 opcodes but the same input selection as the
                    // Profile 1 steps just before them.
                    case 8:
                        if (inputCntl5.Download) VerifySetExtended(m_Address, SET_PIR_PROFILE2, QUERY_PIR_PROFILE2, inputCntl5.Config);
                        break;
                    case 9:
                        if (inputCntl5.Download) VerifySetExtended(m_Address, SET_OVERRIDE2, QUERY_OVERRIDE2, inputCntl5.Override);
                        break;
                    case 10:
                        if (inputCntl5.Download) VerifySetExtended(m_Address, SET_WARNING2, QUERY_WARNING2, inputCntl5.Warning);
                        break;
                    case 11:
                        if (inputCntl5.Download) VerifySetExtended(m_Address, SET_COMMAND2, QUERY_COMMAND2, inputCntl5.Command);
                        break;

                    // Same twelve-step pattern for input 2, selected with value 1.
                    case 12:
                        SendExtended(m_Address, SET_CURRENTINPUT, 1);
                        m_CurrentInput = 2;
                        break;
                    case 13:
                        if (ucGroups2.Download) VerifySetExtended(m_Address, SET_PIR_FLAGS, QUERY_PIR_FLAGS, ucGroups2.flags);
                        break;
                    case 14:
                        if (ucGroups2.Download) VerifySetExtended(m_Address, SET_PIR_MAPL, QUERY_PIR_MAPL, ucGroups2.GroupLower);
                        break;
                    case 15:
                        if (ucGroups2.Download) VerifySetExtended(m_Address, SET_PIR_MAPH, QUERY_PIR_MAPH, ucGroups2.GroupUpper);
                        break;
                    case 16:
                        if (inputCntl2.Download) VerifySetExtended(m_Address, SET_PIR_PROFILE1, QUERY_PIR_PROFILE1, inputCntl2.Config);
                        break;
                    case 17:
                        if (inputCntl2.Download) VerifySetExtended(m_Address, SET_OVERRIDE1, QUERY_OVERRIDE1, inputCntl2.Override);
                        break;
                    case 18:
                        if (inputCntl2.Download) VerifySetExtended(m_Address, SET_WARNING1, QUERY_WARNING1, inputCntl2.Warning);
                        break;
                    case 19:
                        if (inputCntl2.Download) VerifySetExtended(m_Address, SET_COMMAND1, QUERY_COMMAND1, inputCntl2.Command);
                        break;

                    case 20:
                        if (inputCntl6.Download) VerifySetExtended(m_Address, SET_PIR_PROFILE2, QUERY_PIR_PROFILE2, inputCntl6.Config);
                        break;
                    case 21:
                        if (inputCntl6.Download) VerifySetExtended(m_Address, SET_OVERRIDE2, QUERY_OVERRIDE2, inputCntl6.Override);
                        break;
                    case 22:
                        if (inputCntl6.Download) VerifySetExtended(m_Address, SET_WARNING2, QUERY_WARNING2, inputCntl6.Warning);
                        break;
                    case 23:
                        if (inputCntl6.Download) VerifySetExtended(m_Address, SET_COMMAND2, QUERY_COMMAND2, inputCntl6.Command);
                        break;

                    case 24:
                        SendExtended(m_Address, SET_CURRENTINPUT, 2);
                        m_CurrentInput = 3;
                        break;
                    case 25:
                        if (ucGroups3.Download) VerifySetExtended(m_Address, SET_PIR_FLAGS, QUERY_PIR_FLAGS, ucGroups3.flags);
                        break;
                    case 26:
                        if (ucGroups3.Download) VerifySetExtended(m_Address, SET_PIR_MAPL, QUERY_PIR_MAPL, ucGroups3.GroupLower);
                        break;
                    case 27:
                        if (ucGroups3.Download) VerifySetExtended(m_Address, SET_PIR_MAPH, QUERY_PIR_MAPH, ucGroups3.GroupUpper);
                        break;
                    case 28:
                        if (inputCntl3.Download) VerifySetExtended(m_Address, SET_PIR_PROFILE1, QUERY_PIR_PROFILE1, inputCntl3.Config);
                        break;
                    case 29:
                        if (inputCntl3.Download) VerifySetExtended(m_Address, SET_OVERRIDE1, QUERY_OVERRIDE1, inputCntl3.Override);
                        break;
                    case 30:
                        if (inputCntl3.Download) VerifySetExtended(m_Address, SET_WARNING1, QUERY_WARNING1, inputCntl3.Warning);
                        break;
                    case 31:
                        if (inputCntl3.Download) VerifySetExtended(m_Address, SET_COMMAND1, QUERY_COMMAND1, inputCntl3.Command);
                        break;

                    case 32:
                        if (inputCntl7.Download) VerifySetExtended(m_Address, SET_PIR_PROFILE2, QUERY_PIR_PROFILE2, inputCntl7.Config);
                        break;
                    case 33:
                        if (inputCntl7.Download) VerifySetExtended(m_Address, SET_OVERRIDE2, QUERY_OVERRIDE2, inputCntl7.Override);
                        break;
                    case 34:
                        if (inputCntl7.Download) VerifySetExtended(m_Address, SET_WARNING2, QUERY_WARNING2, inputCntl7.Warning);
                        break;
                    case 35:
                        if (inputCntl7.Download) VerifySetExtended(m_Address, SET_COMMAND2, QUERY_COMMAND2, inputCntl7.Command);
                        break;

                    case 36:
                        SendExtended(m_Address, SET_CURRENTINPUT, 3);
                        m_CurrentInput = 4;
                        break;
                    case 37:
                        if (ucGroups4.Download) VerifySetExtended(m_Address, SET_PIR_FLAGS, QUERY_PIR_FLAGS, ucGroups4.flags);
                        break;
                    case 38:
                        if (ucGroups4.Download) VerifySetExtended(m_Address, SET_PIR_MAPL, QUERY_PIR_MAPL, ucGroups4.GroupLower);
                        break;
                    case 39:
                        if (ucGroups4.Download) VerifySetExtended(m_Address, SET_PIR_MAPH, QUERY_PIR_MAPH, ucGroups4.GroupUpper);
                        break;
                    case 40:
                        if (inputCntl4.Download) VerifySetExtended(m_Address, SET_PIR_PROFILE1, QUERY_PIR_PROFILE1, inputCntl4.Config);
                        break;
                    case 41:
                        if (inputCntl4.Download) VerifySetExtended(m_Address, SET_OVERRIDE1, QUERY_OVERRIDE1, inputCntl4.Override);
                        break;
                    case 42:
                        if (inputCntl4.Download) VerifySetExtended(m_Address, SET_WARNING1, QUERY_WARNING1, inputCntl4.Warning);
                        break;
                    case 43:
                        if (inputCntl4.Download) VerifySetExtended(m_Address, SET_COMMAND1, QUERY_COMMAND1, inputCntl4.Command);
                        break;

                    case 44:
                        if (inputCntl8.Download) VerifySetExtended(m_Address, SET_PIR_PROFILE2, QUERY_PIR_PROFILE2, inputCntl8.Config);
                        break;
                    case 45:
                        if (inputCntl8.Download) VerifySetExtended(m_Address, SET_OVERRIDE2, QUERY_OVERRIDE2, inputCntl8.Override);
                        break;
                    case 46:
                        if (inputCntl8.Download) VerifySetExtended(m_Address, SET_WARNING2, QUERY_WARNING2, inputCntl8.Warning);
                        break;
                    case 47:
                        if (inputCntl8.Download) VerifySetExtended(m_Address, SET_COMMAND2, QUERY_COMMAND2, inputCntl8.Command);
                        break;

                    // Position 48 ends the run; this last increment brings the bar to 49, its
                    // Maximum, after 48 step increments.
                    default:
                        this.tmrSendVerify.Enabled = false;
                        progressBar.Value += 1;
                        System.Console.WriteLine("WritePos=Done");
                        return;
                }
                // After a No in VerifySetExtended the timer stays off, so the run ends here with
                // the position and bar left where they stopped.
                if (!m_Abort) this.tmrSendVerify.Enabled = true;
                // One increment per position, including skipped ones, so the bar tracks positions
                // rather than transfers.
                progressBar.Value += 1;
                m_WritePos++;
                System.Console.WriteLine("WritePos=" + m_WritePos.ToString());
            }



        }

        /// <summary>
        /// Sends the same 48-position sequence as tmrSendVerify_Tick without any read-back, one
        /// SendExtended per tick, so each step costs at least 240 ms plus the 500 ms interval.
        /// </summary>
        private void tmrWritePoll_Tick(object sender, EventArgs e)
        {

            // The timer stays enabled during the tick; no MessageBox is shown here, so the tick is
            // not re-entered while it runs.
            m_Sent = false;
            // Positions with a cleared Download box advance within the same tick until one sends
            // or the default case ends the run.
            while (!m_Sent)
            {
                switch (m_WritePos)
                {
                    // m_CurrentInput is not updated on this path because it only feeds the failure
                    // prompts of the verified paths.
                    case 0:
                        SendExtended(m_Address, SET_CURRENTINPUT, 0);
                        break;
                    case 1:
                        if (ucGroups1.Download) SendExtended(m_Address, SET_PIR_FLAGS, ucGroups1.flags);
                        break;
                    case 2:
                        if (ucGroups1.Download) SendExtended(m_Address, SET_PIR_MAPL, ucGroups1.GroupLower);
                        break;
                    case 3:
                        if (ucGroups1.Download) SendExtended(m_Address, SET_PIR_MAPH, ucGroups1.GroupUpper);
                        break;
                    case 4:
                        if (inputCntl1.Download) SendExtended(m_Address, SET_PIR_PROFILE1, inputCntl1.Config);
                        break;
                    case 5:
                        if (inputCntl1.Download) SendExtended(m_Address, SET_OVERRIDE1, inputCntl1.Override);
                        break;
                    case 6:
                        if (inputCntl1.Download) SendExtended(m_Address, SET_WARNING1, inputCntl1.Warning);
                        break;
                    case 7:
                        if (inputCntl1.Download) SendExtended(m_Address, SET_COMMAND1, inputCntl1.Command);
                        break;

                    case 8:
                        if (inputCntl5.Download) SendExtended(m_Address, SET_PIR_PROFILE2, inputCntl5.Config);
                        break;
                    case 9:
                        if (inputCntl5.Download) SendExtended(m_Address, SET_OVERRIDE2, inputCntl5.Override);
                        break;
                    case 10:
                        if (inputCntl5.Download) SendExtended(m_Address, SET_WARNING2, inputCntl5.Warning);
                        break;
                    case 11:
                        if (inputCntl5.Download) SendExtended(m_Address, SET_COMMAND2, inputCntl5.Command);
                        break;
                    case 12:
                        SendExtended(m_Address, SET_CURRENTINPUT, 1);
                        break;
                    case 13:
                        if (ucGroups2.Download) SendExtended(m_Address, SET_PIR_FLAGS, ucGroups2.flags);
                        break;
                    case 14:
                        if (ucGroups2.Download) SendExtended(m_Address, SET_PIR_MAPL, ucGroups2.GroupLower);
                        break;
                    case 15:
                        if (ucGroups2.Download) SendExtended(m_Address, SET_PIR_MAPH, ucGroups2.GroupUpper);
                        break;
                    case 16:
                        if (inputCntl2.Download) SendExtended(m_Address, SET_PIR_PROFILE1, inputCntl2.Config);
                        break;
                    case 17:
                        if (inputCntl2.Download) SendExtended(m_Address, SET_OVERRIDE1, inputCntl2.Override);
                        break;
                    case 18:
                        if (inputCntl2.Download) SendExtended(m_Address, SET_WARNING1, inputCntl2.Warning);
                        break;
                    case 19:
                        if (inputCntl2.Download) SendExtended(m_Address, SET_COMMAND1, inputCntl2.Command);
                        break;

                    case 20:
                        if (inputCntl6.Download) SendExtended(m_Address, SET_PIR_PROFILE2, inputCntl6.Config);
                        break;
                    case 21:
                        if (inputCntl6.Download) SendExtended(m_Address, SET_OVERRIDE2, inputCntl6.Override);
                        break;
                    case 22:
                        if (inputCntl6.Download) SendExtended(m_Address, SET_WARNING2, inputCntl6.Warning);
                        break;
                    case 23:
                        if (inputCntl6.Download) SendExtended(m_Address, SET_COMMAND2, inputCntl6.Command);
                        break;

                    case 24:
                        SendExtended(m_Address, SET_CURRENTINPUT, 2);
                        break;
                    case 25:
                        if (ucGroups3.Download) SendExtended(m_Address, SET_PIR_FLAGS, ucGroups3.flags);
                        break;
                    case 26:
                        if (ucGroups3.Download) SendExtended(m_Address, SET_PIR_MAPL, ucGroups3.GroupLower);
                        break;
                    case 27:
                        if (ucGroups3.Download) SendExtended(m_Address, SET_PIR_MAPH, ucGroups3.GroupUpper);
                        break;
                    case 28:
                        if (inputCntl3.Download) SendExtended(m_Address, SET_PIR_PROFILE1, inputCntl3.Config);
                        break;
                    case 29:
                        if (inputCntl3.Download) SendExtended(m_Address, SET_OVERRIDE1, inputCntl3.Override);
                        break;
                    case 30:
                        if (inputCntl3.Download) SendExtended(m_Address, SET_WARNING1, inputCntl3.Warning);
                        break;
                    case 31:
                        if (inputCntl3.Download) SendExtended(m_Address, SET_COMMAND1, inputCntl3.Command);
                        break;

                    case 32:
                        if (inputCntl7.Download) SendExtended(m_Address, SET_PIR_PROFILE2, inputCntl7.Config);
                        break;
                    case 33:
                        if (inputCntl7.Download) SendExtended(m_Address, SET_OVERRIDE2, inputCntl7.Override);
                        break;
                    case 34:
                        if (inputCntl7.Download) SendExtended(m_Address, SET_WARNING2, inputCntl7.Warning);
                        break;
                    case 35:
                        if (inputCntl7.Download) SendExtended(m_Address, SET_COMMAND2, inputCntl7.Command);
                        break;

                    case 36:
                        SendExtended(m_Address, SET_CURRENTINPUT, 3);
                        break;
                    case 37:
                        if (ucGroups4.Download) SendExtended(m_Address, SET_PIR_FLAGS, ucGroups4.flags);
                        break;
                    case 38:
                        if (ucGroups4.Download) SendExtended(m_Address, SET_PIR_MAPL, ucGroups4.GroupLower);
                        break;
                    case 39:
                        if (ucGroups4.Download) SendExtended(m_Address, SET_PIR_MAPH, ucGroups4.GroupUpper);
                        break;
                    case 40:
                        if (inputCntl4.Download) SendExtended(m_Address, SET_PIR_PROFILE1, inputCntl4.Config);
                        break;
                    case 41:
                        if (inputCntl4.Download) SendExtended(m_Address, SET_OVERRIDE1, inputCntl4.Override);
                        break;
                    case 42:
                        if (inputCntl4.Download) SendExtended(m_Address, SET_WARNING1, inputCntl4.Warning);
                        break;
                    case 43:
                        if (inputCntl4.Download) SendExtended(m_Address, SET_COMMAND1, inputCntl4.Command);
                        break;

                    case 44:
                        if (inputCntl8.Download) SendExtended(m_Address, SET_PIR_PROFILE2, inputCntl8.Config);
                        break;
                    case 45:
                        if (inputCntl8.Download) SendExtended(m_Address, SET_OVERRIDE2, inputCntl8.Override);
                        break;
                    case 46:
                        if (inputCntl8.Download) SendExtended(m_Address, SET_WARNING2, inputCntl8.Warning);
                        break;
                    case 47:
                        if (inputCntl8.Download) SendExtended(m_Address, SET_COMMAND2, inputCntl8.Command);
                        break;

                    // Stops the timer and returns, leaving m_WritePos at 48 until the next Send or
                    // Write resets it.
                    default:
                        tmrWritePoll.Enabled = false;
                        progressBar.Value += 1;
                        System.Console.WriteLine("WritePos=Done");
                        return;
                }
                // Reaches 48 after positions 0 to 47, and the final tick's increment makes 49, the
                // bar's Maximum.
                progressBar.Value += 1;
                m_WritePos++;
                System.Console.WriteLine("WritePos=" + m_WritePos.ToString());
            }
        }

        /// <summary>
        /// Reads the device into the controls along the same 48-position layout as the write
        /// sequences; select-input steps are writes, every other step is a checked read through
        /// VerifyGetExtended.
        /// </summary>
        private void tmrRead_Tick(object sender, EventArgs e)
        {
            m_Read = false;
            // Disabled during the step for the same reason as in tmrSendVerify_Tick:
            // VerifyGetExtended can show a MessageBox that would let ticks run inside this one.
            tmrRead.Enabled = false;
            while (!m_Read)
            {
                // Filled by VerifyGetExtended; each case assigns it only when that call returns 1,
                // so a failed read leaves the control's previous value.
                byte result;
                switch (m_ReadPos)
                {
                    // Input selection always runs, even when every Download box is cleared.
                    case 0:
                        SendExtended(m_Address, SET_CURRENTINPUT, 0);
                        m_CurrentInput = 1;
                        // SendExtended only sets m_Sent, so m_Read is set by hand here; without it
                        // the loop would go straight on to the first read in the same tick.
                        m_Read = true;
                        break;
                    case 1:
                        // The && means an unticked control causes no read, and the loop moves to
                        // the next position within this tick.
                        if (ucGroups1.Download && VerifyGetExtended(m_Address, QUERY_PIR_FLAGS, out result) == 1)
                        {
                            ucGroups1.flags = result;
                        }
                        break;
                    case 2:
                        if (ucGroups1.Download && VerifyGetExtended(m_Address, QUERY_PIR_MAPL, out result) == 1)
                        {
                            ucGroups1.GroupLower = result;
                        }
                        break;
                    case 3:
                        if (ucGroups1.Download && VerifyGetExtended(m_Address, QUERY_PIR_MAPH, out result) == 1)
                        {
                            ucGroups1.GroupUpper = result;
                        }
                        break;
                    case 4:
                        if (inputCntl1.Download && VerifyGetExtended(m_Address, QUERY_PIR_PROFILE1, out result) == 1)
                        {
                            inputCntl1.Config = result;
                        }
                        break;
                    case 5:
                        if (inputCntl1.Download && VerifyGetExtended(m_Address, QUERY_OVERRIDE1, out result) == 1)
                        {
                            inputCntl1.Override = result;
                        }
                        break;
                    case 6:
                        if (inputCntl1.Download && VerifyGetExtended(m_Address, QUERY_WARNING1, out result) == 1)
                        {
                            inputCntl1.Warning = result;
                        }
                        break;
                    case 7:
                        if (inputCntl1.Download && VerifyGetExtended(m_Address, QUERY_COMMAND1, out result) == 1)
                        {
                            inputCntl1.Command = result;
                        }
                        break;

                    case 8:
                        if (inputCntl5.Download && VerifyGetExtended(m_Address, QUERY_PIR_PROFILE2, out result) == 1)
                        {
                            inputCntl5.Config = result;
                        }
                        break;
                    case 9:
                        if (inputCntl5.Download && VerifyGetExtended(m_Address, QUERY_OVERRIDE2, out result) == 1)
                        {
                            inputCntl5.Override = result;
                        }
                        break;
                    case 10:
                        if (inputCntl5.Download && VerifyGetExtended(m_Address, QUERY_WARNING2, out result) == 1)
                        {
                            inputCntl5.Warning = result;
                        }
                        break;
                    case 11:
                        if (inputCntl5.Download && VerifyGetExtended(m_Address, QUERY_COMMAND2, out result) == 1)
                        {
                            inputCntl5.Command = result;
                        }
                        break;

                    case 12:
                        SendExtended(m_Address, SET_CURRENTINPUT, 1);
                        m_CurrentInput = 2;
                        m_Read = true;
                        break;
                    case 13:
                        if (ucGroups2.Download && VerifyGetExtended(m_Address, QUERY_PIR_FLAGS, out result) == 1)
                        {
                            ucGroups2.flags = result;
                        }
                        break;
                    case 14:
                        if (ucGroups2.Download && VerifyGetExtended(m_Address, QUERY_PIR_MAPL, out result) == 1)
                        {
                            ucGroups2.GroupLower = result;
                        }
                        break;
                    case 15:
                        if (ucGroups2.Download && VerifyGetExtended(m_Address, QUERY_PIR_MAPH, out result) == 1)
                        {
                            ucGroups2.GroupUpper = result;
                        }
                        break;
                    case 16:
                        if (inputCntl2.Download && VerifyGetExtended(m_Address, QUERY_PIR_PROFILE1, out result) == 1)
                        {
                            inputCntl2.Config = result;
                        }
                        break;
                    case 17:
                        if (inputCntl2.Download && VerifyGetExtended(m_Address, QUERY_OVERRIDE1, out result) == 1)
                        {
                            inputCntl2.Override = result;
                        }
                        break;
                    case 18:
                        if (inputCntl2.Download && VerifyGetExtended(m_Address, QUERY_WARNING1, out result) == 1)
                        {
                            inputCntl2.Warning = result;
                        }
                        break;
                    case 19:
                        if (inputCntl2.Download && VerifyGetExtended(m_Address, QUERY_COMMAND1, out result) == 1)
                        {
                            inputCntl2.Command = result;
                        }
                        break;

                    case 20:
                        if (inputCntl6.Download && VerifyGetExtended(m_Address, QUERY_PIR_PROFILE2, out result) == 1)
                        {
                            inputCntl6.Config = result;
                        }
                        break;
                    case 21:
                        if (inputCntl6.Download && VerifyGetExtended(m_Address, QUERY_OVERRIDE2, out result) == 1)
                        {
                            inputCntl6.Override = result;
                        }
                        break;
                    case 22:
                        if (inputCntl6.Download && VerifyGetExtended(m_Address, QUERY_WARNING2, out result) == 1)
                        {
                            inputCntl6.Warning = result;
                        }
                        break;
                    case 23:
                        if (inputCntl6.Download && VerifyGetExtended(m_Address, QUERY_COMMAND2, out result) == 1)
                        {
                            inputCntl6.Command = result;
                        }
                        break;

                    case 24:
                        SendExtended(m_Address, SET_CURRENTINPUT, 2);
                        m_CurrentInput = 3;
                        m_Read = true;
                        break;
                    case 25:
                        if (ucGroups3.Download && VerifyGetExtended(m_Address, QUERY_PIR_FLAGS, out result) == 1)
                        {
                            ucGroups3.flags = result;
                        }
                        break;
                    case 26:
                        if (ucGroups3.Download && VerifyGetExtended(m_Address, QUERY_PIR_MAPL, out result) == 1)
                        {
                            ucGroups3.GroupLower = result;
                        }
                        break;
                    case 27:
                        if (ucGroups3.Download && VerifyGetExtended(m_Address, QUERY_PIR_MAPH, out result) == 1)
                        {
                            ucGroups3.GroupUpper = result;
                        }
                        break;
                    case 28:
                        if (inputCntl3.Download && VerifyGetExtended(m_Address, QUERY_PIR_PROFILE1, out result) == 1)
                        {
                            inputCntl3.Config = result;
                        }
                        break;
                    case 29:
                        if (inputCntl3.Download && VerifyGetExtended(m_Address, QUERY_OVERRIDE1, out result) == 1)
                        {
                            inputCntl3.Override = result;
                        }
                        break;
                    case 30:
                        if (inputCntl3.Download && VerifyGetExtended(m_Address, QUERY_WARNING1, out result) == 1)
                        {
                            inputCntl3.Warning = result;
                        }
                        break;
                    case 31:
                        if (inputCntl3.Download && VerifyGetExtended(m_Address, QUERY_COMMAND1, out result) == 1)
                        {
                            inputCntl3.Command = result;
                        }
                        break;

                    case 32:
                        if (inputCntl7.Download && VerifyGetExtended(m_Address, QUERY_PIR_PROFILE2, out result) == 1)
                        {
                            inputCntl7.Config = result;
                        }
                        break;
                    case 33:
                        if (inputCntl7.Download && VerifyGetExtended(m_Address, QUERY_OVERRIDE2, out result) == 1)
                        {
                            inputCntl7.Override = result;
                        }
                        break;
                    case 34:
                        if (inputCntl7.Download && VerifyGetExtended(m_Address, QUERY_WARNING2, out result) == 1)
                        {
                            inputCntl7.Warning = result;
                        }
                        break;
                    case 35:
                        if (inputCntl7.Download && VerifyGetExtended(m_Address, QUERY_COMMAND2, out result) == 1)
                        {
                            inputCntl7.Command = result;
                        }
                        break;

                    case 36:
                        SendExtended(m_Address, SET_CURRENTINPUT, 3);
                        m_CurrentInput = 4;
                        m_Read = true;
                        break;
                    case 37:
                        if (ucGroups4.Download && VerifyGetExtended(m_Address, QUERY_PIR_FLAGS, out result) == 1)
                        {
                            ucGroups4.flags = result;
                        }
                        break;
                    case 38:
                        if (ucGroups4.Download && VerifyGetExtended(m_Address, QUERY_PIR_MAPL, out result) == 1)
                        {
                            ucGroups4.GroupLower = result;
                        }
                        break;
                    case 39:
                        if (ucGroups4.Download && VerifyGetExtended(m_Address, QUERY_PIR_MAPH, out result) == 1)
                        {
                            ucGroups4.GroupUpper = result;
                        }
                        break;
                    case 40:
                        if (inputCntl4.Download && VerifyGetExtended(m_Address, QUERY_PIR_PROFILE1, out result) == 1)
                        {
                            inputCntl4.Config = result;
                        }
                        break;
                    case 41:
                        if (inputCntl4.Download && VerifyGetExtended(m_Address, QUERY_OVERRIDE1, out result) == 1)
                        {
                            inputCntl4.Override = result;
                        }
                        break;
                    case 42:
                        if (inputCntl4.Download && VerifyGetExtended(m_Address, QUERY_WARNING1, out result) == 1)
                        {
                            inputCntl4.Warning = result;
                        }
                        break;
                    case 43:
                        if (inputCntl4.Download && VerifyGetExtended(m_Address, QUERY_COMMAND1, out result) == 1)
                        {
                            inputCntl4.Command = result;
                        }
                        break;

                    case 44:
                        if (inputCntl8.Download && VerifyGetExtended(m_Address, QUERY_PIR_PROFILE2, out result) == 1)
                        {
                            inputCntl8.Config = result;
                        }
                        break;
                    case 45:
                        if (inputCntl8.Download && VerifyGetExtended(m_Address, QUERY_OVERRIDE2, out result) == 1)
                        {
                            inputCntl8.Override = result;
                        }
                        break;
                    case 46:
                        if (inputCntl8.Download && VerifyGetExtended(m_Address, QUERY_WARNING2, out result) == 1)
                        {
                            inputCntl8.Warning = result;
                        }
                        break;
                    case 47:
                        if (inputCntl8.Download && VerifyGetExtended(m_Address, QUERY_COMMAND2, out result) == 1)
                        {
                            inputCntl8.Command = result;
                        }
                        break;

                    default:
                        tmrRead.Enabled = false;
                        progressBar.Value += 1;
                        System.Console.WriteLine("ReadPos=Done");
                        return;
                }
                // A No in VerifyGetExtended sets m_Abort and the timer stays off, ending the read
                // at the current position.
                if (!m_Abort) tmrRead.Enabled = true;
                progressBar.Value += 1;
                m_ReadPos++;
                System.Console.WriteLine("ReadPos=" + m_ReadPos.ToString());
            }
        }

        /// <summary>
        /// Starts a read from position 0 on the next tick, with the abort flag cleared and the
        /// address captured once.
        /// </summary>
        private void cmdRead_Click(object sender, EventArgs e)
        {
            m_ReadPos = 0;
            // Must be reset here, otherwise an earlier abort would stop the new read after its
            // first step.
            m_Abort = false;
            tmrRead.Enabled = true;
            m_Address = (byte)numAddress.Value;
            progressBar.Value = 0;
        }

        /// <summary>
        /// Clearing every Download box makes all three sequences send only the four select-input
        /// frames.
        /// </summary>
        private void cmdClear_Click(object sender, EventArgs e)
        {
            SetDownloadFlags(false);
        }

        private void cmdSelectAll_Click(object sender, EventArgs e)
        {
            SetDownloadFlags(true);
        }

        /// <summary>
        /// The Download flags gate every value step in tmrSendVerify_Tick, tmrWritePoll_Tick and
        /// tmrRead_Tick; select-input steps ignore them.
        /// </summary>
        private void SetDownloadFlags(bool State)
        {
            ucGroups1.Download = State;
            ucGroups2.Download = State;
            ucGroups3.Download = State;
            ucGroups4.Download = State;

            inputCntl1.Download = State;
            inputCntl2.Download = State;
            inputCntl3.Download = State;
            inputCntl4.Download = State;
            inputCntl5.Download = State;
            inputCntl6.Download = State;
            inputCntl7.Download = State;
            inputCntl8.Download = State;
        }

        /// <summary>
        /// Resets the twelve input and profile controls through Clear; file, IP and address fields
        /// stay as they are.
        /// </summary>
        private void cmdClean_Click(object sender, EventArgs e)
        {
            this.Clear();
        }

        /// <summary>
        /// Closes the socket and ends the application; if Close throws, the exception is swallowed
        /// and Application.Exit is not reached, so the program stays open.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            try
            {
                m_NetDali.Close();
                Application.Exit();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the options dialog preloaded with the current numbering choice and, on OK, stores
        /// the new choice and relabels the controls.
        /// </summary>
        private void mnuOptions_Click(object sender, EventArgs e)
        {
            frmOptions frm = new frmOptions();
            // Changes are written only on OK; Cancel leaves both the stored setting and
            // m_ZeroBased unchanged.
            Settings settings = new Settings();
            frm.ZeroBased = m_ZeroBased;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                m_ZeroBased = frm.ZeroBased;
                settings.ZeroBased = m_ZeroBased;
                settings.Save();
                // Labels reads ZeroBased back through a new Settings object rather than from
                // m_ZeroBased, so the Save call comes before it.
                Labels();
            }

        }

        /// <summary>
        /// Starts the verified write after a Yes; all runs start from position 0 with the abort
        /// flag cleared.
        /// </summary>
        private void cmdSendVerify_Click(object sender, EventArgs e)
        {
            // No leaves every field and timer untouched.
            if (MessageBox.Show("Do you really want to program this controller", "DC200 Download", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                m_WritePos = 0;
                m_Abort = false;
                this.tmrSendVerify.Enabled = true;
                m_Address = (byte)numAddress.Value;
                progressBar.Value = 0;
            }
        }


        /// <summary>
        /// Next position for tmrSendVerify_Tick and tmrWritePoll_Tick; both share it, and 48 or
        /// more means the run is finished.
        /// </summary>
        int m_WritePos;
        /// <summary>
        /// Next position for tmrRead_Tick, using the same 0 to 48 layout.
        /// </summary>
        int m_ReadPos;
        /// <summary>
        /// Device address captured when a run or poll starts, so changes to numAddress only take
        /// effect at the next start.
        /// </summary>
        byte m_Address;
        /// <summary>
        /// Set by SendExtended and GetExtended to end a write tick's loop once a frame has gone
        /// out.
        /// </summary>
        bool m_Sent;
        /// <summary>
        /// Set by GetExtended, and by tmrRead_Tick for select steps, to end a read tick's loop.
        /// </summary>
        bool m_Read;
        /// <summary>
        /// Whether controls are numbered from zero; loaded in Labels and changed through
        /// mnuOptions_Click.
        /// </summary>
        Boolean m_ZeroBased;

        /// <summary>
        /// Input number 1 to 4 shown in the failure prompts; updated by the select-input steps of
        /// the verified write and the read.
        /// </summary>
        int m_CurrentInput;
        /// <summary>
        /// Set when the user answers No to a failure prompt; the verified write and the read check
        /// it before re-enabling their timers, and their start buttons reset it.
        /// </summary>
        bool m_Abort;
        /// <summary>
        /// Set to 60 by CheckDongle, together with m_ChallangeTime.
        /// </summary>
        int m_ChallangeDiff = 0;
        DateTime m_ChallangeTime;

        /// <summary>
        /// Prepares the dongle object, enables Connect according to its result, sets the window
        /// title from it and returns the same result.
        /// </summary>
        private bool CheckDongle()
        {
            // Initialise is called before the runtime priming step, and m_DongleAllowConnect is
            // read only after both.
            m_Dongle.DongleInitialise();
            m_Dongle.DonglePrimeRuntime();
            if (m_Dongle.m_DongleAllowConnect)
            {
                cmdConnect.Enabled = true;
            }
            else
            {
                cmdConnect.Enabled = false;
            }
            m_ChallangeDiff = 60;
            m_ChallangeTime = DateTime.Now;

            // Replaces the designer caption with the dongle object's title.
            this.Text = m_Dongle.DisplayTitle();
            return m_Dongle.m_DongleAllowConnect;
        }

        /// <summary>
        /// Once a second while polling is on, queries the device at m_Address and shows the low
        /// four bits of the reply byte as a 0/1 string, newest first, keeping at most 20 lines.
        /// </summary>
        private void tmrPoll_Tick(object sender, EventArgs e)
        {
            byte reply;
            string outputText;

            // Three bytes because the reply byte is taken from index 1, as in GetExtended.
            byte[] data = new byte[3];
            try
            {
                // Uses the wrapper, so each poll also costs the 80 ms pause on the UI thread.
                reply = this.DaliSend(2, this.m_Address, false, 160, ref data);
                if (reply == 1)
                {
                    // Only an answered query (reply 1) adds a line; silence adds nothing.
                    reply = data[1];

                    // Bits are written from 8 down to 1, e.g. a reply of 0x0A (binary 1010) gives
                    // "1010".
                    if ((reply & 8) > 0)
                    {
                        outputText = "1";
                    }
                    else
                    {
                        outputText = "0";
                    }

                    if ((reply & 4) > 0)
                    {
                        outputText = outputText + "1";
                    }
                    else
                    {
                        outputText += "0";
                    }

                    if ((reply & 2) > 0)
                    {
                        outputText = outputText + "1";
                    }
                    else
                    {
                        outputText += "0";
                    }

                    if ((reply & 1) > 0)
                    {
                        outputText = outputText + "1";
                    }
                    else
                    {
                        outputText += "0";
                    }


                    // Newest reading goes to the top of the list.
                    this.lbInputs.Items.Insert(0, outputText);
                    // When a 21st line arrives, index 20, the oldest, is removed, so the list
                    // stays at 20.
                    if (this.lbInputs.Items.Count > 20)
                    {
                        this.lbInputs.Items.RemoveAt(20);
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Starts or stops the one-second input poll; the address is captured on each change so
        /// tmrPoll_Tick uses the value shown at that moment.
        /// </summary>
        private void chkPoll_CheckedChanged(object sender, EventArgs e)
        {
            this.m_Address = (byte)this.numAddress.Value;
            if (this.chkPoll.Checked)
            {
                this.tmrPoll.Enabled = true;
            }
            else
            {
                this.tmrPoll.Enabled = false;
            }
        }

        /// <summary>
        /// Double-clicking the poll list empties it; polling itself continues.
        /// </summary>
        private void lbInputs_DoubleClick(object sender, EventArgs e)
        {
            this.lbInputs.Items.Clear();
        }

        /// <summary>
        /// Clicking the bar stops a read or an unverified write in progress; the verified write's
        /// timer is not stopped here, and the next Read or Send click restarts from position 0.
        /// </summary>
        private void progressBar_Click(object sender, EventArgs e)
        {
            this.tmrRead.Enabled = false;
            this.tmrWritePoll.Enabled = false;
        }

        /// <summary>
        /// Opens the input-poll dialog modally, handing it this form and the current address.
        /// </summary>
        private void cmdPollInputs_Click(object sender, EventArgs e)
        {
           frmPollInputs  dlg = new frmPollInputs();

            // Also updates m_Address, so later polls on this form use the same address as the
            // dialog.
            this.m_Address = (byte)numAddress.Value;
            dlg.m_Parent = this;
            dlg.m_Address = this.m_Address;
            dlg.ShowDialog();
        }

        /// <summary>
        /// Nothing runs on Load; all setup is done in the constructor.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

        }
    }
}
