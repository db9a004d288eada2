/*
 * Checks the parameters that narrow the form's choices: picking a business component leaves only
 * its ref doc types, and the parameter file's encryption round trips. The first test empties
 * DefaultBPC so that the form starts with no component chosen and the full ref doc type list.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BulkUploader.Tests
{
    public class ParametersTests
    {
        [Fact]
        public void ChoosingABusinessComponent_NarrowsTheRefDocTypesToItsOwn()
        {
            Harness.SetSetting("DefaultBPC", "");
            Harness.WithForm(form =>
            {
                ComboBox refDocTypes = form.Find<ComboBox>("cmbRefDocType");
                Assert.Contains("Eng. Doc #", refDocTypes.Items.Cast<string>());

                // Setting SelectedItem raises the combo's change event, which refills the ref doc
                // types and selects the first entry after --Select--.
                form.Find<ComboBox>("cmbBCN").SelectedItem = "Goods Receipt";

                Assert.Equal(new[] { "--Select--", "Goods Receipt #", "Repair Receipt" }, refDocTypes.Items.Cast<string>());
                Assert.Equal("Goods Receipt #", refDocTypes.Text);
                Assert.Empty(Harness.Messages);
            });
        }

        [Fact]
        public void EncryptFile_ReplacesThePlainFileWithOneThatDecryptsBack()
        {
            string folder = Harness.NewFolder();
            string plain = Path.Combine(folder, "BulkUploadParams_.xml");
            string encrypted = Path.Combine(folder, "BulkUploadParams.xml");
            const string parameters = "<BulkUploadParams><BpcName Code=\"PO\"><RefDocType Default=\"Y\">PONO</RefDocType></BpcName></BulkUploadParams>";
            File.WriteAllText(plain, parameters);

            // The plain file is deleted, and the encrypted file contains none of the readable tag
            // names.
            EncryptDecrypt.EncryptFile(plain, "", encrypted);

            Assert.False(File.Exists(plain));
            Assert.DoesNotContain("BpcName", File.ReadAllText(encrypted));
            Assert.Equal(parameters, EncryptDecrypt.DecryptFile(encrypted, ""));
            // Decrypting a path that no longer exists throws a plain Exception with this message.
            Assert.Equal("File does not exists!", Assert.Throws<Exception>(() => EncryptDecrypt.DecryptFile(plain, "")).Message);

            File.WriteAllText(plain, parameters);
            // A second key must also decrypt back to the same text.
            EncryptDecrypt.EncryptFile(plain, "0123456789", encrypted);
            Assert.Equal(parameters, EncryptDecrypt.DecryptFile(encrypted, "0123456789"));
        }
    }
}
