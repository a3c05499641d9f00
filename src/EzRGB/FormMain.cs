/*
 * Drives an LED display editor and its serial link. Up to seven dot-matrix pages live in myPages
 * and are drawn on the LED Matrix tab. Mouse handlers write colour bytes into the current page's
 * xSketchMaker and paint cells straight away, while paint events redraw the whole grid. A typed
 * text line becomes a bitmap that follows the pointer and is pasted into the page on click. Page
 * data, colour mode and resolution index are saved to myTempFile on closing and read back in
 * FormMain_Load. The UART carries text commands, image payloads, a command-table batch run on a
 * worker thread, and clock updates that a timer posts to WndProc once a second.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using System.IO.Ports;
using Utility;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Timers;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Drawing.Text;

namespace EzRGB
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// When true, CheckForResponse returns true at once without reading the port, so every
        /// command counts as acknowledged.
        /// </summary>
        bool configRunningTestMode = false;
        /// <summary>
        /// Resolution presets in combo-box order. comboBox_Resolution is filled from this array,
        /// and each page stores the chosen position as ResolutionMode, so the order is part of the
        /// saved RESINDEX value and must not be shuffled.
        /// </summary>
        static resolutionset[] ResolutionMatrix =
        {
            new resolutionset( 64,  32, 9, 50), 
            new resolutionset( 64,  64, 8, 80), 
            new resolutionset(128,  16, 6, 50), 
            new resolutionset(128,  32, 6, 50), 
            new resolutionset(128,  64, 6, 100),
            new resolutionset(256,  32, 3, 50), 
            new resolutionset(256,  64, 3, 100)

        };

        /// <summary>
        /// Persistent store for settings and page dots. FormMain_Load opens it as "WorkTemp" and
        /// reads CONFIG and DATAn sections, and FormMain_FormClosing writes the same keys back and
        /// flushes.
        /// </summary>
        EzRegistry myTempFile = new EzRegistry("Tons", "EzRGB");

        /// <summary>
        /// Used to queue message 0xF001 to this form's own handle, so work started from the timer
        /// thread runs later inside WndProc on the UI thread.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Unicode)]
        public static extern int PostMessage(IntPtr hwnd, uint wMsg, int wParam, int lParam);

        /// <summary>
        /// Mirrors cb_ColorSet. It decides colour or monochrome for image sends, text previews and
        /// the default mode of loaded files.
        /// </summary>
        bool _SystemUsingColorMode = false;
        /// <summary>
        /// Cancel flag for the batch run. The Cancel button sets it on the UI thread and
        /// fBatchSendProcess polls it after each table row.
        /// </summary>
        bool _CancelBatch = false;

        string _fontName;
        /// <summary>
        /// Combo index of the saved font name. It stays 0 when that name is not installed, so the
        /// first font family gets selected.
        /// </summary>
        int _fontNameIndexDefault;
        int _fontSize;
        FontStyle _fontStyle;
        Cursor CursorDrawString;
        /// <summary>
        /// Colour byte used for new dots and text. 0 is kept for an empty dot in xSketchMaker, and
        /// monochrome forces it to 255.
        /// </summary>
        byte iUsedColor = 0xFF;

        /// <summary>
        /// Folder for the file dialogs, kept with its trailing backslash.
        /// </summary>
        string _lastWorkPath;

        string _SystemEnvDir;
        RegistryKey sysConfig;
        RegistryKey appConfig;

        /// <summary>
        /// Null while disconnected. Every sending path either checks for null or goes through
        /// SendCommand, which skips the send.
        /// </summary>
        Comm_UART_Module uart;
        /// <summary>
        /// Page-button selection state. btPageSet_Click compares the last and current buttons to
        /// skip re-selecting the same page.
        /// </summary>
        Button btCurrentPage;
        Button btLastPage;
        byte CurrentPageNo = 0;
        byte LastPageNo = 0;

        /// <summary>
        /// Page buttons indexed by page number, matching their Tag values 0 to 6.
        /// </summary>
        Button[] btPagePtr;
        /// <summary>
        /// The five round mode buttons on the 7-Seg tab. Each button's Tag string is sent to the
        /// device as the mode command.
        /// </summary>
        Button[] btMode;
        Button btLastMode;
        Button btCurrentMode;
        /// <summary>
        /// Created on the first switch to clock mode. It raises Elapsed every 1000 ms on a pool
        /// thread.
        /// </summary>
        System.Timers.Timer TimerSync;
        /// <summary>
        /// Handle cached in the constructor so fDoSync can post to the form from the timer thread.
        /// </summary>
        IntPtr meHandler;
 
        /// <summary>
        /// Communication results
        /// </summary>
        public dgEndProcess xfEndProcess;
        /// <summary>
        /// Runs on the UI thread through xfEndProcess when a batch ends, and restores the controls
        /// button_SendAll_Click disabled.
        /// </summary>
        private void _fEndProcess()
        {
            button_SendAll.Enabled = true;
            button_CancelBatchSend.Enabled = false;
            listView_TextCommandList.Enabled = true;
        }

        /// <summary>
        /// The xf delegates let the worker thread read the list view through this.Invoke, so the
        /// control is only touched on the UI thread.
        /// </summary>
        public dgGetLVItemsCheck xfGetLVItemsCheck;
        private bool _fGetLVItemsCheck(int i)
        {
            return listView_TextCommandList.Items[i].Checked;
        }

        public dgGetLVItemsCount xfGetLVItemsCount;
        private int _fGetLVItemsCount()
        {
            return listView_TextCommandList.Items.Count;
        }

        public dgGetLVItemText xfGetLVItemText;
        private string _fGetLVItemText(int i)
        {
            // SubItems[1] is the Commands column. Embedded text boxes copy their text into it on
            // Enter or on losing focus.
            return listView_TextCommandList.Items[i].SubItems[1].Text;
        }
        #region "Graphic functions"
        private Pen spen = new Pen(Color.DarkGray);
        private Pen bpen = new Pen(Color.Black);
        private Brush bbgc = new SolidBrush(Color.Black);
        private Brush rbru = new SolidBrush(Color.White);
        private Brush wbru = new SolidBrush(Color.Black);
        /// <summary>
        /// Screen rectangle of the whole grid. It is rebuilt on each resolution change, filled
        /// black at the start of every paint, and used as the repaint area while the text preview
        /// moves.
        /// </summary>
        Rectangle gridBlocks;
        /// <summary>
        /// _DrawGridMatrixWidthMax also serves in FormMain_Load as the minimum byte count a stored
        /// page must exceed to be restored.
        /// </summary>
        private const byte _DrawGridMatrixHeightMax = 64;
        private const int _DrawGridMatrixWidthMax = 256;
        /// <summary>
        /// Seven pages, matching the seven page buttons and btPagePtr entries.
        /// </summary>
        private const byte _TotalPages = 7;

        /// <summary>
        /// One content object per page, indexed by CurrentPageNo.
        /// </summary>
        private Utility.GraphPageContent[] myPages;
        // The starting position that first grid will be drawn on screen
        private const int _DrawGridMatrixZeroPointX1 = 450;

        /// <summary>
        /// Clears only the current page after confirmation, then refreshes the thumbnail and the
        /// grid.
        /// </summary>
        private void button_Clear_Click(object sender, EventArgs e)
        {
            DialogResult dr;
            dr = MessageBox.Show("Do you really want to clear the drawing ?", "Clear the graphic", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                myPages[CurrentPageNo].Clear();
                BuildNewPictureBox();
                MatrixTab.Invalidate();
            }
        }
        /// <summary>
        /// Loads an image file into the current page, replacing its dots.
        /// </summary>
        private void button_Load_Click(object sender, EventArgs e)
        {
            OpenFileDialog myDialog = new OpenFileDialog();
            myDialog.InitialDirectory = _lastWorkPath;
            myDialog.CheckPathExists = true;
            myDialog.CheckFileExists = true;
            myDialog.FilterIndex = 1;
            if (myDialog.ShowDialog() == DialogResult.OK)
            {
                this.Text = "EzRGB   [ " + myDialog.FileName + " ]";
                // Keeps the folder part with its backslash, e.g. "C:\img\a.bmp" gives "C:\img\".
                _lastWorkPath = myDialog.FileName.Substring(0, myDialog.FileName.LastIndexOf('\\') + 1);
                myPages[CurrentPageNo].Clear();
                myPages[CurrentPageNo].Load(myDialog.FileName);
                BuildNewPictureBox();
                // Makes the next paint draw the loaded dots, not only the grid lines.
                _DoReDrawGridDots = true;
                MatrixTab.Invalidate();
            }
        }
        /// <summary>
        /// Saves the current page to a BMP file through the page object.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog myDialog = new SaveFileDialog();
            myDialog.InitialDirectory = _lastWorkPath;
            myDialog.AddExtension = true;
            myDialog.CheckPathExists = true;
            myDialog.Filter = "Bitmap files (*.BMP)|*.BMP";
            myDialog.FilterIndex = 1;
            myDialog.DefaultExt = "bmp";
            if (myDialog.ShowDialog() == DialogResult.OK)
            {
                _lastWorkPath = myDialog.FileName.Substring(0, myDialog.FileName.LastIndexOf('\\') + 1);
                myPages[CurrentPageNo].Save(myDialog.FileName);
            }
        }

        #endregion

        #region "FORM basic functions"
        /// <summary>
        /// The handle is read right after InitializeComponent so meHandler is valid before any
        /// timer can post to it.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            meHandler = this.Handle;
            _SystemEnvDir = Directory.GetCurrentDirectory();
            _lastWorkPath = _SystemEnvDir;

            // Access Registry
            sysConfig = Registry.CurrentUser.OpenSubKey("Software", true);
            // appConfig ends up on the child settings key in every branch. The root and child keys
            // are created when the root is missing, and only the child is created when the root
            // already exists.
            appConfig = sysConfig.OpenSubKey("Tons", RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (appConfig == null)
            {
                // Root not exist must create ROOT
                appConfig = sysConfig.CreateSubKey("Tons", RegistryKeyPermissionCheck.ReadWriteSubTree);
                appConfig = appConfig.CreateSubKey("urOLED", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            else
            {
                appConfig = appConfig.OpenSubKey("urOLED", RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (appConfig == null)
                {
                    appConfig = sysConfig.CreateSubKey("Tons\\urOLED", RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
            }

            // Only the font name comes from the registry, defaulting to "Arial". Size 16 matches
            // the designer value of numericUpDown_FontSzie.
            _fontSize = 16;
            _fontName = (string)appConfig.GetValue("TextImage_FontName", "Arial");
            _fontStyle = FontStyle.Regular;

            // Every page starts on preset 0 in monochrome. FormMain_Load later applies the saved
            // resolution index and colour mode to all of them.
            myPages = new GraphPageContent[_TotalPages];
            for(byte p=0; p<_TotalPages; p++)
            {
                // Each page is given its own index p.
                myPages[p] = new GraphPageContent(p, false, 0, ResolutionMatrix[0]);
            }
            // Focus Page 0
            CurrentPageNo = 0;

            // Communication window setting
            xfGetLVItemsCheck = new dgGetLVItemsCheck(_fGetLVItemsCheck);
            // Wraps the UI-thread helpers in delegates so fBatchSendProcess can Invoke them.
            xfGetLVItemsCount = new dgGetLVItemsCount(_fGetLVItemsCount);
            xfGetLVItemText = new dgGetLVItemText(_fGetLVItemText);
            xfEndProcess = new dgEndProcess(_fEndProcess);

        }

        /// <summary>
        /// Appends a row and moves focus to its text box for typing.
        /// </summary>
        private void button_Insert_Click(object sender, EventArgs e)
        {
            AddExtraLine(true);
        }

        /// <summary>
        /// Adds one table row with a text box in column 1 and a send button in column 2. Both
        /// controls get TabIndex equal to the 1-based row number, and every handler subtracts 1 to
        /// find its ListViewItem; the third row, for example, gets TabIndex 3 and item index 2.
        /// </summary>
        private void AddExtraLine(bool setFocus = false)
        {
            int AddedEntry;
            TextBox txt;
            Button sendBtn;
            // The Index column shows the 1-based row number, Count + 1 before the add.
            ListViewItem item1 = new ListViewItem((listView_TextCommandList.Items.Count + 1).ToString());

            item1.SubItems.Add("");
            listView_TextCommandList.Items.Add(item1);
            AddedEntry = listView_TextCommandList.Items.Count;
            listView_TextCommandList.Refresh();
            // The tooltip tracks the row count after each append.
            toolTip_Hint.SetToolTip(listView_TextCommandList, "There are " + listView_TextCommandList.Items.Count.ToString() + " Commands");

            sendBtn = new Button();
            sendBtn.TabIndex = AddedEntry;
            sendBtn.Font = this.Font;
            sendBtn.Text = "T";
            toolTip_Hint.SetToolTip(sendBtn, "Push to Send");
            sendBtn.Click += new EventHandler(sendBtn_Click);
            // The embedding row index is 0-based, hence TabIndex - 1.
            listView_TextCommandList.AddEmbeddedControl(sendBtn, 2, sendBtn.TabIndex - 1);

            txt = new TextBox();
            txt.TabIndex = sendBtn.TabIndex;
            toolTip_Hint.SetToolTip(txt, "Edit Commnad here");
            txt.KeyDown += new KeyEventHandler(txtBox_OnEnter);
            txt.Leave += new EventHandler(txtBox_OnLeaveFocus);
            txt.TextChanged += new EventHandler(txtBox_OnTextChanged);
            listView_TextCommandList.AddEmbeddedControl(txt, 1, txt.TabIndex - 1);
            listView_TextCommandList.Refresh();
            // Focus is set only when a user adds the row; bulk loads in loadRecord pass false.
            if (setFocus)
            {
                txt.BringToFront();
                txt.Focus();
            }
        }

        /// <summary>
        /// Sends one row's stored command synchronously. The button is disabled for the duration so
        /// repeated clicks cannot stack up.
        /// </summary>
        private void sendBtn_Click(object sender, EventArgs e)
        {
            if (uart == null)
            {
                MessageBox.Show("Please Select UART Port in advance !", "Wrong Operation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ((Button)sender).Enabled = false;
            // Reads the committed Commands text of the button's own row, found through its 1-based
            // TabIndex.
            string cmdTxt = listView_TextCommandList.Items[((Button)sender).TabIndex - 1].SubItems[1].Text;
            // Callers must skip empty text, since CmdTransX reads cmdTxt[0] right away.
            if (cmdTxt.Length > 0)
            {
                CmdTransX(cmdTxt);
            }
            ((Button)sender).Enabled = true;
        }

        private void CmdTransX(string cmdTxt)
        {
            byte[] myBuf;
            int ImageDataOffset;
            Image myPicture = null;
            Bitmap tryPicture1 = null;
            Bitmap tryPicture2 = null;
            bool bImageIsColored = false;

            if( cmdTxt[0] == '@')
            {
                // Request for image transfer command
                string tFilename = String.Empty;
                bImageIsColored = false;
                // Drops the two-character prefix: "@Lc:\a.bmp" gives "c:\a.bmp", and "@W500" gives
                // "500".
                tFilename = cmdTxt.Substring(2);
                // The letter after '@' selects the action in either case. An unknown letter does
                // nothing.
                switch (cmdTxt[1])
                {
                    case 'l':
                    case 'L':
                        Thread.Sleep(0);
                        // A missing file is skipped without a message.
                        if (File.Exists(tFilename))
                        {
                            // "urmx" is tested before "urm" because every name containing "urmx"
                            // also contains "urm". A name with neither follows the current colour
                            // mode.
                            if (tFilename.LastIndexOf("urmx") >= 0)
                            {
                                bImageIsColored = true;
                            }
                            else if (tFilename.LastIndexOf("urm") >= 0)
                            {
                                bImageIsColored = false;
                            }
                            else
                            {
                                bImageIsColored = _SystemUsingColorMode;
                            }

                            // An unreadable image leaves myPicture null, and the send is skipped.
                            try
                            {
                                myPicture = Image.FromFile(tFilename);
                            }
                            catch (Exception)
                            {
                                myPicture = null;
                            }

                            if (myPicture != null)
                            {
                                tryPicture1 = (Bitmap)myPicture;
                                // Images that are not already 1 or 8 bits per pixel indexed are
                                // converted to 8 bpp indexed before their bytes are taken.
                                if (myPicture.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed && myPicture.PixelFormat != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
                                {
                                    tryPicture2 = exTools.ConvertBitmapFormat(tryPicture1, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                                }
                                else
                                {
                                    tryPicture2 = tryPicture1;
                                }
                                // Rotate180FlipX equals a vertical flip. Because BMP rows are
                                // stored bottom-up, the flipped image's bytes begin with the
                                // original top row.
                                tryPicture2.RotateFlip(RotateFlipType.Rotate180FlipX);
                                myBuf = exTools.GetByteArrayFromImage(tryPicture2, System.Drawing.Imaging.ImageFormat.Bmp);

                                // Bytes 10 to 13 of a BMP file header hold the offset where pixel
                                // data starts, so only the pixels after that point are processed
                                // and sent.
                                ImageDataOffset = (int)exTools.fGetValueFromBytes(myBuf, 10, 4);
                                if (!bImageIsColored)
                                {
                                    // Monochrome payloads are XORed with 255 from the pixel
                                    // offset, inverting each byte.
                                    exTools.fXOR(ref myBuf, ImageDataOffset, -1, 255);
                                }
                                // Only the pixel bytes go out, not the header, and a reply is
                                // awaited only when the send succeeded.
                                if (uart.SendBinary(myBuf, ImageDataOffset, myBuf.Length - ImageDataOffset))
                                {
                                    CheckForResponse();
                                }
                                myBuf = null;
                                // The converted image uses the locked memory of the loaded one, so
                                // it goes first; the two may be the same image.
                                tryPicture2.Dispose();
                                myPicture.Dispose();
                            }
                        }
                        break;
                    case 'w':
                    case 'W':
                        Thread.Sleep(0);
                        // The remainder is parsed as a 16-bit number of milliseconds. Text that is
                        // not a number throws here, and the largest wait is 32767 ms.
                        Thread.Sleep(Convert.ToInt16(tFilename));
                        break;
                }
            }
            else
            {
                // Request for pure command 
                if (uart.SendText(cmdTxt))
                {
                    CheckForResponse();
                }
            }
            tryPicture1 = null;
            tryPicture2 = null;
        }

        /// <summary>
        /// Polls the port for the reply byte code. A -1 from ReadByte ends the wait with false,
        /// zero bytes are ignored, and any other byte is consumed and skipped. Because the loop
        /// runs while loops &gt; 1, the default 100 allows at most 99 reads, and waitforResponse
        /// false allows one.
        /// </summary>
        private bool CheckForResponse(bool waitforResponse = true, int code = 'E', int loops = 100)
        {
            if (configRunningTestMode == true)
            {
                return true;
            }

            int c;
            do
            {
                Thread.Sleep(0);
                c = uart.ReadByte();
                if (c == -1)
                {
                    return false;
                }
                if (c != 0)
                {
                    if (c == code)
                    {
                        return true;
                    }
                }
                loops--;
            } while (loops > 1 && waitforResponse != false);

            return false;
        }

        /// <summary>
        /// Sends the current page as one block without waiting for a reply. Colour mode sends the
        /// page's byte array as returned. Monochrome packs it to one bit per dot using the page's
        /// width and height.
        /// </summary>
        private void button_ImageSend_Click(object sender, EventArgs e)
        {

            int ImageDataOffset;
            byte[] Buffer = null;
            byte[] BufferTmp;
            if (uart == null)
            {
                MessageBox.Show("Please Select UART Port in advance !", "Wrong Operation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The button is disabled while the page is sent so it cannot be pressed twice.
            button_ImageSend.Enabled = false;
            if (_SystemUsingColorMode == true)
            {
                // Colour mode sends the page's bytes unchanged.
                Buffer = myPages[CurrentPageNo].GetByteArray(false);
            }
            else
            {
                BufferTmp = myPages[CurrentPageNo].GetByteArray(false);
                // GetByteArray(false) is one byte a dot with no BMP header, so the dots start at 0.
                ImageDataOffset = 0;
                // Dots are packed to one bit each using the page's width and height; a 64 × 32
                // page has 2048 dots.
                Buffer = exTools.ConvertByteToBit(BufferTmp, ImageDataOffset, myPages[CurrentPageNo].ResolutionInfo.Width, myPages[CurrentPageNo].ResolutionInfo.Height);
            }
            // Unlike CmdTransX and SendCommand, no reply is awaited here.
            uart.SendBinary(Buffer, 0, Buffer.Length);
            Buffer = null;
            BufferTmp = null;
            button_ImageSend.Enabled = true;
            // A full collection follows so the large page buffers are reclaimed at once.
            GC.Collect();
        }
       
        /// <summary>
        /// Rebuilds _fontStyle from the check boxes each time, starting from Regular. Picking item
        /// 2, "Regular", clears every other style. Picking any other item unchecks Regular and ORs
        /// in each checked style, so Bold plus Underline gives Bold | Underline.
        /// </summary>
        private void checkedListBox_Style_SelectedValueChanged(object sender, EventArgs e)
        {
            _fontStyle = FontStyle.Regular;
            if (checkedListBox_Style.SelectedIndex == 2)
            {
                checkedListBox_Style.SetItemCheckState(0, CheckState.Unchecked);
                checkedListBox_Style.SetItemCheckState(1, CheckState.Unchecked);
                checkedListBox_Style.SetItemCheckState(3, CheckState.Unchecked);
                checkedListBox_Style.SetItemCheckState(4, CheckState.Unchecked);
                checkedListBox_Style.SetItemCheckState(2, CheckState.Checked);

            }
            else
            {
                if (checkedListBox_Style.GetItemCheckState(2) == CheckState.Checked)
                {
                    checkedListBox_Style.SetItemCheckState(2, CheckState.Unchecked);
                }

                for (int x = 0; x < 5; x++)
                {
                    if (checkedListBox_Style.GetItemCheckState(x) == CheckState.Checked)
                    {
                        switch (x)
                        {
                            case 0:
                                _fontStyle |= FontStyle.Bold;
                                break;
                            case 1:
                                _fontStyle |= FontStyle.Italic;
                                break;
                            case 3:
                                _fontStyle |= FontStyle.Strikeout;
                                break;
                            case 4:
                                _fontStyle |= FontStyle.Underline;
                                break;
                        }
                    }
                }
            }
            // The text bitmap is rebuilt only when text is pending, so the preview takes the new
            // style.
            if (textBox_Text2Image.Text.Length > 0)
            {
                SetPictureCursor(true);
            }

        }
        /// <summary>
        /// The combo text is used as the font name for later text bitmaps.
        /// </summary>
        private void comboBox_FontNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            _fontName = comboBox_FontNames.Text;
            if (textBox_Text2Image.Text.Length > 0)
            {
                SetPictureCursor(true);
            }

        }

        /// <summary>
        /// Opens the chosen port at the chosen baud rate. On success it locks the baud box, swaps
        /// Connect and Close, enables the command table and selects device page 0.
        /// </summary>
        private void butConnect_Click(object sender, EventArgs e)
        {
            if (comboBox_UartPort.SelectedIndex < 0)
                return;

            // Extract COM number from Name String
            string sPort;
            // Takes the name inside the last parentheses: "USB Serial Port (COM3)" gives "COM3)"
            // after the first step and "COM3" after the second.
            sPort = comboBox_UartPort.Text.Substring(comboBox_UartPort.Text.IndexOf("(C") + 1);
            sPort = sPort.Substring(0, sPort.LastIndexOf(")"));

            int iBaud = Convert.ToInt32(cbBaudRate.SelectedItem);
            uart = new Comm_UART_Module();

            bool bReadyToGo = false;
            if (uart.Create(sPort, iBaud, 8, Parity.None, StopBits.One))
            {
                if (uart.Open())
                {
                    cbBaudRate.Enabled = false;
                    // The timeouts are set before the first command, so its reply read has a
                    // bound.
                    uart.SetTimeout(1000, -1);
                    // The same ATfc command btPageSet_Click sends, here for page 0, matching the
                    // editor's start on page 0.
                    SendCommand("ATfc=(0)");
                    butClose.Enabled = true;
                    butConnect.Enabled = false;
                    groupBox1.Enabled = true;
                    bReadyToGo = true;
                }
            }
            // Any failed create or open leaves uart null.
            if (bReadyToGo == false)
            {
                // Without an open port the actions ask for one, as before Connect.
                uart = null;
                MessageBox.Show("Unable to open UART", "Error", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Builds the bitmap that previews and pastes the typed text, or returns null when the text
        /// box is empty. With cinv false, monochrome yields text in the iUsedColor colour on black,
        /// and colour mode flips cinv so the text is black on an iUsedColor background.
        /// </summary>
        private Bitmap GetTextImage(bool cinv = false)
        {
            if (textBox_Text2Image.Text.Length == 0)
            {
                return null;
            }
            if (_SystemUsingColorMode)
            {
                cinv = !cinv;
            }
            Color bgC, fgC;
            if (cinv == false)
            {
                fgC = exTools.ConvertByteToColor(iUsedColor);
                bgC = Color.Black;
            }
            else
            {
                bgC = exTools.ConvertByteToColor(iUsedColor);
                fgC = Color.Black;
            }

            // The bitmap is sized from the measured text in the current font name, style and size.
            return exTools.CreateImageFromText(exTools.GetTextImageSize(textBox_Text2Image.Text,
            _fontName, _fontStyle, _fontSize),
            textBox_Text2Image.Text, bgC, fgC, _fontName, _fontStyle, _fontSize, false);
        }

        /// <summary>
        /// Rebuilds the text bitmap on every keystroke and makes the next paint redraw the stored
        /// dots under the preview.
        /// </summary>
        private void textBox_Text2Image_TextChanged(object sender, EventArgs e)
        {

            SetPictureCursor(true);
            _DoReDrawGridDots = true;
        }
        #endregion

        /// <summary>
        /// The catch also leaves uart null when disposing fails, for example when no port was
        /// connected.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {

            try
            {
                uart.Dispose();
            }
            catch (Exception)
            {
                uart = null;
            }
            uart = null;

        }

        /// <summary>
        /// Startup order matters. btPagePtr must exist before cb_ColorSet.Checked and
        /// mainTabs.SelectedIndex are set, because their handlers call UpdateAllPageButtons. The
        /// resolution list must be filled before its index is restored.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Index 1 is "115200" in the designer list.
            cbBaudRate.SelectedIndex = 1;

            myTempFile.Open("WorkTemp");
            this.Text = "Alritix EzRGB [ V" + exTools.GetAssemblyVersion("") + " ]";

            // Select a unused tag to clear all selection in TabPage.
            mainTabs.SelectedIndex = -1;

            // initial font select combobox
            comboBox_FontNames.Items.Clear();

            // Setting a check state does not change SelectedIndex, so the style handler does not
            // run and _fontStyle keeps the constructor's Regular.
            checkedListBox_Style.SetItemCheckState(2, CheckState.Checked);
            
            int _fontNameIndex = 0;
            foreach (System.Drawing.FontFamily Item in System.Drawing.FontFamily.Families)
            {
                comboBox_FontNames.Items.Add(Item.Name);
                if (Item.Name == _fontName)
                {
                    _fontNameIndexDefault = _fontNameIndex;
                }
                _fontNameIndex++;
            }
            // The Items list was cleared, so this assignment always changes the index and fires
            // the handler that copies the font name into _fontName.
            comboBox_FontNames.SelectedIndex = _fontNameIndexDefault;
            checkedListBox_Style.SetItemCheckState(2, CheckState.Checked);

            comboBox_UartPort.Items.Clear();

            List<string> PortList;
            // A null list leaves the port combo empty.
            PortList = Comm_UART_Module.GetActivePortsFullName();
            if (PortList != null)
            {
                foreach (var item in PortList)
                {
                    comboBox_UartPort.Items.Add(item);
                }
            }

            btPagePtr = new Button[_TotalPages];
            btPagePtr[0] = btPageSet_1; btPagePtr[1] = btPageSet_2;
            btPagePtr[2] = btPageSet_3; btPagePtr[3] = btPageSet_4;
            btPagePtr[4] = btPageSet_5; btPagePtr[5] = btPageSet_6;
            btPagePtr[6] = btPageSet_7; btCurrentPage = btPageSet_1;


            // The table always starts with one empty row to type into.
            if (listView_TextCommandList.Items.Count == 0)
            {
                AddExtraLine();
            }

            // The designer leaves the box unchecked, so this fires cb_ColorSet_CheckedChanged once
            // before the saved mode is applied below.
            cb_ColorSet.Checked = true;

            this.DoubleBuffered = true;

            // Hooks the grid drawing into the tab's own paint event.
            MatrixTab.xc_CallByOnPaint += doMatrixPaint;

            #region Circle Buttons Configuration: Number Mode, Temperature Mode and Clock Mode start from here.  
            // One ellipse inset by 3 pixels is shared as the click region of all five mode
            // buttons; for the 200 × 200 buttons it spans 193 pixels.
            GraphicsPath myPath = new GraphicsPath();
            myPath.AddArc(3, 3, this.butNumberMode.Width - 7, this.butNumberMode.Height - 7, 0, 360);
            butNumberMode.Region = new Region(myPath);
            butTemperatureC.Region = new Region(myPath);
            butTemperatureF.Region = new Region(myPath);
            butClockMode.Region = new Region(myPath);
            butDaysCount.Region = new Region(myPath);
            // The order follows the left-to-right layout of the buttons on the tab.
            btMode = new Button[5];
            btMode[0] = butNumberMode; 
            btMode[1] = butTemperatureF; 
            btMode[2] = butTemperatureC; 
            btMode[3] = butClockMode; 
            btMode[4] = butDaysCount;
            for (int i = 0; i < 5; i++)
            {
                btMode[i].Click += fSpecialModeClick;
                btMode[i].MouseHover += CircleButton_MouseHover;
                btMode[i].MouseLeave += CircleButton_MouseLeave;
            }

            // The same inset for the 48-pixel +/- buttons gives a 41-pixel circle.
            GraphicsPath myPath1 = new GraphicsPath();
            myPath1.AddArc(3, 3, this.butAdc.Width - 7, this.butAdc.Height - 7, 0, 360);
            butAdc.Region = new Region(myPath1);
            butDec.Region = new Region(myPath1);

            butAdc.MouseHover += CircleButton_MouseHover;
            butAdc.MouseLeave += CircleButton_MouseLeave;

            butDec.MouseHover += CircleButton_MouseHover;
            butDec.MouseLeave += CircleButton_MouseLeave;
#endregion

            // create resolution combobox
            foreach (resolutionset item in ResolutionMatrix)
            {
                // Combo text such as "64 * 32", in ResolutionMatrix order.
                string str = item.Width.ToString() + " * " + item.Height.ToString();
                comboBox_Resolution.Items.Add(str);
            }
            // Selecting the matrix tab here runs mainTabs_SelectedIndexChanged, which resets to
            // page 0 and shows the colour selector.
            mainTabs.SelectedIndex = 0;

            // Restoring the saved index, 0 by default, fires
            // comboBox_Resolution_SelectedIndexChanged, which sizes every page and gridBlocks.
            comboBox_Resolution.SelectedIndex = myTempFile.GetInt("CONFIG", "RESINDEX", 0);
            cb_ColorSet.Checked = myTempFile.GetBool("CONFIG", "COLORMODE", true);

            for(int p=0; p<_TotalPages; p++)
            {
                // Pages whose stored data is not longer than 256 bytes, including the default, are
                // left blank.
                byte[] pageBits = myTempFile.GetHex("DATA" + p.ToString(), "HEX", "0000");
                if(pageBits.Length > _DrawGridMatrixWidthMax)
                {
                    myPages[p].SetDataToMatrix(pageBits, false);
                }
            }
        }

        /// <summary>
        /// Paints a 10-pixel violet ring straight onto the button window. The ring is not part of
        /// the button's own painting, and MouseLeave covers it with the back colour.
        /// </summary>
        private void CircleButton_MouseHover(object sender, EventArgs e)
        {
            Button tBtn = (Button)sender;
            if (tBtn.Enabled == false) return;
            Pen MyPen = new Pen(Color.BlueViolet, 10.0f);
            Graphics MyGraphics = Graphics.FromHwnd(tBtn.Handle);
            MyGraphics.DrawArc(MyPen, 3, 3, tBtn.Width - 7, tBtn.Height - 7, 0, 360);
            MyGraphics.Dispose();
            MyPen.Dispose();
        }
        private void CircleButton_MouseLeave(object sender, EventArgs e)
        {
            Button tBtn = (Button)sender;
            if (tBtn.Enabled == false) return;
            Pen MyPen = new Pen(tBtn.BackColor, 10.0f);
            Graphics MyGraphics = Graphics.FromHwnd(tBtn.Handle);
            MyGraphics.DrawArc(MyPen, 3, 3, tBtn.Width - 7, tBtn.Height - 7, 0, 360);
            MyGraphics.Dispose();
            MyPen.Dispose();
        }
        /// <summary>
        /// Switches the 7-Seg display mode. Clicking the current mode again does nothing. The
        /// previous mode's extras are turned off (clock timer or +/- buttons), the new button turns
        /// blue, and its Tag string is sent as the command.
        /// </summary>
        private void fSpecialModeClick(object sender, EventArgs e)
        {
            if(uart == null)
            {
                MessageBox.Show("Please Select UART Port in advance !", "Wrong Operation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            btLastMode = btCurrentMode;
            btCurrentMode = (Button)sender;

            if (btLastMode != btCurrentMode)
            {
                if (btLastMode != null)
                {
                    btLastMode.BackColor = Color.Silver;
                    btLastMode.Update();
                }
                btCurrentMode.BackColor = Color.DodgerBlue;
                btCurrentMode.Update();

                // Disable last mode special operation
                string lastModeTag;
                // Clock mode's timer and number mode's +/- buttons are the only per-mode extras.
                if (btLastMode != null)
                {
                    lastModeTag = btLastMode.Tag.ToString();
                    if (lastModeTag == "clock")
                    {
                        TimerSync.Stop();
                        txtCurrentTime.Text = string.Empty;
                    }
                    else if (lastModeTag == "number")
                    {
                        butAdc.Enabled = false;
                        butDec.Enabled = false;
                    }
                }

                // Enable current mode special operation
                string currentModeTag;
                currentModeTag = btCurrentMode.Tag.ToString();
                SendCommand(currentModeTag);
                if (currentModeTag == "clock")
                {
                    if (TimerSync == null)
                    {
                        // Created once and reused for later switches back to clock mode.
                        TimerSync = new System.Timers.Timer(1000.0F);
                        TimerSync.Elapsed += fDoSync;
                    }
                    TimerSync.Start();
                    // Posting at once sends the current time without waiting for the first
                    // one-second tick.
                    PostMessage(meHandler, 0xF001, 0, 0);
                }
                else if (currentModeTag == "number")
                {
                    butAdc.Enabled = true;
                    butDec.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread, so it only posts a message and leaves the UI and serial work to
        /// WndProc.
        /// </summary>
        private void fDoSync(object source, ElapsedEventArgs e)
        {
            PostMessage(meHandler, 0xF001, 0, 0);
        }



        /// <summary>
        /// While false, paints draw only grid lines and leave stored dots undrawn. Load, text
        /// changes, mouse down and the tab switch set it true, and nothing here resets it.
        /// </summary>
        private bool _DoReDrawGridDots = false;
        /// <summary>
        /// Last preview cell, so the grid is repainted only when the pointer crosses into another
        /// cell.
        /// </summary>
        private int oldPlacePosX = 0;
        private int oldPlacePosY = 0;

        /// <summary>
        /// Paint callback: grid and stored dots first, then the pending text bitmap drawn over them
        /// at ptx.
        /// </summary>
        private void doMatrixPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (e == null) return;
            DrawGrids(e);
            if (textBox_Text2Image.Text.Length > 0)
            {
                if (ptx != null)
                {
                    DrawBmpOnMatrix(e, BmpCursor, ptx.Col, ptx.Row);
                }
            }
        }


        /// <summary>
        /// True from a mouse down inside the grid with no pending text until mouse up. MouseMove
        /// paints dots only while it is set.
        /// </summary>
        private bool _bStartDrawDot = false;

        /// <summary>
        /// Top-left cell of the text preview. Because of the 10-cell shift it can be negative.
        /// </summary>
        private clsGridPosCR ptx = null;
        public class clsGridPosCR
        {
            public int Row;
            public int Col;
            public clsGridPosCR()
            {
                Row = 0; Col = 0;
            }
            public clsGridPosCR(int col, int row)
            {
                Row = row; Col = col;
            }
        }

        public class clsGridPosXY
        {
            public int X;
            public int Y;

            public clsGridPosXY(int x, int y)
            {
                X = x; Y = y;
            }
        }

        /// <summary>
        /// Text bitmap from GetTextImage, or null.
        /// </summary>
        private Bitmap BmpCursor = null;

        /// <summary>
        /// Draws bitmap pixel (col - pc, row - pr) onto each matrix cell, clipped to both the
        /// matrix and the bitmap. With pc = -3, matrix columns below 0 are skipped and column 0
        /// shows bitmap column 3. Colour mode lights cells where the pixel is not black, in
        /// iUsedColor. Monochrome lights cells where red is below 255, in colour 255.
        /// </summary>
        private void DrawBmpOnMatrix(System.Windows.Forms.PaintEventArgs e, Bitmap bmp, int pc, int pr)
        {
            if (BmpCursor == null) return;
            int MatrixWidth = myPages[CurrentPageNo].ResolutionInfo.Width;
            int MatrixHeight = myPages[CurrentPageNo].ResolutionInfo.Height;
            Color CB;
            for (int row = pr; row < MatrixHeight; row++)
            {
                if ((row - pr) >= bmp.Height) break;
                if ((row - pr) >= 0)
                {
                    for (int col = pc; col < MatrixWidth; col++)
                    {
                        if ((col - pc) >= bmp.Width) break;
                        if ((col - pc) >= 0)
                        {
                            if ((col >= 0) && (row >= 0))
                            {
                                CB = bmp.GetPixel(col - pc, row - pr);
                                if (_SystemUsingColorMode)
                                {
                                    if ((CB.R != 0) || (CB.G != 0) || (CB.B != 0))
                                    {
                                        DrawDataBox(e, col, row, true, iUsedColor);
                                    }
                                }
                                else
                                {
                                    if (CB.R != 255)
                                    {
                                        DrawDataBox(e, col, row, true, 255);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the grid rectangle black, then draws Height + 1 horizontal and Width + 1 vertical
        /// lines, GridSize apart, starting at x = 450 and y = PosY. A 64-wide page has vertical
        /// lines from 450 to 450 + 64 × GridSize.
        /// </summary>
        private void DrawGrids(System.Windows.Forms.PaintEventArgs e)
        {
            int stpt, sppt;
            int maxx, maxy;

            System.Drawing.Graphics MyGraphics = e.Graphics;
            if (myPages == null) return;
            maxx = myPages[CurrentPageNo].ResolutionInfo.Width;
            maxy = myPages[CurrentPageNo].ResolutionInfo.Height;

            MyGraphics.FillRectangle(bbgc, this.gridBlocks);

            for (stpt = 0; stpt <= maxy; stpt++)
            {
                // The right end of every horizontal line is the same, the grid's full width.
                sppt = _DrawGridMatrixZeroPointX1 + maxx * myPages[CurrentPageNo].ResolutionInfo.GridSize;
                MyGraphics.DrawLine(spen,
                    new Point(_DrawGridMatrixZeroPointX1, myPages[CurrentPageNo].ResolutionInfo.PosY + stpt * myPages[CurrentPageNo].ResolutionInfo.GridSize),
                    new Point(sppt, myPages[CurrentPageNo].ResolutionInfo.PosY + stpt * myPages[CurrentPageNo].ResolutionInfo.GridSize));
            }
            for (stpt = 0; stpt <= maxx; stpt++)
            {
                sppt = _DrawGridMatrixZeroPointX1 + stpt * myPages[CurrentPageNo].ResolutionInfo.GridSize;
                MyGraphics.DrawLine(spen,
                    new Point(sppt, myPages[CurrentPageNo].ResolutionInfo.PosY),
                    new Point(sppt, myPages[CurrentPageNo].ResolutionInfo.PosY + maxy * myPages[CurrentPageNo].ResolutionInfo.GridSize));
            }
            if (_DoReDrawGridDots)
            {
                for (int iRow = 0; iRow < maxy; iRow++)
                {
                    for (int iCol = 0; iCol < maxx; iCol++)
                    {
                        // xSketchMaker is indexed [column, row], and a non-zero byte is both the
                        // lit flag and its colour.
                        if (myPages[CurrentPageNo].xSketchMaker[iCol, iRow] != 0)
                        {
                            DrawDataBox(e, iCol, iRow, true, myPages[CurrentPageNo].xSketchMaker[iCol, iRow]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts a window point to a cell by integer division by GridSize. With verify, points
        /// outside the grid give null; the right and bottom edges pass the first test but fail the
        /// second, since they give col = Width or row = Height. Without verify, any point maps, and
        /// because division truncates toward zero a point up to one cell left of x = 450 still
        /// gives column 0.
        /// </summary>
        private clsGridPosCR CalculatePosition(int x, int y, bool verify = true)
        {
            Int32 row = 0;
            Int32 col = 0;
            Int32 maxx;
            Int32 maxy;
            bool bRangeIsOk = false;

            maxx = myPages[CurrentPageNo].ResolutionInfo.Width * myPages[CurrentPageNo].ResolutionInfo.GridSize;
            maxy = myPages[CurrentPageNo].ResolutionInfo.Height * myPages[CurrentPageNo].ResolutionInfo.GridSize;

            if (verify)
            {
                if ((x >= _DrawGridMatrixZeroPointX1) && x <= (_DrawGridMatrixZeroPointX1 + maxx))
                {
                    if ((y >= myPages[CurrentPageNo].ResolutionInfo.PosY) && (y <= (myPages[CurrentPageNo].ResolutionInfo.PosY + maxy)))
                    {
                        bRangeIsOk = true;
                    }
                }
                if (bRangeIsOk == false) return null;
            }

            // With GridSize 6, x = 462 gives (462 - 450) / 6 = column 2.
            col = (x - _DrawGridMatrixZeroPointX1) / myPages[CurrentPageNo].ResolutionInfo.GridSize;
            row = (y - myPages[CurrentPageNo].ResolutionInfo.PosY) / myPages[CurrentPageNo].ResolutionInfo.GridSize;

            if(verify)
            {
                if (col < 0 || row < 0) return null;
                if (col >= myPages[CurrentPageNo].ResolutionInfo.Width || row >= myPages[CurrentPageNo].ResolutionInfo.Height) return null;
            }
            return new clsGridPosCR(col, row);
        }

        /// <summary>
        /// Paint-time overload, drawing through the paint event's Graphics. An out-of-range cell
        /// gets a zero-width rectangle from GetBoxRect and draws nothing.
        /// </summary>
        private void DrawDataBox(System.Windows.Forms.PaintEventArgs e, int c, int r, bool bDrawOrClear, byte color)
        {

            System.Drawing.Graphics MyGraphics = e.Graphics;
            Rectangle R = GetBoxRect(c, r);
            if (R.Width > 0)
            {
                if (bDrawOrClear)
                {
                    Brush ColoredBrush = new SolidBrush(Utility.exTools.ConvertByteToColor(color));
                    MyGraphics.FillRectangle(ColoredBrush, R);
                    ColoredBrush.Dispose();
                }
                else
                {
                    MyGraphics.FillRectangle(wbru, R);
                }
            }
        }
        /// <summary>
        /// Immediate overload for mouse drawing, painting on the tab window outside a paint event.
        /// The next full paint redraws the same cell from xSketchMaker.
        /// </summary>
        private void DrawDataBox(int c, int r, bool bDrawOrClear, byte color)
        {
            Graphics MyGraphics = System.Drawing.Graphics.FromHwnd(MatrixTab.Handle);
            if (MyGraphics == null) return;
            Rectangle R = GetBoxRect(c, r);
            if (R.Width > 0)
            {
                if (bDrawOrClear)
                {
                    Brush ColoredBrush = new SolidBrush(Utility.exTools.ConvertByteToColor(color));
                    MyGraphics.FillRectangle(ColoredBrush, R);
                    ColoredBrush.Dispose();
                }
                else
                {
                    MyGraphics.FillRectangle(wbru, R);
                }
            }
            MyGraphics.Dispose();
        }

        /// <summary>
        /// Inner rectangle of one cell, or width 0 for a cell outside the matrix. The +1 offset and
        /// GridSize - 1 size leave the grid lines visible; with GridSize 6, column 2, row 0 starts
        /// at x = 463 and is 5 pixels wide.
        /// </summary>
        private Rectangle GetBoxRect(int c, int r)
        {
            Rectangle R = new Rectangle(-1, -1, 0, 0);
            int MatrixWidth = myPages[CurrentPageNo].ResolutionInfo.Width;
            int MatrixHeight = myPages[CurrentPageNo].ResolutionInfo.Height;

            // element address is zero based
            int tCol = c;
            int tRow = r;

            // Verify if row and col is in range
            if ((tRow >= 0) && (tRow < MatrixHeight) && (tCol >= 0) && (tCol < MatrixWidth))
            {
                R = new Rectangle(
                    _DrawGridMatrixZeroPointX1 + tCol * myPages[CurrentPageNo].ResolutionInfo.GridSize + 1,
                    myPages[CurrentPageNo].ResolutionInfo.PosY + tRow * myPages[CurrentPageNo].ResolutionInfo.GridSize + 1,
                    myPages[CurrentPageNo].ResolutionInfo.GridSize - 1,
                    myPages[CurrentPageNo].ResolutionInfo.GridSize - 1);
            }
            return R;
        }

        /// <summary>
        /// Colours page buttons: the current page is yellow, or orange once modified, and the
        /// others are white, or cyan once modified.
        /// </summary>
        private void UpdateAllPageButtons()
        {
            for (byte i = 0; i < _TotalPages; i++)
            {
                if (CurrentPageNo != i)
                {
                    btPagePtr[i].BackColor = myPages[i].Modified ? Color.Cyan : Color.White;
                    btPagePtr[i].Update();
                }
                else
                {
                    btPagePtr[i].BackColor = myPages[i].Modified ? Color.Orange : Color.Yellow;
                }
            }
        }
        #region "CommandTable Operations"
        /// <summary>
        /// Enter commits the text to the row's Commands cell. On the last row it appends a new row.
        /// Otherwise it focuses the next row's box, found at 0-based index TabIndex; row 2, with
        /// TabIndex 2, leads to index 2, the third row.
        /// </summary>
        private void txtBox_OnEnter(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                listView_TextCommandList.Items[((TextBox)sender).TabIndex - 1].SubItems[1].Text = ((TextBox)sender).Text;
                // Activate new line at certain condition                
                if (listView_TextCommandList.Items.Count == ((TextBox)sender).TabIndex)
                {
                    AddExtraLine(true);
                }
                else
                {
                    // Setup focus on next line txtbox
                    ((TextBox)listView_TextCommandList.GetEmbeddedControl(1, ((TextBox)sender).TabIndex)).Focus();
                }
            }
        }

        /// <summary>
        /// Commits the edit so sends and saves see it even without Enter.
        /// </summary>
        private void txtBox_OnLeaveFocus(object sender, EventArgs e)
        {
            listView_TextCommandList.Items[((TextBox)sender).TabIndex - 1].SubItems[1].Text = ((TextBox)sender).Text;
        }

        private void txtBox_OnTextChanged(object sender, EventArgs e)
        {
            string newText = ((TextBox)sender).Text;
            if (newText == "@L" || newText == "@l")
            {
                OpenFileDialog myDialog = new OpenFileDialog();
                myDialog.InitialDirectory = _lastWorkPath;
                myDialog.CheckPathExists = true;
                myDialog.CheckFileExists = true;

                if (myDialog.ShowDialog() == DialogResult.OK)
                {
                    ((TextBox)sender).Text = "@L" + myDialog.FileName;
                    _lastWorkPath = myDialog.FileName.Substring(0, myDialog.FileName.LastIndexOf('\\') + 1);
                }
                else
                {
                    ((TextBox)sender).Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Removes the embedded controls before clearing the items, because they are found by row
        /// index.
        /// </summary>
        private void ClearContent()
        {

            for (int x = 0; x < listView_TextCommandList.Items.Count; x++)
            {
                TextBox txt = (TextBox)listView_TextCommandList.GetEmbeddedControl(1, x);
                if (txt != null)
                {
                    listView_TextCommandList.RemoveEmbeddedControl(txt);
                }
                Button sendBtn = (Button)listView_TextCommandList.GetEmbeddedControl(2, x);
                if (sendBtn != null)
                {
                    listView_TextCommandList.RemoveEmbeddedControl(sendBtn);
                }
            }
            listView_TextCommandList.Items.Clear();
        }
        private void button9_Click(object sender, EventArgs e)
        {
            ClearContent();
            listView_TextCommandList.Refresh();
        }

        /// <summary>
        /// Loads a command table from a .urc file into the list.
        /// </summary>
        private void button_Load_Click_1(object sender, EventArgs e)
        {
            OpenFileDialog myDialog = new OpenFileDialog();
            myDialog.InitialDirectory = _lastWorkPath;
            myDialog.CheckPathExists = true;
            myDialog.CheckFileExists = true;
            myDialog.Filter = "urCommand data files (*.urc)|*.urc";
            myDialog.FilterIndex = 1;
            myDialog.DefaultExt = "urc";
            if (myDialog.ShowDialog() == DialogResult.OK)
            {
                _lastWorkPath = myDialog.FileName.Substring(0, myDialog.FileName.LastIndexOf('\\') + 1);
                loadRecord(myDialog.FileName);
            }
            listView_TextCommandList.Refresh();
        }
        /// <summary>
        /// Saves the command table to a .urc file.
        /// </summary>
        private void button_Save_Click_1(object sender, EventArgs e)
        {
            SaveFileDialog myDialog = new SaveFileDialog();
            myDialog.InitialDirectory = _lastWorkPath;
            myDialog.AddExtension = true;
            myDialog.CheckPathExists = true;
            myDialog.Filter = "urCommand data files (*.urc)|*.urc";
            myDialog.FilterIndex = 1;
            myDialog.DefaultExt = "urc";
            if (myDialog.ShowDialog() == DialogResult.OK)
            {
                _lastWorkPath = myDialog.FileName.Substring(0, myDialog.FileName.LastIndexOf('\\') + 1);
                saveRecord(myDialog.FileName);
            }
        }
        /// <summary>
        /// Writes the table through WinINI: the count under Status, each row's text and check state
        /// under Commands and Checked with 0-based keys cmd0, cmd1 and so on, then the delay and
        /// loop settings. loadRecord reads the same keys.
        /// </summary>
        private void saveRecord(string filename)
        {
            Utility.WinINI myCfgFile = new Utility.WinINI();

            myCfgFile.Open(filename);
            myCfgFile.WriteKey("Status", "Counts", listView_TextCommandList.Items.Count.ToString());
            for (int i = 0; i < listView_TextCommandList.Items.Count; i++)
            {
                myCfgFile.WriteKey("Commands", "cmd" + i.ToString(), listView_TextCommandList.Items[i].SubItems[1].Text);
                myCfgFile.WriteBool("Checked", "cmd" + i.ToString(), listView_TextCommandList.Items[i].Checked);
            }
            myCfgFile.WriteInt("Config", "Delay", Convert.ToInt32(numericUpDown_BatchSendDelay.Value));

            myCfgFile.WriteBool("Config", "Loop", checkBox_LoopSend.Checked);
            myCfgFile.Flush();
        }

        /// <summary>
        /// Starts a batch run if at least one row is checked. The list and the Send button are
        /// locked and Cancel is enabled, and the cancel flag is cleared before the worker thread
        /// starts.
        /// </summary>
        private void button_SendAll_Click(object sender, EventArgs e)
        {
            int itemChecked = 0;
            for (int i = 0; i < listView_TextCommandList.Items.Count; i++)
            {
                if (listView_TextCommandList.Items[i].Checked)
                {
                    itemChecked = 1;
                    break;
                }
            }
            if (itemChecked == 0)
            {
                MessageBox.Show("Please check the checkbox to select the desired items !", "Nothing Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            button_CancelBatchSend.Enabled = true;
            listView_TextCommandList.Enabled = false;
            button_SendAll.Enabled = false;
            _CancelBatch = false;
            try
            {
                Thread t1 = new Thread(fBatchSendProcess);
                t1.Start();
            }
            catch (Exception)
            {
                button_SendAll.Enabled = true;
            }
        }

        /// <summary>
        /// Worker thread. The row count is read once, so rows added during the run are not seen.
        /// Each checked, non-empty row goes through CmdTransX, followed by the set delay. The
        /// cancel flag is checked after every row, and the whole table repeats while Loop send is
        /// checked.
        /// </summary>
        private void fBatchSendProcess()
        {
            string cmdTxt = string.Empty;
            int LoopEndValue = (int)(this.Invoke(xfGetLVItemsCount));
            do
            {
                for (int i = 0; i < LoopEndValue; i++)
                {
                    if ((bool)(this.Invoke(xfGetLVItemsCheck, i)))
                    {
                        cmdTxt = (string)this.Invoke(xfGetLVItemText, i);
                        if (cmdTxt.Length > 0)
                        {
                            CmdTransX(cmdTxt);
                            Thread.Sleep(0);
                            // The delay box allows 1 to 3000 ms, well inside the 16-bit
                            // conversion.
                            Thread.Sleep(Convert.ToInt16(numericUpDown_BatchSendDelay.Value));
                        }
                    }
                    Thread.Sleep(0);
                    if (_CancelBatch == true)
                    {
                        break;
                    }
                }
                Thread.Sleep(0);
            } while ((_CancelBatch == false) && (checkBox_LoopSend.Checked));
            // Controls are restored on the UI thread before the result message, which this worker
            // thread shows.
            this.Invoke(xfEndProcess);
            if (_CancelBatch == true)
            {
                MessageBox.Show("Batch Send Process is Canceled by user !", "Batch Process");
            }
            else
            {
                MessageBox.Show("Batch Send Process is Done !", "Batch Process");
            }
        }

        /// <summary>
        /// Only sets the flag; the worker stops after its current command and its delay.
        /// </summary>
        private void button_CancelBatchSend_Click(object sender, EventArgs e)
        {
            _CancelBatch = true;
            button_CancelBatchSend.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the table from a .urc file, keyed as in saveRecord.
        /// </summary>
        private void loadRecord(string filename)
        {
            ClearContent();

            string cmdTxt;
            int RecordCount;

            Utility.WinINI myCfgFile = new Utility.WinINI();

            myCfgFile.Open(filename);

            // The row count decides how many rows are created and read.
            RecordCount = Convert.ToInt16(myCfgFile.GetKey("Status", "Counts", "*"));

            // Layout is suspended while many rows and embedded controls are added.
            this.SuspendLayout();

            for (int i = 0; i < RecordCount; i++)
            {
                AddExtraLine();
                cmdTxt = myCfgFile.GetKey("Commands", "cmd" + i.ToString(), "");
                // The text goes into both the Commands cell used for sending and the visible text
                // box.
                listView_TextCommandList.Items[i].SubItems[1].Text = cmdTxt;
                listView_TextCommandList.GetEmbeddedControl(1, i).Text = cmdTxt;
                listView_TextCommandList.Items[i].Checked = myCfgFile.GetBool("Checked", "cmd" + i.ToString(), false);
            }
            // Missing delay and loop keys fall back to 5 ms and off.
            numericUpDown_BatchSendDelay.Value = myCfgFile.GetInt("Config", "Delay", 5);

            checkBox_LoopSend.Checked = myCfgFile.GetBool("Config", "Loop", false);
            this.ResumeLayout();

        }
        #endregion
        // Color selector is showed/hided while mainmenu click on tabControl.
        myColorSelector colorbox = new myColorSelector();
        /// <summary>
        /// A closed selector is recreated before it is shown again, and it receives this form's
        /// handle.
        /// </summary>
        private void pb_Color_Click(object sender, EventArgs e)
        {
            if (colorbox.IsDisposed)
            {
                colorbox = new myColorSelector();
            }
            colorbox.mainformHandler = this.Handle;
            if (colorbox.IsAccessible == false)
            {
                colorbox.Show();
            }
        }

        /// <summary>
        /// Only a real size change rebuilds the text bitmap. Errors from the rebuild are swallowed,
        /// so the size still updates.
        /// </summary>
        private void numericUpDown_FontSzie_ValueChanged(object sender, EventArgs e)
        {
            if (_fontSize != Convert.ToInt32(numericUpDown_FontSzie.Value))
            {
                _fontSize = Convert.ToInt32(numericUpDown_FontSzie.Value);
                try
                {
                    if (textBox_Text2Image.Text.Length > 0)
                    {
                        SetPictureCursor(true);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Colour mode applies to every page. Leaving colour mode forces colour 255. Pending text
        /// is dropped, and the thumbnail, page buttons and grid are refreshed.
        /// </summary>
        private void cb_ColorSet_CheckedChanged(object sender, EventArgs e)
        {
            _SystemUsingColorMode = cb_ColorSet.Checked;
            if (_SystemUsingColorMode == false)
            {
                iUsedColor = 255;
            }

            pb_Color.Enabled = _SystemUsingColorMode;
            labelColor.Enabled = _SystemUsingColorMode;
            pb_Color.BackColor = Utility.exTools.ConvertByteToColor(iUsedColor);
            for(byte page=0; page<_TotalPages; page++)
            {
                // btPageSet_Click sets this box from the selected page, and this loop then gives
                // that page's mode to every page.
                myPages[page].bIsColorData = cb_ColorSet.Checked;
            }
            textBox_Text2Image.Text = string.Empty;
            BuildNewPictureBox();
            UpdateAllPageButtons();
            MatrixTab.Invalidate();
        }

        /// <summary>
        /// While dragging, the left button lights cells in iUsedColor and the right button clears
        /// them, both stored and painted at once. With no button held and text pending, it moves
        /// the text preview instead.
        /// </summary>
        private void MatrixTab_MouseMove(object sender, MouseEventArgs e)
        {
            if (_bStartDrawDot)
            {
                clsGridPosCR tCR;
                tCR = CalculatePosition(e.X, e.Y, true);
                if (tCR == null) return;

                int MatrixWidth = myPages[CurrentPageNo].ResolutionInfo.Width;
                int MatrixHeight = myPages[CurrentPageNo].ResolutionInfo.Height;

                if (e.Button == MouseButtons.Left)
                {
                    if (tCR.Col >= 0 && tCR.Col < MatrixWidth && tCR.Row >= 0 && tCR.Row < MatrixHeight)
                    {
                        myPages[CurrentPageNo].xSketchMaker[tCR.Col, tCR.Row] = iUsedColor;
                        DrawDataBox(tCR.Col, tCR.Row, true, iUsedColor);
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (tCR.Col >= 0 && tCR.Col < MatrixWidth && tCR.Row >= 0 && tCR.Row < MatrixHeight)
                    {
                        myPages[CurrentPageNo].xSketchMaker[tCR.Col, tCR.Row] = 0;
                        DrawDataBox(tCR.Col, tCR.Row, false, 0);
                    }
                }
            }
            else
            {
                if ((textBox_Text2Image.Text.Length > 0) && (e.Button == MouseButtons.None))
                {
                    // The unverified position lets the preview sit partly off the grid.
                    ptx = CalculatePosition(e.X, e.Y, false);
                    // The bitmap's top-left sits 10 cells left of and above the pointer;
                    // MatrixTab_MouseDown applies the same shift when pasting.
                    ptx.Col = ptx.Col - 10;
                    ptx.Row = ptx.Row - 10;
                    if (oldPlacePosX != ptx.Col || oldPlacePosY != ptx.Row)
                    {
                        oldPlacePosX = ptx.Col; oldPlacePosY = ptx.Row;
                        MatrixTab.Invalidate(gridBlocks);
                    }
                }
            }
        }

        /// <summary>
        /// Ends any drag and refreshes the page thumbnail from the updated data.
        /// </summary>
        private void MatrixTab_MouseUp(object sender, MouseEventArgs e)
        {
            _bStartDrawDot = false;
            BuildNewPictureBox();
            pictureBox_PageA.Update();
        }

        /// <summary>
        /// Marks the page modified on its first edit. With text pending, the text bitmap is pasted
        /// at the same 10-cell shift the preview uses and the text is cleared. Otherwise a drag
        /// starts and the clicked cell is set or cleared.
        /// </summary>
        private void MatrixTab_MouseDown(object sender, MouseEventArgs e)
        {
            // Calculate the position first, if this is not in the grid area, no further action will be.
            clsGridPosCR tCR;
            tCR = CalculatePosition(e.X, e.Y, true);
            if (tCR == null) return;

            // Record matrix modified event
            if(myPages[CurrentPageNo].Modified == false)
            {
                myPages[CurrentPageNo].Modified = true;
                btPagePtr[CurrentPageNo].BackColor = Color.Orange;
                btPagePtr[CurrentPageNo].Update();
            }

            // if there is graph text in BMP buffer, just paste it on matrix directly.
            if (textBox_Text2Image.Text.Length != 0)
            {
                tCR.Col = tCR.Col - 10;
                tCR.Row = tCR.Row - 10;
                myPages[CurrentPageNo].SetBmpToMatrix(BmpCursor, iUsedColor, tCR.Col, tCR.Row);
                // Clearing the text ends the preview, since painting and mouse moves check the
                // text length.
                textBox_Text2Image.Text = string.Empty;
                BuildNewPictureBox();
                pictureBox_PageA.Update();
                return;
            }
            else
            {
                _bStartDrawDot = true;
            }

            // Range is fine, time to discover the column and line
            if (tCR != null)
            {
                _DoReDrawGridDots = true;

                int MatrixWidth = myPages[CurrentPageNo].ResolutionInfo.Width;
                int MatrixHeight = myPages[CurrentPageNo].ResolutionInfo.Height;

                if (e.Button == MouseButtons.Left)
                {
                    if (tCR.Col >= 0 && tCR.Col < MatrixWidth && tCR.Row >= 0 && tCR.Row < MatrixHeight)
                    {
                        // Lighted a dot
                        myPages[CurrentPageNo].xSketchMaker[tCR.Col, tCR.Row] = iUsedColor;
                        // Show this dot
                        DrawDataBox(tCR.Col, tCR.Row, true, iUsedColor);
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (tCR.Col >= 0 && tCR.Col < MatrixWidth && tCR.Row >= 0 && tCR.Row < MatrixHeight)
                    {
                        // Dim a dot
                        myPages[CurrentPageNo].xSketchMaker[tCR.Col, tCR.Row] = 0;
                        // Show this dot
                        DrawDataBox(tCR.Col, tCR.Row, false, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Stops the device animation. Resetting the list to index 0 sends nothing more, because
        /// the selection handler ignores index 0.
        /// </summary>
        private void StopSingleAnimation_Click(object sender, EventArgs e)
        {
            SendCommand("ATfd=(0)");
            SinglePageAnimation.SelectedIndex = 0;
        }

        private void StopMultiAnimation_Click(object sender, EventArgs e)
        {
            SendCommand("ATfd=(0)");
            MultiPageAnimation.SelectedIndex = 0;
        }

        /// <summary>
        /// Multi-page effects are sent as index + 15, so "Scroll Up" at index 1 becomes ATfd=(16)
        /// and the last entry becomes 30. These never overlap the single-page codes 1 to 15.
        /// </summary>
        private void MultiPageAnimation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MultiPageAnimation.SelectedIndex > 0)
            {
                string cmdTxt = String.Format("ATfd=({0})", MultiPageAnimation.SelectedIndex + 15);
                SendCommand(cmdTxt);
            }
        }

        /// <summary>
        /// Single-page effects are sent with their list index, 1 to 15.
        /// </summary>
        private void SinglePageAnimation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SinglePageAnimation.SelectedIndex > 0)
            {
                string cmdTxt = String.Format("ATfd=({0})", SinglePageAnimation.SelectedIndex);
                SendCommand(cmdTxt);
            }
        }

        /// <summary>
        /// Sends the page count, 2 to 7, formatted without decimals.
        /// </summary>
        private void StartPageSliding_Click(object sender, EventArgs e)
        {
            string cmdTxt = String.Format("ATdf=({0})", MultiPagesSwitchingCounter.Value);
            SendCommand(cmdTxt);
        }

        /// <summary>
        /// Sends the box text as a raw command.
        /// </summary>
        private void SevenSegSend_Click(object sender, EventArgs e)
        {
            string cmdTxt = txtSevenSeg.Text;
            SendCommand(cmdTxt);
        }


        private void butAdc_Click(object sender, EventArgs e)
        {
            SendCommand("ATf3=()");
        }

        private void butDec_Click(object sender, EventArgs e)
        {
            SendCommand("ATf4=()");
        }

        /// <summary>
        /// Any tab switch stops the clock timer and clears the time display. Returning to the
        /// matrix tab resets the editor to page 0 and shows the colour selector; other tabs hide
        /// it.
        /// </summary>
        private void mainTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TimerSync != null) TimerSync.Stop();
            txtCurrentTime.Text = string.Empty;
            if (mainTabs.SelectedIndex == 0)
            {
                _DoReDrawGridDots = true;
                CurrentPageNo = 0;
                // Page 0's button becomes the current one, so the other page buttons switch again.
                btCurrentPage = btPagePtr[0];
                UpdateAllPageButtons();
                MatrixTab.Invalidate();
                BuildNewPictureBox();
                if (colorbox.IsDisposed)
                {
                    colorbox = new myColorSelector();
                }
                colorbox.mainformHandler = this.Handle;
                if (colorbox.IsAccessible == false)
                {
                    colorbox.Show();
                }
            }
            else
            {
                colorbox.Hide();
            }
        }

        /// <summary>
        /// Saves colour mode, resolution index, selector position and each page's bytes as hex
        /// under DATAn/HEX, the keys FormMain_Load reads back.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save database
            myTempFile.WriteBool("CONFIG", "COLORMODE", cb_ColorSet.Checked);
            myTempFile.WriteInt("CONFIG", "RESINDEX", comboBox_Resolution.SelectedIndex);
            if (colorbox.IsDisposed == false)
            {
                myTempFile.WriteInt("CONFIG", "COLORBOXPOSX", colorbox.Left);
                myTempFile.WriteInt("CONFIG", "COLORBOXPOSY", colorbox.Top);
            }
            for(int p=0; p< _TotalPages; p++)
            {
                myTempFile.WriteKey("DATA" + p.ToString(), "HEX", Utility.exTools.fGetHexString(myPages[p].GetByteArray(false), 0, 0));
            }
            myTempFile.Flush();
        }

        /// <summary>
        /// Closes the port and returns the controls to the disconnected state.
        /// </summary>
        private void butClose_Click(object sender, EventArgs e)
        {
            uart.Dispose();
            uart = null;
            butClose.Enabled = false;
            cbBaudRate.Enabled = true;
            butConnect.Enabled = true;
            groupBox1.Enabled = false;

        }

        /// <summary>
        /// With text pending and bModify true, rebuilds BmpCursor from the current font settings.
        /// With no text it only resets the thumbnail cursor; any old BmpCursor stays but is not
        /// drawn, since painting checks the text length.
        /// </summary>
        private void SetPictureCursor(bool bModify)
        {
            if (textBox_Text2Image.Text.Length > 0)
            {
                if (bModify)
                {
                    if (CursorDrawString != null)
                    {
                        CursorDrawString = null;
                    }
                    this.BmpCursor = this.GetTextImage(false);
                }

            }
            else
            {
                pictureBox_PageA.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Applies the chosen preset to every page, so all pages share one resolution. It then
        /// drops pending text and rebuilds the grid rectangle from the current page; index 0, for
        /// example, gives a 64 × 32 grid. Index -1 is ignored so btPageSet_Click can clear the
        /// selection first.
        /// </summary>
        private void comboBox_Resolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte resIndex = 0;
            if (comboBox_Resolution.SelectedIndex < 0) return;

            resIndex = (byte)comboBox_Resolution.SelectedIndex;
            for(byte p=0; p< _TotalPages; p++)
            {
                myPages[p].SetResolution(resIndex, FormMain.ResolutionMatrix[resIndex]);
            }
            BuildNewPictureBox();
            textBox_Text2Image.Text = string.Empty;
            gridBlocks = new Rectangle(
                FormMain._DrawGridMatrixZeroPointX1,
                myPages[CurrentPageNo].ResolutionInfo.PosY,
                myPages[CurrentPageNo].ResolutionInfo.GridSize * myPages[CurrentPageNo].ResolutionInfo.Width,
                myPages[CurrentPageNo].ResolutionInfo.Height * myPages[CurrentPageNo].ResolutionInfo.GridSize);

            UpdateAllPageButtons();
            MatrixTab.Invalidate();
        }

        /// <summary>
        /// Replaces the thumbnail image, disposing the old one first. The box is 2 pixels larger
        /// each way than the page, so a 128 × 32 page gives 130 × 34.
        /// </summary>
        private void BuildNewPictureBox()
        {
            if (pictureBox_PageA.Image != null)
            {
                pictureBox_PageA.Image.Dispose();
                pictureBox_PageA.Image = null;
            }

            pictureBox_PageA.Image = myPages[CurrentPageNo].GetBitmap();
            pictureBox_PageA.Width = myPages[CurrentPageNo].ResolutionInfo.Width + 2;
            pictureBox_PageA.Height = myPages[CurrentPageNo].ResolutionInfo.Height + 2;
            pictureBox_PageA.Invalidate();
        }


        /// <summary>
        /// Returns true only when connected, the text was sent and an 'E' reply arrived.
        /// </summary>
        private bool SendCommand(string cmd)
        {
            bool bTransfer = false;
            if (uart != null && uart.SendText(cmd))
            {
                bTransfer = CheckForResponse();
            }
            return bTransfer;
        }

        /// <summary>
        /// Switches the editor to the clicked page when it differs from the current one. The button
        /// colours are updated, the combo is set to -1 and then to the page's resolution so its
        /// handler runs even when the index is unchanged, the colour box follows the page, and
        /// ATfc=(n) selects the page on the device. Pending text is dropped in every case.
        /// </summary>
        private void btPageSet_Click(object sender, EventArgs e)
        {
            string _cmd;
            btLastPage = btCurrentPage;
            btCurrentPage = (Button)sender;

            if (btLastPage != btCurrentPage)
            {
                LastPageNo = CurrentPageNo;

                // convert button tag to Page Number
                CurrentPageNo = Convert.ToByte(btCurrentPage.Tag);
                if (btLastPage != null)
                {
                    btLastPage.BackColor = myPages[LastPageNo].Modified ? Color.Cyan : Color.White;
                    btLastPage.Update();
                }
                btCurrentPage.BackColor = myPages[CurrentPageNo].Modified ? Color.Orange : Color.Yellow;
                btCurrentPage.Update();

                // update resolution and refresh screen
                comboBox_Resolution.SelectedIndex = -1;
                comboBox_Resolution.SelectedIndex = myPages[CurrentPageNo].ResolutionMode;
                cb_ColorSet.Checked = myPages[CurrentPageNo].bIsColorData;
                _cmd = String.Format("ATfc=({0})", CurrentPageNo);
                SendCommand(_cmd);
            }
            textBox_Text2Image.Text = string.Empty;
        }

        /// <summary>
        /// Refills the port list and clears the selection, so Connect does nothing until a port is
        /// picked.
        /// </summary>
        private void btReScan_Click(object sender, EventArgs e)
        {
            comboBox_UartPort.SelectedIndex = -1;
            comboBox_UartPort.Items.Clear();

            List<string> PortList;
            PortList = Comm_UART_Module.GetActivePortsFullName();
            if (PortList != null)
            {
                foreach (var item in PortList)
                {
                    comboBox_UartPort.Items.Add(item);
                }
            }
        }
        #region "System Message Routine"
        /// <summary>
        /// The base handler runs first. 0xF001, posted by fDoSync and the clock switch, shows the
        /// time and sends it to the device. 0xF010 takes the low byte of WParam as the new drawing
        /// colour and updates the swatch and rbru.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);

            string sSend;
            switch (m.Msg)
            {
                case 0xF001:
                    string hh = DateTime.Now.Hour.ToString("D2");
                    string mm = DateTime.Now.Minute.ToString("D2");
                    // The string sent to the device is HHMMSS, for example "090507" for 09:05:07.
                    sSend = hh + mm + DateTime.Now.Second.ToString("D2");
                    // The display shows the same time with colons, e.g. "09:05:07".
                    txtCurrentTime.Text = DateTime.Now.Hour.ToString("D2") + ":" + DateTime.Now.Minute.ToString("D2") + ":" + DateTime.Now.Second.ToString("D2");
                    txtCurrentTime.Update();
                    SendCommand(sSend);
                    break;
                case 0xF010:
                    iUsedColor = (byte)m.WParam.ToInt32();
                    pb_Color.BackColor = Utility.exTools.ConvertByteToColor(iUsedColor);
                    rbru = new SolidBrush(pb_Color.BackColor);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Signatures the worker thread uses through Invoke.
        /// </summary>
        public delegate void dgAddLogLVItem(ListViewItem item);
        public delegate void dgEndProcess();
        public delegate string dgGetLVItemText(int i);
        public delegate bool dgGetLVItemsCheck(int i);
        public delegate int dgGetLVItemsCount();
        public delegate void dgSetStripText(string txt);

        /// <summary>
        /// Disposing components also disposes the tooltip created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
