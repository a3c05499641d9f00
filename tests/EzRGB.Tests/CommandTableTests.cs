/*
 * Tests for the command table on the main form, run through TestApp. Rows are typed by setting the
 * text box embedded in column 1 and then raising its key or leave handler; the test then checks
 * the list items and the embedded controls. saveRecord's output is compared as literal text,
 * section by section, with CRLF line ends. loadRecord must rebuild the rows from such a file and
 * use defaults for whatever the file lacks. The last test maps clicks on the colour selector to
 * its 16-pixel cells and follows the chosen byte into the drawing.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Utility;
using Xunit;

namespace EzRGB.Tests
{
    /// <summary>The command table's rows, their embedded controls, Save and Load, and the colour selector.</summary>
    public class CommandTableTests
    {
        /// <summary>The table is enabled once a port is open, as after Connect.</summary>
        private static TestApp Open()
        {
            var app = new TestApp();
            // Enabling the group box directly makes the table usable without opening a serial
            // port.
            app.Get<GroupBox>("groupBox1").Enabled = true;
            return app;
        }

        private static TextBox RowText(TestApp app, int row)
        {
            // The cast gives null when no control sits at that cell, and callers that then read
            // Text throw; it throws InvalidCastException if the cell holds a control that is not a
            // TextBox.
            return (TextBox)app.Get<ListViewEx>("listView_TextCommandList").GetEmbeddedControl(1, row);
        }

        private static void Enter(TestApp app, int row, string text)
        {
            RowText(app, row).Text = text;
            // The key handler is raised on the same text box after its text is set, so the row
            // takes the typed command the way a user's Enter would commit it.
            TestApp.Raise(RowText(app, row), "OnKeyDown", new KeyEventArgs(Keys.Enter));
            // The 50 ms pump lets the window's pending messages be handled before the caller
            // asserts on the rows and on focus.
            TestApp.Pump(50);
        }

        [Fact]
        public void EnterOnTheLastRowAppendsOneAndOnAnotherMovesToTheNext()
        {
            using (var app = Open())
            {
                var list = app.Get<ListViewEx>("listView_TextCommandList");
                Enter(app, 0, "ATfc=(1)");
                // Enter on the only row appends a second one, numbered "2" in its first column,
                // with a button showing "T" in column 2.
                Assert.Equal(2, list.Items.Count);
                Assert.Equal("ATfc=(1)", list.Items[0].SubItems[1].Text);
                Assert.Equal("2", list.Items[1].Text);
                Assert.Equal("T", list.GetEmbeddedControl(2, 1).Text);

                // Row 0 is no longer the last row, so Enter replaces its text and moves focus to
                // row 1 without appending.
                Enter(app, 0, "ATfc=(2)");
                Assert.Equal(2, list.Items.Count);
                Assert.Equal("ATfc=(2)", list.Items[0].SubItems[1].Text);
                Assert.True(RowText(app, 1).Focused);

                // Insert appends a third row and focuses that row's text box.
                app.Click("button_Insert");
                Assert.Equal(3, list.Items.Count);
                Assert.True(RowText(app, 2).Focused);
            }
        }

        [Fact]
        public void EmbeddedControlsStayOverTheirCells()
        {
            using (var app = Open())
            {
                var list = app.Get<ListViewEx>("listView_TextCommandList");
                // Twenty-nine extra lines plus the starting row make 30 rows, indexes 0 to 29, so
                // the list must scroll.
                for (int i = 1; i < 30; i++)
                {
                    app.Call("AddExtraLine", false);
                }
                // ListViewEx places its controls on Application.Idle, so the pump gives that
                // handler a chance to run.
                TestApp.Pump(100);
                // Only the text box's location is compared, because PlaceEmbeddedControls leaves a
                // text box's own height in place.
                Assert.Equal(list.Items[5].SubItems[1].Bounds.Location, RowText(app, 5).Location);
                Assert.Equal(list.Items[5].SubItems[2].Bounds, list.GetEmbeddedControl(2, 5).Bounds);

                list.Columns[1].Width = 200;
                TestApp.Pump(100);
                // The column resize goes through OnColumnWidthChanged, so the text box takes the
                // new width of 200 and the button in column 2 moves right with its cell.
                Assert.Equal(200, RowText(app, 5).Width);
                Assert.Equal(list.Items[5].SubItems[2].Bounds.Left, list.GetEmbeddedControl(2, 5).Left);

                // After scrolling to row 29, row 0 lies above TopItem, so PlaceEmbeddedControls
                // must hide its controls.
                list.EnsureVisible(29);
                TestApp.Pump(200);
                Assert.Equal(list.Items[29].SubItems[1].Bounds.Location, RowText(app, 29).Location);
                Assert.True(RowText(app, 29).Visible);
                Assert.False(RowText(app, 0).Visible);
            }
        }

        [Fact]
        public void SaveAndLoadRoundTripTheTable()
        {
            using (var app = Open())
            {
                var list = app.Get<ListViewEx>("listView_TextCommandList");
                Enter(app, 0, "ATfc=(1)");
                Enter(app, 1, "@W500");
                // Row 2 is committed with the leave handler instead of Enter, so no fourth row is
                // appended and Counts stays 3.
                RowText(app, 2).Text = "ATfc=(3)";
                TestApp.Raise(RowText(app, 2), "OnLeave", System.EventArgs.Empty);
                list.Items[0].Checked = true;
                list.Items[2].Checked = true;
                app.Get<NumericUpDown>("numericUpDown_BatchSendDelay").Value = 20;
                app.Get<CheckBox>("checkBox_LoopSend").Checked = true;
                string file = Path.Combine(app.RunDir, "table.urc");

                app.Call("saveRecord", file);
                string text = File.ReadAllText(file);
                // Each section is matched as literal text, so the keys must appear in this order
                // with CRLF line ends.
                Assert.Contains("[Status]\r\nCounts=3\r\n", text);
                Assert.Contains("[Commands]\r\ncmd0=ATfc=(1)\r\ncmd1=@W500\r\ncmd2=ATfc=(3)\r\n", text);
                // Checked rows are written as Y and unchecked rows as N, one per command index.
                Assert.Contains("[Checked]\r\ncmd0=Y\r\ncmd1=N\r\ncmd2=Y\r\n", text);
                Assert.Contains("[Config]\r\nDelay=20\r\nLoop=Y\r\n", text);

                // button9 empties the table and must also remove the embedded controls, so cell
                // (1, 0) gives null.
                app.Click("button9");
                Assert.Empty(list.Items);
                Assert.Null(list.GetEmbeddedControl(1, 0));
                // The delay and loop values are moved away from the saved ones, so the load can be
                // seen to restore 20 and Y.
                app.Get<NumericUpDown>("numericUpDown_BatchSendDelay").Value = 1;
                app.Get<CheckBox>("checkBox_LoopSend").Checked = false;

                app.Call("loadRecord", file);
                Assert.Equal(3, list.Items.Count);
                Assert.Equal("@W500", list.Items[1].SubItems[1].Text);
                Assert.Equal("ATfc=(3)", RowText(app, 2).Text);
                Assert.Equal(new[] { true, false, true }, new[] { list.Items[0].Checked, list.Items[1].Checked, list.Items[2].Checked });
                Assert.Equal(20, app.Get<NumericUpDown>("numericUpDown_BatchSendDelay").Value);
                Assert.True(app.Get<CheckBox>("checkBox_LoopSend").Checked);
            }
        }

        [Fact]
        public void LoadTakesDefaultsForWhatTheFileLacks()
        {
            using (var app = Open())
            {
                string file = Path.Combine(app.RunDir, "short.urc");
                // The file has no Checked or Config section, and the command line has spaces
                // around the key's '=' that must not reach the command text.
                File.WriteAllText(file, "[Status]\r\nCounts=1\r\n[Commands]\r\ncmd0 = ATfd=(2)\r\n");
                app.Get<CheckBox>("checkBox_LoopSend").Checked = true;

                app.Call("loadRecord", file);
                var list = app.Get<ListViewEx>("listView_TextCommandList");
                Assert.Single(list.Items);
                Assert.Equal("ATfd=(2)", list.Items[0].SubItems[1].Text);
                // With no Checked section the row is unchecked, the delay falls back to 5, and
                // loop send is cleared even though it was on before the load.
                Assert.False(list.Items[0].Checked);
                Assert.Equal(5, app.Get<NumericUpDown>("numericUpDown_BatchSendDelay").Value);
                Assert.False(app.Get<CheckBox>("checkBox_LoopSend").Checked);
            }
        }

        [Fact]
        public void AColourPickedInTheSelectorBecomesTheDrawingColour()
        {
            using (var app = Open())
            {
                var selector = app.Get<myColorSelector>("colorbox");
                Assert.True(selector.Visible);
                // Row 3, column 3 of the 16 by 16 cells is colour byte 51.
                TestApp.Raise(selector, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 3 * 16 + 8, 3 * 16 + 8, 0));
                // The click at (56, 56) falls in cell 56 / 16 = 3 on both axes; the byte is the y
                // cell times 16 plus the x cell, 3 * 16 + 3 = 51. The selection is awaited for up
                // to 3 s.
                Assert.True(TestApp.Wait(() => app.Get<byte>("iUsedColor") == 51, 3000));
                Assert.Equal(exTools.ConvertByteToColor(51), app.Get<PictureBox>("pb_Color").BackColor);

                app.Mouse("OnMouseDown", MouseButtons.Left, 6, 6);
                // Drawing at cell (6, 6) of page 0 must store the picked byte.
                Assert.Equal(51, app.Dots(0)[6, 6]);

                // Byte 0x80 (row 8, column 0) is red 4 of 7, green 0, blue 0: its colour keeps the
                // byte's red field in its top three bits.
                TestApp.Raise(selector, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 8, 8 * 16 + 8, 0));
                // The click at x 8, y 136 falls in column 0 and row 8, which gives 8 * 16 + 0 =
                // 128, or 0x80.
                Assert.True(TestApp.Wait(() => app.Get<byte>("iUsedColor") == 0x80, 3000));
                Color red = app.Get<PictureBox>("pb_Color").BackColor;
                // Masking with 0xE0 checks only the top three bits of red, so the low bits that
                // the conversion fills in are not checked.
                Assert.Equal(new[] { 0x80, 0, 0 }, new[] { red.R & 0xE0, red.G, red.B });
            }
        }
    }
}
