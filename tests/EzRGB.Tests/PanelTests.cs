/*
 * Tests that run the main form against the device started by TestApp(device: true), reading back
 * through Sent and WaitSent, in order, every line the program sends. Connected rescans, picks the
 * only listed port and connects, then waits for the first line, ATfc=(0), which every later
 * expected list starts with. Hex splits a logged binary line into its two-digit byte strings. The
 * tests cover the port, the GetByte read, page and animation commands, seven-segment and clock
 * modes, the command table's single and batch sends, and image data from a bitmap file or from the
 * drawn page.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EzRGB.Tests
{
    /// <summary>Every command the program sends, read back from the controller stand-in.</summary>
    public class PanelTests
    {
        /// <summary>Rescans the ports and connects to the stand-in's COM3, as a user does.</summary>
        private static TestApp Connected()
        {
            var app = new TestApp(device: true);
            app.Click("btReScan");
            app.Get<ComboBox>("comboBox_UartPort").SelectedIndex = 0;
            app.Click("butConnect");
            app.WaitSent(1);
            return app;
        }

        private static string[] Hex(string line)
        {
            // Everything after the first ':' and one more character is split on spaces; a line "x:
            // 33 00" gives ["33", "00"]. A line without ':' loses only its first character.
            return line.Substring(line.IndexOf(':') + 2).Split(' ');
        }

        [Fact]
        public void ConnectOpensTheListedPortAndCloseClosesIt()
        {
            using (var app = new TestApp(device: true))
            {
                app.Click("btReScan");
                var ports = app.Get<ComboBox>("comboBox_UartPort");
                // The one entry is built from the name COM3 in the working folder, as the
                // ManagementObjectSearcher here captions it.
                Assert.Equal(new object[] { "Serial Port (COM3)" }, ports.Items.Cast<object>().ToArray());
                ports.SelectedIndex = 0;
                app.Click("butConnect");
                // Connecting sends ATfc=(0), enables the command table and disables Connect; Close
                // sets uart to null and reverses both.
                Assert.Equal(new[] { "ATfc=(0)" }, app.WaitSent(1));
                Assert.True(app.Get<GroupBox>("groupBox1").Enabled);
                Assert.False(app.Get<Button>("butConnect").Enabled);

                app.Click("butClose");
                Assert.Null(app.Get<object>("uart"));
                Assert.False(app.Get<GroupBox>("groupBox1").Enabled);
                Assert.True(app.Get<Button>("butConnect").Enabled);
            }
        }

        [Fact]
        public void CommandsWithoutAPortAskForOne()
        {
            using (var app = new TestApp(device: true))
            {
                app.Click("button_ImageSend");
                app.Get<TabControl>("mainTabs").SelectedIndex = 1;
                app.Click("butNumberMode");
                TestApp.Pump(200);
                // Each of the two actions without an open port shows one "Wrong Operation" dialog
                // and sends nothing.
                Assert.Equal(new[] { "Wrong Operation", "Wrong Operation" }, app.Dialogs);
                Assert.Empty(app.Sent());
            }
        }

        [Fact]
        public void GetByteStopsAtTheEndCodeOrWhenTheBufferIsFull()
        {
            using (var app = Connected())
            {
                object uart = app.Get<object>("uart");
                Func<byte[], int, int, int> getByte = (buf, offset, endCode) =>
                    (int)uart.GetType().GetMethod("GetByte").Invoke(uart, new object[] { buf, offset, endCode, 0 });
                Action<string> send = cmd =>
                {
                    int count = app.Sent().Length;
                    uart.GetType().GetMethod("SendText").Invoke(uart, new object[] { cmd, -1 });
                    // Waiting for one more sent line makes sure the command reached the device
                    // before GetByte reads its reply.
                    app.WaitSent(count + 1);
                };

                // The reply 'E' fills a one-byte buffer and ends the read.
                send("ATfd=(1)");
                byte[] one = new byte[1];
                Assert.Equal(1, getByte(one, 0, 'E'));
                Assert.Equal((byte)'E', one[0]);

                // From offset 1, a two-byte buffer holds one byte: two replies overflow it.
                send("ATfd=(2)");
                send("ATfd=(3)");
                // The end code -1 equals no byte value from 0 to 255, so the two replies overflow
                // the single free byte and GetByte gives -2.
                Assert.Equal(-2, getByte(new byte[2], 1, -1));
            }
        }

        [Fact]
        public void PageButtonsSelectThePageOnThePanel()
        {
            using (var app = Connected())
            {
                for (int b = 2; b <= 7; b++)
                {
                    app.Click("btPageSet_" + b);
                }
                app.Click("btPageSet_1");
                // Buttons 2 to 7 send ATfc=(b - 1), so button 7 sends ATfc=(6), and button 1 sends
                // ATfc=(0). The first of the eight lines is the connect line.
                Assert.Equal(new[] { "ATfc=(0)", "ATfc=(1)", "ATfc=(2)", "ATfc=(3)", "ATfc=(4)", "ATfc=(5)", "ATfc=(6)", "ATfc=(0)" }, app.WaitSent(8));
            }
        }

        [Fact]
        public void AnimationsAndSlidingSendTheirNumbers()
        {
            using (var app = Connected())
            {
                var single = app.Get<ComboBox>("SinglePageAnimation");
                var multi = app.Get<ComboBox>("MultiPageAnimation");
                single.SelectedIndex = 1;
                single.SelectedIndex = 15;
                app.Click("StopSingleAnimation");
                // Stop sends ATfd=(0) and resets the combo box to index 0 without sending a second
                // ATfd=(0), or the expected list would not match.
                Assert.Equal(0, single.SelectedIndex);
                app.Get<TabControl>("tabControl1").SelectedIndex = 1;
                multi.SelectedIndex = 1;
                multi.SelectedIndex = 15;
                app.Click("StopMultiAnimation");
                app.Get<NumericUpDown>("MultiPagesSwitchingCounter").Value = 3;
                app.Click("StartPageSliding");
                // Single-page index i sends ATfd=(i), and multi-page index i sends ATfd=(i + 15),
                // so index 15 gives ATfd=(30). The switching counter 3 is sent by StartPageSliding
                // as ATdf=(3).
                Assert.Equal(new[] { "ATfc=(0)", "ATfd=(1)", "ATfd=(15)", "ATfd=(0)", "ATfd=(16)", "ATfd=(30)", "ATfd=(0)", "ATdf=(3)" }, app.WaitSent(8));
            }
        }

        [Fact]
        public void SevenSegmentModesSendTheirNames()
        {
            using (var app = Connected())
            {
                app.Get<TabControl>("mainTabs").SelectedIndex = 1;
                app.Click("butNumberMode");
                app.Click("butAdc");
                app.Click("butDec");
                app.Click("butTemperatureF");
                // After Fahrenheit is chosen, the ADC button must be disabled.
                Assert.False(app.Get<Button>("butAdc").Enabled);
                app.Click("butTemperatureC");
                app.Click("butDaysCount");
                app.Get<TextBox>("txtSevenSeg").Text = "1234";
                app.Click("SevenSegSend");
                // Decimal mode sends ATf4=() and ADC sends ATf3=(); Days Count sends "safety", and
                // SevenSegSend sends the text box's digits as they are.
                Assert.Equal(new[] { "ATfc=(0)", "number", "ATf3=()", "ATf4=()", "tempf", "tempc", "safety", "1234" }, app.WaitSent(8));
            }
        }

        [Fact]
        public void ClockModeSendsTheTimeEverySecond()
        {
            using (var app = Connected())
            {
                app.Get<TabControl>("mainTabs").SelectedIndex = 1;
                app.Click("butClockMode");
                // Five lines take up to 6 s to arrive: the connect line, "clock", then three times
                // sent about a second apart.
                string[] sent = app.WaitSent(5, 6000);
                Assert.Equal("clock", sent[1]);
                for (int i = 2; i < 5; i++)
                {
                    Assert.Matches("^[0-2][0-9][0-5][0-9][0-5][0-9]$", sent[i]);
                    TimeSpan t = new TimeSpan(int.Parse(sent[i].Substring(0, 2)), int.Parse(sent[i].Substring(2, 2)), int.Parse(sent[i].Substring(4, 2)));
                    // Each time must read as hhmmss and lie within 10 s of the test's own clock.
                    Assert.True(Math.Abs((DateTime.Now.TimeOfDay - t).TotalSeconds) < 10);
                }
                // The first and third times are about two seconds apart, so they must differ.
                Assert.NotEqual(sent[2], sent[4]);
                Assert.Matches("^[0-9]{2}:[0-9]{2}:[0-9]{2}$", app.Get<TextBox>("txtCurrentTime").Text);

                app.Click("butNumberMode");
                TestApp.Pump(1200);
                int count = app.Sent().Length;
                // Skip(5) requires "number" to come after the five lines checked above; the 1500
                // ms pump that follows then shows that no more times are sent.
                Assert.Contains("number", app.Sent().Skip(5));
                TestApp.Pump(1500);
                Assert.Equal(count, app.Sent().Length);
            }
        }

        [Fact]
        public void TheRowButtonSendsItsRow()
        {
            using (var app = Connected())
            {
                var list = app.Get<ListViewEx>("listView_TextCommandList");
                list.GetEmbeddedControl(1, 0).Text = "ATfd=(7)";
                // The leave handler commits the typed text to row 0 before that row's button in
                // column 2 sends it.
                TestApp.Raise(list.GetEmbeddedControl(1, 0), "OnLeave", EventArgs.Empty);
                ((Button)list.GetEmbeddedControl(2, 0)).PerformClick();
                Assert.Equal(new[] { "ATfc=(0)", "ATfd=(7)" }, app.WaitSent(2));
            }
        }

        private static void Rows(TestApp app, params string[] commands)
        {
            var list = app.Get<ListViewEx>("listView_TextCommandList");
            for (int i = 0; i < commands.Length; i++)
            {
                if (i > 0)
                {
                    app.Call("AddExtraLine", false);
                }
                // Each row gets its command both in the sub-item and in the embedded text box, so
                // no handler has to run to commit it. Row 0 already exists, and each later row is
                // appended first.
                list.Items[i].SubItems[1].Text = commands[i];
                list.GetEmbeddedControl(1, i).Text = commands[i];
            }
        }

        [Fact]
        public void BatchSendSendsTheCheckedRowsInOrderWithTheirWaits()
        {
            using (var app = Connected())
            {
                var list = app.Get<ListViewEx>("listView_TextCommandList");
                Rows(app, "ATfc=(1)", "ATfc=(2)", "@W500", "ATfc=(3)");
                list.Items[0].Checked = true;
                list.Items[2].Checked = true;
                list.Items[3].Checked = true;
                app.Click("button_SendAll");
                // Batch send disables its own button while it runs.
                Assert.False(app.Get<Button>("button_SendAll").Enabled);

                Assert.True(TestApp.Wait(() => app.Sent().Length >= 2, 5000));
                var sw = Stopwatch.StartNew();
                Assert.True(TestApp.Wait(() => app.Sent().Length >= 3, 5000));
                // Between the second and third sent lines lies the row @W500, which is not sent
                // but waited on; the check allows 400 ms for a 500 ms wait.
                Assert.True(sw.ElapsedMilliseconds >= 400, "waited " + sw.ElapsedMilliseconds + " ms");
                Assert.True(TestApp.Wait(() => app.Dialogs.Count > 0, 5000));
                // The unchecked row ATfc=(2) is skipped, and the finished batch shows a "Batch
                // Process" dialog, after which the button is enabled again.
                Assert.Equal(new[] { "ATfc=(0)", "ATfc=(1)", "ATfc=(3)" }, app.Sent());
                Assert.Equal("Batch Process", app.Dialogs[0]);
                // The window is disabled while the dialog is up.
                Assert.True(TestApp.Wait(() => app.Get<Button>("button_SendAll").Enabled, 3000));
            }
        }

        [Fact]
        public void LoopSendRepeatsUntilCancelled()
        {
            using (var app = Connected())
            {
                Rows(app, "ATfd=(1)", "ATfd=(2)");
                app.Get<ListViewEx>("listView_TextCommandList").Items[0].Checked = true;
                app.Get<ListViewEx>("listView_TextCommandList").Items[1].Checked = true;
                app.Get<CheckBox>("checkBox_LoopSend").Checked = true;
                app.Click("button_SendAll");
                // Six lines are the connect line and five sends, so the two checked rows have been
                // sent at least twice before Cancel.
                app.WaitSent(6);
                app.Click("button_CancelBatchSend");
                Assert.True(TestApp.Wait(() => app.Dialogs.Count > 0, 5000));
                int count = app.Sent().Length;
                TestApp.Pump(500);
                // After the cancel dialog, 500 ms with no new lines shows the loop has stopped;
                // the first four sends alternate between the two rows.
                Assert.Equal(count, app.Sent().Length);
                Assert.Equal(new[] { "ATfd=(1)", "ATfd=(2)", "ATfd=(1)", "ATfd=(2)" }, app.Sent().Skip(1).Take(4));
            }
        }

        [Fact]
        public void BatchSendWithNothingCheckedWarns()
        {
            using (var app = Connected())
            {
                Rows(app, "ATfd=(1)");
                app.Click("button_SendAll");
                // With no row checked, only the "Nothing Selected" dialog appears and the button
                // stays enabled.
                Assert.Equal(new[] { "Nothing Selected" }, app.Dialogs);
                Assert.True(app.Get<Button>("button_SendAll").Enabled);
            }
        }

        [Fact]
        public void AtLSendsThePixelBytesOfAnIndexedBitmap()
        {
            using (var app = Connected())
            {
                string file = Path.Combine(app.RunDir, "page.bmp");
                using (var bmp = new Bitmap(64, 32, PixelFormat.Format8bppIndexed))
                {
                    bmp.Save(file, ImageFormat.Bmp);
                }
                // The file's rows are stored bottom-up: the top row (row 0) is the last one.
                byte[] data = File.ReadAllBytes(file);
                // Bytes 10 to 13 of a BMP file header hold the offset of the pixel data. Each
                // 8-bit row of 64 bytes needs no padding, so row r starts at offset + r * 64.
                int offset = BitConverter.ToInt32(data, 10);
                data[offset + 31 * 64 + 2] = 0x33;
                // File row 31 is image row 0, so 0x33 goes to pixel (2, 0) and is expected at
                // index 0 * 64 + 2. File row 0 is image row 31, so 0x44 is expected at 31 * 64 +
                // 5.
                data[offset + 0 * 64 + 5] = 0x44;
                File.WriteAllBytes(file, data);

                Rows(app, "@L" + file);
                ((Button)app.Get<ListViewEx>("listView_TextCommandList").GetEmbeddedControl(2, 0)).PerformClick();
                string[] bytes = Hex(app.WaitSent(2)[1]);
                Assert.Equal(2048, bytes.Length);
                Assert.Equal("33", bytes[0 * 64 + 2]);
                Assert.Equal("44", bytes[31 * 64 + 5]);
                // 64 * 32 = 2048 bytes are sent, and all but the two set pixels are 00.
                Assert.Equal(2046, bytes.Count(b => b == "00"));
            }
        }

        [Fact]
        public void SaveToDisplaySendsTheDotsOfThePage()
        {
            using (var app = Connected())
            {
                app.Set("iUsedColor", (byte)0x33);
                app.Mouse("OnMouseDown", MouseButtons.Left, 5, 3);
                app.Click("button_ImageSend");
                string[] colour = Hex(app.WaitSent(2)[1]);
                Assert.Equal(2048, colour.Length);
                // In colour each dot is one byte, row by row, so dot (5, 3) is byte 3 * 64 + 5 =
                // 197.
                Assert.Equal("33", colour[3 * 64 + 5]);
                Assert.Equal(2047, colour.Count(b => b == "00"));

                // Switching to monochrome clears the 0x33 dot, so only the three new dots are set.
                app.Get<CheckBox>("cb_ColorSet").Checked = false;
                app.Mouse("OnMouseDown", MouseButtons.Left, 0, 0);
                app.Mouse("OnMouseDown", MouseButtons.Left, 10, 0);
                app.Mouse("OnMouseDown", MouseButtons.Left, 9, 1);
                app.Click("button_ImageSend");
                string[] mono = Hex(app.WaitSent(3)[2]);
                // In monochrome eight dots share a byte, 2048 / 8 = 256 bytes, with the leftmost
                // dot in the top bit.
                Assert.Equal(256, mono.Length);
                // Dot (0, 0) is bit 7 of byte 0, giving 80. Dot (10, 0) is in byte 1 at bit 7 - 2
                // = 5, giving 20.
                Assert.Equal(new[] { "80", "20" }, mono.Take(2));
                // Row 1 starts at byte 64 / 8 = 8, so dot (9, 1) is bit 6 of byte 9, giving 40;
                // the other 253 bytes are 00.
                Assert.Equal("40", mono[8 + 1]);
                Assert.Equal(253, mono.Count(b => b == "00"));
            }
        }
    }
}
