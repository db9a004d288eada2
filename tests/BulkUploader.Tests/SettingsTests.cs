/*
 * Checks the settings popup: the link toggles it, it shows the saved source and archive paths, and
 * Submit validates them, saves them to the .config file and copies them onto the form.
 * OpenSettings and Raise call the controls' protected On methods through reflection, because link
 * clicks and picture box clicks have no public way to be raised. While the popup is open, the
 * upload button is disabled.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BulkUploader.Tests
{
    public class SettingsTests
    {
        private static PopupControl OpenSettings(TestForm form)
        {
            LinkLabel link = form.Find<LinkLabel>("lnkSettings");
            // LinkLabel has no PerformClick, so OnLinkClicked is invoked with the first link.
            Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
            // Single also checks that opening the popup again reuses it instead of adding a second
            // one.
            return form.Controls.OfType<PopupControl>().Single();
        }

        private static void Raise(Control control, string onEvent, object args)
        {
            // GetMethod with NonPublic finds the protected method inherited from the base control,
            // and args is passed as its only parameter.
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new[] { args });
        }

        private static void Submit(PopupControl popup, string sourcePath, string archivePath)
        {
            // The string indexer searches only the popup's direct children, so these controls must
            // sit directly on it.
            popup.Controls["txtSrcPath"].Text = sourcePath;
            popup.Controls["txtArchPath"].Text = archivePath;
            ((Button)popup.Controls["btnSubmit"]).PerformClick();
        }

        [Fact]
        public void SettingsLink_OpensThePopupWithTheSavedPaths_AndLinkOrCloseIconClosesIt()
        {
            string source = Harness.NewFolder();
            string archive = Harness.NewFolder();
            // Saved before the form is made, so the popup shows these paths when first opened.
            Harness.SetSetting("SourcePath", source);
            Harness.SetSetting("ArchievePath", archive);

            Harness.WithForm(form =>
            {
                PopupControl popup = OpenSettings(form);
                Assert.True(popup.Visible);
                Assert.Equal(source, popup.Controls["txtSrcPath"].Text);
                Assert.Equal(archive, popup.Controls["txtArchPath"].Text);
                Assert.False(form.Find<Button>("btnUpload").Enabled);

                // Clicking the link while the popup is open hides it and enables upload again.
                OpenSettings(form);
                Assert.False(popup.Visible);
                Assert.True(form.Find<Button>("btnUpload").Enabled);

                OpenSettings(form);
                // The close picture box hides the popup in the same way.
                Raise(popup.Controls["picBxClose"], "OnClick", System.EventArgs.Empty);
                Assert.False(popup.Visible);
                Assert.True(form.Find<Button>("btnUpload").Enabled);
            });
        }

        [Fact]
        public void Submit_SavesAndShowsThePaths_CreatingAMissingArchive()
        {
            string source = Harness.NewFolder();
            // The archive path lies under a new folder but is not created yet, so Submit must
            // create it.
            string archive = Path.Combine(Harness.NewFolder(), "archive");

            Harness.WithForm(form =>
            {
                PopupControl popup = OpenSettings(form);
                Submit(popup, source, archive);

                Assert.True(Directory.Exists(archive));
                Assert.Equal(source, Harness.ReadSetting("SourcePath"));
                Assert.Equal(archive, Harness.ReadSetting("ArchievePath"));
                Assert.Equal(source, form.Find<TextBox>("txtBxSrcPath").Text);
                // The archive path is shown in a label, not a text box.
                Assert.Equal(archive, form.Find<Label>("txtBxArchPath").Text);
                Assert.False(popup.Visible);
                Assert.True(form.Find<Button>("btnUpload").Enabled);
                Assert.Empty(Harness.Messages);
            });
        }

        [Fact]
        public void Submit_WithoutAnExistingSourceOrAnArchive_SaysWhatIsMissing()
        {
            string source = Harness.NewFolder();

            Harness.WithForm(form =>
            {
                PopupControl popup = OpenSettings(form);
                // Three bad submits in a row: a blank source, a source that does not exist, and an
                // empty archive. Each one shows one message, and none of them closes the popup.
                Submit(popup, " ", "/archive");
                Submit(popup, Path.Combine(source, "missing"), "/archive");
                Submit(popup, source, "");

                Assert.Equal(new[]
                {
                    "Please enter a valid/existing source folder path!",
                    "Please enter a valid/existing source folder path!",
                    "Archive Directory path is empty!"
                }, Harness.Messages);
                Assert.True(popup.Visible);
            });
        }
    }
}
