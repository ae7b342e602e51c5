/*
 * Drives Form1's jobs on the DALI bus end to end against one controller process, which answers for
 * devices 20 and 21 and takes new input states on its standard input. Each test builds a form
 * through Connect, which opens the form's own DaliSocket to 127.0.0.1. It then calls the form's
 * private click and tick handlers through Reach. Run steps a job's tick handler by hand until the
 * job turns its timer off, so no message loop is needed. Rows are filled with Reach.Value
 * patterns, so a read back can be compared row by row with Reach.Expected.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DaliSkt;
using NUnit.Framework;

namespace DC200.Tests
{
    /// <summary>
    /// The jobs on the DALI bus against the controller stand-in, with devices at 20 and 21. The
    /// dongle stand-in keeps Connect disabled, so each test opens the socket as cmdConnect_Click
    /// does after the dongle's check.
    /// </summary>
    [TestFixture]
    public class BusTests
    {
        /// <summary>
        /// Shared by every test in the fixture: started once before the first test and killed after
        /// the last.
        /// </summary>
        Process m_Controller;

        [TestFixtureSetUp]
        public void StartController()
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(BusTests).Assembly.Location), "DaliController.exe");
            // The controller must sit beside the test assembly; it runs under mono with the two
            // device addresses as arguments, and the quotes keep a path with spaces as one
            // argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" 20 21");
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            m_Controller = Process.Start(start);
            // ReadLine blocks until the controller prints its first line, which must start with
            // "Listening", so no test tries to connect before that line appears.
            StringAssert.StartsWith("Listening", m_Controller.StandardOutput.ReadLine());
        }

        [TestFixtureTearDown]
        public void StopController()
        {
            m_Controller.Kill();
            // Waiting for the exit lets the killed process finish ending before the fixture is
            // done.
            m_Controller.WaitForExit();
        }

        void SetInputs(string line)
        {
            // The line is an address, then the input states, as in "20 0101"; reading the
            // controller's answer here keeps its output in step, so the next reply line read
            // belongs to the next command.
            m_Controller.StandardInput.WriteLine(line);
            StringAssert.StartsWith("Inputs", m_Controller.StandardOutput.ReadLine());
        }

        static Form1 Connect(int address)
        {
            Form1 form = new Form1();
            Reach.Get<NumericUpDown>(form, "numAddress").Value = address;
            DaliSocket socket = Reach.Get<DaliSocket>(form, "m_NetDali");
            socket.IPAddress = "127.0.0.1";
            // The line is taken from the form's loop combo, so the socket uses whatever line the
            // form shows; a failed Open fails the test here rather than later, when DaliSend would
            // throw on the closed socket.
            socket.Loop = (byte)Reach.Get<ComboBox>(form, "cboLoop").SelectedIndex;
            Assert.IsTrue(socket.Open());
            return form;
        }

        /// <summary>
        /// Drives a run's timer ticks until the run stops its timer.
        /// </summary>
        static void Run(Form1 form, string timer, string tick)
        {
            Timer running = Reach.Get<Timer>(form, timer);
            // The cap of 100 ticks makes a run that never stops its timer fail the assert below
            // instead of hanging the test.
            for (int i = 0; i < 100 && running.Enabled; i++)
            {
                Reach.Click(form, tick);
            }
            Assert.IsFalse(running.Enabled, timer + " still runs");
        }

        static void Read(Form1 form)
        {
            Reach.Click(form, "cmdRead_Click");
            Run(form, "tmrRead", "tmrRead_Tick");
            // The end state the tests require of a finished read: progress at 49, m_CurrentInput
            // at 4, and tmrPoll left off.
            Assert.AreEqual(49, Reach.Get<ProgressBar>(form, "progressBar").Value);
            Assert.AreEqual(4, Reach.Get<int>(form, "m_CurrentInput"), "the input the read is on");
            Assert.IsFalse(Reach.Get<Timer>(form, "tmrPoll").Enabled, "the hidden inputs poll was started");
        }

        [Test]
        public void WriteThenReadBackIntoClearedRows()
        {
            using (Form1 form = Connect(20))
            {
                Reach.Fill(form, 9);
                Reach.Click(form, "cmdSelectAll_Click");
                // What cmdSendVerify_Click does once its question is answered Yes.
                Reach.Set(form, "m_WritePos", 0);
                Reach.Set(form, "m_Abort", false);
                Reach.Set(form, "m_Address", (byte)20);
                Reach.Get<ProgressBar>(form, "progressBar").Value = 0;
                // Enabling the timer last starts the run only after the write position, abort flag
                // and progress are set.
                Reach.Get<Timer>(form, "tmrSendVerify").Enabled = true;
                Run(form, "tmrSendVerify", "tmrSendVerify_Tick");

                // Clearing the rows after the write means that any value the read shows came back
                // from device 20, not from the form; Clear also unticks Download, hence Select All
                // again.
                Reach.Click(form, "cmdClean_Click");
                Reach.Click(form, "cmdSelectAll_Click");
                Read(form);

                UCGroups[] groups = Reach.Groups(form);
                for (int r = 0; r < 4; r++)
                {
                    // Group rows are Reach rows 0 to 3 with three fields; profile rows are 4 to 11
                    // with four. For example, seed 9 and profile row 0 (Reach row 4) give 9+28 =
                    // 37, then 68, 99 and 130.
                    Assert.AreEqual(Reach.Expected(9, r, 3), Reach.Row(groups[r]), "input row " + r);
                }
                InputCntl[] profiles = Reach.Profiles(form);
                for (int r = 0; r < 8; r++)
                {
                    Assert.AreEqual(Reach.Expected(9, 4 + r, 4), Reach.Row(profiles[r]), "profile row " + r);
                }
            }
        }

        [Test]
        public void SendThenReadTheTickedRowsAndDisconnect()
        {
            using (Form1 form = Connect(21))
            {
                Reach.Fill(form, 4);
                Reach.Click(form, "cmdSelectAll_Click");
                Reach.Click(form, "cmdSend_Click");
                // This path writes seed 4 to device 21 through cmdSend_Click and tmrWritePoll
                // rather than the verify run.
                Run(form, "tmrWritePoll", "tmrWritePoll_Tick");

                Reach.Click(form, "cmdClean_Click");
                UCGroups[] groups = Reach.Groups(form);
                InputCntl[] profiles = Reach.Profiles(form);
                groups[1].Download = true;
                // Only these two rows are ticked, so the read should fill only them; profile row 5
                // is Reach row 9, so it expects 4+63 = 67, then 98, 129 and 160.
                profiles[5].Download = true;
                Read(form);

                Assert.AreEqual(Reach.Expected(4, 1, 3), Reach.Row(groups[1]));
                Assert.AreEqual(Reach.Expected(4, 9, 4), Reach.Row(profiles[5]));
                Assert.AreEqual(new byte[] { 0, 0, 0 }, Reach.Row(groups[0]));
                // The unticked rows still hold Clear's starting values, which shows the read
                // skipped them.
                Assert.AreEqual(new byte[] { 0, 0, 20, 5 }, Reach.Row(profiles[4]));

                Reach.Click(form, "cmdDrop_Click");
                byte[] data = new byte[3];
                // After the drop, the form's DaliSend is expected to return 0 and Send to be
                // disabled.
                Assert.AreEqual(0, form.DaliSend(2, 21, false, 160, ref data));
                Assert.IsFalse(Reach.Get<Button>(form, "cmdSend").Enabled);
            }
        }

        [Test]
        public void PollInputsListsTheInputBits()
        {
            using (Form1 form = Connect(20))
            using (frmPollInputs poll = new frmPollInputs())
            {
                poll.m_Parent = form;
                poll.m_Address = 20;
                ListBox list = Reach.Get<ListBox>(poll, "lbInputs");
                poll.m_Address = 30;
                Reach.Click(poll, "cmdRead_Click");
                // The controller was started for 20 and 21 only, so a read at 30 gets no answer
                // and must list nothing.
                Assert.AreEqual(0, list.Items.Count, "an entry with no device");

                poll.m_Address = 20;
                SetInputs("20 0101");
                Reach.Click(poll, "cmdRead_Click");
                Assert.AreEqual("0101", list.Items[0]);

                Reach.Get<CheckBox>(poll, "chkChange").Checked = true;
                Reach.Click(poll, "cmdRead_Click");
                // With chkChange on, a read that finds the same inputs adds no entry.
                Assert.AreEqual(1, list.Items.Count);

                SetInputs("20 1100");
                Reach.Get<CheckBox>(poll, "chkPoll").Checked = true;
                Assert.IsTrue(Reach.Get<Timer>(poll, "tmrPoll").Enabled);
                Reach.Click(poll, "tmrPoll_Tick");
                // One tick of the poll timer reads the new state; the newest entry goes first in
                // the list.
                Assert.AreEqual(new object[] { "1100", "0101" }, list.Items);

                // Only input 1 shows: a change on input 3 alone is hidden.
                Reach.Get<CheckBox>(poll, "chkMask").Checked = true;
                Reach.Get<CheckBox>(poll, "chkMask1").Checked = true;
                Reach.Click(poll, "cmdRead_Click");
                SetInputs("20 1000");
                Reach.Click(poll, "cmdRead_Click");
                // Only one masked entry is expected: with chkChange still on, the read of 1000
                // gives the same masked text as the read before it, so it is not listed.
                Assert.AreEqual(new object[] { "---0", "1100", "0101" }, list.Items);

                Reach.Click(poll, "cmdClear_Click");
                Assert.AreEqual(0, list.Items.Count);
            }
        }
    }
}
