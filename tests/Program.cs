using System;
using System.Reflection;
using System.Windows.Forms;

namespace DC200.Tests
{
    static class Program
    {
        /// <summary>
        /// Runs this assembly's tests in NUnit's console runner inside this process, so that
        /// Environment.GetCommandLineArgs(), which Form1 reads, holds no runner arguments. Given the
        /// editor's own command line instead, it opens Form1 with it and prints the IP, line and
        /// address that the window shows.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length > 0)
            {
                using (Form1 form = new Form1())
                {
                    Console.WriteLine(Reach.Get<TextBox>(form, "txtIP").Text + "," + Reach.Get<ComboBox>(form, "cboLoop").SelectedIndex + "," + Reach.Get<NumericUpDown>(form, "numAddress").Value);
                }
                return 0;
            }
            return NUnit.ConsoleRunner.Runner.Main(new string[] { Assembly.GetExecutingAssembly().Location, "-nologo", "-noshadow" });
        }
    }

    /// <summary>
    /// Reaches Form1's private fields and handlers, as the program's own events would.
    /// </summary>
    static class Reach
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, Any).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Any).Invoke(target, args);
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        public static UCGroups[] Groups(Form1 form)
        {
            return new UCGroups[] { Get<UCGroups>(form, "ucGroups1"), Get<UCGroups>(form, "ucGroups2"),
                Get<UCGroups>(form, "ucGroups3"), Get<UCGroups>(form, "ucGroups4") };
        }

        /// <summary>
        /// inputCntl1 to inputCntl8: profile 1 inputs 1 to 4, then profile 2 inputs 1 to 4.
        /// </summary>
        public static InputCntl[] Profiles(Form1 form)
        {
            InputCntl[] rows = new InputCntl[8];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = Get<InputCntl>(form, "inputCntl" + (i + 1));
            }
            return rows;
        }

        /// <summary>
        /// A value for each row (0 to 3 the group rows, 4 to 11 the profile rows) and field, none
        /// of them a row's starting value.
        /// </summary>
        public static byte Value(int seed, int row, int field)
        {
            return (byte)(seed + row * 7 + field * 31);
        }

        public static byte[] Expected(int seed, int row, int fields)
        {
            byte[] values = new byte[fields];
            for (int f = 0; f < fields; f++)
            {
                values[f] = Value(seed, row, f);
            }
            return values;
        }

        public static void Fill(Form1 form, int seed)
        {
            UCGroups[] groups = Groups(form);
            for (int r = 0; r < groups.Length; r++)
            {
                groups[r].flags = Value(seed, r, 0);
                groups[r].GroupLower = Value(seed, r, 1);
                groups[r].GroupUpper = Value(seed, r, 2);
            }
            InputCntl[] profiles = Profiles(form);
            for (int r = 0; r < profiles.Length; r++)
            {
                profiles[r].Config = Value(seed, 4 + r, 0);
                profiles[r].Command = Value(seed, 4 + r, 1);
                profiles[r].Override = Value(seed, 4 + r, 2);
                profiles[r].Warning = Value(seed, 4 + r, 3);
            }
        }

        public static byte[] Row(UCGroups row)
        {
            return new byte[] { row.flags, row.GroupLower, row.GroupUpper };
        }

        public static byte[] Row(InputCntl row)
        {
            return new byte[] { row.Config, row.Command, row.Override, row.Warning };
        }
    }
}
