namespace EzRGB
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolTip_Hint = new System.Windows.Forms.ToolTip(this.components);
            this.StopSingleAnimation = new System.Windows.Forms.Button();
            this.btPageSet_3 = new System.Windows.Forms.Button();
            this.btPageSet_2 = new System.Windows.Forms.Button();
            this.btPageSet_5 = new System.Windows.Forms.Button();
            this.btPageSet_6 = new System.Windows.Forms.Button();
            this.btPageSet_4 = new System.Windows.Forms.Button();
            this.btPageSet_7 = new System.Windows.Forms.Button();
            this.btPageSet_1 = new System.Windows.Forms.Button();
            this.StartPageSliding = new System.Windows.Forms.Button();
            this.StopMultiAnimation = new System.Windows.Forms.Button();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.comboBox_FontNames = new System.Windows.Forms.ComboBox();
            this.checkedListBox_Style = new System.Windows.Forms.CheckedListBox();
            this.numericUpDown_FontSzie = new System.Windows.Forms.NumericUpDown();
            this.textBox_Text2Image = new System.Windows.Forms.TextBox();
            this.comboBox_UartPort = new System.Windows.Forms.ComboBox();
            this.button_Clear = new System.Windows.Forms.Button();
            this.button_TxtImageLoad = new System.Windows.Forms.Button();
            this.comboBox_Resolution = new System.Windows.Forms.ComboBox();
            this.button_TxtImageSave = new System.Windows.Forms.Button();
            this.button_CancelBatchSend = new System.Windows.Forms.Button();
            this.listView_TextCommandList = new ListViewEx();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.button9 = new System.Windows.Forms.Button();
            this.numericUpDown_BatchSendDelay = new System.Windows.Forms.NumericUpDown();
            this.button_Load = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Insert = new System.Windows.Forms.Button();
            this.button_SendAll = new System.Windows.Forms.Button();
            this.txtCurrentTime = new System.Windows.Forms.TextBox();
            this.txtSevenSeg = new System.Windows.Forms.TextBox();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.MatrixTab = new myPageClass();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.SinglePageAnimation = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.MultiPageAnimation = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.MultiPagesSwitchingCounter = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.butClose = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.butConnect = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btReScan = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.button_ImageSend = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_ColorSet = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_LoopSend = new System.Windows.Forms.CheckBox();
            this.pictureBox_PageA = new System.Windows.Forms.PictureBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.pb_Color = new System.Windows.Forms.PictureBox();
            this.SevenSegTab = new myPageClass();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.butDec = new System.Windows.Forms.Button();
            this.butAdc = new System.Windows.Forms.Button();
            this.SevenSegSend = new System.Windows.Forms.Button();
            this.butDaysCount = new System.Windows.Forms.Button();
            this.butClockMode = new System.Windows.Forms.Button();
            this.butTemperatureC = new System.Windows.Forms.Button();
            this.butTemperatureF = new System.Windows.Forms.Button();
            this.butNumberMode = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FontSzie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BatchSendDelay)).BeginInit();
            this.mainTabs.SuspendLayout();
            this.MatrixTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MultiPagesSwitchingCounter)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PageA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Color)).BeginInit();
            this.SevenSegTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // StopSingleAnimation
            // 
            this.StopSingleAnimation.Font = new System.Drawing.Font("Arial", 11.25F);
            this.StopSingleAnimation.Location = new System.Drawing.Point(77, 160);
            this.StopSingleAnimation.Name = "StopSingleAnimation";
            this.StopSingleAnimation.Size = new System.Drawing.Size(133, 32);
            this.StopSingleAnimation.TabIndex = 100;
            this.StopSingleAnimation.Tag = "6";
            this.StopSingleAnimation.Text = "Stop Animation";
            this.toolTip_Hint.SetToolTip(this.StopSingleAnimation, "Switch to Page 6");
            this.StopSingleAnimation.UseVisualStyleBackColor = false;
            this.StopSingleAnimation.Click += new System.EventHandler(this.StopSingleAnimation_Click);
            // 
            // btPageSet_3
            // 
            this.btPageSet_3.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btPageSet_3.Location = new System.Drawing.Point(118, 19);
            this.btPageSet_3.Name = "btPageSet_3";
            this.btPageSet_3.Size = new System.Drawing.Size(49, 44);
            this.btPageSet_3.TabIndex = 89;
            this.btPageSet_3.Tag = "2";
            this.btPageSet_3.Text = "2";
            this.toolTip_Hint.SetToolTip(this.btPageSet_3, "Switch to Page 2");
            this.btPageSet_3.UseVisualStyleBackColor = false;
            this.btPageSet_3.Click += new System.EventHandler(this.btPageSet_Click);
            // 
            // btPageSet_2
            // 
            this.btPageSet_2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btPageSet_2.Location = new System.Drawing.Point(63, 19);
            this.btPageSet_2.Name = "btPageSet_2";
            this.btPageSet_2.Size = new System.Drawing.Size(49, 44);
            this.btPageSet_2.TabIndex = 88;
            this.btPageSet_2.Tag = "1";
            this.btPageSet_2.Text = "1";
            this.toolTip_Hint.SetToolTip(this.btPageSet_2, "Switch to Page 1");
            this.btPageSet_2.UseVisualStyleBackColor = false;
            this.btPageSet_2.Click += new System.EventHandler(this.btPageSet_Click);
            // 
            // btPageSet_5
            // 
            this.btPageSet_5.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btPageSet_5.Location = new System.Drawing.Point(8, 69);
            this.btPageSet_5.Name = "btPageSet_5";
            this.btPageSet_5.Size = new System.Drawing.Size(49, 44);
            this.btPageSet_5.TabIndex = 91;
            this.btPageSet_5.Tag = "4";
            this.btPageSet_5.Text = "4";
            this.toolTip_Hint.SetToolTip(this.btPageSet_5, "Switch to Page 4");
            this.btPageSet_5.UseVisualStyleBackColor = false;
            this.btPageSet_5.Click += new System.EventHandler(this.btPageSet_Click);
            // 
            // btPageSet_6
            // 
            this.btPageSet_6.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btPageSet_6.Location = new System.Drawing.Point(63, 69);
            this.btPageSet_6.Name = "btPageSet_6";
            this.btPageSet_6.Size = new System.Drawing.Size(49, 44);
            this.btPageSet_6.TabIndex = 92;
            this.btPageSet_6.Tag = "5";
            this.btPageSet_6.Text = "5";
            this.toolTip_Hint.SetToolTip(this.btPageSet_6, "Switch to Page 5");
            this.btPageSet_6.UseVisualStyleBackColor = false;
            this.btPageSet_6.Click += new System.EventHandler(this.btPageSet_Click);
            // 
            // btPageSet_4
            // 
            this.btPageSet_4.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btPageSet_4.Location = new System.Drawing.Point(173, 19);
            this.btPageSet_4.Name = "btPageSet_4";
            this.btPageSet_4.Size = new System.Drawing.Size(49, 44);
            this.btPageSet_4.TabIndex = 90;
            this.btPageSet_4.Tag = "3";
            this.btPageSet_4.Text = "3";
            this.toolTip_Hint.SetToolTip(this.btPageSet_4, "Switch to Page 3");
            this.btPageSet_4.UseVisualStyleBackColor = false;
            this.btPageSet_4.Click += new System.EventHandler(this.btPageSet_Click);
            // 
            // btPageSet_7
            // 
            this.btPageSet_7.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btPageSet_7.Location = new System.Drawing.Point(118, 69);
            this.btPageSet_7.Name = "btPageSet_7";
            this.btPageSet_7.Size = new System.Drawing.Size(49, 44);
            this.btPageSet_7.TabIndex = 93;
            this.btPageSet_7.Tag = "6";
            this.btPageSet_7.Text = "6";
            this.toolTip_Hint.SetToolTip(this.btPageSet_7, "Switch to Page 6");
            this.btPageSet_7.UseVisualStyleBackColor = false;
            this.btPageSet_7.Click += new System.EventHandler(this.btPageSet_Click);
            // 
            // btPageSet_1
            // 
            this.btPageSet_1.BackColor = System.Drawing.Color.Yellow;
            this.btPageSet_1.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btPageSet_1.Location = new System.Drawing.Point(8, 19);
            this.btPageSet_1.Name = "btPageSet_1";
            this.btPageSet_1.Size = new System.Drawing.Size(49, 44);
            this.btPageSet_1.TabIndex = 87;
            this.btPageSet_1.Tag = "0";
            this.btPageSet_1.Text = "0";
            this.toolTip_Hint.SetToolTip(this.btPageSet_1, "Switch to Page 0");
            this.btPageSet_1.UseVisualStyleBackColor = false;
            this.btPageSet_1.Click += new System.EventHandler(this.btPageSet_Click);
            // 
            // StartPageSliding
            // 
            this.StartPageSliding.Font = new System.Drawing.Font("Arial", 11.25F);
            this.StartPageSliding.Location = new System.Drawing.Point(23, 45);
            this.StartPageSliding.Name = "StartPageSliding";
            this.StartPageSliding.Size = new System.Drawing.Size(188, 32);
            this.StartPageSliding.TabIndex = 102;
            this.StartPageSliding.Tag = "6";
            this.StartPageSliding.Text = "Confirm number of pages";
            this.toolTip_Hint.SetToolTip(this.StartPageSliding, "Switch to Page 6");
            this.StartPageSliding.UseVisualStyleBackColor = false;
            this.StartPageSliding.Click += new System.EventHandler(this.StartPageSliding_Click);
            // 
            // StopMultiAnimation
            // 
            this.StopMultiAnimation.Font = new System.Drawing.Font("Arial", 11.25F);
            this.StopMultiAnimation.Location = new System.Drawing.Point(77, 160);
            this.StopMultiAnimation.Name = "StopMultiAnimation";
            this.StopMultiAnimation.Size = new System.Drawing.Size(133, 32);
            this.StopMultiAnimation.TabIndex = 101;
            this.StopMultiAnimation.Tag = "6";
            this.StopMultiAnimation.Text = "Stop Animation";
            this.toolTip_Hint.SetToolTip(this.StopMultiAnimation, "Switch to Page 6");
            this.StopMultiAnimation.UseVisualStyleBackColor = false;
            this.StopMultiAnimation.Click += new System.EventHandler(this.StopMultiAnimation_Click);
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.Font = new System.Drawing.Font("Arial", 9F);
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Items.AddRange(new object[] {
            "9600",
            "115200"});
            this.cbBaudRate.Location = new System.Drawing.Point(109, 45);
            this.cbBaudRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(74, 23);
            this.cbBaudRate.TabIndex = 103;
            this.toolTip_Hint.SetToolTip(this.cbBaudRate, "Please select the Comm Port which connect to Alritix module");
            // 
            // comboBox_FontNames
            // 
            this.comboBox_FontNames.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_FontNames.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_FontNames.FormattingEnabled = true;
            this.comboBox_FontNames.Location = new System.Drawing.Point(109, 111);
            this.comboBox_FontNames.Name = "comboBox_FontNames";
            this.comboBox_FontNames.Size = new System.Drawing.Size(276, 23);
            this.comboBox_FontNames.TabIndex = 65;
            this.toolTip_Hint.SetToolTip(this.comboBox_FontNames, "Select favorite font from system installed fonts");
            this.comboBox_FontNames.SelectedIndexChanged += new System.EventHandler(this.comboBox_FontNames_SelectedIndexChanged);
            // 
            // checkedListBox_Style
            // 
            this.checkedListBox_Style.CheckOnClick = true;
            this.checkedListBox_Style.FormattingEnabled = true;
            this.checkedListBox_Style.Items.AddRange(new object[] {
            "Bold",
            "Italic",
            "Regular",
            "Strikeout",
            "Underline"});
            this.checkedListBox_Style.Location = new System.Drawing.Point(109, 142);
            this.checkedListBox_Style.Name = "checkedListBox_Style";
            this.checkedListBox_Style.Size = new System.Drawing.Size(94, 84);
            this.checkedListBox_Style.TabIndex = 66;
            this.toolTip_Hint.SetToolTip(this.checkedListBox_Style, "Select style item to set the Font Style");
            this.checkedListBox_Style.SelectedIndexChanged += new System.EventHandler(this.checkedListBox_Style_SelectedValueChanged);
            // 
            // numericUpDown_FontSzie
            // 
            this.numericUpDown_FontSzie.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown_FontSzie.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown_FontSzie.Location = new System.Drawing.Point(321, 152);
            this.numericUpDown_FontSzie.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDown_FontSzie.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_FontSzie.Name = "numericUpDown_FontSzie";
            this.numericUpDown_FontSzie.Size = new System.Drawing.Size(64, 22);
            this.numericUpDown_FontSzie.TabIndex = 67;
            this.numericUpDown_FontSzie.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip_Hint.SetToolTip(this.numericUpDown_FontSzie, "Set font size");
            this.numericUpDown_FontSzie.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDown_FontSzie.ValueChanged += new System.EventHandler(this.numericUpDown_FontSzie_ValueChanged);
            // 
            // textBox_Text2Image
            // 
            this.textBox_Text2Image.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Text2Image.Location = new System.Drawing.Point(109, 235);
            this.textBox_Text2Image.Multiline = true;
            this.textBox_Text2Image.Name = "textBox_Text2Image";
            this.textBox_Text2Image.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Text2Image.Size = new System.Drawing.Size(274, 43);
            this.textBox_Text2Image.TabIndex = 77;
            this.toolTip_Hint.SetToolTip(this.textBox_Text2Image, "Enter text string here to convert to image");
            this.textBox_Text2Image.TextChanged += new System.EventHandler(this.textBox_Text2Image_TextChanged);
            // 
            // comboBox_UartPort
            // 
            this.comboBox_UartPort.Font = new System.Drawing.Font("Arial", 9F);
            this.comboBox_UartPort.FormattingEnabled = true;
            this.comboBox_UartPort.Location = new System.Drawing.Point(109, 13);
            this.comboBox_UartPort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox_UartPort.Name = "comboBox_UartPort";
            this.comboBox_UartPort.Size = new System.Drawing.Size(317, 23);
            this.comboBox_UartPort.TabIndex = 78;
            this.toolTip_Hint.SetToolTip(this.comboBox_UartPort, "Please select the Comm Port which connect to Alritix module");
            // 
            // button_Clear
            // 
            this.button_Clear.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Clear.Location = new System.Drawing.Point(720, 6);
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.Size = new System.Drawing.Size(101, 23);
            this.button_Clear.TabIndex = 63;
            this.button_Clear.Text = "Clear Screen";
            this.toolTip_Hint.SetToolTip(this.button_Clear, "Display the content of image");
            this.button_Clear.UseVisualStyleBackColor = true;
            this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
            // 
            // button_TxtImageLoad
            // 
            this.button_TxtImageLoad.FlatAppearance.BorderColor = System.Drawing.Color.Blue;
            this.button_TxtImageLoad.FlatAppearance.BorderSize = 2;
            this.button_TxtImageLoad.Font = new System.Drawing.Font("Arial", 11.25F);
            this.button_TxtImageLoad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_TxtImageLoad.Location = new System.Drawing.Point(20, 285);
            this.button_TxtImageLoad.Name = "button_TxtImageLoad";
            this.button_TxtImageLoad.Size = new System.Drawing.Size(119, 34);
            this.button_TxtImageLoad.TabIndex = 77;
            this.button_TxtImageLoad.Text = "Load Image";
            this.toolTip_Hint.SetToolTip(this.button_TxtImageLoad, "Load image data from disk");
            this.button_TxtImageLoad.UseVisualStyleBackColor = true;
            this.button_TxtImageLoad.Click += new System.EventHandler(this.button_Load_Click);
            // 
            // comboBox_Resolution
            // 
            this.comboBox_Resolution.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_Resolution.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_Resolution.FormattingEnabled = true;
            this.comboBox_Resolution.Location = new System.Drawing.Point(109, 77);
            this.comboBox_Resolution.Name = "comboBox_Resolution";
            this.comboBox_Resolution.Size = new System.Drawing.Size(143, 23);
            this.comboBox_Resolution.TabIndex = 86;
            this.toolTip_Hint.SetToolTip(this.comboBox_Resolution, "Change resolution will clear the drawing.");
            this.comboBox_Resolution.SelectedIndexChanged += new System.EventHandler(this.comboBox_Resolution_SelectedIndexChanged);
            // 
            // button_TxtImageSave
            // 
            this.button_TxtImageSave.FlatAppearance.BorderColor = System.Drawing.Color.Blue;
            this.button_TxtImageSave.FlatAppearance.BorderSize = 2;
            this.button_TxtImageSave.Font = new System.Drawing.Font("Arial", 11.25F);
            this.button_TxtImageSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_TxtImageSave.Location = new System.Drawing.Point(157, 285);
            this.button_TxtImageSave.Name = "button_TxtImageSave";
            this.button_TxtImageSave.Size = new System.Drawing.Size(119, 34);
            this.button_TxtImageSave.TabIndex = 79;
            this.button_TxtImageSave.Text = "Save as File";
            this.toolTip_Hint.SetToolTip(this.button_TxtImageSave, "Save image data to disk");
            this.button_TxtImageSave.UseVisualStyleBackColor = true;
            this.button_TxtImageSave.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_CancelBatchSend
            // 
            this.button_CancelBatchSend.Enabled = false;
            this.button_CancelBatchSend.Location = new System.Drawing.Point(370, 290);
            this.button_CancelBatchSend.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_CancelBatchSend.Name = "button_CancelBatchSend";
            this.button_CancelBatchSend.Size = new System.Drawing.Size(59, 61);
            this.button_CancelBatchSend.TabIndex = 106;
            this.button_CancelBatchSend.Text = "Cancel";
            this.toolTip_Hint.SetToolTip(this.button_CancelBatchSend, "Send All Selected Commands out ");
            this.button_CancelBatchSend.UseVisualStyleBackColor = true;
            this.button_CancelBatchSend.Click += new System.EventHandler(this.button_CancelBatchSend_Click);
            // 
            // listView_TextCommandList
            // 
            this.listView_TextCommandList.CheckBoxes = true;
            this.listView_TextCommandList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11});
            this.listView_TextCommandList.Location = new System.Drawing.Point(6, 21);
            this.listView_TextCommandList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listView_TextCommandList.MinimumSize = new System.Drawing.Size(400, 4);
            this.listView_TextCommandList.Name = "listView_TextCommandList";
            this.listView_TextCommandList.Size = new System.Drawing.Size(423, 263);
            this.listView_TextCommandList.TabIndex = 95;
            this.toolTip_Hint.SetToolTip(this.listView_TextCommandList, "Command Table Editor");
            this.listView_TextCommandList.UseCompatibleStateImageBehavior = false;
            this.listView_TextCommandList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Index";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Commands";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader10.Width = 281;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Send";
            this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader11.Width = 49;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(156, 290);
            this.button9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(58, 61);
            this.button9.TabIndex = 100;
            this.button9.Text = "Clear All";
            this.toolTip_Hint.SetToolTip(this.button9, "Clear Command Table");
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // numericUpDown_BatchSendDelay
            // 
            this.numericUpDown_BatchSendDelay.Location = new System.Drawing.Point(314, 304);
            this.numericUpDown_BatchSendDelay.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDown_BatchSendDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_BatchSendDelay.Name = "numericUpDown_BatchSendDelay";
            this.numericUpDown_BatchSendDelay.Size = new System.Drawing.Size(50, 21);
            this.numericUpDown_BatchSendDelay.TabIndex = 104;
            this.numericUpDown_BatchSendDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip_Hint.SetToolTip(this.numericUpDown_BatchSendDelay, "Delay time between each command in batch mode");
            this.numericUpDown_BatchSendDelay.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // button_Load
            // 
            this.button_Load.Location = new System.Drawing.Point(13, 290);
            this.button_Load.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Load.Name = "button_Load";
            this.button_Load.Size = new System.Drawing.Size(56, 27);
            this.button_Load.TabIndex = 98;
            this.button_Load.Text = "Load";
            this.toolTip_Hint.SetToolTip(this.button_Load, "Load Commnad Table from File");
            this.button_Load.UseVisualStyleBackColor = true;
            this.button_Load.Click += new System.EventHandler(this.button_Load_Click_1);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(275, 294);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 15);
            this.label7.TabIndex = 103;
            this.label7.Text = "delay";
            this.toolTip_Hint.SetToolTip(this.label7, "Delay time between each command in batch mode");
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point(13, 324);
            this.button_Save.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(56, 27);
            this.button_Save.TabIndex = 99;
            this.button_Save.Text = "Save";
            this.toolTip_Hint.SetToolTip(this.button_Save, "Save Current Command Table to File");
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click_1);
            // 
            // button_Insert
            // 
            this.button_Insert.Location = new System.Drawing.Point(73, 290);
            this.button_Insert.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Insert.Name = "button_Insert";
            this.button_Insert.Size = new System.Drawing.Size(79, 61);
            this.button_Insert.TabIndex = 102;
            this.button_Insert.Text = "Append New Command";
            this.toolTip_Hint.SetToolTip(this.button_Insert, "Append a new Command");
            this.button_Insert.UseVisualStyleBackColor = true;
            this.button_Insert.Click += new System.EventHandler(this.button_Insert_Click);
            // 
            // button_SendAll
            // 
            this.button_SendAll.Location = new System.Drawing.Point(218, 290);
            this.button_SendAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_SendAll.Name = "button_SendAll";
            this.button_SendAll.Size = new System.Drawing.Size(56, 61);
            this.button_SendAll.TabIndex = 101;
            this.button_SendAll.Text = "Batch Send";
            this.toolTip_Hint.SetToolTip(this.button_SendAll, "Send All Selected Commands out ");
            this.button_SendAll.UseVisualStyleBackColor = true;
            this.button_SendAll.Click += new System.EventHandler(this.button_SendAll_Click);
            // 
            // txtCurrentTime
            // 
            this.txtCurrentTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentTime.Location = new System.Drawing.Point(811, 470);
            this.txtCurrentTime.Name = "txtCurrentTime";
            this.txtCurrentTime.ReadOnly = true;
            this.txtCurrentTime.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCurrentTime.Size = new System.Drawing.Size(129, 26);
            this.txtCurrentTime.TabIndex = 81;
            this.txtCurrentTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip_Hint.SetToolTip(this.txtCurrentTime, "Enter text string here to convert to image");
            // 
            // txtSevenSeg
            // 
            this.txtSevenSeg.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSevenSeg.Location = new System.Drawing.Point(424, 62);
            this.txtSevenSeg.Name = "txtSevenSeg";
            this.txtSevenSeg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSevenSeg.Size = new System.Drawing.Size(331, 23);
            this.txtSevenSeg.TabIndex = 79;
            this.toolTip_Hint.SetToolTip(this.txtSevenSeg, "Enter text string here to convert to image");
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.MatrixTab);
            this.mainTabs.Controls.Add(this.SevenSegTab);
            this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabs.Location = new System.Drawing.Point(0, 0);
            this.mainTabs.Name = "mainTabs";
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(1310, 722);
            this.mainTabs.TabIndex = 99;
            this.mainTabs.SelectedIndexChanged += new System.EventHandler(this.mainTabs_SelectedIndexChanged);
            // 
            // MatrixTab
            // 
            this.MatrixTab.Controls.Add(this.pictureBox2);
            this.MatrixTab.Controls.Add(this.tabControl1);
            this.MatrixTab.Controls.Add(this.groupBox2);
            this.MatrixTab.Controls.Add(this.cb_ColorSet);
            this.MatrixTab.Controls.Add(this.groupBox1);
            this.MatrixTab.Controls.Add(this.pictureBox_PageA);
            this.MatrixTab.Controls.Add(this.labelColor);
            this.MatrixTab.Controls.Add(this.pb_Color);
            this.MatrixTab.Controls.Add(this.button_Clear);
            this.MatrixTab.Location = new System.Drawing.Point(4, 24);
            this.MatrixTab.Name = "MatrixTab";
            this.MatrixTab.Padding = new System.Windows.Forms.Padding(3);
            this.MatrixTab.Size = new System.Drawing.Size(1302, 694);
            this.MatrixTab.TabIndex = 0;
            this.MatrixTab.Text = "LED Matrix";
            this.MatrixTab.UseVisualStyleBackColor = true;
            this.MatrixTab.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MatrixTab_MouseDown);
            this.MatrixTab.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MatrixTab_MouseMove);
            this.MatrixTab.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MatrixTab_MouseUp);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(850, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(143, 35);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 101;
            this.pictureBox2.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(1042, 466);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(254, 224);
            this.tabControl1.TabIndex = 99;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.StopSingleAnimation);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.SinglePageAnimation);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(246, 196);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Single Page";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 15);
            this.label4.TabIndex = 102;
            this.label4.Text = "Animation";
            // 
            // SinglePageAnimation
            // 
            this.SinglePageAnimation.FormattingEnabled = true;
            this.SinglePageAnimation.Items.AddRange(new object[] {
            "",
            "Fade In – Fade Out ",
            "Scroll Up",
            "Scroll Down",
            "Scroll Left",
            "Scroll Right ",
            "Flash ",
            "Fly In From Top",
            "Fly In From Bottom",
            "Fly In From Left",
            "Fly In From Right",
            "Fly In From Top Left",
            "Fly In From Top Right",
            "Fly In From Bottom Left",
            "Fly In From Bottom Right",
            "Fly In From All Directions"});
            this.SinglePageAnimation.Location = new System.Drawing.Point(78, 133);
            this.SinglePageAnimation.Name = "SinglePageAnimation";
            this.SinglePageAnimation.Size = new System.Drawing.Size(133, 23);
            this.SinglePageAnimation.TabIndex = 101;
            this.SinglePageAnimation.SelectedIndexChanged += new System.EventHandler(this.SinglePageAnimation_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btPageSet_3);
            this.groupBox3.Controls.Add(this.btPageSet_2);
            this.groupBox3.Controls.Add(this.btPageSet_5);
            this.groupBox3.Controls.Add(this.btPageSet_6);
            this.groupBox3.Controls.Add(this.btPageSet_4);
            this.groupBox3.Controls.Add(this.btPageSet_7);
            this.groupBox3.Controls.Add(this.btPageSet_1);
            this.groupBox3.Location = new System.Drawing.Point(6, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(231, 120);
            this.groupBox3.TabIndex = 100;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Bank Selector";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.StartPageSliding);
            this.tabPage2.Controls.Add(this.StopMultiAnimation);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.MultiPageAnimation);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.MultiPagesSwitchingCounter);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(246, 196);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Multi-Pages";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 80);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(206, 15);
            this.label9.TabIndex = 105;
            this.label9.Text = "( Page animation Start from Page 0 )";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 15);
            this.label8.TabIndex = 104;
            this.label8.Text = "Animation";
            // 
            // MultiPageAnimation
            // 
            this.MultiPageAnimation.FormattingEnabled = true;
            this.MultiPageAnimation.Items.AddRange(new object[] {
            "",
            "Scroll Up",
            "Scroll Down",
            "Scroll Left",
            "Scroll Right ",
            "Display in Sequence  ",
            "Fade In – Fade Out ",
            "Fly In From Top",
            "Fly In From Bottom",
            "Fly In From Left",
            "Fly In From Right",
            "Fly In From Top Left",
            "Fly In From Top Right",
            "Fly In From Bottom Left",
            "Fly In From Bottom Right",
            "Fly In From All Directions"});
            this.MultiPageAnimation.Location = new System.Drawing.Point(78, 133);
            this.MultiPageAnimation.Name = "MultiPageAnimation";
            this.MultiPageAnimation.Size = new System.Drawing.Size(133, 23);
            this.MultiPageAnimation.TabIndex = 103;
            this.MultiPageAnimation.SelectedIndexChanged += new System.EventHandler(this.MultiPageAnimation_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(82, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(118, 15);
            this.label6.TabIndex = 1;
            this.label6.Text = "Pages for animation";
            // 
            // MultiPagesSwitchingCounter
            // 
            this.MultiPagesSwitchingCounter.Location = new System.Drawing.Point(23, 18);
            this.MultiPagesSwitchingCounter.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.MultiPagesSwitchingCounter.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.MultiPagesSwitchingCounter.Name = "MultiPagesSwitchingCounter";
            this.MultiPagesSwitchingCounter.Size = new System.Drawing.Size(52, 21);
            this.MultiPagesSwitchingCounter.TabIndex = 0;
            this.MultiPagesSwitchingCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MultiPagesSwitchingCounter.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.butClose);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.butConnect);
            this.groupBox2.Controls.Add(this.cbBaudRate);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.btReScan);
            this.groupBox2.Controls.Add(this.comboBox_FontNames);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.checkedListBox_Style);
            this.groupBox2.Controls.Add(this.numericUpDown_FontSzie);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.textBox_Text2Image);
            this.groupBox2.Controls.Add(this.comboBox_UartPort);
            this.groupBox2.Controls.Add(this.button_TxtImageLoad);
            this.groupBox2.Controls.Add(this.comboBox_Resolution);
            this.groupBox2.Controls.Add(this.button_ImageSend);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.button_TxtImageSave);
            this.groupBox2.Location = new System.Drawing.Point(6, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(435, 325);
            this.groupBox2.TabIndex = 97;
            this.groupBox2.TabStop = false;
            // 
            // butClose
            // 
            this.butClose.Enabled = false;
            this.butClose.Location = new System.Drawing.Point(353, 44);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(73, 25);
            this.butClose.TabIndex = 106;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 15);
            this.label3.TabIndex = 105;
            this.label3.Text = "Comm Port";
            // 
            // butConnect
            // 
            this.butConnect.Location = new System.Drawing.Point(274, 44);
            this.butConnect.Name = "butConnect";
            this.butConnect.Size = new System.Drawing.Size(73, 25);
            this.butConnect.TabIndex = 104;
            this.butConnect.Text = "Connect";
            this.butConnect.UseVisualStyleBackColor = true;
            this.butConnect.Click += new System.EventHandler(this.butConnect_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 15);
            this.label5.TabIndex = 102;
            this.label5.Text = "Baud Rate";
            // 
            // btReScan
            // 
            this.btReScan.Location = new System.Drawing.Point(195, 44);
            this.btReScan.Name = "btReScan";
            this.btReScan.Size = new System.Drawing.Size(73, 25);
            this.btReScan.TabIndex = 101;
            this.btReScan.Text = "ReScan";
            this.btReScan.UseVisualStyleBackColor = true;
            this.btReScan.Click += new System.EventHandler(this.btReScan_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(26, 114);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(68, 15);
            this.label12.TabIndex = 64;
            this.label12.Text = "Font Name";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(258, 155);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(57, 15);
            this.label13.TabIndex = 68;
            this.label13.Text = "Font Size";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(26, 151);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 15);
            this.label14.TabIndex = 69;
            this.label14.Text = "Font Style";
            // 
            // button_ImageSend
            // 
            this.button_ImageSend.FlatAppearance.BorderColor = System.Drawing.Color.Blue;
            this.button_ImageSend.FlatAppearance.BorderSize = 2;
            this.button_ImageSend.Font = new System.Drawing.Font("Arial", 11.25F);
            this.button_ImageSend.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_ImageSend.Location = new System.Drawing.Point(294, 285);
            this.button_ImageSend.Name = "button_ImageSend";
            this.button_ImageSend.Size = new System.Drawing.Size(119, 34);
            this.button_ImageSend.TabIndex = 78;
            this.button_ImageSend.Text = "Save to Display";
            this.button_ImageSend.UseVisualStyleBackColor = true;
            this.button_ImageSend.Click += new System.EventHandler(this.button_ImageSend_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 85;
            this.label2.Text = "Resolution";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 244);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 15);
            this.label1.TabIndex = 84;
            this.label1.Text = "Text To Show";
            // 
            // cb_ColorSet
            // 
            this.cb_ColorSet.AutoSize = true;
            this.cb_ColorSet.Location = new System.Drawing.Point(457, 10);
            this.cb_ColorSet.Name = "cb_ColorSet";
            this.cb_ColorSet.Size = new System.Drawing.Size(89, 19);
            this.cb_ColorSet.TabIndex = 98;
            this.cb_ColorSet.Text = "Color Mode";
            this.cb_ColorSet.UseVisualStyleBackColor = true;
            this.cb_ColorSet.CheckedChanged += new System.EventHandler(this.cb_ColorSet_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_CancelBatchSend);
            this.groupBox1.Controls.Add(this.listView_TextCommandList);
            this.groupBox1.Controls.Add(this.checkBox_LoopSend);
            this.groupBox1.Controls.Add(this.button9);
            this.groupBox1.Controls.Add(this.numericUpDown_BatchSendDelay);
            this.groupBox1.Controls.Add(this.button_Load);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.button_Save);
            this.groupBox1.Controls.Add(this.button_Insert);
            this.groupBox1.Controls.Add(this.button_SendAll);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(6, 332);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(435, 358);
            this.groupBox1.TabIndex = 96;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Command Sets";
            // 
            // checkBox_LoopSend
            // 
            this.checkBox_LoopSend.AutoSize = true;
            this.checkBox_LoopSend.Location = new System.Drawing.Point(280, 327);
            this.checkBox_LoopSend.Name = "checkBox_LoopSend";
            this.checkBox_LoopSend.Size = new System.Drawing.Size(85, 19);
            this.checkBox_LoopSend.TabIndex = 105;
            this.checkBox_LoopSend.Text = "Loop send";
            this.checkBox_LoopSend.UseVisualStyleBackColor = true;
            // 
            // pictureBox_PageA
            // 
            this.pictureBox_PageA.BackColor = System.Drawing.Color.White;
            this.pictureBox_PageA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_PageA.Location = new System.Drawing.Point(1021, 6);
            this.pictureBox_PageA.Name = "pictureBox_PageA";
            this.pictureBox_PageA.Size = new System.Drawing.Size(128, 32);
            this.pictureBox_PageA.TabIndex = 81;
            this.pictureBox_PageA.TabStop = false;
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Enabled = false;
            this.labelColor.Location = new System.Drawing.Point(598, 10);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(37, 15);
            this.labelColor.TabIndex = 99;
            this.labelColor.Text = "Color";
            // 
            // pb_Color
            // 
            this.pb_Color.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pb_Color.Enabled = false;
            this.pb_Color.Location = new System.Drawing.Point(641, 6);
            this.pb_Color.Name = "pb_Color";
            this.pb_Color.Size = new System.Drawing.Size(24, 24);
            this.pb_Color.TabIndex = 100;
            this.pb_Color.TabStop = false;
            this.pb_Color.Click += new System.EventHandler(this.pb_Color_Click);
            // 
            // SevenSegTab
            // 
            this.SevenSegTab.Controls.Add(this.pictureBox1);
            this.SevenSegTab.Controls.Add(this.butDec);
            this.SevenSegTab.Controls.Add(this.butAdc);
            this.SevenSegTab.Controls.Add(this.txtCurrentTime);
            this.SevenSegTab.Controls.Add(this.txtSevenSeg);
            this.SevenSegTab.Controls.Add(this.SevenSegSend);
            this.SevenSegTab.Controls.Add(this.butDaysCount);
            this.SevenSegTab.Controls.Add(this.butClockMode);
            this.SevenSegTab.Controls.Add(this.butTemperatureC);
            this.SevenSegTab.Controls.Add(this.butTemperatureF);
            this.SevenSegTab.Controls.Add(this.butNumberMode);
            this.SevenSegTab.Location = new System.Drawing.Point(4, 24);
            this.SevenSegTab.Name = "SevenSegTab";
            this.SevenSegTab.Padding = new System.Windows.Forms.Padding(3);
            this.SevenSegTab.Size = new System.Drawing.Size(1302, 694);
            this.SevenSegTab.TabIndex = 1;
            this.SevenSegTab.Tag = "number";
            this.SevenSegTab.Text = "7-Seg LED";
            this.SevenSegTab.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1135, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(159, 59);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 84;
            this.pictureBox1.TabStop = false;
            // 
            // butDec
            // 
            this.butDec.BackColor = System.Drawing.Color.Transparent;
            this.butDec.Enabled = false;
            this.butDec.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butDec.Location = new System.Drawing.Point(132, 466);
            this.butDec.Name = "butDec";
            this.butDec.Size = new System.Drawing.Size(48, 48);
            this.butDec.TabIndex = 83;
            this.butDec.Text = "-";
            this.butDec.UseVisualStyleBackColor = false;
            this.butDec.Click += new System.EventHandler(this.butDec_Click);
            // 
            // butAdc
            // 
            this.butAdc.Enabled = false;
            this.butAdc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butAdc.Location = new System.Drawing.Point(210, 466);
            this.butAdc.Name = "butAdc";
            this.butAdc.Size = new System.Drawing.Size(48, 48);
            this.butAdc.TabIndex = 82;
            this.butAdc.Text = "+";
            this.butAdc.UseVisualStyleBackColor = false;
            this.butAdc.Click += new System.EventHandler(this.butAdc_Click);
            // 
            // SevenSegSend
            // 
            this.SevenSegSend.FlatAppearance.BorderColor = System.Drawing.Color.Blue;
            this.SevenSegSend.FlatAppearance.BorderSize = 2;
            this.SevenSegSend.Font = new System.Drawing.Font("Arial", 11.25F);
            this.SevenSegSend.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SevenSegSend.Location = new System.Drawing.Point(774, 57);
            this.SevenSegSend.Name = "SevenSegSend";
            this.SevenSegSend.Size = new System.Drawing.Size(71, 32);
            this.SevenSegSend.TabIndex = 80;
            this.SevenSegSend.Text = "Send";
            this.SevenSegSend.UseVisualStyleBackColor = true;
            this.SevenSegSend.Click += new System.EventHandler(this.SevenSegSend_Click);
            // 
            // butDaysCount
            // 
            this.butDaysCount.BackColor = System.Drawing.Color.Silver;
            this.butDaysCount.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.butDaysCount.Location = new System.Drawing.Point(1002, 248);
            this.butDaysCount.Name = "butDaysCount";
            this.butDaysCount.Size = new System.Drawing.Size(200, 200);
            this.butDaysCount.TabIndex = 4;
            this.butDaysCount.Tag = "safety";
            this.butDaysCount.Text = "Days Count Mode";
            this.butDaysCount.UseVisualStyleBackColor = false;
            // 
            // butClockMode
            // 
            this.butClockMode.BackColor = System.Drawing.Color.Silver;
            this.butClockMode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.butClockMode.Location = new System.Drawing.Point(775, 248);
            this.butClockMode.Name = "butClockMode";
            this.butClockMode.Size = new System.Drawing.Size(200, 200);
            this.butClockMode.TabIndex = 3;
            this.butClockMode.Tag = "clock";
            this.butClockMode.Text = "Clock Mode";
            this.butClockMode.UseVisualStyleBackColor = false;
            // 
            // butTemperatureC
            // 
            this.butTemperatureC.BackColor = System.Drawing.Color.Silver;
            this.butTemperatureC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.butTemperatureC.Location = new System.Drawing.Point(548, 248);
            this.butTemperatureC.Name = "butTemperatureC";
            this.butTemperatureC.Size = new System.Drawing.Size(200, 200);
            this.butTemperatureC.TabIndex = 2;
            this.butTemperatureC.Tag = "tempc";
            this.butTemperatureC.Text = "Temperature Mode (°C)";
            this.butTemperatureC.UseVisualStyleBackColor = false;
            // 
            // butTemperatureF
            // 
            this.butTemperatureF.BackColor = System.Drawing.Color.Silver;
            this.butTemperatureF.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.butTemperatureF.Location = new System.Drawing.Point(321, 248);
            this.butTemperatureF.Name = "butTemperatureF";
            this.butTemperatureF.Size = new System.Drawing.Size(200, 200);
            this.butTemperatureF.TabIndex = 1;
            this.butTemperatureF.Tag = "tempf";
            this.butTemperatureF.Text = "Temperature Mode (°F)";
            this.butTemperatureF.UseVisualStyleBackColor = false;
            // 
            // butNumberMode
            // 
            this.butNumberMode.BackColor = System.Drawing.Color.Silver;
            this.butNumberMode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butNumberMode.Location = new System.Drawing.Point(94, 248);
            this.butNumberMode.Name = "butNumberMode";
            this.butNumberMode.Size = new System.Drawing.Size(200, 200);
            this.butNumberMode.TabIndex = 0;
            this.butNumberMode.Tag = "number";
            this.butNumberMode.Text = "Number Mode";
            this.butNumberMode.UseVisualStyleBackColor = false;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1310, 722);
            this.Controls.Add(this.mainTabs);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FontSzie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BatchSendDelay)).EndInit();
            this.mainTabs.ResumeLayout(false);
            this.MatrixTab.ResumeLayout(false);
            this.MatrixTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MultiPagesSwitchingCounter)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PageA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Color)).EndInit();
            this.SevenSegTab.ResumeLayout(false);
            this.SevenSegTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip toolTip_Hint;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDown_FontSzie;
        private System.Windows.Forms.CheckedListBox checkedListBox_Style;
        private System.Windows.Forms.ComboBox comboBox_FontNames;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button_TxtImageSave;
        private System.Windows.Forms.Button button_ImageSend;
        private System.Windows.Forms.Button button_TxtImageLoad;
        private System.Windows.Forms.Button button_Clear;
        private System.Windows.Forms.TextBox textBox_Text2Image;
        private System.Windows.Forms.ComboBox comboBox_UartPort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_Resolution;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox_PageA;
        private System.Windows.Forms.Button btPageSet_1;
        private System.Windows.Forms.Button btPageSet_2;
        private System.Windows.Forms.Button btPageSet_4;
        private System.Windows.Forms.Button btPageSet_3;
        private System.Windows.Forms.Button btPageSet_7;
        private System.Windows.Forms.Button btPageSet_6;
        private System.Windows.Forms.Button btPageSet_5;
        private ListViewEx listView_TextCommandList;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button_CancelBatchSend;
        private System.Windows.Forms.CheckBox checkBox_LoopSend;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.NumericUpDown numericUpDown_BatchSendDelay;
        private System.Windows.Forms.Button button_Load;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Insert;
        private System.Windows.Forms.Button button_SendAll;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cb_ColorSet;
        private System.Windows.Forms.PictureBox pb_Color;
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.Button btReScan;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabControl mainTabs;
        private myPageClass MatrixTab;
        private myPageClass SevenSegTab;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox SinglePageAnimation;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox MultiPageAnimation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown MultiPagesSwitchingCounter;
        private System.Windows.Forms.Button StopSingleAnimation;
        private System.Windows.Forms.Button StopMultiAnimation;
        private System.Windows.Forms.Button StartPageSliding;
        private System.Windows.Forms.Button butNumberMode;
        private System.Windows.Forms.Button butDaysCount;
        private System.Windows.Forms.Button butClockMode;
        private System.Windows.Forms.Button butTemperatureC;
        private System.Windows.Forms.Button butTemperatureF;
        private System.Windows.Forms.TextBox txtSevenSeg;
        private System.Windows.Forms.Button SevenSegSend;
        private System.Windows.Forms.TextBox txtCurrentTime;
        private System.Windows.Forms.Button butDec;
        private System.Windows.Forms.Button butAdc;
        private System.Windows.Forms.Button butConnect;
        private System.Windows.Forms.Button butClose;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
