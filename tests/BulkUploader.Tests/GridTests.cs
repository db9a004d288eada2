/*
 * Checks how the upload grid is filled. Listing a source folder puts one row per file with an
 * upload extension, the ref doc number check box empties and refills column 6, typing a source
 * path sets up that row's combo cells, and Reset clears the grid. Each test makes its files in a
 * fresh folder and drives the form through TestForm on the harness's thread. Column 2 holds the
 * source path, 3 the file name, 4 and 5 the combo cells, 6 the ref doc number, 7 the action and 9
 * the size.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using Xunit;

namespace BulkUploader.Tests
{
    public class GridTests
    {
        [Fact]
        public void ListAllFiles_ListsTheFilesOfUploadExtensionsOneRowEach()
        {
            string source = Harness.NewFolder();
            string longName = new string('n', 45);
            // The two sizes give the size column's worked values: 1024 bytes shows as 1.00, and
            // 2560 bytes, which is 2.5 times 1024, shows as 3.00.
            Harness.WriteFile(source, "small.txt", 1024);
            Harness.WriteFile(source, "large.pdf", 2560);
            // A 45-character name checks that the ref doc number taken from the file name is cut
            // to its first 40 characters.
            Harness.WriteFile(source, longName + ".pdf", 10);
            // other.bin does not have an upload extension, so only three rows fill and row 3 stays
            // empty.
            Harness.WriteFile(source, "other.bin", 10);

            Harness.WithForm(form =>
            {
                form.List(source);

                Assert.Null(form.Sheet.GetValue(3, 3));
                int small = form.RowOf("small.txt");
                Assert.Equal(new object[] { source, "small.txt", "--Select--", "--Select--", "small", "Replace", "1.00" },
                    new[] { 2, 3, 4, 5, 6, 7, 9 }.Select(c => form.Sheet.GetValue(small, c)));
                Assert.IsType<ComboBoxCellType>(form.Sheet.Cells[small, 4].CellType);
                Assert.Equal("3.00", form.Sheet.GetValue(form.RowOf("large.pdf"), 9));
                Assert.Equal(new string('n', 40), form.Sheet.GetValue(form.RowOf(longName + ".pdf"), 6));
                Assert.Empty(Harness.Messages);
            });
        }

        [Fact]
        public void ListAllFiles_FromAMissingFolder_AsksForAnExistingOne()
        {
            Harness.WithForm(form =>
            {
                form.List(Path.Combine(Harness.NewFolder(), "missing"));

                Assert.Equal(new[] { "Please select/enter the valid/existing folder path!" }, Harness.Messages);
            });
        }

        [Fact]
        public void RefDocNoCheckBox_EmptiesAndRefillsTheRefDocNumbers()
        {
            string source = Harness.NewFolder();
            Harness.WriteFile(source, "PO-1.pdf", 10);

            Harness.WithForm(form =>
            {
                form.List(source);
                CheckBox sameAsFileName = form.Find<CheckBox>("chkDefaultRefDocNo");

                // Unchecking clears the listed row's ref doc number, and checking again puts back
                // the file name without its extension.
                sameAsFileName.Checked = false;
                Assert.Equal("", form.Sheet.GetValue(0, 6));

                sameAsFileName.Checked = true;
                Assert.Equal("PO-1", form.Sheet.GetValue(0, 6));
            });
        }

        [Fact]
        public void TypingASourcePath_GivesTheRowItsComboCells_ButNotBelowAnEmptyRow()
        {
            Harness.WithForm(form =>
            {
                form.Type(0, 2, "/first");
                form.Type(1, 2, "/second");

                // Typing a path into row 1 gives it combo cells and defaults even though no folder
                // was listed.
                Assert.IsType<ComboBoxCellType>(form.Sheet.Cells[1, 5].CellType);
                Assert.Equal(new object[] { "--Select--", "--Select--", "Replace" }, new[] { 4, 5, 7 }.Select(c => form.Sheet.GetValue(1, c)));
                Assert.Empty(Harness.Messages);

                // Row 2 is left empty, so typing into row 3 is refused with a message instead of
                // setting the row up.
                form.Type(3, 2, "/fourth");

                Assert.Equal(new[] { "Please avoid empty rows in the Multiline!" }, Harness.Messages);
            });
        }

        [Fact]
        public void Reset_EmptiesTheGridAndSetsItUpAgain()
        {
            string source = Harness.NewFolder();
            Harness.WriteFile(source, "a.pdf", 10);
            Harness.WriteFile(source, "b.pdf", 10);

            Harness.WithForm(form =>
            {
                form.List(source);
                form.ClickButton("btnReset");

                // After Reset, row 0 is set up again with an empty file name and the default combo
                // text, while row 1 goes back to an empty cell type.
                Assert.Equal("", form.Sheet.GetValue(0, 3));
                Assert.Equal("--Select--", form.Sheet.GetValue(0, 4));
                Assert.Null(form.Sheet.GetValue(1, 3));
                Assert.IsType<EmptyCellType>(form.Sheet.Cells[1, 4].CellType);

                // Listing again after Reset fills from row 0, so the two files take rows 0 and 1
                // and row 2 stays empty.
                form.List(source);
                Assert.Null(form.Sheet.GetValue(2, 3));
            });
        }
    }
}
