namespace TopPlayerPokerInstaller
{
    partial class FormPartial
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPartial));
            MainProgressBar = new System.Windows.Forms.ProgressBar();
            LoadLabel = new System.Windows.Forms.Label();
            StartButton = new CustomButton();
            UpdateButton = new CustomButton();
            versionLabel = new System.Windows.Forms.Label();
            ReinstallButton = new CustomButton();
            ScreenFocusCheckBox = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            // 
            // MainProgressBar
            // 
            MainProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            MainProgressBar.BackColor = System.Drawing.SystemColors.Highlight;
            MainProgressBar.Location = new System.Drawing.Point(20, 431);
            MainProgressBar.Name = "MainProgressBar";
            MainProgressBar.Size = new System.Drawing.Size(760, 18);
            MainProgressBar.TabIndex = 1;
            // 
            // LoadLabel
            // 
            LoadLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            LoadLabel.AutoSize = true;
            LoadLabel.BackColor = System.Drawing.Color.Transparent;
            LoadLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            LoadLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            LoadLabel.Location = new System.Drawing.Point(344, 396);
            LoadLabel.Name = "LoadLabel";
            LoadLabel.Size = new System.Drawing.Size(91, 15);
            LoadLabel.TabIndex = 3;
            LoadLabel.Text = "Download 10%";
            // 
            // StartButton
            // 
            StartButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            StartButton.BackColor = System.Drawing.Color.Transparent;
            StartButton.BackgroundImage = Properties.Resources.newBtn;
            StartButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            StartButton.Cursor = System.Windows.Forms.Cursors.Hand;
            StartButton.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            StartButton.FlatAppearance.BorderSize = 0;
            StartButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            StartButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            StartButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            StartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            StartButton.ForeColor = System.Drawing.Color.Transparent;
            StartButton.Location = new System.Drawing.Point(330, 360);
            StartButton.MaximumSize = new System.Drawing.Size(140, 51);
            StartButton.MinimumSize = new System.Drawing.Size(126, 45);
            StartButton.Name = "StartButton";
            StartButton.Size = new System.Drawing.Size(140, 51);
            StartButton.TabIndex = 7;
            StartButton.TabStop = false;
            StartButton.Text = "게임 시작";
            StartButton.UseMnemonic = false;
            StartButton.UseVisualStyleBackColor = false;
            StartButton.Click += StartButton_Click;
            // 
            // UpdateButton
            // 
            UpdateButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            UpdateButton.BackColor = System.Drawing.Color.Transparent;
            UpdateButton.BackgroundImage = Properties.Resources.newBtn;
            UpdateButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            UpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            UpdateButton.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            UpdateButton.FlatAppearance.BorderSize = 0;
            UpdateButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            UpdateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            UpdateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            UpdateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            UpdateButton.ForeColor = System.Drawing.Color.Transparent;
            UpdateButton.Location = new System.Drawing.Point(330, 360);
            UpdateButton.MaximumSize = new System.Drawing.Size(140, 51);
            UpdateButton.MinimumSize = new System.Drawing.Size(126, 45);
            UpdateButton.Name = "UpdateButton";
            UpdateButton.Size = new System.Drawing.Size(140, 51);
            UpdateButton.TabIndex = 8;
            UpdateButton.TabStop = false;
            UpdateButton.Text = "업데이트";
            UpdateButton.UseVisualStyleBackColor = false;
            UpdateButton.Click += UpdateButton_Click;
            // 
            // ReinstallButton
            // 
            ReinstallButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ReinstallButton.BackColor = System.Drawing.Color.Transparent;
            ReinstallButton.BackgroundImage = Properties.Resources.newBtn;
            ReinstallButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            ReinstallButton.Cursor = System.Windows.Forms.Cursors.Hand;
            ReinstallButton.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            ReinstallButton.FlatAppearance.BorderSize = 0;
            ReinstallButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            ReinstallButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            ReinstallButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            ReinstallButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ReinstallButton.ForeColor = System.Drawing.Color.Transparent;
            ReinstallButton.Location = new System.Drawing.Point(640, 20);
            ReinstallButton.MaximumSize = new System.Drawing.Size(140, 51);
            ReinstallButton.MinimumSize = new System.Drawing.Size(126, 45);
            ReinstallButton.Name = "ReinstallButton";
            ReinstallButton.Size = new System.Drawing.Size(140, 51);
            ReinstallButton.TabIndex = 10;
            ReinstallButton.TabStop = false;
            ReinstallButton.Text = "재설치";
            ReinstallButton.UseVisualStyleBackColor = false;
            ReinstallButton.Click += ReinstallButton_Click;
            // 
            // ScreenFocusCheckBox
            // 
            ScreenFocusCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            ScreenFocusCheckBox.AutoSize = true;
            ScreenFocusCheckBox.BackColor = System.Drawing.Color.Transparent;
            ScreenFocusCheckBox.ForeColor = System.Drawing.Color.White;
            ScreenFocusCheckBox.Location = new System.Drawing.Point(20, 400);
            ScreenFocusCheckBox.Name = "ScreenFocusCheckBox";
            ScreenFocusCheckBox.Size = new System.Drawing.Size(86, 19);
            ScreenFocusCheckBox.TabIndex = 11;
            ScreenFocusCheckBox.Text = "화면 포커스";
            ScreenFocusCheckBox.UseVisualStyleBackColor = false;
            ScreenFocusCheckBox.CheckedChanged += ScreenFocusCheckBox_CheckedChanged;
            // 
            // versionLabel
            // 
            versionLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            versionLabel.BackColor = System.Drawing.Color.Transparent;
            versionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            versionLabel.ForeColor = System.Drawing.Color.White;
            versionLabel.Location = new System.Drawing.Point(607, 396);
            versionLabel.Name = "versionLabel";
            versionLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            versionLabel.Size = new System.Drawing.Size(173, 25);
            versionLabel.TabIndex = 9;
            versionLabel.Text = "현재 버전: 0.0";
            versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormPartial
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImage = Properties.Resources.bg;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            ClientSize = new System.Drawing.Size(800, 461);
            Controls.Add(StartButton);
            Controls.Add(versionLabel);
            Controls.Add(UpdateButton);
            Controls.Add(ReinstallButton);
            Controls.Add(ScreenFocusCheckBox);
            Controls.Add(LoadLabel);
            Controls.Add(MainProgressBar);
            DoubleBuffered = true;
            ForeColor = System.Drawing.SystemColors.ControlText;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormPartial";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "탑플레이어포커";
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label LoadLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.ProgressBar MainProgressBar;
        private CustomButton StartButton;
        private CustomButton UpdateButton;
        private CustomButton ReinstallButton;
        private System.Windows.Forms.CheckBox ScreenFocusCheckBox;
    }
}
