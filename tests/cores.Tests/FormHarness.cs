/*
 * Runs frmMain inside a test process much as the program would, and undoes its effects on shared
 * state afterwards. Construction moves the real pubdir.txt aside, clears the settings folder,
 * reloads settings and starts a timer that records and closes message boxes. Tests then Write
 * files, Start the form, Choose a folder and inspect it through Field, Call, Row and Pump. Dispose
 * undoes these steps in reverse. PATH, pubdir.txt beside the test host, SettingsDir and the copied
 * coimg.dll are shared by the whole process, which is why the assembly attribute turns off
 * parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace cores.Tests
{
    /// <summary>
    /// Starts frmMain as Program does, in a temporary folder of its own: pubdir.txt beside the
    /// test host is set aside and put back, the settings live under the temporary folder, and
    /// message boxes are closed and recorded.
    /// </summary>
    public sealed class FormHarness : IDisposable
    {
        /// <summary>
        /// Shared by every harness. It is deleted both when a harness is built and when it is
        /// disposed.
        /// </summary>
        public static readonly string SettingsDir = Path.Combine(Path.GetTempPath(), "cores-tests-settings");
        public static readonly string PubDirFile = Path.Combine(Application.StartupPath, "pubdir.txt");
        /// <summary>
        /// Unique per instance: "N" formats the GUID as 32 hex digits with no hyphens.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "cores-tests-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        public frmMain Form;
        private readonly string savedPubDir;
        private string savedPath;
        private string coimg;
        /// <summary>
        /// A Windows Forms timer, so Tick fires on the UI thread only while the message loop is
        /// pumped, for example inside Pump or Start.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };

        static FormHarness()
        {
            // Set once in the static constructor, so the values are in place before the first
            // instance calls Settings.Reload.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SettingsDir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", SettingsDir);
        }

        public FormHarness()
        {
            Directory.CreateDirectory(Root);
            savedPubDir = Path.Combine(Root, "pubdir.saved");
            if (File.Exists(PubDirFile))
            {
                // Parked inside Root. Dispose moves it back before deleting Root, and reversing
                // that order would lose the original file.
                File.Move(PubDirFile, savedPubDir);
            }
            if (Directory.Exists(SettingsDir))
            {
                Directory.Delete(SettingsDir, true);
            }
            // Drops any values held in memory from an earlier test now that the folder is gone.
            Settings.Reload();
            closer.Tick += delegate
            {
                foreach (Form open in Collect())
                {
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        // Relies on the message box form's type name and a private field named
                        // msgbox_text. If the field is absent, GetField gives null and GetValue
                        // throws.
                        Messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                        open.Close();
                    }
                }
            };
            closer.Start();
        }

        public static ApplicationSettingsBase Settings
        {
            // Default is a static property, so it is read with a null target.
            get { return (ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("cores.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        private static Form[] Collect()
        {
            return Application.OpenForms.Cast<Form>().ToArray();
        }

        /// <summary>
        /// Puts coimg.dll where the code loads it, beside the test host, until Dispose.
        /// </summary>
        public void UseCoimg()
        {
            coimg = Path.Combine(Application.StartupPath, "coimg.dll");
            // File.Copy without overwrite throws if a coimg.dll is already beside the test host.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "coimg.dll"), coimg);
        }

        /// <summary>
        /// Puts a program of that name first on PATH that records its arguments; gives the file
        /// they go to.
        /// </summary>
        public string FakeProgram(string name)
        {
            // The shell script writes all its arguments, joined by spaces through $*, to its own
            // path plus ".args". Waiting for chmod makes sure it is executable before the form
            // runs it.
            string path = Write("bin/" + name, "#!/bin/sh\nprintf '%s' \"$*\" > \"$0.args\"\n");
            Process.Start("chmod", "+x " + path).WaitForExit();
            // PATH is saved and prefixed only on the first call. Later fake programs go into the
            // same Root/bin folder, which is already first on PATH.
            if (savedPath == null)
            {
                savedPath = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(path) + Path.PathSeparator + savedPath);
            }
            return path + ".args";
        }

        /// <summary>Writes a file under Root and gives its full path.</summary>
        public string Write(string relative, string text)
        {
            string path = Path.Combine(Root, relative);
            // Creates subfolders such as "css" for "css/b.css".
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public void WriteHistory(params string[] folders)
        {
            // Overwrites the history with one folder per line, in UTF-16.
            File.WriteAllLines(PubDirFile, folders, System.Text.Encoding.Unicode);
        }

        /// <summary>Creates and shows frmMain, which runs its Load handler.</summary>
        public frmMain Start()
        {
            Form = new frmMain();
            Form.Show();
            // The condition is never true, so this just pumps for 100 ms to let Load and other
            // pending messages run.
            Pump(() => false, 100);
            return Form;
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                // The flags cover both static and instance methods, and Invoke ignores Form for a
                // static one. A missing name makes GetMethod return null, and overloads make it
                // throw.
                return typeof(frmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the method's own exception so tests can assert on it. Its original
                // stack trace is replaced.
                throw e.InnerException;
            }
        }

        public T Field<T>(string name)
        {
            // Only private instance fields are searched, such as the designer's controls.
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>Raises a control's event through its protected On... method, as Windows Forms does.</summary>
        public static void Raise(object control, string onEvent, EventArgs e)
        {
            // The overload is chosen by the exact runtime type of e.
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public string[] Rows(int column)
        {
            return List.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        public ListViewItem Row(string name)
        {
            // Single throws when no row matches or more than one does. For example, "a.js" would
            // also match a row ending in "data.js".
            return List.Items.Cast<ListViewItem>().Single(i => i.Text.EndsWith(name));
        }

        public ListView List { get { return Field<ListView>("fileListView"); } }

        public ComboBox Folders { get { return Field<ComboBox>("DirectoryBox"); } }

        public string Status { get { return Field<Label>("StatusLabel").Text; } }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public bool Pump(Func<bool> until, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until())
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            // One last check after the deadline, so a condition that became true during the final
            // sleep still counts.
            return until();
        }

        /// <summary>Lists the folder by choosing it in DirectoryBox, as the history does.</summary>
        public void Choose(string folder)
        {
            WriteHistory(folder);
            // Refills DirectoryBox from the history just written. FindString matches by prefix,
            // and if nothing matches it gives -1, which clears the selection.
            Call("LoadPublishedDirectories");
            Folders.SelectedIndex = Folders.FindString(folder);
            Pump(() => false, 50);
        }

        public void Dispose()
        {
            // Stopped first so that no Tick runs over forms that are being disposed.
            closer.Stop();
            if (Form != null && !Form.IsDisposed)
            {
                Form.Dispose();
            }
            foreach (Form open in Collect())
            {
                open.Dispose();
            }
            // Removes the history this test wrote before the saved one is put back. File.Delete
            // does nothing if the file is missing.
            File.Delete(PubDirFile);
            if (coimg != null)
            {
                File.Delete(coimg);
            }
            if (savedPath != null)
            {
                Environment.SetEnvironmentVariable("PATH", savedPath);
            }
            if (File.Exists(savedPubDir))
            {
                File.Move(savedPubDir, PubDirFile);
            }
            Directory.Delete(Root, true);
            if (Directory.Exists(SettingsDir))
            {
                Directory.Delete(SettingsDir, true);
            }
        }
    }
}
