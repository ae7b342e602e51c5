/*
 * Checks Form1's behaviour that needs no bus: saving and loading a file, the New, Clear, Select
 * All and Clear All buttons, Save's tie to the file name, the dongle's refusal, labels under the
 * ZeroBased setting, and a group row's bits. SetUp gives each test a new form and TearDown
 * disposes it, so no test sees another's rows. Tests reach private controls and handlers through
 * Reach, as the form's own events would. Reach.Fill puts a distinct value in every field, so each
 * can be traced after a step.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace DC200.Tests
{
    [TestFixture]
    public class FormTests
    {
        Form1 m_Form;

        [SetUp]
        public void OpenForm()
        {
            m_Form = new Form1();
        }

        [TearDown]
        public void CloseForm()
        {
            m_Form.Dispose();
        }

        [Test]
        public void SavedFileLoadsBackIntoTheSameRows()
        {
            Reach.Fill(m_Form, 3);
            Reach.Get<TextBox>(m_Form, "txtDescription").Text = "Hall";
            Reach.Get<TextBox>(m_Form, "txtIP").Text = "10.1.2.3";
            Reach.Get<ComboBox>(m_Form, "cboLoop").SelectedIndex = 1;
            Reach.Get<NumericUpDown>(m_Form, "numAddress").Value = 33;
            string path = Path.GetTempFileName();
            try
            {
                Reach.Call(m_Form, "SaveConfig", path);
                // DCLoad is static and reads the file back into a DCDevice, so the check covers
                // the file, not the form's controls.
                DCDevice device = Form1.DCLoad(path);

                Assert.AreEqual("Hall", device.Description);
                Assert.AreEqual("10.1.2.3", device.IP);
                Assert.AreEqual(1, device.Loop);
                Assert.AreEqual(33, device.Address);
                Assert.AreEqual(4, device.Inputs.Length);
                for (int r = 0; r < 4; r++)
                {
                    InputSettings input = device.Inputs[r];
                    Assert.AreEqual(Reach.Expected(3, r, 3), new byte[] { input.Flags, input.GroupsLower, input.GroupsUpper });
                }
                Assert.AreEqual(2, device.Profiles.Length);
                for (int r = 0; r < 8; r++)
                {
                    // Row r is item r % 4 of profile r / 4; for example, r = 5 is profile 1, item
                    // 1, Reach row 9, so seed 3 gives 3+63 = 66, then 97, 128 and 159.
                    ProfileInput item = device.Profiles[r / 4].Items[r % 4];
                    Assert.AreEqual(Reach.Expected(3, 4 + r, 4), new byte[] { item.Config, item.Command, item.Override, item.Warning });
                }
            }
            finally
            {
                // In finally, so the temp file goes even when an assert fails.
                File.Delete(path);
            }
        }

        [Test]
        public void TheCommandLineSetsTheIPLineAndAddress()
        {
            // Runs this test assembly itself with one argument, so Program.Main takes its
            // command-line branch, opens Form1 and prints the IP, line and address the form took
            // from the argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(FormTests).Assembly.Location + "\" 127.0.0.1,1,20");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process editor = Process.Start(start))
            {
                Assert.AreEqual("127.0.0.1,1,20", editor.StandardOutput.ReadLine());
                editor.WaitForExit();
            }
        }

        [Test]
        public void NewResetsTheHeaderAndKeepsTheRows()
        {
            Reach.Fill(m_Form, 3);
            Reach.Get<Label>(m_Form, "txtFileName").Text = "old.xml";
            Reach.Get<TextBox>(m_Form, "txtDescription").Text = "Hall";
            Reach.Get<ComboBox>(m_Form, "cboLoop").SelectedIndex = 1;

            Reach.Click(m_Form, "cmdNew_Click");

            Assert.AreEqual("", Reach.Get<Label>(m_Form, "txtFileName").Text);
            Assert.AreEqual("", Reach.Get<TextBox>(m_Form, "txtDescription").Text);
            Assert.AreEqual("", Reach.Get<TextBox>(m_Form, "txtIP").Text);
            Assert.AreEqual(0, Reach.Get<ComboBox>(m_Form, "cboLoop").SelectedIndex);
            Assert.AreEqual(0, Reach.Get<NumericUpDown>(m_Form, "numAddress").Value);
            // New clears the header but not the rows: profile row 0 still holds Fill's values,
            // 3+28 = 31, then 62, 93 and 124.
            Assert.AreEqual(Reach.Expected(3, 4, 4), Reach.Row(Reach.Profiles(m_Form)[0]));
        }

        [Test]
        public void ClearPutsEveryRowBackToItsStart()
        {
            Reach.Fill(m_Form, 3);
            Reach.Click(m_Form, "cmdSelectAll_Click");

            Reach.Click(m_Form, "cmdClean_Click");

            foreach (UCGroups row in Reach.Groups(m_Form))
            {
                Assert.AreEqual(new byte[] { 0, 0, 0 }, Reach.Row(row));
                Assert.IsFalse(row.Download);
            }
            foreach (InputCntl row in Reach.Profiles(m_Form))
            {
                // Clear puts the starting values back (0, 0, 20, 5 for a profile row) and unticks
                // Download, even though Select All had ticked it.
                Assert.AreEqual(new byte[] { 0, 0, 20, 5 }, Reach.Row(row));
                Assert.IsFalse(row.Download);
            }
        }

        [Test]
        public void SelectAllAndClearAllSetEveryDownloadBox()
        {
            Reach.Click(m_Form, "cmdSelectAll_Click");
            Assert.That(Array.TrueForAll(Reach.Groups(m_Form), row => row.Download));
            Assert.That(Array.TrueForAll(Reach.Profiles(m_Form), row => row.Download));

            Reach.Click(m_Form, "cmdClear_Click");
            Assert.That(Array.TrueForAll(Reach.Groups(m_Form), row => !row.Download));
            Assert.That(Array.TrueForAll(Reach.Profiles(m_Form), row => !row.Download));
        }

        [Test]
        public void SaveIsEnabledOnlyWhileAFileNameShows()
        {
            Button save = Reach.Get<Button>(m_Form, "cmdSave");
            Label fileName = Reach.Get<Label>(m_Form, "txtFileName");
            Assert.IsFalse(save.Enabled);

            fileName.Text = "hall.xml";
            // The label's Text is set directly, with no handler called, so the form itself must
            // react to the text changing.
            Assert.IsTrue(save.Enabled);

            fileName.Text = "";
            Assert.IsFalse(save.Enabled);
        }

        [Test]
        public void TheDonglesRefusalLeavesConnectDisabled()
        {
            Assert.IsFalse(Reach.Get<Button>(m_Form, "cmdConnect").Enabled);
            Assert.AreEqual(new DongleSupport().DisplayTitle(), m_Form.Text);
        }

        [Test]
        public void LabelsFollowTheSavedSetting()
        {
            // The settings class is found by name; in finally the old value is written back,
            // because Save stores the setting beyond this test.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)Activator.CreateInstance(typeof(Form1).Assembly.GetType("DC200.Properties.Settings"));
            object saved = settings["ZeroBased"];
            try
            {
                foreach (bool zeroBased in new bool[] { true, false })
                {
                    settings["ZeroBased"] = zeroBased;
                    settings.Save();
                    int first = zeroBased ? 0 : 1;
                    using (Form1 form = new Form1())
                    {
                        UCGroups[] groups = Reach.Groups(form);
                        Assert.AreEqual("Input " + first, groups[0].Description);
                        Assert.AreEqual("Input " + (3 + first), groups[3].Description);
                        // With ZeroBased on, labels count from 0 (box chkGroup15 reads "15"); with
                        // it off, they count from 1 (it reads "16"); profile row 7, profile 2
                        // input 4, reads as the fourth input.
                        Assert.AreEqual((15 + first).ToString(), Reach.Get<CheckBox>(groups[0], "chkGroup15").Text);
                        Assert.AreEqual("Input " + (3 + first), Reach.Profiles(form)[7].Description);
                    }
                }
            }
            finally
            {
                settings["ZeroBased"] = saved;
                settings.Save();
            }
        }

        [Test]
        public void GroupBoxesAndFlagsFollowTheirBits()
        {
            UCGroups row = Reach.Groups(m_Form)[0];
            row.GroupLower = 0x05;
            row.GroupUpper = 0x80;
            for (int n = 0; n < 16; n++)
            {
                // 0x05 sets bits 0 and 2 of the lower byte, boxes 0 and 2; 0x80 sets bit 7 of the
                // upper byte, box 8+7 = 15.
                Assert.AreEqual(n == 0 || n == 2 || n == 15, Reach.Get<CheckBox>(row, "chkGroup" + n).Checked, "group " + n);
            }

            row.flags = 0x06;
            Assert.IsFalse(row.Inverted);
            row.Inverted = true;
            // 0x06 has bit 0 clear, so Inverted reads false; setting Inverted sets bit 0 and keeps
            // bits 1 and 2, giving 0x07.
            Assert.AreEqual(0x07, row.flags);
        }
    }
}
