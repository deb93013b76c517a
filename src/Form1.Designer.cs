namespace CSSample
{
    partial class Form1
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
            this.bkRefresh = new System.Windows.Forms.Button();
            this.cbMonitors = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbEDID = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edBright = new System.Windows.Forms.TextBox();
            this.bkGetBrightness = new System.Windows.Forms.Button();
            this.bkSetBrightness = new System.Windows.Forms.Button();
            this.bkGetCapabilities = new System.Windows.Forms.Button();
            this.bkGetDisplayType = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bkRefresh
            // 
            this.bkRefresh.Location = new System.Drawing.Point(418, 27);
            this.bkRefresh.Name = "bkRefresh";
            this.bkRefresh.Size = new System.Drawing.Size(75, 23);
            this.bkRefresh.TabIndex = 0;
            this.bkRefresh.Text = "Refresh";
            this.bkRefresh.UseVisualStyleBackColor = true;
            this.bkRefresh.Click += new System.EventHandler(this.bkRefresh_Click);
            // 
            // cbMonitors
            // 
            this.cbMonitors.FormattingEnabled = true;
            this.cbMonitors.Location = new System.Drawing.Point(12, 27);
            this.cbMonitors.Name = "cbMonitors";
            this.cbMonitors.Size = new System.Drawing.Size(400, 21);
            this.cbMonitors.TabIndex = 1;
            this.cbMonitors.SelectedIndexChanged += new System.EventHandler(this.cbMonitors_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Available monitors:";
            // 
            // lbEDID
            // 
            this.lbEDID.FormattingEnabled = true;
            this.lbEDID.Location = new System.Drawing.Point(12, 79);
            this.lbEDID.Name = "lbEDID";
            this.lbEDID.Size = new System.Drawing.Size(400, 212);
            this.lbEDID.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "RAW EDID:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bkGetDisplayType);
            this.groupBox1.Controls.Add(this.bkGetCapabilities);
            this.groupBox1.Controls.Add(this.bkSetBrightness);
            this.groupBox1.Controls.Add(this.bkGetBrightness);
            this.groupBox1.Controls.Add(this.edBright);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(418, 79);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 212);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "DDC/CI";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Brightness:";
            // 
            // edBright
            // 
            this.edBright.Location = new System.Drawing.Point(72, 57);
            this.edBright.Name = "edBright";
            this.edBright.Size = new System.Drawing.Size(100, 20);
            this.edBright.TabIndex = 1;
            // 
            // bkGetBrightness
            // 
            this.bkGetBrightness.Location = new System.Drawing.Point(35, 95);
            this.bkGetBrightness.Name = "bkGetBrightness";
            this.bkGetBrightness.Size = new System.Drawing.Size(75, 23);
            this.bkGetBrightness.TabIndex = 2;
            this.bkGetBrightness.Text = "Get";
            this.bkGetBrightness.UseVisualStyleBackColor = true;
            this.bkGetBrightness.Click += new System.EventHandler(this.bkGetBrightness_Click);
            // 
            // bkSetBrightness
            // 
            this.bkSetBrightness.Location = new System.Drawing.Point(128, 95);
            this.bkSetBrightness.Name = "bkSetBrightness";
            this.bkSetBrightness.Size = new System.Drawing.Size(75, 23);
            this.bkSetBrightness.TabIndex = 3;
            this.bkSetBrightness.Text = "Set";
            this.bkSetBrightness.UseVisualStyleBackColor = true;
            this.bkSetBrightness.Click += new System.EventHandler(this.bkSetBrightness_Click);
            // 
            // bkGetCapabilities
            // 
            this.bkGetCapabilities.Location = new System.Drawing.Point(59, 141);
            this.bkGetCapabilities.Name = "bkGetCapabilities";
            this.bkGetCapabilities.Size = new System.Drawing.Size(124, 23);
            this.bkGetCapabilities.TabIndex = 4;
            this.bkGetCapabilities.Text = "Get capabilites string";
            this.bkGetCapabilities.UseVisualStyleBackColor = true;
            this.bkGetCapabilities.Click += new System.EventHandler(this.bkGetCapabilities_Click);
            // 
            // bkGetDisplayType
            // 
            this.bkGetDisplayType.Location = new System.Drawing.Point(59, 170);
            this.bkGetDisplayType.Name = "bkGetDisplayType";
            this.bkGetDisplayType.Size = new System.Drawing.Size(124, 23);
            this.bkGetDisplayType.TabIndex = 5;
            this.bkGetDisplayType.Text = "Get display type";
            this.bkGetDisplayType.UseVisualStyleBackColor = true;
            this.bkGetDisplayType.Click += new System.EventHandler(this.bkGetDisplayType_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 311);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbEDID);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbMonitors);
            this.Controls.Add(this.bkRefresh);
            this.Name = "Form1";
            this.Text = "WinI2C/DDC C# Example";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bkRefresh;
        private System.Windows.Forms.ComboBox cbMonitors;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbEDID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bkSetBrightness;
        private System.Windows.Forms.Button bkGetBrightness;
        private System.Windows.Forms.TextBox edBright;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bkGetDisplayType;
        private System.Windows.Forms.Button bkGetCapabilities;
    }
}
