/*
 * Tests for the LED matrix tab. Each test starts a TestApp, draws with raised mouse handlers, and
 * reads a page's dots through Dots(page), a byte array indexed [column, row], 64 by 32 at the
 * start. They cover drawing and erasing, resolution, monochrome mode, pasting text, clearing with
 * confirmation, the image file round trip and page switching. In the last test a second TestApp,
 * started with freshSettings false, must find what the first one left behind.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Utility;
using Xunit;

namespace EzRGB.Tests
{
    /// <summary>Drawing on the LED Matrix tab, its pages and its settings.</summary>
    public class MatrixTests
    {
        [Fact]
        public void LeftButtonLightsDotsAndRightButtonDimsThem()
        {
            using (var app = new TestApp())
            {
                byte color = app.Get<byte>("iUsedColor");
                // A press, a move and a release with the left button light both cells of the drag,
                // (2, 1) and (3, 1), in the current colour.
                app.Mouse("OnMouseDown", MouseButtons.Left, 2, 1);
                app.Mouse("OnMouseMove", MouseButtons.Left, 3, 1);
                app.Mouse("OnMouseUp", MouseButtons.Left, 3, 1);
                Assert.Equal(color, app.Dots(0)[2, 1]);
                Assert.Equal(color, app.Dots(0)[3, 1]);
                // Drawing marks page 0 as modified.
                Assert.True(app.Get<GraphPageContent[]>("myPages")[0].Modified);

                // The right button sets only the pressed cell back to 0 and leaves the
                // neighbouring lit cell alone.
                app.Mouse("OnMouseDown", MouseButtons.Right, 2, 1);
                app.Mouse("OnMouseUp", MouseButtons.Right, 2, 1);
                Assert.Equal(0, app.Dots(0)[2, 1]);
                Assert.Equal(color, app.Dots(0)[3, 1]);
            }
        }

        [Fact]
        public void ResolutionAppliesToEveryPageAndTheGrid()
        {
            using (var app = new TestApp())
            {
                // Resolution index 4 must give every page 128 columns by 64 rows; GetLength(0)
                // counts columns.
                app.Get<ComboBox>("comboBox_Resolution").SelectedIndex = 4;
                foreach (GraphPageContent page in app.Get<GraphPageContent[]>("myPages"))
                {
                    Assert.Equal(128, page.xSketchMaker.GetLength(0));
                    Assert.Equal(64, page.xSketchMaker.GetLength(1));
                }
                // The grid uses 6 px cells starting at (450, 100), so it spans 6 * 128 = 768 by 6
                // * 64 = 384 px.
                Assert.Equal(new Rectangle(450, 100, 6 * 128, 6 * 64), app.Get<Rectangle>("gridBlocks"));
                // The page preview is 2 px larger than the resolution each way: 128 + 2 = 130 by
                // 64 + 2 = 66.
                Assert.Equal(new Size(130, 66), app.Get<PictureBox>("pictureBox_PageA").Size);
            }
        }

        [Fact]
        public void MonochromeModeClearsPagesAndDrawsInFullColor()
        {
            using (var app = new TestApp())
            {
                app.Mouse("OnMouseDown", MouseButtons.Left, 1, 1);
                // Unchecking colour mode clears the dot drawn just before, marks page 6 as well as
                // page 0 as not holding colour data, and disables the colour box.
                app.Get<CheckBox>("cb_ColorSet").Checked = false;
                Assert.Equal(0, app.Dots(0)[1, 1]);
                Assert.False(app.Get<GraphPageContent[]>("myPages")[6].bIsColorData);
                Assert.False(app.Get<PictureBox>("pb_Color").Enabled);

                app.Mouse("OnMouseDown", MouseButtons.Left, 4, 2);
                // In monochrome mode a drawn dot is stored as 255, whatever the current colour
                // byte.
                Assert.Equal(255, app.Dots(0)[4, 2]);
            }
        }

        [Fact]
        public void TextIsPastedWhereItsPreviewShows()
        {
            using (var app = new TestApp())
            {
                app.Get<TextBox>("textBox_Text2Image").Text = "H";
                // The move places the preview at (20, 15), and the press pastes the text there and
                // empties the text box.
                app.Mouse("OnMouseMove", MouseButtons.None, 20, 15);
                app.Mouse("OnMouseDown", MouseButtons.Left, 20, 15);

                Assert.Equal("", app.Get<TextBox>("textBox_Text2Image").Text);
                int lit = 0;
                byte[,] dots = app.Dots(0);
                for (int c = 0; c < 64; c++)
                {
                    for (int r = 0; r < 32; r++)
                    {
                        if (dots[c, r] != 0)
                        {
                            lit++;
                            // The text's top left corner lands 10 cells up and left of the pointer.
                            Assert.True(c >= 10 && r >= 5, "dot at " + c + "," + r);
                            Assert.Equal(app.Get<byte>("iUsedColor"), dots[c, r]);
                        }
                    }
                }
                // More than five lit dots show that the glyph was drawn, not a single cell.
                Assert.True(lit > 5);
            }
        }

        [Fact]
        public void ClearScreenClearsThePageOnlyWhenConfirmed()
        {
            using (var app = new TestApp())
            {
                app.Mouse("OnMouseDown", MouseButtons.Left, 1, 1);
                // Answer is the reply given to the confirmation dialog; with No the dot stays lit.
                app.Answer = "No";
                app.Click("button_Clear");
                Assert.NotEqual(0, app.Dots(0)[1, 1]);

                app.Answer = "Yes";
                app.Click("button_Clear");
                Assert.Equal(0, app.Dots(0)[1, 1]);
                // Both attempts must have shown the dialog titled "Clear the graphic", the refused
                // one as well.
                Assert.Equal(new[] { "Clear the graphic", "Clear the graphic" }, app.Dialogs);
            }
        }

        [Fact]
        public void SaveAsFileAndLoadImageBringBackTheDots()
        {
            using (var app = new TestApp())
            {
                // The round trip runs once in colour with byte 0x33 and once in monochrome with
                // 255. Switching to monochrome clears the pages, so the second pass holds only its
                // own three dots.
                foreach (bool colour in new[] { true, false })
                {
                    app.Get<CheckBox>("cb_ColorSet").Checked = colour;
                    app.Set("iUsedColor", colour ? (byte)0x33 : (byte)255);
                    app.Mouse("OnMouseDown", MouseButtons.Left, 0, 0);
                    app.Mouse("OnMouseDown", MouseButtons.Left, 5, 3);
                    // The cells (0, 0) and (63, 31) are the first and last corners of a 64 by 32
                    // page, so both edges of the file's rows are checked.
                    app.Mouse("OnMouseDown", MouseButtons.Left, 63, 31);
                    byte[,] drawn = (byte[,])app.Dots(0).Clone();
                    Assert.Equal(colour ? 0x33 : 255, drawn[5, 3]);
                    // Not named .bmp: Mono's file dialog makes thumbnails of pictures on a thread
                    // that closing it at once waits for, while that thread waits for the dialog.
                    string file = Path.Combine(app.RunDir, colour ? "colour.dat" : "mono.dat");

                    app.FileName = file;
                    app.Answer = "Save";
                    app.Click("button_TxtImageSave");
                    // 8-bit: 54 header bytes, 256 palette entries, 64 * 32 bytes; 1-bit: 2 entries, 64 * 32 bits.
                    Assert.Equal(colour ? 3126 : 318, new FileInfo(file).Length);

                    app.Answer = "Yes";
                    // The page is cleared before loading, so matching dots can only come from the
                    // file.
                    app.Click("button_Clear");
                    app.Answer = "Open";
                    app.Click("button_TxtImageLoad");
                    Assert.Equal(drawn, app.Dots(0));
                }
            }
        }

        [Fact]
        public void PageButtonsSwitchTheDrawnPage()
        {
            using (var app = new TestApp())
            {
                int paints = 0;
                // The handler is added with +=, so the form's own paint handler on the tab keeps
                // running and the counter only sees that a repaint happened.
                app.Get<myPageClass>("MatrixTab").xc_CallByOnPaint += e => paints++;
                app.Click("btPageSet_3");
                // Buttons are numbered from 1 and pages from 0, so btPageSet_3 selects page 2.
                Assert.Equal(2, app.Get<byte>("CurrentPageNo"));
                Assert.True(paints > 0, "the grid was not repainted for the new page");
                app.Mouse("OnMouseDown", MouseButtons.Left, 1, 1);
                // Drawing after the switch lands on page 2 and leaves page 0 blank.
                Assert.NotEqual(0, app.Dots(2)[1, 1]);
                Assert.Equal(0, app.Dots(0)[1, 1]);
                Assert.Equal(Color.Orange, app.Get<Button>("btPageSet_3").BackColor);

                app.Click("btPageSet_1");
                Assert.Equal(0, app.Get<byte>("CurrentPageNo"));
                // After page 0 is selected, button 3 shows Cyan and button 1 shows Yellow, while
                // button 3 showed Orange while its page was current.
                Assert.Equal(Color.Cyan, app.Get<Button>("btPageSet_3").BackColor);
                Assert.Equal(Color.Yellow, app.Get<Button>("btPageSet_1").BackColor);

                // Coming back to the matrix tab shows page 0, and page 3's button still switches.
                app.Click("btPageSet_3");
                app.Get<TabControl>("mainTabs").SelectedIndex = 1;
                app.Get<TabControl>("mainTabs").SelectedIndex = 0;
                Assert.Equal(0, app.Get<byte>("CurrentPageNo"));
                Assert.Equal(Color.Cyan, app.Get<Button>("btPageSet_3").BackColor);
                app.Click("btPageSet_3");
                Assert.Equal(2, app.Get<byte>("CurrentPageNo"));
            }
        }

        [Fact]
        public void SettingsAndPagesAreRestoredAtTheNextStart()
        {
            using (var app = new TestApp())
            {
                app.Get<ComboBox>("comboBox_Resolution").SelectedIndex = 1;
                app.Get<CheckBox>("cb_ColorSet").Checked = false;
                // Row 40 exists only because resolution index 1 gives more than 32 rows; in
                // monochrome the dot is stored as 255.
                app.Mouse("OnMouseDown", MouseButtons.Left, 3, 40);
                app.Get<Form>("colorbox").Location = new Point(100, 50);
            }
            // The first app's settings and pages must be stored by the time it is disposed, since
            // this app reads them instead of starting fresh.
            using (var app = new TestApp(freshSettings: false))
            {
                Assert.Equal(1, app.Get<ComboBox>("comboBox_Resolution").SelectedIndex);
                Assert.False(app.Get<CheckBox>("cb_ColorSet").Checked);
                byte[,] dots = app.Dots(0);
                Assert.Equal(255, dots[3, 40]);
                // The unlit neighbour at (4, 40) checks that only the drawn dot came back.
                Assert.Equal(0, dots[4, 40]);
                Assert.Equal(new Point(100, 50), app.Get<Form>("colorbox").Location);
            }
        }
    }
}
