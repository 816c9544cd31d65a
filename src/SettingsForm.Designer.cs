namespace MeldaNo
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SaveButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SendPromptLabel = new System.Windows.Forms.Label();
            this.PromptOnSendInput = new System.Windows.Forms.CheckBox();
            this.CreateNewInput = new System.Windows.Forms.CheckBox();
            this.ExistingOnlyLabel = new System.Windows.Forms.Label();
            this.STIVExtensionLabel = new System.Windows.Forms.Label();
            this.EnableSTIVLabel = new System.Windows.Forms.Label();
            this.enableSSNLabel = new System.Windows.Forms.Label();
            this.SkipMyDomainLabel = new System.Windows.Forms.Label();
            this.STIVExtensionInput = new System.Windows.Forms.TextBox();
            this.SkipMyDomainInput = new System.Windows.Forms.CheckBox();
            this.EnableSTIVInput = new System.Windows.Forms.CheckBox();
            this.EnableSSNInput = new System.Windows.Forms.CheckBox();
            this.DInternalEnabledInput = new System.Windows.Forms.CheckBox();
            this.DInternalLabel = new System.Windows.Forms.Label();
            this.DefaultUsageBox = new System.Windows.Forms.GroupBox();
            this.enc_defaultYes = new System.Windows.Forms.RadioButton();
            this.enc_defaultExtension = new System.Windows.Forms.RadioButton();
            this.enc_defaultNo = new System.Windows.Forms.RadioButton();
            this.SecAtGWAddrInput = new System.Windows.Forms.TextBox();
            this.SecAtGWAddrLabel = new System.Windows.Forms.Label();
            this.CertResetButton = new System.Windows.Forms.Button();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.CheckUpdatesButton = new System.Windows.Forms.Button();
            this.UserCustomizationPanel = new System.Windows.Forms.TableLayoutPanel();
            this.DefaultSecurityLevelInput = new System.Windows.Forms.ComboBox();
            this.DefaultSecurityLevelLabel = new System.Windows.Forms.Label();
            this.SaveMobileContactInfoLabel = new System.Windows.Forms.Label();
            this.SaveMobileContactInfoInput = new System.Windows.Forms.CheckBox();
            this.SaveSSNContactInfoInput = new System.Windows.Forms.CheckBox();
            this.SaveSSNContactInfoLabel = new System.Windows.Forms.Label();
            this.EnableGSMInput = new System.Windows.Forms.CheckBox();
            this.EnableGSMLabel = new System.Windows.Forms.Label();
            this.ExtensionInput = new System.Windows.Forms.TextBox();
            this.ExtensionLabel = new System.Windows.Forms.Label();
            this.SecurityLevelTable = new System.Windows.Forms.TableLayoutPanel();
            this.LetterEnabledLabel = new System.Windows.Forms.Label();
            this.LetterEnabledInput = new System.Windows.Forms.CheckBox();
            this.EnablePasswordLabel = new System.Windows.Forms.Label();
            this.EnablePasswordInput = new System.Windows.Forms.CheckBox();
            this.DSigningEnabledLabel = new System.Windows.Forms.Label();
            this.DSigningEnabled = new System.Windows.Forms.CheckBox();
            this.lblMailOtpEnabled = new System.Windows.Forms.Label();
            this.cbMailOtpEnabled = new System.Windows.Forms.CheckBox();
            this.lblAnySSNEnabled = new System.Windows.Forms.Label();
            this.cbAnySSNEnabled = new System.Windows.Forms.CheckBox();
            this.LanguageSelectLabel = new System.Windows.Forms.Label();
            this.LanguageTable = new System.Windows.Forms.TableLayoutPanel();
            this.LanguageSelect = new System.Windows.Forms.ComboBox();
            this.DefaultUsageBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.UserCustomizationPanel.SuspendLayout();
            this.SecurityLevelTable.SuspendLayout();
            this.LanguageTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(332, 637);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 11;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(255, 637);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(73, 23);
            this.CancelButton.TabIndex = 12;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // SendPromptLabel
            // 
            this.SendPromptLabel.AutoSize = true;
            this.SendPromptLabel.Location = new System.Drawing.Point(3, 27);
            this.SendPromptLabel.Name = "SendPromptLabel";
            this.SendPromptLabel.Size = new System.Drawing.Size(99, 13);
            this.SendPromptLabel.TabIndex = 4;
            this.SendPromptLabel.Text = "Prompt On Sending";
            // 
            // PromptOnSendInput
            // 
            this.PromptOnSendInput.AutoSize = true;
            this.PromptOnSendInput.Location = new System.Drawing.Point(243, 30);
            this.PromptOnSendInput.Name = "PromptOnSendInput";
            this.PromptOnSendInput.Padding = new System.Windows.Forms.Padding(39, 0, 0, 0);
            this.PromptOnSendInput.Size = new System.Drawing.Size(54, 14);
            this.PromptOnSendInput.TabIndex = 3;
            this.PromptOnSendInput.UseVisualStyleBackColor = true;
            // 
            // CreateNewInput
            // 
            this.CreateNewInput.AutoSize = true;
            this.CreateNewInput.Location = new System.Drawing.Point(243, 110);
            this.CreateNewInput.Name = "CreateNewInput";
            this.CreateNewInput.Padding = new System.Windows.Forms.Padding(39, 0, 0, 0);
            this.CreateNewInput.Size = new System.Drawing.Size(54, 14);
            this.CreateNewInput.TabIndex = 5;
            this.CreateNewInput.UseVisualStyleBackColor = true;
            // 
            // ExistingOnlyLabel
            // 
            this.ExistingOnlyLabel.AutoSize = true;
            this.ExistingOnlyLabel.Location = new System.Drawing.Point(3, 107);
            this.ExistingOnlyLabel.Name = "ExistingOnlyLabel";
            this.ExistingOnlyLabel.Size = new System.Drawing.Size(145, 13);
            this.ExistingOnlyLabel.TabIndex = 10;
            this.ExistingOnlyLabel.Text = "Create new contact if missing";
            // 
            // STIVExtensionLabel
            // 
            this.STIVExtensionLabel.AutoSize = true;
            this.STIVExtensionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.STIVExtensionLabel.Location = new System.Drawing.Point(3, 166);
            this.STIVExtensionLabel.Name = "STIVExtensionLabel";
            this.STIVExtensionLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.STIVExtensionLabel.Size = new System.Drawing.Size(274, 26);
            this.STIVExtensionLabel.TabIndex = 10006;
            this.STIVExtensionLabel.Text = "ST IV Extension";
            this.STIVExtensionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EnableSTIVLabel
            // 
            this.EnableSTIVLabel.AutoSize = true;
            this.EnableSTIVLabel.Location = new System.Drawing.Point(3, 146);
            this.EnableSTIVLabel.Name = "EnableSTIVLabel";
            this.EnableSTIVLabel.Size = new System.Drawing.Size(70, 13);
            this.EnableSTIVLabel.TabIndex = 10004;
            this.EnableSTIVLabel.Text = "Enable ST IV";
            // 
            // enableSSNLabel
            // 
            this.enableSSNLabel.AutoSize = true;
            this.enableSSNLabel.Location = new System.Drawing.Point(3, 126);
            this.enableSSNLabel.Name = "enableSSNLabel";
            this.enableSSNLabel.Size = new System.Drawing.Size(65, 13);
            this.enableSSNLabel.TabIndex = 12;
            this.enableSSNLabel.Text = "Enable SSN";
            // 
            // SkipMyDomainLabel
            // 
            this.SkipMyDomainLabel.AutoSize = true;
            this.SkipMyDomainLabel.Location = new System.Drawing.Point(3, 47);
            this.SkipMyDomainLabel.Name = "SkipMyDomainLabel";
            this.SkipMyDomainLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.SkipMyDomainLabel.Size = new System.Drawing.Size(106, 13);
            this.SkipMyDomainLabel.TabIndex = 13;
            this.SkipMyDomainLabel.Text = "Skip for my domain";
            // 
            // STIVExtensionInput
            // 
            this.STIVExtensionInput.Location = new System.Drawing.Point(283, 169);
            this.STIVExtensionInput.Name = "STIVExtensionInput";
            this.STIVExtensionInput.Size = new System.Drawing.Size(92, 20);
            this.STIVExtensionInput.TabIndex = 10007;
            // 
            // SkipMyDomainInput
            // 
            this.SkipMyDomainInput.AutoSize = true;
            this.SkipMyDomainInput.Location = new System.Drawing.Point(243, 50);
            this.SkipMyDomainInput.Name = "SkipMyDomainInput";
            this.SkipMyDomainInput.Padding = new System.Windows.Forms.Padding(39, 0, 0, 0);
            this.SkipMyDomainInput.Size = new System.Drawing.Size(54, 14);
            this.SkipMyDomainInput.TabIndex = 14;
            this.SkipMyDomainInput.UseVisualStyleBackColor = true;
            // 
            // EnableSTIVInput
            // 
            this.EnableSTIVInput.AutoSize = true;
            this.EnableSTIVInput.Location = new System.Drawing.Point(283, 149);
            this.EnableSTIVInput.Name = "EnableSTIVInput";
            this.EnableSTIVInput.Size = new System.Drawing.Size(15, 14);
            this.EnableSTIVInput.TabIndex = 10005;
            this.EnableSTIVInput.UseVisualStyleBackColor = true;
            // 
            // EnableSSNInput
            // 
            this.EnableSSNInput.AutoSize = true;
            this.EnableSSNInput.Location = new System.Drawing.Point(283, 129);
            this.EnableSSNInput.Name = "EnableSSNInput";
            this.EnableSSNInput.Size = new System.Drawing.Size(15, 14);
            this.EnableSSNInput.TabIndex = 2;
            this.EnableSSNInput.UseVisualStyleBackColor = true;
            // 
            // DInternalEnabledInput
            // 
            this.DInternalEnabledInput.AutoSize = true;
            this.DInternalEnabledInput.Location = new System.Drawing.Point(12, 509);
            this.DInternalEnabledInput.Name = "DInternalEnabledInput";
            this.DInternalEnabledInput.Size = new System.Drawing.Size(103, 17);
            this.DInternalEnabledInput.TabIndex = 7;
            this.DInternalEnabledInput.Text = "Service enabled";
            this.DInternalEnabledInput.UseVisualStyleBackColor = true;
            this.DInternalEnabledInput.CheckedChanged += new System.EventHandler(this.DInternalEnabledInput_CheckedChanged);
            // 
            // DInternalLabel
            // 
            this.DInternalLabel.AutoSize = true;
            this.DInternalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DInternalLabel.Location = new System.Drawing.Point(6, 489);
            this.DInternalLabel.Name = "DInternalLabel";
            this.DInternalLabel.Size = new System.Drawing.Size(125, 17);
            this.DInternalLabel.TabIndex = 41;
            this.DInternalLabel.Text = "D-Internal Settings";
            // 
            // DefaultUsageBox
            // 
            this.DefaultUsageBox.Controls.Add(this.enc_defaultYes);
            this.DefaultUsageBox.Controls.Add(this.enc_defaultExtension);
            this.DefaultUsageBox.Controls.Add(this.enc_defaultNo);
            this.DefaultUsageBox.Location = new System.Drawing.Point(9, 550);
            this.DefaultUsageBox.Name = "DefaultUsageBox";
            this.DefaultUsageBox.Size = new System.Drawing.Size(238, 88);
            this.DefaultUsageBox.TabIndex = 10;
            this.DefaultUsageBox.TabStop = false;
            this.DefaultUsageBox.Text = "Secure Message Handler Usage";
            // 
            // enc_defaultYes
            // 
            this.enc_defaultYes.AutoSize = true;
            this.enc_defaultYes.Location = new System.Drawing.Point(6, 65);
            this.enc_defaultYes.Name = "enc_defaultYes";
            this.enc_defaultYes.Size = new System.Drawing.Size(44, 17);
            this.enc_defaultYes.TabIndex = 2;
            this.enc_defaultYes.TabStop = true;
            this.enc_defaultYes.Text = "Use";
            this.enc_defaultYes.UseVisualStyleBackColor = true;
            // 
            // enc_defaultExtension
            // 
            this.enc_defaultExtension.AutoSize = true;
            this.enc_defaultExtension.Location = new System.Drawing.Point(6, 42);
            this.enc_defaultExtension.Name = "enc_defaultExtension";
            this.enc_defaultExtension.Size = new System.Drawing.Size(121, 17);
            this.enc_defaultExtension.TabIndex = 1;
            this.enc_defaultExtension.TabStop = true;
            this.enc_defaultExtension.Text = "Use when extension";
            this.enc_defaultExtension.UseVisualStyleBackColor = true;
            // 
            // enc_defaultNo
            // 
            this.enc_defaultNo.AutoSize = true;
            this.enc_defaultNo.Location = new System.Drawing.Point(6, 19);
            this.enc_defaultNo.Name = "enc_defaultNo";
            this.enc_defaultNo.Size = new System.Drawing.Size(77, 17);
            this.enc_defaultNo.TabIndex = 0;
            this.enc_defaultNo.TabStop = true;
            this.enc_defaultNo.Text = "Do not use";
            this.enc_defaultNo.UseVisualStyleBackColor = true;
            // 
            // SecAtGWAddrInput
            // 
            this.SecAtGWAddrInput.Location = new System.Drawing.Point(9, 466);
            this.SecAtGWAddrInput.Name = "SecAtGWAddrInput";
            this.SecAtGWAddrInput.Size = new System.Drawing.Size(284, 20);
            this.SecAtGWAddrInput.TabIndex = 8;
            this.SecAtGWAddrInput.TextChanged += new System.EventHandler(this.SecAtGWAddrInput_TextChanged);
            // 
            // SecAtGWAddrLabel
            // 
            this.SecAtGWAddrLabel.AutoSize = true;
            this.SecAtGWAddrLabel.Location = new System.Drawing.Point(6, 450);
            this.SecAtGWAddrLabel.Name = "SecAtGWAddrLabel";
            this.SecAtGWAddrLabel.Size = new System.Drawing.Size(96, 13);
            this.SecAtGWAddrLabel.TabIndex = 27;
            this.SecAtGWAddrLabel.Text = "SecAtGW Address";
            // 
            // CertResetButton
            // 
            this.CertResetButton.Location = new System.Drawing.Point(332, 592);
            this.CertResetButton.Name = "CertResetButton";
            this.CertResetButton.Size = new System.Drawing.Size(65, 40);
            this.CertResetButton.TabIndex = 10000;
            this.CertResetButton.Text = "Reset Certificate";
            this.CertResetButton.UseVisualStyleBackColor = true;
            this.CertResetButton.Click += new System.EventHandler(this.CertResetButton_Click);
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // CheckUpdatesButton
            // 
            this.CheckUpdatesButton.Location = new System.Drawing.Point(313, 453);
            this.CheckUpdatesButton.Name = "CheckUpdatesButton";
            this.CheckUpdatesButton.Size = new System.Drawing.Size(100, 44);
            this.CheckUpdatesButton.TabIndex = 10002;
            this.CheckUpdatesButton.Text = "Retrieve configuration";
            this.CheckUpdatesButton.UseVisualStyleBackColor = true;
            this.CheckUpdatesButton.Visible = false;
            this.CheckUpdatesButton.Click += new System.EventHandler(this.CheckUpdatesButton_Click);
            // 
            // UserCustomizationPanel
            // 
            this.UserCustomizationPanel.ColumnCount = 2;
            this.UserCustomizationPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.UserCustomizationPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.UserCustomizationPanel.Controls.Add(this.DefaultSecurityLevelInput, 1, 0);
            this.UserCustomizationPanel.Controls.Add(this.DefaultSecurityLevelLabel, 0, 0);
            this.UserCustomizationPanel.Controls.Add(this.SendPromptLabel, 0, 1);
            this.UserCustomizationPanel.Controls.Add(this.PromptOnSendInput, 1, 1);
            this.UserCustomizationPanel.Controls.Add(this.SkipMyDomainLabel, 0, 2);
            this.UserCustomizationPanel.Controls.Add(this.SkipMyDomainInput, 1, 2);
            this.UserCustomizationPanel.Controls.Add(this.SaveMobileContactInfoLabel, 0, 3);
            this.UserCustomizationPanel.Controls.Add(this.SaveMobileContactInfoInput, 1, 3);
            this.UserCustomizationPanel.Controls.Add(this.CreateNewInput, 1, 5);
            this.UserCustomizationPanel.Controls.Add(this.SaveSSNContactInfoInput, 1, 4);
            this.UserCustomizationPanel.Controls.Add(this.SaveSSNContactInfoLabel, 0, 4);
            this.UserCustomizationPanel.Controls.Add(this.ExistingOnlyLabel, 0, 5);
            this.UserCustomizationPanel.Location = new System.Drawing.Point(5, 31);
            this.UserCustomizationPanel.Name = "UserCustomizationPanel";
            this.UserCustomizationPanel.RowCount = 6;
            this.UserCustomizationPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.UserCustomizationPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.UserCustomizationPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.UserCustomizationPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.UserCustomizationPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.UserCustomizationPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.UserCustomizationPanel.Size = new System.Drawing.Size(401, 152);
            this.UserCustomizationPanel.TabIndex = 10003;
            // 
            // DefaultSecurityLevelInput
            // 
            this.DefaultSecurityLevelInput.Dock = System.Windows.Forms.DockStyle.Left;
            this.DefaultSecurityLevelInput.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DefaultSecurityLevelInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DefaultSecurityLevelInput.DropDownWidth = 200;
            this.DefaultSecurityLevelInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DefaultSecurityLevelInput.FormattingEnabled = true;
            this.DefaultSecurityLevelInput.Location = new System.Drawing.Point(243, 3);
            this.DefaultSecurityLevelInput.Name = "DefaultSecurityLevelInput";
            this.DefaultSecurityLevelInput.Size = new System.Drawing.Size(132, 21);
            this.DefaultSecurityLevelInput.TabIndex = 2;
            this.DefaultSecurityLevelInput.SelectedIndexChanged += new System.EventHandler(this.DefaultSecurityLevelInput_SelectedIndexChanged);
            this.DefaultSecurityLevelInput.LostFocus += new System.EventHandler(this.DefaultSecurityLevelInput_LostFocus);
            // 
            // DefaultSecurityLevelLabel
            // 
            this.DefaultSecurityLevelLabel.AutoSize = true;
            this.DefaultSecurityLevelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DefaultSecurityLevelLabel.Location = new System.Drawing.Point(3, 0);
            this.DefaultSecurityLevelLabel.Name = "DefaultSecurityLevelLabel";
            this.DefaultSecurityLevelLabel.Size = new System.Drawing.Size(234, 27);
            this.DefaultSecurityLevelLabel.TabIndex = 1;
            this.DefaultSecurityLevelLabel.Text = "Default Security Level";
            this.DefaultSecurityLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SaveMobileContactInfoLabel
            // 
            this.SaveMobileContactInfoLabel.AutoSize = true;
            this.SaveMobileContactInfoLabel.Location = new System.Drawing.Point(3, 67);
            this.SaveMobileContactInfoLabel.Name = "SaveMobileContactInfoLabel";
            this.SaveMobileContactInfoLabel.Size = new System.Drawing.Size(102, 13);
            this.SaveMobileContactInfoLabel.TabIndex = 15;
            this.SaveMobileContactInfoLabel.Text = "save mobile contact";
            // 
            // SaveMobileContactInfoInput
            // 
            this.SaveMobileContactInfoInput.AutoSize = true;
            this.SaveMobileContactInfoInput.Location = new System.Drawing.Point(243, 70);
            this.SaveMobileContactInfoInput.Name = "SaveMobileContactInfoInput";
            this.SaveMobileContactInfoInput.Padding = new System.Windows.Forms.Padding(39, 0, 0, 0);
            this.SaveMobileContactInfoInput.Size = new System.Drawing.Size(54, 14);
            this.SaveMobileContactInfoInput.TabIndex = 16;
            this.SaveMobileContactInfoInput.UseVisualStyleBackColor = true;
            // 
            // SaveSSNContactInfoInput
            // 
            this.SaveSSNContactInfoInput.AutoSize = true;
            this.SaveSSNContactInfoInput.Location = new System.Drawing.Point(243, 90);
            this.SaveSSNContactInfoInput.Name = "SaveSSNContactInfoInput";
            this.SaveSSNContactInfoInput.Padding = new System.Windows.Forms.Padding(39, 0, 0, 0);
            this.SaveSSNContactInfoInput.Size = new System.Drawing.Size(54, 14);
            this.SaveSSNContactInfoInput.TabIndex = 17;
            this.SaveSSNContactInfoInput.UseVisualStyleBackColor = true;
            // 
            // SaveSSNContactInfoLabel
            // 
            this.SaveSSNContactInfoLabel.AutoSize = true;
            this.SaveSSNContactInfoLabel.Location = new System.Drawing.Point(3, 87);
            this.SaveSSNContactInfoLabel.Name = "SaveSSNContactInfoLabel";
            this.SaveSSNContactInfoLabel.Size = new System.Drawing.Size(88, 13);
            this.SaveSSNContactInfoLabel.TabIndex = 18;
            this.SaveSSNContactInfoLabel.Text = "save ssn contact";
            // 
            // EnableGSMInput
            // 
            this.EnableGSMInput.AutoSize = true;
            this.EnableGSMInput.Location = new System.Drawing.Point(283, 89);
            this.EnableGSMInput.Name = "EnableGSMInput";
            this.EnableGSMInput.Size = new System.Drawing.Size(15, 14);
            this.EnableGSMInput.TabIndex = 10002;
            this.EnableGSMInput.UseVisualStyleBackColor = true;
            // 
            // EnableGSMLabel
            // 
            this.EnableGSMLabel.AutoSize = true;
            this.EnableGSMLabel.Location = new System.Drawing.Point(3, 86);
            this.EnableGSMLabel.Name = "EnableGSMLabel";
            this.EnableGSMLabel.Size = new System.Drawing.Size(67, 13);
            this.EnableGSMLabel.TabIndex = 10003;
            this.EnableGSMLabel.Text = "Enable GSM";
            // 
            // ExtensionInput
            // 
            this.ExtensionInput.Location = new System.Drawing.Point(283, 3);
            this.ExtensionInput.Name = "ExtensionInput";
            this.ExtensionInput.Size = new System.Drawing.Size(92, 20);
            this.ExtensionInput.TabIndex = 0;
            // 
            // ExtensionLabel
            // 
            this.ExtensionLabel.AutoSize = true;
            this.ExtensionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExtensionLabel.Location = new System.Drawing.Point(3, 0);
            this.ExtensionLabel.Name = "ExtensionLabel";
            this.ExtensionLabel.Size = new System.Drawing.Size(274, 26);
            this.ExtensionLabel.TabIndex = 2;
            this.ExtensionLabel.Text = "Secure Extension";
            this.ExtensionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SecurityLevelTable
            // 
            this.SecurityLevelTable.ColumnCount = 2;
            this.SecurityLevelTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.SecurityLevelTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.SecurityLevelTable.Controls.Add(this.ExtensionLabel, 0, 0);
            this.SecurityLevelTable.Controls.Add(this.ExtensionInput, 1, 0);
            this.SecurityLevelTable.Controls.Add(this.LetterEnabledLabel, 0, 1);
            this.SecurityLevelTable.Controls.Add(this.LetterEnabledInput, 1, 1);
            this.SecurityLevelTable.Controls.Add(this.EnablePasswordLabel, 0, 2);
            this.SecurityLevelTable.Controls.Add(this.EnablePasswordInput, 1, 2);
            this.SecurityLevelTable.Controls.Add(this.EnableGSMLabel, 0, 4);
            this.SecurityLevelTable.Controls.Add(this.EnableGSMInput, 1, 4);
            this.SecurityLevelTable.Controls.Add(this.enableSSNLabel, 0, 6);
            this.SecurityLevelTable.Controls.Add(this.EnableSSNInput, 1, 6);
            this.SecurityLevelTable.Controls.Add(this.STIVExtensionLabel, 0, 8);
            this.SecurityLevelTable.Controls.Add(this.EnableSTIVLabel, 0, 7);
            this.SecurityLevelTable.Controls.Add(this.STIVExtensionInput, 1, 8);
            this.SecurityLevelTable.Controls.Add(this.EnableSTIVInput, 1, 7);
            this.SecurityLevelTable.Controls.Add(this.DSigningEnabledLabel, 0, 11);
            this.SecurityLevelTable.Controls.Add(this.DSigningEnabled, 1, 11);
            this.SecurityLevelTable.Controls.Add(this.cbMailOtpEnabled, 1, 3);
            this.SecurityLevelTable.Controls.Add(this.lblAnySSNEnabled, 0, 5);
            this.SecurityLevelTable.Controls.Add(this.cbAnySSNEnabled, 1, 5);
            this.SecurityLevelTable.Controls.Add(this.lblMailOtpEnabled, 0, 3);
            this.SecurityLevelTable.Location = new System.Drawing.Point(5, 186);
            this.SecurityLevelTable.Name = "SecurityLevelTable";
            this.SecurityLevelTable.RowCount = 13;
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SecurityLevelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SecurityLevelTable.Size = new System.Drawing.Size(401, 261);
            this.SecurityLevelTable.TabIndex = 10004;
            this.SecurityLevelTable.Paint += new System.Windows.Forms.PaintEventHandler(this.SecurityLevelTable_Paint);
            // 
            // LetterEnabledLabel
            // 
            this.LetterEnabledLabel.AutoSize = true;
            this.LetterEnabledLabel.Location = new System.Drawing.Point(3, 26);
            this.LetterEnabledLabel.Name = "LetterEnabledLabel";
            this.LetterEnabledLabel.Size = new System.Drawing.Size(70, 13);
            this.LetterEnabledLabel.TabIndex = 3;
            this.LetterEnabledLabel.Text = "Enable Letter";
            // 
            // LetterEnabledInput
            // 
            this.LetterEnabledInput.AutoSize = true;
            this.LetterEnabledInput.Location = new System.Drawing.Point(283, 29);
            this.LetterEnabledInput.Name = "LetterEnabledInput";
            this.LetterEnabledInput.Size = new System.Drawing.Size(15, 14);
            this.LetterEnabledInput.TabIndex = 4;
            this.LetterEnabledInput.UseVisualStyleBackColor = true;
            // 
            // EnablePasswordLabel
            // 
            this.EnablePasswordLabel.AutoSize = true;
            this.EnablePasswordLabel.Location = new System.Drawing.Point(3, 46);
            this.EnablePasswordLabel.Name = "EnablePasswordLabel";
            this.EnablePasswordLabel.Size = new System.Drawing.Size(89, 13);
            this.EnablePasswordLabel.TabIndex = 10008;
            this.EnablePasswordLabel.Text = "Enable Password";
            // 
            // EnablePasswordInput
            // 
            this.EnablePasswordInput.AutoSize = true;
            this.EnablePasswordInput.Location = new System.Drawing.Point(283, 49);
            this.EnablePasswordInput.Name = "EnablePasswordInput";
            this.EnablePasswordInput.Size = new System.Drawing.Size(15, 14);
            this.EnablePasswordInput.TabIndex = 10009;
            this.EnablePasswordInput.UseVisualStyleBackColor = true;
            // 
            // DSigningEnabledLabel
            // 
            this.DSigningEnabledLabel.AutoSize = true;
            this.DSigningEnabledLabel.Location = new System.Drawing.Point(3, 192);
            this.DSigningEnabledLabel.Name = "DSigningEnabledLabel";
            this.DSigningEnabledLabel.Size = new System.Drawing.Size(92, 13);
            this.DSigningEnabledLabel.TabIndex = 10014;
            this.DSigningEnabledLabel.Text = "DSigning Enabled";
            // 
            // DSigningEnabled
            // 
            this.DSigningEnabled.AccessibleName = "DSigningEnabled";
            this.DSigningEnabled.AutoSize = true;
            this.DSigningEnabled.Location = new System.Drawing.Point(283, 195);
            this.DSigningEnabled.Name = "DSigningEnabled";
            this.DSigningEnabled.Size = new System.Drawing.Size(15, 14);
            this.DSigningEnabled.TabIndex = 10015;
            this.DSigningEnabled.UseVisualStyleBackColor = true;
            // 
            // lblMailOtpEnabled
            // 
            this.lblMailOtpEnabled.AutoSize = true;
            this.lblMailOtpEnabled.Location = new System.Drawing.Point(3, 66);
            this.lblMailOtpEnabled.Name = "lblMailOtpEnabled";
            this.lblMailOtpEnabled.Size = new System.Drawing.Size(79, 13);
            this.lblMailOtpEnabled.TabIndex = 10016;
            this.lblMailOtpEnabled.Text = "Enable MailOtp";
            // 
            // cbMailOtpEnabled
            // 
            this.cbMailOtpEnabled.AutoSize = true;
            this.cbMailOtpEnabled.Location = new System.Drawing.Point(283, 69);
            this.cbMailOtpEnabled.Name = "cbMailOtpEnabled";
            this.cbMailOtpEnabled.Size = new System.Drawing.Size(15, 14);
            this.cbMailOtpEnabled.TabIndex = 10017;
            this.cbMailOtpEnabled.UseVisualStyleBackColor = true;
            // 
            // lblAnySSNEnabled
            // 
            this.lblAnySSNEnabled.AutoSize = true;
            this.lblAnySSNEnabled.Location = new System.Drawing.Point(3, 106);
            this.lblAnySSNEnabled.Name = "lblAnySSNEnabled";
            this.lblAnySSNEnabled.Size = new System.Drawing.Size(83, 13);
            this.lblAnySSNEnabled.TabIndex = 10018;
            this.lblAnySSNEnabled.Text = "Enable AnySSN";
            this.lblAnySSNEnabled.Click += new System.EventHandler(this.lblAnySSNEnabled_Click);
            // 
            // cbAnySSNEnabled
            // 
            this.cbAnySSNEnabled.AutoSize = true;
            this.cbAnySSNEnabled.Location = new System.Drawing.Point(283, 109);
            this.cbAnySSNEnabled.Name = "cbAnySSNEnabled";
            this.cbAnySSNEnabled.Size = new System.Drawing.Size(15, 14);
            this.cbAnySSNEnabled.TabIndex = 10019;
            this.cbAnySSNEnabled.UseVisualStyleBackColor = true;
            this.cbAnySSNEnabled.CheckedChanged += new System.EventHandler(this.cbAnySSNEnabled_CheckedChanged);
            // 
            // LanguageSelectLabel
            // 
            this.LanguageSelectLabel.AutoSize = true;
            this.LanguageSelectLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LanguageSelectLabel.Location = new System.Drawing.Point(3, 0);
            this.LanguageSelectLabel.Name = "LanguageSelectLabel";
            this.LanguageSelectLabel.Size = new System.Drawing.Size(234, 27);
            this.LanguageSelectLabel.TabIndex = 1;
            this.LanguageSelectLabel.Text = "Language";
            this.LanguageSelectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LanguageTable
            // 
            this.LanguageTable.ColumnCount = 2;
            this.LanguageTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.LanguageTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.LanguageTable.Controls.Add(this.LanguageSelectLabel, 0, 0);
            this.LanguageTable.Controls.Add(this.LanguageSelect, 1, 0);
            this.LanguageTable.Location = new System.Drawing.Point(5, 5);
            this.LanguageTable.Name = "LanguageTable";
            this.LanguageTable.RowCount = 1;
            this.LanguageTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.LanguageTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.LanguageTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.LanguageTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.LanguageTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.LanguageTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.LanguageTable.Size = new System.Drawing.Size(401, 27);
            this.LanguageTable.TabIndex = 10005;
            // 
            // LanguageSelect
            // 
            this.LanguageSelect.Dock = System.Windows.Forms.DockStyle.Left;
            this.LanguageSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LanguageSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LanguageSelect.FormattingEnabled = true;
            this.LanguageSelect.Location = new System.Drawing.Point(243, 3);
            this.LanguageSelect.Name = "LanguageSelect";
            this.LanguageSelect.Size = new System.Drawing.Size(132, 21);
            this.LanguageSelect.TabIndex = 0;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(419, 666);
            this.Controls.Add(this.LanguageTable);
            this.Controls.Add(this.SecurityLevelTable);
            this.Controls.Add(this.UserCustomizationPanel);
            this.Controls.Add(this.CheckUpdatesButton);
            this.Controls.Add(this.CertResetButton);
            this.Controls.Add(this.DInternalEnabledInput);
            this.Controls.Add(this.DInternalLabel);
            this.Controls.Add(this.DefaultUsageBox);
            this.Controls.Add(this.SecAtGWAddrInput);
            this.Controls.Add(this.SecAtGWAddrLabel);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.SaveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sec@GW Plugin Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.DefaultUsageBox.ResumeLayout(false);
            this.DefaultUsageBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.UserCustomizationPanel.ResumeLayout(false);
            this.UserCustomizationPanel.PerformLayout();
            this.SecurityLevelTable.ResumeLayout(false);
            this.SecurityLevelTable.PerformLayout();
            this.LanguageTable.ResumeLayout(false);
            this.LanguageTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Label SendPromptLabel;
        private System.Windows.Forms.CheckBox PromptOnSendInput;
        private System.Windows.Forms.CheckBox CreateNewInput;
        private System.Windows.Forms.Label ExistingOnlyLabel;
        private System.Windows.Forms.Label enableSSNLabel;
        private System.Windows.Forms.CheckBox EnableSSNInput;
        private System.Windows.Forms.CheckBox DInternalEnabledInput;
        private System.Windows.Forms.Label DInternalLabel;
        private System.Windows.Forms.GroupBox DefaultUsageBox;
        private System.Windows.Forms.RadioButton enc_defaultYes;
        private System.Windows.Forms.RadioButton enc_defaultExtension;
        private System.Windows.Forms.RadioButton enc_defaultNo;
        private System.Windows.Forms.TextBox SecAtGWAddrInput;
        private System.Windows.Forms.Label SecAtGWAddrLabel;
        private System.Windows.Forms.Button CertResetButton;
        private System.Windows.Forms.ErrorProvider ErrorProvider;
        private System.Windows.Forms.Label SkipMyDomainLabel;
        private System.Windows.Forms.CheckBox SkipMyDomainInput;
        private System.Windows.Forms.Button CheckUpdatesButton;
        private System.Windows.Forms.Label EnableSTIVLabel;
        private System.Windows.Forms.CheckBox EnableSTIVInput;
        private System.Windows.Forms.Label STIVExtensionLabel;
        private System.Windows.Forms.TextBox STIVExtensionInput;
        private System.Windows.Forms.TableLayoutPanel UserCustomizationPanel;
        private System.Windows.Forms.TableLayoutPanel SecurityLevelTable;
        private System.Windows.Forms.Label ExtensionLabel;
        private System.Windows.Forms.TextBox ExtensionInput;
        private System.Windows.Forms.CheckBox EnableGSMInput;
        private System.Windows.Forms.Label LetterEnabledLabel;
        private System.Windows.Forms.Label EnableGSMLabel;
        private System.Windows.Forms.CheckBox LetterEnabledInput;
        private System.Windows.Forms.ComboBox DefaultSecurityLevelInput;
        private System.Windows.Forms.Label DefaultSecurityLevelLabel;
        private System.Windows.Forms.Label SaveMobileContactInfoLabel;
        private System.Windows.Forms.CheckBox SaveMobileContactInfoInput;
        private System.Windows.Forms.CheckBox SaveSSNContactInfoInput;
        private System.Windows.Forms.Label SaveSSNContactInfoLabel;
        private System.Windows.Forms.Label EnablePasswordLabel;
        private System.Windows.Forms.CheckBox EnablePasswordInput;
        private System.Windows.Forms.Label DSigningEnabledLabel;
        private System.Windows.Forms.CheckBox DSigningEnabled;
        private System.Windows.Forms.TableLayoutPanel LanguageTable;
        private System.Windows.Forms.Label LanguageSelectLabel;
        private System.Windows.Forms.ComboBox LanguageSelect;
        private System.Windows.Forms.Label lblAnySSNEnabled;
        private System.Windows.Forms.CheckBox cbAnySSNEnabled;
        private System.Windows.Forms.Label lblMailOtpEnabled;
        private System.Windows.Forms.CheckBox cbMailOtpEnabled;
    }
}
