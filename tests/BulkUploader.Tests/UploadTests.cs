/*
 * Checks uploading end to end. Over HTTP the files land in the service's folder and the archive,
 * over FTP they land in the FTP folder, and the error paths show the program's own messages.
 * UploadForPurchaseOrder sets the archive, chooses Purchase Order, lists the folder and clicks
 * Upload. The asserts after WithForm run once the form is gone and read what the services and the
 * program wrote under RunFolder and the base folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BulkUploader.Tests
{
    public class UploadTests
    {
        private const string Uploaded = "File uploaded successfully.";

        /// <summary>
        /// Lists the folder's files for Purchase Order with an archive folder and uploads them.
        /// </summary>
        private static void UploadForPurchaseOrder(TestForm form, string source, string archive)
        {
            // The archive path is set straight on the label that Upload reads, bypassing the
            // settings popup.
            form.Find<Label>("txtBxArchPath").Text = archive;
            // Chosen before listing, so the listed rows carry Purchase Order; the saved records
            // show its code, PO.
            form.Find<ComboBox>("cmbBCN").SelectedItem = "Purchase Order";
            form.List(source);
            form.ClickButton("btnUpload");
        }

        [Fact]
        public void Upload_OverHttp_StoresSavesAndArchivesEachFile()
        {
            string source = Harness.NewFolder();
            string archive = Harness.NewFolder();
            string[] names = { "PO-2001.pdf", "PO-2002.txt" };
            // Contents are read back from disk before the upload moves the files out of the source
            // folder.
            byte[][] contents = { File.ReadAllBytes(Harness.WriteFile(source, names[0], 40000)), File.ReadAllBytes(Harness.WriteFile(source, names[1], 100)) };
            // The HTTP service stores files and records under this folder of the run.
            string service = Path.Combine(Harness.RunFolder, "service");

            Harness.WithForm(form =>
            {
                UploadForPurchaseOrder(form, source, archive);

                // One summary message counts the uploaded files, and column 10 of each row holds
                // that file's result.
                Assert.Equal(new[] { "2 file(s) are uploaded. Please refer 'Message Center' for further details." }, Harness.Messages);
                Assert.Equal(new object[] { Uploaded, Uploaded }, names.Select(name => form.Sheet.GetValue(form.RowOf(name), 10)));
            });
            for (int i = 0; i < names.Length; i++)
            {
                Assert.Equal(contents[i], File.ReadAllBytes(Path.Combine(service, "DocAttach", "PurchaseOrder", names[i])));
                Assert.Equal(contents[i], File.ReadAllBytes(Path.Combine(archive, names[i])));
                // Each file must be stored, archived and then removed from the source folder.
                Assert.False(File.Exists(Path.Combine(source, names[i])));
            }
            string[] records = File.ReadAllLines(Path.Combine(service, "DocAttach.txt"));
            // Records are tab-separated; this one must start with its fields in the order shown,
            // with the component and ref doc type as the codes PO and PONO, the ref doc number
            // taken from the file name, an empty field, and the action code RPL.
            Assert.Contains(records, record => record.StartsWith("dmuser\t2\t1\tPO\tPONO\tPO-2001\t\tRPL\tPO-2001.pdf\t39\t2048\t"));
            Assert.Contains(records, record => record.Contains("\tPO-2002.txt\t"));
            // A successful upload saves the chosen component and ref doc type as the new defaults.
            Assert.Equal("PO", Harness.ReadSetting("DefaultBPC"));
            Assert.Equal("PONO", Harness.ReadSetting("DefaultDocType"));
            // The log in the base folder must end with the count line.
            Assert.EndsWith("2 file(s) are uploaded." + Environment.NewLine, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log_BulkUploader.txt")));
        }

        [Fact]
        public void Upload_OverFtp_WritesEachFileToTheFtpServer_ReplacingAnOldOne()
        {
            string source = Harness.NewFolder();
            string[] names = { "PO-3001.pdf", "PO-3002.txt" };
            byte[][] contents = { File.ReadAllBytes(Harness.WriteFile(source, names[0], 40000)), File.ReadAllBytes(Harness.WriteFile(source, names[1], 100)) };
            string ftpFolder = Path.Combine(Harness.RunFolder, "ftp", "DocAttach", "PurchaseOrder");
            // The FTP folder is made first and holds an older copy of the second file, which the
            // upload must overwrite.
            Directory.CreateDirectory(ftpFolder);
            File.WriteAllText(Path.Combine(ftpFolder, names[1]), "an older file");

            // Points the endpoint at the FTP mode service; it returns to HTTP when the block ends.
            using (Harness.UseServicePort(Harness.FtpServicePort))
            {
                Harness.WithForm(form =>
                {
                    UploadForPurchaseOrder(form, source, Harness.NewFolder());

                    Assert.Equal(new[] { "2 file(s) are uploaded. Please refer 'Message Center' for further details." }, Harness.Messages);
                    Assert.Equal(new object[] { Uploaded, Uploaded }, names.Select(name => form.Sheet.GetValue(form.RowOf(name), 10)));
                });
            }
            Assert.Equal(contents[0], File.ReadAllBytes(Path.Combine(ftpFolder, names[0])));
            // The second file's content must replace the older text entirely.
            Assert.Equal(contents[1], File.ReadAllBytes(Path.Combine(ftpFolder, names[1])));
            // The FTP mode stand-in hands out "/DocAttach/PurchaseOrder" (tests/run.sh).
            Assert.Equal(2, File.ReadAllLines(Path.Combine(Harness.RunFolder, "ftpservice", "DocAttach.txt")).Count(record => record.Contains("\tPO-300") && record.Contains("\t\\DocAttach\\PurchaseOrder\t")));
        }

        [Fact]
        public void Upload_ErrorPaths_ShowTheProgramsMessages()
        {
            string source = Harness.NewFolder();
            // At 150 KB, this file is over the program's maximum upload size, so its row fails on
            // size.
            Harness.WriteFile(source, "ED-1.pdf", 150 * 1024);
            Harness.WriteFile(source, "GR-1.pdf", 10);

            Harness.WithForm(form =>
            {
                form.Find<Label>("txtBxArchPath").Text = Harness.NewFolder();
                // With no listed rows, Upload refuses before checking anything else.
                form.ClickButton("btnUpload");
                Assert.Equal(new[] { "Unable to process.Please enter a record in the multiline for processing." }, Harness.Messages);

                form.List(source);
                int tooLarge = form.RowOf("ED-1.pdf");
                int wrongType = form.RowOf("GR-1.pdf");
                // Values set on the sheet directly skip the grid's edit events, but the upload
                // still checks each row.
                form.Sheet.SetValue(tooLarge, 4, "Engineering Document");
                form.Sheet.SetValue(tooLarge, 5, "Eng. Doc #");
                form.Sheet.SetValue(wrongType, 4, "Goods Receipt");
                form.Sheet.SetValue(wrongType, 5, "Purchase Order #");
                // Cleared so the next assert sees only the messages from this upload.
                Harness.Messages.Clear();
                form.ClickButton("btnUpload");

                Assert.Equal(new[] { "0 file(s) are uploaded. Please refer 'Message Center' for further details." }, Harness.Messages);
                Assert.Equal("File size exceeds the Max upload file size.", form.Sheet.GetValue(tooLarge, 10));
                // Rows are checked one by one: one fails on size, the other on the rule for its
                // component, and no file is uploaded.
                Assert.Equal("Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.", form.Sheet.GetValue(wrongType, 10));

                form.Find<Label>("txtBxArchPath").Text = "";
                // An empty archive label makes Upload ask first; answering No ends it there, so
                // the question is the only message.
                Harness.Answer = DialogResult.No;
                Harness.Messages.Clear();
                form.ClickButton("btnUpload");

                Assert.Equal(new[] { "Archive folder is not set, Do you still want to continue" }, Harness.Messages);
            });
        }
    }
}
