using System.Windows.Forms;

namespace SyvaNor
{
    public partial class Form1_lf : Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyvaNor.Form1_lf));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_HDProx = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.Userdefined = new System.Windows.Forms.TabPage();
            this.button_Template = new System.Windows.Forms.Button();
            this.comboBox_userdefinedformat = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox77 = new System.Windows.Forms.GroupBox();
            this.checkBox_readonlyconfig = new System.Windows.Forms.CheckBox();
            this.checkBox_userdefinedeprint = new System.Windows.Forms.CheckBox();
            this.groupBox78 = new System.Windows.Forms.GroupBox();
            this.textBox_userdefinedpwd = new System.Windows.Forms.TextBox();
            this.checkBox_userdefinedusepwd = new System.Windows.Forms.CheckBox();
            this.button_userdefinedwrite = new System.Windows.Forms.Button();
            this.checkBox_userdefinedcardnoadd1 = new System.Windows.Forms.CheckBox();
            this.checkBox_cardformatwriterexids = new System.Windows.Forms.CheckBox();
            this.checkBox_userdefinedlock = new System.Windows.Forms.CheckBox();
            this.button_userdefinedread = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label_programcost = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.tabPage_otherformat = new System.Windows.Forms.TabPage();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.checkBox_readonlyrawdata = new System.Windows.Forms.CheckBox();
            this.checkBox_otherformatrawdatarexidswrite = new System.Windows.Forms.CheckBox();
            this.groupBox31 = new System.Windows.Forms.GroupBox();
            this.textBoxpasswordotherformatrd = new System.Windows.Forms.TextBox();
            this.checkBoxo_passwordtherformatrd = new System.Windows.Forms.CheckBox();
            this.checkBoxlockrawdata = new System.Windows.Forms.CheckBox();
            this.buttonwriterawdata = new System.Windows.Forms.Button();
            this.textBoxrawdata = new System.Windows.Forms.TextBox();
            this.buttonreadrawdata = new System.Windows.Forms.Button();
            this.comboBoxrawdatawgprotocol = new System.Windows.Forms.ComboBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.checkBox_readonlyotherformat = new System.Windows.Forms.CheckBox();
            this.checkBox_otherformatwriterexids = new System.Windows.Forms.CheckBox();
            this.checkBox_eprinthother = new System.Windows.Forms.CheckBox();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.textBoxpasswordotherformatwd = new System.Windows.Forms.TextBox();
            this.checkBoxpasswordtherformatwd = new System.Windows.Forms.CheckBox();
            this.checkBoxwgdataadd1 = new System.Windows.Forms.CheckBox();
            this.buttonreadother = new System.Windows.Forms.Button();
            this.buttonwriteother = new System.Windows.Forms.Button();
            this.checkBoxlockotherwgdata = new System.Windows.Forms.CheckBox();
            this.labelcardnumber = new System.Windows.Forms.Label();
            this.labelfc = new System.Windows.Forms.Label();
            this.textBoxcardnumberother = new System.Windows.Forms.TextBox();
            this.textBoxotherfc = new System.Windows.Forms.TextBox();
            this.comboBoxParitytype = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxwgprotocol = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tabPage_batch = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox_batchreadselectformat = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_batchstopread = new System.Windows.Forms.Button();
            this.button_batchstartread = new System.Windows.Forms.Button();
            this.textBox_setsavepath = new System.Windows.Forms.TextBox();
            this.button_batch_setsavingpath = new System.Windows.Forms.Button();
            this.checkBox_readonlybatch = new System.Windows.Forms.CheckBox();
            this.checkBox_batchprowriterexids = new System.Windows.Forms.CheckBox();
            this.checkBox_eprinthidbatch = new System.Windows.Forms.CheckBox();
            this.groupBox72 = new System.Windows.Forms.GroupBox();
            this.textBox_batchpassword = new System.Windows.Forms.TextBox();
            this.checkBox_batchpassword = new System.Windows.Forms.CheckBox();
            this.checkBox_batchwritelock = new System.Windows.Forms.CheckBox();
            this.button_batchwrite = new System.Windows.Forms.Button();
            this.button_importexcel = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button_readuid = new System.Windows.Forms.Button();
            this.textBox_uid = new System.Windows.Forms.TextBox();
            this.label111 = new System.Windows.Forms.Label();
            this.groupBox47 = new System.Windows.Forms.GroupBox();
            this.CheckBox_sector0st = new System.Windows.Forms.CheckBox();
            this.Combo_sector0pskcf = new System.Windows.Forms.ComboBox();
            this.Combo_sector0bitrate = new System.Windows.Forms.ComboBox();
            this.Combo_sector0maxblock = new System.Windows.Forms.ComboBox();
            this.Combo_secotr0modulation = new System.Windows.Forms.ComboBox();
            this.Combo_sector0nrepeat = new System.Windows.Forms.ComboBox();
            this._Label8_1 = new System.Windows.Forms.Label();
            this._Label7_1 = new System.Windows.Forms.Label();
            this._Label6_1 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.CheckBox_sector0initdelay = new System.Windows.Forms.CheckBox();
            this.CheckBox_sector0inversedata = new System.Windows.Forms.CheckBox();
            this.CheckBox_sector0fastwrite = new System.Windows.Forms.CheckBox();
            this.CheckBox_sector0pwd = new System.Windows.Forms.CheckBox();
            this.CheckBox_sector0otp = new System.Windows.Forms.CheckBox();
            this.CheckBox_sector0roa = new System.Windows.Forms.CheckBox();
            this.CheckBox_sector0xmode = new System.Windows.Forms.CheckBox();
            this.button_sector0genrate = new System.Windows.Forms.Button();
            this.checkBoxSECOTR0lock = new System.Windows.Forms.CheckBox();
            this.checkBoxblockaccessusepassword = new System.Windows.Forms.CheckBox();
            this.textBoxblockaccesspassword = new System.Windows.Forms.TextBox();
            this.buttonformat = new System.Windows.Forms.Button();
            this.buttonwriteblock = new System.Windows.Forms.Button();
            this.buttonreadblock = new System.Windows.Forms.Button();
            this.checkBox_block7 = new System.Windows.Forms.CheckBox();
            this.checkBox_block6 = new System.Windows.Forms.CheckBox();
            this.checkBox_block5 = new System.Windows.Forms.CheckBox();
            this.checkBox_block4 = new System.Windows.Forms.CheckBox();
            this.checkBox_block3 = new System.Windows.Forms.CheckBox();
            this.checkBox_block2 = new System.Windows.Forms.CheckBox();
            this.checkBox_block1 = new System.Windows.Forms.CheckBox();
            this.checkBox_block0 = new System.Windows.Forms.CheckBox();
            this.textBoxBLOCK7 = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.textBoxBLOCK6 = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.textBoxBLOCK5 = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.textBoxBLOCK4 = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.textBoxBLOCK3 = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.textBoxBLOCK2 = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.textBoxBLOCK1 = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.textBoxBLOCK0 = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.checkBox_readonlyprogramprint = new System.Windows.Forms.CheckBox();
            this.checkBox_programprintwriterexids = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button_printimportexcel = new System.Windows.Forms.Button();
            this.button_printcreatedatatable = new System.Windows.Forms.Button();
            this.textBox_pendno = new System.Windows.Forms.TextBox();
            this.label97 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label_printcredite = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBox_printlock = new System.Windows.Forms.CheckBox();
            this.button_printersettings = new System.Windows.Forms.Button();
            this.button_stopprint = new System.Windows.Forms.Button();
            this.button_startprint = new System.Windows.Forms.Button();
            this.label103 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.textBox_nowprintno = new System.Windows.Forms.TextBox();
            this.textBox_printednum = new System.Windows.Forms.TextBox();
            this.dataGridView_print = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.button_manualanalysis = new System.Windows.Forms.Button();
            this.textBoxPASSWORDID10H = new System.Windows.Forms.TextBox();
            this.checkBoxUSEPASSWORDID10H = new System.Windows.Forms.CheckBox();
            this.button_cet5577toreadonly = new System.Windows.Forms.Button();
            this.button_logfile = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button_batautowrite = new System.Windows.Forms.Button();
            this.button_stopbatautowrite = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage_HDProx.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.Userdefined.SuspendLayout();
            this.groupBox77.SuspendLayout();
            this.groupBox78.SuspendLayout();
            this.tabPage_otherformat.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox31.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.tabPage_batch.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox72.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox47.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_print)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_HDProx);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage_HDProx
            // 
            this.tabPage_HDProx.Controls.Add(this.tabControl2);
            resources.ApplyResources(this.tabPage_HDProx, "tabPage_HDProx");
            this.tabPage_HDProx.Name = "tabPage_HDProx";
            this.tabPage_HDProx.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.Userdefined);
            this.tabControl2.Controls.Add(this.tabPage_otherformat);
            this.tabControl2.Controls.Add(this.tabPage_batch);
            this.tabControl2.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // Userdefined
            // 
            this.Userdefined.Controls.Add(this.button_Template);
            this.Userdefined.Controls.Add(this.comboBox_userdefinedformat);
            this.Userdefined.Controls.Add(this.panel1);
            this.Userdefined.Controls.Add(this.groupBox77);
            this.Userdefined.Controls.Add(this.button_userdefinedread);
            this.Userdefined.Controls.Add(this.label5);
            this.Userdefined.Controls.Add(this.label_programcost);
            this.Userdefined.Controls.Add(this.label104);
            resources.ApplyResources(this.Userdefined, "Userdefined");
            this.Userdefined.Name = "Userdefined";
            this.Userdefined.UseVisualStyleBackColor = true;
            // 
            // button_Template
            // 
            resources.ApplyResources(this.button_Template, "button_Template");
            this.button_Template.Name = "button_Template";
            this.button_Template.UseVisualStyleBackColor = true;
            this.button_Template.Click += new System.EventHandler(this.button_Template_Click);
            // 
            // comboBox_userdefinedformat
            // 
            this.comboBox_userdefinedformat.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_userdefinedformat, "comboBox_userdefinedformat");
            this.comboBox_userdefinedformat.Name = "comboBox_userdefinedformat";
            this.comboBox_userdefinedformat.DropDown += new System.EventHandler(this.comboBox_userdefinedformat_DropDown);
            this.comboBox_userdefinedformat.SelectedIndexChanged += new System.EventHandler(this.comboBox_userdefinedformat_SelectedIndexChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Name = "panel1";
            // 
            // groupBox77
            // 
            this.groupBox77.Controls.Add(this.checkBox_readonlyconfig);
            this.groupBox77.Controls.Add(this.checkBox_userdefinedeprint);
            this.groupBox77.Controls.Add(this.groupBox78);
            this.groupBox77.Controls.Add(this.button_userdefinedwrite);
            this.groupBox77.Controls.Add(this.checkBox_userdefinedcardnoadd1);
            this.groupBox77.Controls.Add(this.checkBox_cardformatwriterexids);
            this.groupBox77.Controls.Add(this.checkBox_userdefinedlock);
            resources.ApplyResources(this.groupBox77, "groupBox77");
            this.groupBox77.Name = "groupBox77";
            this.groupBox77.TabStop = false;
            // 
            // checkBox_readonlyconfig
            // 
            resources.ApplyResources(this.checkBox_readonlyconfig, "checkBox_readonlyconfig");
            this.checkBox_readonlyconfig.Name = "checkBox_readonlyconfig";
            this.checkBox_readonlyconfig.UseVisualStyleBackColor = true;
            // 
            // checkBox_userdefinedeprint
            // 
            resources.ApplyResources(this.checkBox_userdefinedeprint, "checkBox_userdefinedeprint");
            this.checkBox_userdefinedeprint.Name = "checkBox_userdefinedeprint";
            this.checkBox_userdefinedeprint.UseVisualStyleBackColor = true;
            // 
            // groupBox78
            // 
            this.groupBox78.Controls.Add(this.textBox_userdefinedpwd);
            this.groupBox78.Controls.Add(this.checkBox_userdefinedusepwd);
            resources.ApplyResources(this.groupBox78, "groupBox78");
            this.groupBox78.Name = "groupBox78";
            this.groupBox78.TabStop = false;
            // 
            // textBox_userdefinedpwd
            // 
            this.textBox_userdefinedpwd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBox_userdefinedpwd, "textBox_userdefinedpwd");
            this.textBox_userdefinedpwd.Name = "textBox_userdefinedpwd";
            // 
            // checkBox_userdefinedusepwd
            // 
            resources.ApplyResources(this.checkBox_userdefinedusepwd, "checkBox_userdefinedusepwd");
            this.checkBox_userdefinedusepwd.Name = "checkBox_userdefinedusepwd";
            this.checkBox_userdefinedusepwd.UseVisualStyleBackColor = true;
            // 
            // button_userdefinedwrite
            // 
            resources.ApplyResources(this.button_userdefinedwrite, "button_userdefinedwrite");
            this.button_userdefinedwrite.Name = "button_userdefinedwrite";
            this.button_userdefinedwrite.UseVisualStyleBackColor = true;
            this.button_userdefinedwrite.Click += new System.EventHandler(this.button_userdefinedwrite_Click);
            // 
            // checkBox_userdefinedcardnoadd1
            // 
            resources.ApplyResources(this.checkBox_userdefinedcardnoadd1, "checkBox_userdefinedcardnoadd1");
            this.checkBox_userdefinedcardnoadd1.Name = "checkBox_userdefinedcardnoadd1";
            this.checkBox_userdefinedcardnoadd1.UseVisualStyleBackColor = true;
            // 
            // checkBox_cardformatwriterexids
            // 
            resources.ApplyResources(this.checkBox_cardformatwriterexids, "checkBox_cardformatwriterexids");
            this.checkBox_cardformatwriterexids.Name = "checkBox_cardformatwriterexids";
            this.checkBox_cardformatwriterexids.UseVisualStyleBackColor = true;
            // 
            // checkBox_userdefinedlock
            // 
            resources.ApplyResources(this.checkBox_userdefinedlock, "checkBox_userdefinedlock");
            this.checkBox_userdefinedlock.Name = "checkBox_userdefinedlock";
            this.checkBox_userdefinedlock.UseVisualStyleBackColor = true;
            // 
            // button_userdefinedread
            // 
            resources.ApplyResources(this.button_userdefinedread, "button_userdefinedread");
            this.button_userdefinedread.Name = "button_userdefinedread";
            this.button_userdefinedread.UseVisualStyleBackColor = true;
            this.button_userdefinedread.Click += new System.EventHandler(this.button_userdefinedread_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label5.Name = "label5";
            // 
            // label_programcost
            // 
            resources.ApplyResources(this.label_programcost, "label_programcost");
            this.label_programcost.ForeColor = System.Drawing.Color.Crimson;
            this.label_programcost.Name = "label_programcost";
            // 
            // label104
            // 
            resources.ApplyResources(this.label104, "label104");
            this.label104.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label104.Name = "label104";
            // 
            // tabPage_otherformat
            // 
            this.tabPage_otherformat.Controls.Add(this.groupBox19);
            this.tabPage_otherformat.Controls.Add(this.groupBox15);
            resources.ApplyResources(this.tabPage_otherformat, "tabPage_otherformat");
            this.tabPage_otherformat.Name = "tabPage_otherformat";
            this.tabPage_otherformat.UseVisualStyleBackColor = true;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.checkBox_readonlyrawdata);
            this.groupBox19.Controls.Add(this.checkBox_otherformatrawdatarexidswrite);
            this.groupBox19.Controls.Add(this.groupBox31);
            this.groupBox19.Controls.Add(this.checkBoxlockrawdata);
            this.groupBox19.Controls.Add(this.buttonwriterawdata);
            this.groupBox19.Controls.Add(this.textBoxrawdata);
            this.groupBox19.Controls.Add(this.buttonreadrawdata);
            this.groupBox19.Controls.Add(this.comboBoxrawdatawgprotocol);
            resources.ApplyResources(this.groupBox19, "groupBox19");
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.TabStop = false;
            // 
            // checkBox_readonlyrawdata
            // 
            resources.ApplyResources(this.checkBox_readonlyrawdata, "checkBox_readonlyrawdata");
            this.checkBox_readonlyrawdata.Name = "checkBox_readonlyrawdata";
            this.checkBox_readonlyrawdata.UseVisualStyleBackColor = true;
            // 
            // checkBox_otherformatrawdatarexidswrite
            // 
            resources.ApplyResources(this.checkBox_otherformatrawdatarexidswrite, "checkBox_otherformatrawdatarexidswrite");
            this.checkBox_otherformatrawdatarexidswrite.Name = "checkBox_otherformatrawdatarexidswrite";
            this.checkBox_otherformatrawdatarexidswrite.UseVisualStyleBackColor = true;
            // 
            // groupBox31
            // 
            this.groupBox31.Controls.Add(this.textBoxpasswordotherformatrd);
            this.groupBox31.Controls.Add(this.checkBoxo_passwordtherformatrd);
            resources.ApplyResources(this.groupBox31, "groupBox31");
            this.groupBox31.Name = "groupBox31";
            this.groupBox31.TabStop = false;
            // 
            // textBoxpasswordotherformatrd
            // 
            this.textBoxpasswordotherformatrd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxpasswordotherformatrd, "textBoxpasswordotherformatrd");
            this.textBoxpasswordotherformatrd.Name = "textBoxpasswordotherformatrd";
            // 
            // checkBoxo_passwordtherformatrd
            // 
            resources.ApplyResources(this.checkBoxo_passwordtherformatrd, "checkBoxo_passwordtherformatrd");
            this.checkBoxo_passwordtherformatrd.Name = "checkBoxo_passwordtherformatrd";
            this.checkBoxo_passwordtherformatrd.UseVisualStyleBackColor = true;
            // 
            // checkBoxlockrawdata
            // 
            resources.ApplyResources(this.checkBoxlockrawdata, "checkBoxlockrawdata");
            this.checkBoxlockrawdata.Name = "checkBoxlockrawdata";
            this.checkBoxlockrawdata.UseVisualStyleBackColor = true;
            // 
            // buttonwriterawdata
            // 
            resources.ApplyResources(this.buttonwriterawdata, "buttonwriterawdata");
            this.buttonwriterawdata.Name = "buttonwriterawdata";
            this.buttonwriterawdata.UseVisualStyleBackColor = true;
            this.buttonwriterawdata.Click += new System.EventHandler(this.buttonwriterawdata_Click);
            // 
            // textBoxrawdata
            // 
            resources.ApplyResources(this.textBoxrawdata, "textBoxrawdata");
            this.textBoxrawdata.Name = "textBoxrawdata";
            // 
            // buttonreadrawdata
            // 
            resources.ApplyResources(this.buttonreadrawdata, "buttonreadrawdata");
            this.buttonreadrawdata.Name = "buttonreadrawdata";
            this.buttonreadrawdata.UseVisualStyleBackColor = true;
            this.buttonreadrawdata.Click += new System.EventHandler(this.buttonreadrawdata_Click);
            // 
            // comboBoxrawdatawgprotocol
            // 
            this.comboBoxrawdatawgprotocol.FormattingEnabled = true;
            this.comboBoxrawdatawgprotocol.Items.AddRange(new object[] {
            resources.GetString("comboBoxrawdatawgprotocol.Items"),
            resources.GetString("comboBoxrawdatawgprotocol.Items1"),
            resources.GetString("comboBoxrawdatawgprotocol.Items2"),
            resources.GetString("comboBoxrawdatawgprotocol.Items3"),
            resources.GetString("comboBoxrawdatawgprotocol.Items4"),
            resources.GetString("comboBoxrawdatawgprotocol.Items5"),
            resources.GetString("comboBoxrawdatawgprotocol.Items6"),
            resources.GetString("comboBoxrawdatawgprotocol.Items7"),
            resources.GetString("comboBoxrawdatawgprotocol.Items8"),
            resources.GetString("comboBoxrawdatawgprotocol.Items9"),
            resources.GetString("comboBoxrawdatawgprotocol.Items10"),
            resources.GetString("comboBoxrawdatawgprotocol.Items11"),
            resources.GetString("comboBoxrawdatawgprotocol.Items12"),
            resources.GetString("comboBoxrawdatawgprotocol.Items13"),
            resources.GetString("comboBoxrawdatawgprotocol.Items14"),
            resources.GetString("comboBoxrawdatawgprotocol.Items15"),
            resources.GetString("comboBoxrawdatawgprotocol.Items16")});
            resources.ApplyResources(this.comboBoxrawdatawgprotocol, "comboBoxrawdatawgprotocol");
            this.comboBoxrawdatawgprotocol.Name = "comboBoxrawdatawgprotocol";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.groupBox29);
            this.groupBox15.Controls.Add(this.labelcardnumber);
            this.groupBox15.Controls.Add(this.labelfc);
            this.groupBox15.Controls.Add(this.textBoxcardnumberother);
            this.groupBox15.Controls.Add(this.textBoxotherfc);
            this.groupBox15.Controls.Add(this.comboBoxParitytype);
            this.groupBox15.Controls.Add(this.label13);
            this.groupBox15.Controls.Add(this.label14);
            this.groupBox15.Controls.Add(this.label15);
            this.groupBox15.Controls.Add(this.comboBoxwgprotocol);
            this.groupBox15.Controls.Add(this.label16);
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.checkBox_readonlyotherformat);
            this.groupBox29.Controls.Add(this.checkBox_otherformatwriterexids);
            this.groupBox29.Controls.Add(this.checkBox_eprinthother);
            this.groupBox29.Controls.Add(this.groupBox30);
            this.groupBox29.Controls.Add(this.checkBoxwgdataadd1);
            this.groupBox29.Controls.Add(this.buttonreadother);
            this.groupBox29.Controls.Add(this.buttonwriteother);
            this.groupBox29.Controls.Add(this.checkBoxlockotherwgdata);
            resources.ApplyResources(this.groupBox29, "groupBox29");
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.TabStop = false;
            // 
            // checkBox_readonlyotherformat
            // 
            resources.ApplyResources(this.checkBox_readonlyotherformat, "checkBox_readonlyotherformat");
            this.checkBox_readonlyotherformat.Name = "checkBox_readonlyotherformat";
            this.checkBox_readonlyotherformat.UseVisualStyleBackColor = true;
            // 
            // checkBox_otherformatwriterexids
            // 
            resources.ApplyResources(this.checkBox_otherformatwriterexids, "checkBox_otherformatwriterexids");
            this.checkBox_otherformatwriterexids.Name = "checkBox_otherformatwriterexids";
            this.checkBox_otherformatwriterexids.UseVisualStyleBackColor = true;
            // 
            // checkBox_eprinthother
            // 
            resources.ApplyResources(this.checkBox_eprinthother, "checkBox_eprinthother");
            this.checkBox_eprinthother.Name = "checkBox_eprinthother";
            this.checkBox_eprinthother.UseVisualStyleBackColor = true;
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.textBoxpasswordotherformatwd);
            this.groupBox30.Controls.Add(this.checkBoxpasswordtherformatwd);
            resources.ApplyResources(this.groupBox30, "groupBox30");
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.TabStop = false;
            // 
            // textBoxpasswordotherformatwd
            // 
            this.textBoxpasswordotherformatwd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxpasswordotherformatwd, "textBoxpasswordotherformatwd");
            this.textBoxpasswordotherformatwd.Name = "textBoxpasswordotherformatwd";
            // 
            // checkBoxpasswordtherformatwd
            // 
            resources.ApplyResources(this.checkBoxpasswordtherformatwd, "checkBoxpasswordtherformatwd");
            this.checkBoxpasswordtherformatwd.Name = "checkBoxpasswordtherformatwd";
            this.checkBoxpasswordtherformatwd.UseVisualStyleBackColor = true;
            // 
            // checkBoxwgdataadd1
            // 
            resources.ApplyResources(this.checkBoxwgdataadd1, "checkBoxwgdataadd1");
            this.checkBoxwgdataadd1.Name = "checkBoxwgdataadd1";
            this.checkBoxwgdataadd1.UseVisualStyleBackColor = true;
            // 
            // buttonreadother
            // 
            resources.ApplyResources(this.buttonreadother, "buttonreadother");
            this.buttonreadother.Name = "buttonreadother";
            this.buttonreadother.UseVisualStyleBackColor = true;
            this.buttonreadother.Click += new System.EventHandler(this.buttonreadother_Click);
            // 
            // buttonwriteother
            // 
            resources.ApplyResources(this.buttonwriteother, "buttonwriteother");
            this.buttonwriteother.Name = "buttonwriteother";
            this.buttonwriteother.UseVisualStyleBackColor = true;
            this.buttonwriteother.Click += new System.EventHandler(this.buttonwriteother_Click);
            // 
            // checkBoxlockotherwgdata
            // 
            resources.ApplyResources(this.checkBoxlockotherwgdata, "checkBoxlockotherwgdata");
            this.checkBoxlockotherwgdata.Name = "checkBoxlockotherwgdata";
            this.checkBoxlockotherwgdata.UseVisualStyleBackColor = true;
            // 
            // labelcardnumber
            // 
            resources.ApplyResources(this.labelcardnumber, "labelcardnumber");
            this.labelcardnumber.Name = "labelcardnumber";
            // 
            // labelfc
            // 
            resources.ApplyResources(this.labelfc, "labelfc");
            this.labelfc.Name = "labelfc";
            // 
            // textBoxcardnumberother
            // 
            resources.ApplyResources(this.textBoxcardnumberother, "textBoxcardnumberother");
            this.textBoxcardnumberother.Name = "textBoxcardnumberother";
            // 
            // textBoxotherfc
            // 
            resources.ApplyResources(this.textBoxotherfc, "textBoxotherfc");
            this.textBoxotherfc.Name = "textBoxotherfc";
            // 
            // comboBoxParitytype
            // 
            this.comboBoxParitytype.FormattingEnabled = true;
            this.comboBoxParitytype.Items.AddRange(new object[] {
            resources.GetString("comboBoxParitytype.Items"),
            resources.GetString("comboBoxParitytype.Items1"),
            resources.GetString("comboBoxParitytype.Items2"),
            resources.GetString("comboBoxParitytype.Items3"),
            resources.GetString("comboBoxParitytype.Items4")});
            resources.ApplyResources(this.comboBoxParitytype, "comboBoxParitytype");
            this.comboBoxParitytype.Name = "comboBoxParitytype";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // comboBoxwgprotocol
            // 
            this.comboBoxwgprotocol.FormattingEnabled = true;
            this.comboBoxwgprotocol.Items.AddRange(new object[] {
            resources.GetString("comboBoxwgprotocol.Items"),
            resources.GetString("comboBoxwgprotocol.Items1"),
            resources.GetString("comboBoxwgprotocol.Items2"),
            resources.GetString("comboBoxwgprotocol.Items3"),
            resources.GetString("comboBoxwgprotocol.Items4"),
            resources.GetString("comboBoxwgprotocol.Items5"),
            resources.GetString("comboBoxwgprotocol.Items6"),
            resources.GetString("comboBoxwgprotocol.Items7"),
            resources.GetString("comboBoxwgprotocol.Items8"),
            resources.GetString("comboBoxwgprotocol.Items9"),
            resources.GetString("comboBoxwgprotocol.Items10"),
            resources.GetString("comboBoxwgprotocol.Items11"),
            resources.GetString("comboBoxwgprotocol.Items12"),
            resources.GetString("comboBoxwgprotocol.Items13"),
            resources.GetString("comboBoxwgprotocol.Items14"),
            resources.GetString("comboBoxwgprotocol.Items15"),
            resources.GetString("comboBoxwgprotocol.Items16")});
            resources.ApplyResources(this.comboBoxwgprotocol, "comboBoxwgprotocol");
            this.comboBoxwgprotocol.Name = "comboBoxwgprotocol";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // tabPage_batch
            // 
            this.tabPage_batch.Controls.Add(this.label7);
            this.tabPage_batch.Controls.Add(this.groupBox2);
            this.tabPage_batch.Controls.Add(this.comboBox_batchreadselectformat);
            this.tabPage_batch.Controls.Add(this.label1);
            this.tabPage_batch.Controls.Add(this.groupBox1);
            this.tabPage_batch.Controls.Add(this.checkBox_readonlybatch);
            this.tabPage_batch.Controls.Add(this.checkBox_batchprowriterexids);
            this.tabPage_batch.Controls.Add(this.checkBox_eprinthidbatch);
            this.tabPage_batch.Controls.Add(this.groupBox72);
            this.tabPage_batch.Controls.Add(this.checkBox_batchwritelock);
            this.tabPage_batch.Controls.Add(this.button_batchwrite);
            this.tabPage_batch.Controls.Add(this.button_importexcel);
            this.tabPage_batch.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.tabPage_batch, "tabPage_batch");
            this.tabPage_batch.Name = "tabPage_batch";
            this.tabPage_batch.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_batchstopread);
            this.groupBox1.Controls.Add(this.button_batchstartread);
            this.groupBox1.Controls.Add(this.textBox_setsavepath);
            this.groupBox1.Controls.Add(this.button_batch_setsavingpath);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBox_batchreadselectformat
            // 
            this.comboBox_batchreadselectformat.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_batchreadselectformat, "comboBox_batchreadselectformat");
            this.comboBox_batchreadselectformat.Name = "comboBox_batchreadselectformat";
            this.comboBox_batchreadselectformat.DropDown += new System.EventHandler(this.comboBox_batchreadselectformat_DropDown);
            this.comboBox_batchreadselectformat.SelectedIndexChanged += new System.EventHandler(this.comboBox_batchreadselectformat_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Name = "label1";
            // 
            // button_batchstopread
            // 
            resources.ApplyResources(this.button_batchstopread, "button_batchstopread");
            this.button_batchstopread.Name = "button_batchstopread";
            this.button_batchstopread.UseVisualStyleBackColor = true;
            this.button_batchstopread.Click += new System.EventHandler(this.button_batchstopread_Click);
            // 
            // button_batchstartread
            // 
            resources.ApplyResources(this.button_batchstartread, "button_batchstartread");
            this.button_batchstartread.Name = "button_batchstartread";
            this.button_batchstartread.UseVisualStyleBackColor = true;
            this.button_batchstartread.Click += new System.EventHandler(this.button_batchstartread_Click);
            // 
            // textBox_setsavepath
            // 
            resources.ApplyResources(this.textBox_setsavepath, "textBox_setsavepath");
            this.textBox_setsavepath.Name = "textBox_setsavepath";
            // 
            // button_batch_setsavingpath
            // 
            resources.ApplyResources(this.button_batch_setsavingpath, "button_batch_setsavingpath");
            this.button_batch_setsavingpath.Name = "button_batch_setsavingpath";
            this.button_batch_setsavingpath.UseVisualStyleBackColor = true;
            this.button_batch_setsavingpath.Click += new System.EventHandler(this.button_batch_setsavingpath_Click);
            // 
            // checkBox_readonlybatch
            // 
            resources.ApplyResources(this.checkBox_readonlybatch, "checkBox_readonlybatch");
            this.checkBox_readonlybatch.Name = "checkBox_readonlybatch";
            this.checkBox_readonlybatch.UseVisualStyleBackColor = true;
            // 
            // checkBox_batchprowriterexids
            // 
            resources.ApplyResources(this.checkBox_batchprowriterexids, "checkBox_batchprowriterexids");
            this.checkBox_batchprowriterexids.Name = "checkBox_batchprowriterexids";
            this.checkBox_batchprowriterexids.UseVisualStyleBackColor = true;
            // 
            // checkBox_eprinthidbatch
            // 
            resources.ApplyResources(this.checkBox_eprinthidbatch, "checkBox_eprinthidbatch");
            this.checkBox_eprinthidbatch.Name = "checkBox_eprinthidbatch";
            this.checkBox_eprinthidbatch.UseVisualStyleBackColor = true;
            // 
            // groupBox72
            // 
            this.groupBox72.Controls.Add(this.textBox_batchpassword);
            this.groupBox72.Controls.Add(this.checkBox_batchpassword);
            resources.ApplyResources(this.groupBox72, "groupBox72");
            this.groupBox72.Name = "groupBox72";
            this.groupBox72.TabStop = false;
            // 
            // textBox_batchpassword
            // 
            this.textBox_batchpassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBox_batchpassword, "textBox_batchpassword");
            this.textBox_batchpassword.Name = "textBox_batchpassword";
            // 
            // checkBox_batchpassword
            // 
            resources.ApplyResources(this.checkBox_batchpassword, "checkBox_batchpassword");
            this.checkBox_batchpassword.Name = "checkBox_batchpassword";
            this.checkBox_batchpassword.UseVisualStyleBackColor = true;
            // 
            // checkBox_batchwritelock
            // 
            resources.ApplyResources(this.checkBox_batchwritelock, "checkBox_batchwritelock");
            this.checkBox_batchwritelock.Name = "checkBox_batchwritelock";
            this.checkBox_batchwritelock.UseVisualStyleBackColor = true;
            // 
            // button_batchwrite
            // 
            resources.ApplyResources(this.button_batchwrite, "button_batchwrite");
            this.button_batchwrite.Name = "button_batchwrite";
            this.button_batchwrite.UseVisualStyleBackColor = true;
            this.button_batchwrite.Click += new System.EventHandler(this.button_batchwrite_Click);
            // 
            // button_importexcel
            // 
            resources.ApplyResources(this.button_importexcel, "button_importexcel");
            this.button_importexcel.Name = "button_importexcel";
            this.button_importexcel.UseVisualStyleBackColor = true;
            this.button_importexcel.Click += new System.EventHandler(this.button_importexcel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 27;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.button_readuid);
            this.tabPage2.Controls.Add(this.textBox_uid);
            this.tabPage2.Controls.Add(this.label111);
            this.tabPage2.Controls.Add(this.groupBox47);
            this.tabPage2.Controls.Add(this.checkBoxSECOTR0lock);
            this.tabPage2.Controls.Add(this.checkBoxblockaccessusepassword);
            this.tabPage2.Controls.Add(this.textBoxblockaccesspassword);
            this.tabPage2.Controls.Add(this.buttonformat);
            this.tabPage2.Controls.Add(this.buttonwriteblock);
            this.tabPage2.Controls.Add(this.buttonreadblock);
            this.tabPage2.Controls.Add(this.checkBox_block7);
            this.tabPage2.Controls.Add(this.checkBox_block6);
            this.tabPage2.Controls.Add(this.checkBox_block5);
            this.tabPage2.Controls.Add(this.checkBox_block4);
            this.tabPage2.Controls.Add(this.checkBox_block3);
            this.tabPage2.Controls.Add(this.checkBox_block2);
            this.tabPage2.Controls.Add(this.checkBox_block1);
            this.tabPage2.Controls.Add(this.checkBox_block0);
            this.tabPage2.Controls.Add(this.textBoxBLOCK7);
            this.tabPage2.Controls.Add(this.label64);
            this.tabPage2.Controls.Add(this.textBoxBLOCK6);
            this.tabPage2.Controls.Add(this.label65);
            this.tabPage2.Controls.Add(this.textBoxBLOCK5);
            this.tabPage2.Controls.Add(this.label66);
            this.tabPage2.Controls.Add(this.textBoxBLOCK4);
            this.tabPage2.Controls.Add(this.label67);
            this.tabPage2.Controls.Add(this.textBoxBLOCK3);
            this.tabPage2.Controls.Add(this.label68);
            this.tabPage2.Controls.Add(this.textBoxBLOCK2);
            this.tabPage2.Controls.Add(this.label69);
            this.tabPage2.Controls.Add(this.textBoxBLOCK1);
            this.tabPage2.Controls.Add(this.label70);
            this.tabPage2.Controls.Add(this.textBoxBLOCK0);
            this.tabPage2.Controls.Add(this.label71);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Name = "label2";
            // 
            // button_readuid
            // 
            resources.ApplyResources(this.button_readuid, "button_readuid");
            this.button_readuid.Name = "button_readuid";
            this.button_readuid.UseVisualStyleBackColor = true;
            this.button_readuid.Click += new System.EventHandler(this.button_readuid_Click);
            // 
            // textBox_uid
            // 
            resources.ApplyResources(this.textBox_uid, "textBox_uid");
            this.textBox_uid.Name = "textBox_uid";
            // 
            // label111
            // 
            resources.ApplyResources(this.label111, "label111");
            this.label111.Name = "label111";
            // 
            // groupBox47
            // 
            this.groupBox47.Controls.Add(this.CheckBox_sector0st);
            this.groupBox47.Controls.Add(this.Combo_sector0pskcf);
            this.groupBox47.Controls.Add(this.Combo_sector0bitrate);
            this.groupBox47.Controls.Add(this.Combo_sector0maxblock);
            this.groupBox47.Controls.Add(this.Combo_secotr0modulation);
            this.groupBox47.Controls.Add(this.Combo_sector0nrepeat);
            this.groupBox47.Controls.Add(this._Label8_1);
            this.groupBox47.Controls.Add(this._Label7_1);
            this.groupBox47.Controls.Add(this._Label6_1);
            this.groupBox47.Controls.Add(this.label73);
            this.groupBox47.Controls.Add(this.label74);
            this.groupBox47.Controls.Add(this.CheckBox_sector0initdelay);
            this.groupBox47.Controls.Add(this.CheckBox_sector0inversedata);
            this.groupBox47.Controls.Add(this.CheckBox_sector0fastwrite);
            this.groupBox47.Controls.Add(this.CheckBox_sector0pwd);
            this.groupBox47.Controls.Add(this.CheckBox_sector0otp);
            this.groupBox47.Controls.Add(this.CheckBox_sector0roa);
            this.groupBox47.Controls.Add(this.CheckBox_sector0xmode);
            this.groupBox47.Controls.Add(this.button_sector0genrate);
            resources.ApplyResources(this.groupBox47, "groupBox47");
            this.groupBox47.Name = "groupBox47";
            this.groupBox47.TabStop = false;
            // 
            // CheckBox_sector0st
            // 
            resources.ApplyResources(this.CheckBox_sector0st, "CheckBox_sector0st");
            this.CheckBox_sector0st.Checked = true;
            this.CheckBox_sector0st.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_sector0st.Name = "CheckBox_sector0st";
            this.CheckBox_sector0st.UseVisualStyleBackColor = true;
            // 
            // Combo_sector0pskcf
            // 
            this.Combo_sector0pskcf.BackColor = System.Drawing.SystemColors.Window;
            this.Combo_sector0pskcf.Cursor = System.Windows.Forms.Cursors.Default;
            this.Combo_sector0pskcf.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Combo_sector0pskcf.Items.AddRange(new object[] {
            resources.GetString("Combo_sector0pskcf.Items"),
            resources.GetString("Combo_sector0pskcf.Items1"),
            resources.GetString("Combo_sector0pskcf.Items2")});
            resources.ApplyResources(this.Combo_sector0pskcf, "Combo_sector0pskcf");
            this.Combo_sector0pskcf.Name = "Combo_sector0pskcf";
            // 
            // Combo_sector0bitrate
            // 
            this.Combo_sector0bitrate.BackColor = System.Drawing.SystemColors.Window;
            this.Combo_sector0bitrate.Cursor = System.Windows.Forms.Cursors.Default;
            this.Combo_sector0bitrate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Combo_sector0bitrate.Items.AddRange(new object[] {
            resources.GetString("Combo_sector0bitrate.Items"),
            resources.GetString("Combo_sector0bitrate.Items1"),
            resources.GetString("Combo_sector0bitrate.Items2"),
            resources.GetString("Combo_sector0bitrate.Items3"),
            resources.GetString("Combo_sector0bitrate.Items4"),
            resources.GetString("Combo_sector0bitrate.Items5"),
            resources.GetString("Combo_sector0bitrate.Items6"),
            resources.GetString("Combo_sector0bitrate.Items7")});
            resources.ApplyResources(this.Combo_sector0bitrate, "Combo_sector0bitrate");
            this.Combo_sector0bitrate.Name = "Combo_sector0bitrate";
            // 
            // Combo_sector0maxblock
            // 
            this.Combo_sector0maxblock.BackColor = System.Drawing.SystemColors.Window;
            this.Combo_sector0maxblock.Cursor = System.Windows.Forms.Cursors.Default;
            this.Combo_sector0maxblock.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Combo_sector0maxblock.Items.AddRange(new object[] {
            resources.GetString("Combo_sector0maxblock.Items"),
            resources.GetString("Combo_sector0maxblock.Items1"),
            resources.GetString("Combo_sector0maxblock.Items2"),
            resources.GetString("Combo_sector0maxblock.Items3"),
            resources.GetString("Combo_sector0maxblock.Items4"),
            resources.GetString("Combo_sector0maxblock.Items5"),
            resources.GetString("Combo_sector0maxblock.Items6"),
            resources.GetString("Combo_sector0maxblock.Items7")});
            resources.ApplyResources(this.Combo_sector0maxblock, "Combo_sector0maxblock");
            this.Combo_sector0maxblock.Name = "Combo_sector0maxblock";
            // 
            // Combo_secotr0modulation
            // 
            this.Combo_secotr0modulation.BackColor = System.Drawing.SystemColors.Window;
            this.Combo_secotr0modulation.Cursor = System.Windows.Forms.Cursors.Default;
            this.Combo_secotr0modulation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Combo_secotr0modulation.Items.AddRange(new object[] {
            resources.GetString("Combo_secotr0modulation.Items"),
            resources.GetString("Combo_secotr0modulation.Items1"),
            resources.GetString("Combo_secotr0modulation.Items2"),
            resources.GetString("Combo_secotr0modulation.Items3"),
            resources.GetString("Combo_secotr0modulation.Items4"),
            resources.GetString("Combo_secotr0modulation.Items5"),
            resources.GetString("Combo_secotr0modulation.Items6"),
            resources.GetString("Combo_secotr0modulation.Items7"),
            resources.GetString("Combo_secotr0modulation.Items8"),
            resources.GetString("Combo_secotr0modulation.Items9"),
            resources.GetString("Combo_secotr0modulation.Items10")});
            resources.ApplyResources(this.Combo_secotr0modulation, "Combo_secotr0modulation");
            this.Combo_secotr0modulation.Name = "Combo_secotr0modulation";
            // 
            // Combo_sector0nrepeat
            // 
            this.Combo_sector0nrepeat.BackColor = System.Drawing.SystemColors.Window;
            this.Combo_sector0nrepeat.Cursor = System.Windows.Forms.Cursors.Default;
            this.Combo_sector0nrepeat.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Combo_sector0nrepeat.Items.AddRange(new object[] {
            resources.GetString("Combo_sector0nrepeat.Items"),
            resources.GetString("Combo_sector0nrepeat.Items1"),
            resources.GetString("Combo_sector0nrepeat.Items2"),
            resources.GetString("Combo_sector0nrepeat.Items3"),
            resources.GetString("Combo_sector0nrepeat.Items4"),
            resources.GetString("Combo_sector0nrepeat.Items5"),
            resources.GetString("Combo_sector0nrepeat.Items6"),
            resources.GetString("Combo_sector0nrepeat.Items7"),
            resources.GetString("Combo_sector0nrepeat.Items8"),
            resources.GetString("Combo_sector0nrepeat.Items9"),
            resources.GetString("Combo_sector0nrepeat.Items10"),
            resources.GetString("Combo_sector0nrepeat.Items11"),
            resources.GetString("Combo_sector0nrepeat.Items12"),
            resources.GetString("Combo_sector0nrepeat.Items13"),
            resources.GetString("Combo_sector0nrepeat.Items14"),
            resources.GetString("Combo_sector0nrepeat.Items15")});
            resources.ApplyResources(this.Combo_sector0nrepeat, "Combo_sector0nrepeat");
            this.Combo_sector0nrepeat.Name = "Combo_sector0nrepeat";
            // 
            // _Label8_1
            // 
            this._Label8_1.BackColor = System.Drawing.SystemColors.Control;
            this._Label8_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label8_1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Label8_1, "_Label8_1");
            this._Label8_1.Name = "_Label8_1";
            // 
            // _Label7_1
            // 
            this._Label7_1.BackColor = System.Drawing.SystemColors.Control;
            this._Label7_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label7_1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Label7_1, "_Label7_1");
            this._Label7_1.Name = "_Label7_1";
            // 
            // _Label6_1
            // 
            this._Label6_1.BackColor = System.Drawing.SystemColors.Control;
            this._Label6_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label6_1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Label6_1, "_Label6_1");
            this._Label6_1.Name = "_Label6_1";
            // 
            // label73
            // 
            this.label73.BackColor = System.Drawing.SystemColors.Control;
            this.label73.Cursor = System.Windows.Forms.Cursors.Default;
            this.label73.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // label74
            // 
            this.label74.BackColor = System.Drawing.SystemColors.Control;
            this.label74.Cursor = System.Windows.Forms.Cursors.Default;
            this.label74.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // CheckBox_sector0initdelay
            // 
            this.CheckBox_sector0initdelay.BackColor = System.Drawing.Color.Transparent;
            this.CheckBox_sector0initdelay.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckBox_sector0initdelay.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CheckBox_sector0initdelay, "CheckBox_sector0initdelay");
            this.CheckBox_sector0initdelay.Name = "CheckBox_sector0initdelay";
            this.CheckBox_sector0initdelay.UseVisualStyleBackColor = false;
            // 
            // CheckBox_sector0inversedata
            // 
            this.CheckBox_sector0inversedata.BackColor = System.Drawing.Color.Transparent;
            this.CheckBox_sector0inversedata.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckBox_sector0inversedata.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CheckBox_sector0inversedata, "CheckBox_sector0inversedata");
            this.CheckBox_sector0inversedata.Name = "CheckBox_sector0inversedata";
            this.CheckBox_sector0inversedata.UseVisualStyleBackColor = false;
            // 
            // CheckBox_sector0fastwrite
            // 
            this.CheckBox_sector0fastwrite.BackColor = System.Drawing.Color.Transparent;
            this.CheckBox_sector0fastwrite.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckBox_sector0fastwrite.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CheckBox_sector0fastwrite, "CheckBox_sector0fastwrite");
            this.CheckBox_sector0fastwrite.Name = "CheckBox_sector0fastwrite";
            this.CheckBox_sector0fastwrite.UseVisualStyleBackColor = false;
            // 
            // CheckBox_sector0pwd
            // 
            this.CheckBox_sector0pwd.BackColor = System.Drawing.Color.Transparent;
            this.CheckBox_sector0pwd.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckBox_sector0pwd.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CheckBox_sector0pwd, "CheckBox_sector0pwd");
            this.CheckBox_sector0pwd.Name = "CheckBox_sector0pwd";
            this.CheckBox_sector0pwd.UseVisualStyleBackColor = false;
            // 
            // CheckBox_sector0otp
            // 
            this.CheckBox_sector0otp.BackColor = System.Drawing.Color.Transparent;
            this.CheckBox_sector0otp.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckBox_sector0otp.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CheckBox_sector0otp, "CheckBox_sector0otp");
            this.CheckBox_sector0otp.Name = "CheckBox_sector0otp";
            this.CheckBox_sector0otp.UseVisualStyleBackColor = false;
            // 
            // CheckBox_sector0roa
            // 
            this.CheckBox_sector0roa.BackColor = System.Drawing.Color.Transparent;
            this.CheckBox_sector0roa.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckBox_sector0roa.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CheckBox_sector0roa, "CheckBox_sector0roa");
            this.CheckBox_sector0roa.Name = "CheckBox_sector0roa";
            this.CheckBox_sector0roa.UseVisualStyleBackColor = false;
            // 
            // CheckBox_sector0xmode
            // 
            this.CheckBox_sector0xmode.BackColor = System.Drawing.Color.Transparent;
            this.CheckBox_sector0xmode.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckBox_sector0xmode.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CheckBox_sector0xmode, "CheckBox_sector0xmode");
            this.CheckBox_sector0xmode.Name = "CheckBox_sector0xmode";
            this.CheckBox_sector0xmode.UseVisualStyleBackColor = false;
            // 
            // button_sector0genrate
            // 
            this.button_sector0genrate.BackColor = System.Drawing.SystemColors.Control;
            this.button_sector0genrate.Cursor = System.Windows.Forms.Cursors.Default;
            this.button_sector0genrate.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.button_sector0genrate, "button_sector0genrate");
            this.button_sector0genrate.Name = "button_sector0genrate";
            this.button_sector0genrate.UseVisualStyleBackColor = false;
            this.button_sector0genrate.Click += new System.EventHandler(this.button_sector0genrate_Click);
            // 
            // checkBoxSECOTR0lock
            // 
            resources.ApplyResources(this.checkBoxSECOTR0lock, "checkBoxSECOTR0lock");
            this.checkBoxSECOTR0lock.Name = "checkBoxSECOTR0lock";
            this.checkBoxSECOTR0lock.UseVisualStyleBackColor = true;
            // 
            // checkBoxblockaccessusepassword
            // 
            resources.ApplyResources(this.checkBoxblockaccessusepassword, "checkBoxblockaccessusepassword");
            this.checkBoxblockaccessusepassword.Name = "checkBoxblockaccessusepassword";
            this.checkBoxblockaccessusepassword.UseVisualStyleBackColor = true;
            // 
            // textBoxblockaccesspassword
            // 
            this.textBoxblockaccesspassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxblockaccesspassword, "textBoxblockaccesspassword");
            this.textBoxblockaccesspassword.Name = "textBoxblockaccesspassword";
            // 
            // buttonformat
            // 
            this.buttonformat.ForeColor = System.Drawing.Color.Crimson;
            resources.ApplyResources(this.buttonformat, "buttonformat");
            this.buttonformat.Name = "buttonformat";
            this.buttonformat.UseVisualStyleBackColor = true;
            this.buttonformat.Click += new System.EventHandler(this.buttonformat_Click);
            // 
            // buttonwriteblock
            // 
            resources.ApplyResources(this.buttonwriteblock, "buttonwriteblock");
            this.buttonwriteblock.Name = "buttonwriteblock";
            this.buttonwriteblock.UseVisualStyleBackColor = true;
            this.buttonwriteblock.Click += new System.EventHandler(this.buttonwriteblock_Click);
            // 
            // buttonreadblock
            // 
            resources.ApplyResources(this.buttonreadblock, "buttonreadblock");
            this.buttonreadblock.Name = "buttonreadblock";
            this.buttonreadblock.UseVisualStyleBackColor = true;
            this.buttonreadblock.Click += new System.EventHandler(this.buttonreadblock_Click);
            // 
            // checkBox_block7
            // 
            resources.ApplyResources(this.checkBox_block7, "checkBox_block7");
            this.checkBox_block7.Checked = true;
            this.checkBox_block7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_block7.Name = "checkBox_block7";
            this.checkBox_block7.UseVisualStyleBackColor = true;
            // 
            // checkBox_block6
            // 
            resources.ApplyResources(this.checkBox_block6, "checkBox_block6");
            this.checkBox_block6.Checked = true;
            this.checkBox_block6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_block6.Name = "checkBox_block6";
            this.checkBox_block6.UseVisualStyleBackColor = true;
            // 
            // checkBox_block5
            // 
            resources.ApplyResources(this.checkBox_block5, "checkBox_block5");
            this.checkBox_block5.Checked = true;
            this.checkBox_block5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_block5.Name = "checkBox_block5";
            this.checkBox_block5.UseVisualStyleBackColor = true;
            // 
            // checkBox_block4
            // 
            resources.ApplyResources(this.checkBox_block4, "checkBox_block4");
            this.checkBox_block4.Checked = true;
            this.checkBox_block4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_block4.Name = "checkBox_block4";
            this.checkBox_block4.UseVisualStyleBackColor = true;
            // 
            // checkBox_block3
            // 
            resources.ApplyResources(this.checkBox_block3, "checkBox_block3");
            this.checkBox_block3.Checked = true;
            this.checkBox_block3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_block3.Name = "checkBox_block3";
            this.checkBox_block3.UseVisualStyleBackColor = true;
            // 
            // checkBox_block2
            // 
            resources.ApplyResources(this.checkBox_block2, "checkBox_block2");
            this.checkBox_block2.Checked = true;
            this.checkBox_block2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_block2.Name = "checkBox_block2";
            this.checkBox_block2.UseVisualStyleBackColor = true;
            // 
            // checkBox_block1
            // 
            resources.ApplyResources(this.checkBox_block1, "checkBox_block1");
            this.checkBox_block1.Checked = true;
            this.checkBox_block1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_block1.Name = "checkBox_block1";
            this.checkBox_block1.UseVisualStyleBackColor = true;
            // 
            // checkBox_block0
            // 
            resources.ApplyResources(this.checkBox_block0, "checkBox_block0");
            this.checkBox_block0.Checked = true;
            this.checkBox_block0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_block0.Name = "checkBox_block0";
            this.checkBox_block0.UseVisualStyleBackColor = true;
            // 
            // textBoxBLOCK7
            // 
            this.textBoxBLOCK7.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxBLOCK7, "textBoxBLOCK7");
            this.textBoxBLOCK7.Name = "textBoxBLOCK7";
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // textBoxBLOCK6
            // 
            this.textBoxBLOCK6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxBLOCK6, "textBoxBLOCK6");
            this.textBoxBLOCK6.Name = "textBoxBLOCK6";
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // textBoxBLOCK5
            // 
            this.textBoxBLOCK5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxBLOCK5, "textBoxBLOCK5");
            this.textBoxBLOCK5.Name = "textBoxBLOCK5";
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // textBoxBLOCK4
            // 
            this.textBoxBLOCK4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxBLOCK4, "textBoxBLOCK4");
            this.textBoxBLOCK4.Name = "textBoxBLOCK4";
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // textBoxBLOCK3
            // 
            this.textBoxBLOCK3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxBLOCK3, "textBoxBLOCK3");
            this.textBoxBLOCK3.Name = "textBoxBLOCK3";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // textBoxBLOCK2
            // 
            this.textBoxBLOCK2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxBLOCK2, "textBoxBLOCK2");
            this.textBoxBLOCK2.Name = "textBoxBLOCK2";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // textBoxBLOCK1
            // 
            this.textBoxBLOCK1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxBLOCK1, "textBoxBLOCK1");
            this.textBoxBLOCK1.Name = "textBoxBLOCK1";
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // textBoxBLOCK0
            // 
            this.textBoxBLOCK0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxBLOCK0, "textBoxBLOCK0");
            this.textBoxBLOCK0.Name = "textBoxBLOCK0";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.checkBox_readonlyprogramprint);
            this.tabPage1.Controls.Add(this.checkBox_programprintwriterexids);
            this.tabPage1.Controls.Add(this.comboBox1);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label_printcredite);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.checkBox_printlock);
            this.tabPage1.Controls.Add(this.button_printersettings);
            this.tabPage1.Controls.Add(this.button_stopprint);
            this.tabPage1.Controls.Add(this.button_startprint);
            this.tabPage1.Controls.Add(this.label103);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label102);
            this.tabPage1.Controls.Add(this.textBox_nowprintno);
            this.tabPage1.Controls.Add(this.textBox_printednum);
            this.tabPage1.Controls.Add(this.dataGridView_print);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // checkBox_readonlyprogramprint
            // 
            resources.ApplyResources(this.checkBox_readonlyprogramprint, "checkBox_readonlyprogramprint");
            this.checkBox_readonlyprogramprint.Name = "checkBox_readonlyprogramprint";
            this.checkBox_readonlyprogramprint.UseVisualStyleBackColor = true;
            // 
            // checkBox_programprintwriterexids
            // 
            resources.ApplyResources(this.checkBox_programprintwriterexids, "checkBox_programprintwriterexids");
            this.checkBox_programprintwriterexids.Name = "checkBox_programprintwriterexids";
            this.checkBox_programprintwriterexids.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.button_printimportexcel);
            this.panel2.Controls.Add(this.button_printcreatedatatable);
            this.panel2.Controls.Add(this.textBox_pendno);
            this.panel2.Controls.Add(this.label97);
            this.panel2.Name = "panel2";
            // 
            // button_printimportexcel
            // 
            resources.ApplyResources(this.button_printimportexcel, "button_printimportexcel");
            this.button_printimportexcel.Name = "button_printimportexcel";
            this.button_printimportexcel.UseVisualStyleBackColor = true;
            this.button_printimportexcel.Click += new System.EventHandler(this.button_printimportexcel_Click);
            // 
            // button_printcreatedatatable
            // 
            this.button_printcreatedatatable.ForeColor = System.Drawing.Color.DodgerBlue;
            resources.ApplyResources(this.button_printcreatedatatable, "button_printcreatedatatable");
            this.button_printcreatedatatable.Name = "button_printcreatedatatable";
            this.button_printcreatedatatable.UseVisualStyleBackColor = true;
            this.button_printcreatedatatable.Click += new System.EventHandler(this.button_printcreatedatatable_Click);
            // 
            // textBox_pendno
            // 
            resources.ApplyResources(this.textBox_pendno, "textBox_pendno");
            this.textBox_pendno.Name = "textBox_pendno";
            // 
            // label97
            // 
            resources.ApplyResources(this.label97, "label97");
            this.label97.Name = "label97";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label4.Name = "label4";
            // 
            // label_printcredite
            // 
            resources.ApplyResources(this.label_printcredite, "label_printcredite");
            this.label_printcredite.ForeColor = System.Drawing.Color.Crimson;
            this.label_printcredite.Name = "label_printcredite";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label9.Name = "label9";
            // 
            // checkBox_printlock
            // 
            resources.ApplyResources(this.checkBox_printlock, "checkBox_printlock");
            this.checkBox_printlock.Name = "checkBox_printlock";
            this.checkBox_printlock.UseVisualStyleBackColor = true;
            // 
            // button_printersettings
            // 
            resources.ApplyResources(this.button_printersettings, "button_printersettings");
            this.button_printersettings.Name = "button_printersettings";
            this.button_printersettings.UseVisualStyleBackColor = true;
            this.button_printersettings.Click += new System.EventHandler(this.button_printersettings_Click);
            // 
            // button_stopprint
            // 
            resources.ApplyResources(this.button_stopprint, "button_stopprint");
            this.button_stopprint.Name = "button_stopprint";
            this.button_stopprint.UseVisualStyleBackColor = true;
            this.button_stopprint.Click += new System.EventHandler(this.button_stopprint_Click);
            // 
            // button_startprint
            // 
            resources.ApplyResources(this.button_startprint, "button_startprint");
            this.button_startprint.Name = "button_startprint";
            this.button_startprint.UseVisualStyleBackColor = true;
            this.button_startprint.Click += new System.EventHandler(this.button_startprint_Click);
            // 
            // label103
            // 
            resources.ApplyResources(this.label103, "label103");
            this.label103.Name = "label103";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label102
            // 
            resources.ApplyResources(this.label102, "label102");
            this.label102.Name = "label102";
            // 
            // textBox_nowprintno
            // 
            resources.ApplyResources(this.textBox_nowprintno, "textBox_nowprintno");
            this.textBox_nowprintno.Name = "textBox_nowprintno";
            this.textBox_nowprintno.ReadOnly = true;
            // 
            // textBox_printednum
            // 
            resources.ApplyResources(this.textBox_printednum, "textBox_printednum");
            this.textBox_printednum.Name = "textBox_printednum";
            this.textBox_printednum.ReadOnly = true;
            // 
            // dataGridView_print
            // 
            this.dataGridView_print.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView_print.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllHeaders;
            resources.ApplyResources(this.dataGridView_print, "dataGridView_print");
            this.dataGridView_print.Name = "dataGridView_print";
            this.dataGridView_print.ReadOnly = true;
            this.dataGridView_print.RowTemplate.Height = 23;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // button_manualanalysis
            // 
            resources.ApplyResources(this.button_manualanalysis, "button_manualanalysis");
            this.button_manualanalysis.Name = "button_manualanalysis";
            this.button_manualanalysis.UseVisualStyleBackColor = true;
            this.button_manualanalysis.Click += new System.EventHandler(this.button_manualanalysis_Click);
            // 
            // textBoxPASSWORDID10H
            // 
            this.textBoxPASSWORDID10H.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxPASSWORDID10H, "textBoxPASSWORDID10H");
            this.textBoxPASSWORDID10H.Name = "textBoxPASSWORDID10H";
            // 
            // checkBoxUSEPASSWORDID10H
            // 
            resources.ApplyResources(this.checkBoxUSEPASSWORDID10H, "checkBoxUSEPASSWORDID10H");
            this.checkBoxUSEPASSWORDID10H.Name = "checkBoxUSEPASSWORDID10H";
            this.checkBoxUSEPASSWORDID10H.UseVisualStyleBackColor = true;
            // 
            // button_cet5577toreadonly
            // 
            resources.ApplyResources(this.button_cet5577toreadonly, "button_cet5577toreadonly");
            this.button_cet5577toreadonly.Name = "button_cet5577toreadonly";
            this.button_cet5577toreadonly.UseVisualStyleBackColor = true;
            this.button_cet5577toreadonly.Click += new System.EventHandler(this.button_cet5577toreadonly_Click);
            // 
            // button_logfile
            // 
            resources.ApplyResources(this.button_logfile, "button_logfile");
            this.button_logfile.Name = "button_logfile";
            this.button_logfile.UseVisualStyleBackColor = true;
            this.button_logfile.Click += new System.EventHandler(this.button_logfile_Click);
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button_batautowrite
            // 
            resources.ApplyResources(this.button_batautowrite, "button_batautowrite");
            this.button_batautowrite.Name = "button_batautowrite";
            this.button_batautowrite.UseVisualStyleBackColor = true;
            this.button_batautowrite.Click += new System.EventHandler(this.button_batautowrite_Click);
            // 
            // button_stopbatautowrite
            // 
            resources.ApplyResources(this.button_stopbatautowrite, "button_stopbatautowrite");
            this.button_stopbatautowrite.Name = "button_stopbatautowrite";
            this.button_stopbatautowrite.UseVisualStyleBackColor = true;
            this.button_stopbatautowrite.Click += new System.EventHandler(this.button_stopbatautowrite_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_stopbatautowrite);
            this.groupBox2.Controls.Add(this.button_batautowrite);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Crimson;
            this.label7.Name = "label7";
            // 
            // Form1_lf
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.button_manualanalysis);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button_cet5577toreadonly);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button_logfile);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Form1_lf";

            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_lf_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formclosed);

            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_HDProx.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.Userdefined.ResumeLayout(false);
            this.Userdefined.PerformLayout();
            this.groupBox77.ResumeLayout(false);
            this.groupBox77.PerformLayout();
            this.groupBox78.ResumeLayout(false);
            this.groupBox78.PerformLayout();
            this.tabPage_otherformat.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox31.ResumeLayout(false);
            this.groupBox31.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.tabPage_batch.ResumeLayout(false);
            this.tabPage_batch.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox72.ResumeLayout(false);
            this.groupBox72.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox47.ResumeLayout(false);
            this.groupBox47.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_print)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
