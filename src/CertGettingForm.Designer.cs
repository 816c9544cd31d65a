namespace MeldaNo
{
    partial class CertGettingForm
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
            this.AccountLabel = new System.Windows.Forms.Label();
            this.AccountSelect = new System.Windows.Forms.ComboBox();
            this.OrderButton = new System.Windows.Forms.Button();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // AccountLabel
            // 
            this.AccountLabel.AutoSize = true;
            this.AccountLabel.Location = new System.Drawing.Point(12, 15);
            this.AccountLabel.Name = "AccountLabel";
            this.AccountLabel.Size = new System.Drawing.Size(47, 13);
            this.AccountLabel.TabIndex = 0;
            this.AccountLabel.Text = "Account";
            // 
            // AccountSelect
            // 
            this.AccountSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AccountSelect.FormattingEnabled = true;
            this.AccountSelect.Location = new System.Drawing.Point(12, 34);
            this.AccountSelect.Name = "AccountSelect";
            this.AccountSelect.Size = new System.Drawing.Size(250, 21);
            this.AccountSelect.TabIndex = 1;
            // 
            // OrderButton
            // 
            this.OrderButton.Location = new System.Drawing.Point(272, 33);
            this.OrderButton.Name = "OrderButton";
            this.OrderButton.Size = new System.Drawing.Size(90, 23);
            this.OrderButton.TabIndex = 2;
            this.OrderButton.Text = "Order";
            this.OrderButton.UseVisualStyleBackColor = true;
            this.OrderButton.Click += new System.EventHandler(this.OrderButton_Click);
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(12, 66);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(350, 40);
            this.StatusLabel.TabIndex = 3;
            // 
            // CertGettingForm
            // 
            this.AcceptButton = this.OrderButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(374, 115);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.OrderButton);
            this.Controls.Add(this.AccountSelect);
            this.Controls.Add(this.AccountLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertGettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Order certificate";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label AccountLabel;
        private System.Windows.Forms.ComboBox AccountSelect;
        private System.Windows.Forms.Button OrderButton;
        private System.Windows.Forms.Label StatusLabel;
    }
}
