/*
 * Checks startup: the form fills its lists from the service and its defaults from the settings.
 * Without a reachable service, startup shows a message and leaves the form hidden, and a second
 * program instance ends at once.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BulkUploader.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_FillsTheFormFromTheServiceAndTheSettings()
        {
            string source = Harness.NewFolder();
            Harness.SetSetting("SourcePath", source);
            // The settings store codes, GR and RRNO, but the form shows their names, Goods Receipt
            // and Repair Receipt.
            Harness.SetSetting("DefaultBPC", "GR");
            Harness.SetSetting("DefaultDocType", "RRNO");

            Harness.WithForm(form =>
            {
                ComboBox components = form.Find<ComboBox>("cmbBCN");
                Assert.Equal(new[] { "--Select--", "Purchase Order", "Goods Receipt" }, components.Items.Cast<string>().Take(3));
                Assert.Equal("Goods Receipt", components.Text);
                Assert.Equal("Repair Receipt", form.Find<ComboBox>("cmbRefDocType").Text);
                Assert.Equal("Replace", form.Find<ComboBox>("cmbFileExistsAction").Text);
                Assert.Equal(source, form.Find<TextBox>("txtBxSrcPath").Text);
                StatusBar statusBar = form.Controls.OfType<StatusBar>().Single();
                Assert.Equal(new[] { "Environment : LOCALHOST", "Database Server : DOCATTACHDB", "Version : 1.0.0.0" },
                    statusBar.Panels.Cast<StatusBarPanel>().Select(p => p.Text));
                // Column 10 is the one the upload tests read each row's result from.
                Assert.Equal("Message Center", form.Grid.Columns[10].HeaderText);
                Assert.Equal(new object[] { "--Select--", "--Select--", "Replace" }, new[] { 4, 5, 7 }.Select(c => form.Sheet.GetValue(0, c)));
                Assert.Empty(Harness.Messages);
            });
        }

        [Fact]
        public void Start_WithoutTheService_TellsToCheckItAndEnds()
        {
            // Points the endpoint at NoServicePort for this test only; disposing restores HTTP for
            // the tests that follow.
            using (Harness.UseServicePort(Harness.NoServicePort))
            {
                Harness.WithForm(form =>
                {
                    Assert.EndsWith("Please check the Webservice and Web.config.", Harness.Messages.Single());
                    // By the time the body runs, the startup message has been shown and the form
                    // is not visible.
                    Assert.False(form.Visible);
                });
            }
        }

        [Fact]
        public void SecondStart_EndsAtOnce()
        {
            // This test run is a Mono process too, which the program takes for a running copy.
            ProcessStartInfo start = new ProcessStartInfo("mono", "BulkUploader.exe") { UseShellExecute = false };
            // Started in the tests' base folder so that the relative BulkUploader.exe is found
            // there.
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            using (Process second = Process.Start(start))
            {
                // Waits up to 60 seconds, so a copy that kept running fails the test instead of
                // hanging the run.
                Assert.True(second.WaitForExit(60000));
                Assert.Equal(0, second.ExitCode);
            }
        }
    }
}
