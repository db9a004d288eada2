/*
 * Gives the tests a running copy of the program's form and control over its surroundings. WithForm
 * builds a TestForm on its own STA thread, where a timer records and closes every message box so
 * the tests can assert on Messages, and it rethrows any failure on the calling thread. Settings
 * and the service endpoint are changed by rewriting the test process's .config file and then
 * reloading it, so the form reads the new values when it starts. Because Messages, Answer and the
 * .config file are shared by all tests, the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using FarPoint.Win.Spread;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BulkUploader.Tests
{
    /// <summary>
    /// The program's form, with its grid and controls at hand.
    /// </summary>
    public class TestForm : FrmBulkUploader
    {
        /// <summary>
        /// The spread control's active sheet, where the tests read and set cell values by row and
        /// column.
        /// </summary>
        public SheetView Sheet
        {
            get { return fpBulkUpload.ActiveSheet; }
        }

        public DataGridView Grid
        {
            // The tests treat the spread control's first child as a DataGridView and edit cells
            // through it; the cast throws if that child is anything else.
            get { return (DataGridView)fpBulkUpload.Controls[0]; }
        }

        public T Find<T>(string name) where T : Control
        {
            // Searches child controls at every depth; indexing the first match throws when no
            // control has the name.
            return (T)Controls.Find(name, true)[0];
        }

        public void ClickButton(string buttonName)
        {
            Find<Button>(buttonName).PerformClick();
        }

        /// <summary>
        /// Types the text into a grid cell as a user does.
        /// </summary>
        public void Type(int row, int column, string text)
        {
            // Making the cell current, then beginning and ending the edit, runs the grid's own
            // edit events, so the program reacts as it would to a keyboard entry.
            Grid.CurrentCell = Grid[column, row];
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = text;
            Grid.EndEdit();
        }

        public int RowOf(string fileName)
        {
            // Single throws unless exactly one row has the name in column 3, so a duplicate or
            // missing file fails the test here.
            return Enumerable.Range(0, Sheet.RowCount).Single(row => Equals(Sheet.GetValue(row, 3), fileName));
        }

        public void List(string sourceFolder)
        {
            // The path goes into the source text box and the list button is clicked, just as a
            // user would do it.
            Find<TextBox>("txtBxSrcPath").Text = sourceFolder;
            ClickButton("btnListAllFiles");
        }
    }

    internal static class Harness
    {
        /// <summary>
        /// These are the ports the endpoint can point at: the HTTP port is the one restored after
        /// each change, and the other two are used for the FTP mode and for no service.
        /// </summary>
        public const int HttpServicePort = 8733;
        public const int FtpServicePort = 8734;
        public const int NoServicePort = 8735;

        /// <summary>
        /// The texts of the message boxes shown since the form was made; each is closed with OK,
        /// or with Answer when it asks a question.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// WithForm resets this to Yes; a test sets No before an action whose question it wants
        /// declined.
        /// </summary>
        public static DialogResult Answer = DialogResult.Yes;

        /// <summary>
        /// The folder of tests/run.sh's run: the stand-ins' folders lie under it.
        /// </summary>
        public static string RunFolder
        {
            get { return Environment.GetEnvironmentVariable("BULKUPLOADER_RUN"); }
        }

        public static string NewFolder()
        {
            // A GUID in N format is 32 hex digits without dashes, which keeps each folder unique
            // under one shared temp folder.
            string folder = Path.Combine(Path.GetTempPath(), "BulkUploaderTest", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string WriteFile(string folder, string name, int size)
        {
            string path = Path.Combine(folder, name);
            byte[] bytes = new byte[size];
            // Seeding with the size makes equal sizes give equal bytes; tests that check contents
            // read the file back rather than rebuild it.
            new Random(size).NextBytes(bytes);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// Makes the form on a thread of its own, shows it and runs the body there.
        /// </summary>
        public static void WithForm(Action<TestForm> body)
        {
            // Cleared here so each test sees only the messages raised by its own form.
            Messages.Clear();
            Answer = DialogResult.Yes;
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                // The WinForms timer ticks on this thread's message loop, which keeps running
                // while a modal message box is open, so every 50 ms it can close a box the form is
                // waiting on. It starts before the form is made, so boxes shown during loading are
                // caught too.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (sender, e) => CloseMessageBoxes();
                timer.Start();
                try
                {
                    using (TestForm form = new TestForm())
                    {
                        form.Show();
                        // Lets the form's load handlers and startup messages run before the body
                        // acts.
                        Application.DoEvents();
                        body(form);
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                timer.Dispose();
            });
            // Windows Forms needs a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                // Rethrows on the test's thread with the original stack trace, so xunit reports
                // the failure as it happened.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        private static void CloseMessageBoxes()
        {
            // ToList takes a copy because setting DialogResult closes the box, which changes
            // OpenForms while the loop is running.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add((string)MessageBoxField(box, "msgbox_text"));
                // A Yes/No box gets Answer and any other box gets OK; setting DialogResult on a
                // modal form closes it.
                box.DialogResult = (MessageBoxButtons)MessageBoxField(box, "msgbox_buttons") == MessageBoxButtons.YesNo ? Answer : DialogResult.OK;
            }
        }

        private static object MessageBoxField(Form box, string name)
        {
            // Reads a private instance field by name; if the field is not there, GetField returns
            // null and the call throws.
            return box.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        public static string ReadSetting(string key)
        {
            KeyValueConfigurationElement setting = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key];
            // A missing key gives null rather than an exception.
            return setting == null ? null : setting.Value;
        }

        public static void SetSetting(string key, string value)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Removing before adding replaces a key that exists and adds one that does not.
            configuration.AppSettings.Settings.Remove(key);
            configuration.AppSettings.Settings.Add(key, value);
            configuration.Save(ConfigurationSaveMode.Modified);
            // Without this reload, the running process keeps reading the old values.
            ReloadConfiguration();
        }

        /// <summary>
        /// Points the program's service endpoint at another port until the result is disposed.
        /// </summary>
        public static IDisposable UseServicePort(int port)
        {
            SetServicePort(port);
            // Disposing always returns the endpoint to HttpServicePort, not to the port that was
            // set before the call.
            return new Restore(() => SetServicePort(HttpServicePort));
        }

        private static void SetServicePort(int port)
        {
            string path = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            XDocument config = XDocument.Load(path);
            // Only the first endpoint element in the file is changed.
            config.Descendants("endpoint").First().SetAttributeValue("address", "http://localhost:" + port + "/BulkUploadService.svc");
            config.Save(path);
            ReloadConfiguration();
        }

        /// <summary>
        /// Mono's ConfigurationManager.RefreshSection does nothing: this drops its cached copy of
        /// the .config file instead.
        /// </summary>
        private static void ReloadConfiguration()
        {
            // Both fields are private; if either name is missing, GetField returns null and this
            // line or the next throws.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(system, null);
        }

        private class Restore : IDisposable
        {
            private readonly Action action;

            public Restore(Action action)
            {
                this.action = action;
            }

            /// <summary>
            /// Runs the action given at construction each time Dispose is called.
            /// </summary>
            public void Dispose()
            {
                action();
            }
        }
    }
}
