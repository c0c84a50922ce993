namespace Layer3BackgroundEditor
{
	partial class OptionsForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.viewGroupBox = new System.Windows.Forms.GroupBox();
			this.topColorButton = new System.Windows.Forms.Button();
			this.bottomColorButton = new System.Windows.Forms.Button();
			this.repeatCheckBox = new System.Windows.Forms.CheckBox();
			this.autoMagnificationCheckBox = new System.Windows.Forms.CheckBox();
			this.autoNormalizeCheckBox = new System.Windows.Forms.CheckBox();
			this.spriteStatusBarGroupBox = new System.Windows.Forms.GroupBox();
			this.useSpriteStatusBarCheckBox = new System.Windows.Forms.CheckBox();
			this.spritePaletteComboBox = new System.Windows.Forms.ComboBox();
			this.tileLabel = new System.Windows.Forms.Label();
			this.spriteGraphicsPictureBox = new System.Windows.Forms.PictureBox();
			this.behaviorGroupBox = new System.Windows.Forms.GroupBox();
			this.behaviorListBox = new System.Windows.Forms.ListBox();
			this.patchPathLabel = new System.Windows.Forms.Label();
			this.patchPathTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.viewGroupBox.SuspendLayout();
			this.spriteStatusBarGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spriteGraphicsPictureBox)).BeginInit();
			this.behaviorGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// viewGroupBox
			// 
			this.viewGroupBox.Controls.Add(this.topColorButton);
			this.viewGroupBox.Controls.Add(this.bottomColorButton);
			this.viewGroupBox.Controls.Add(this.repeatCheckBox);
			this.viewGroupBox.Controls.Add(this.autoMagnificationCheckBox);
			this.viewGroupBox.Controls.Add(this.autoNormalizeCheckBox);
			this.viewGroupBox.Location = new System.Drawing.Point(12, 12);
			this.viewGroupBox.Name = "viewGroupBox";
			this.viewGroupBox.Size = new System.Drawing.Size(250, 140);
			this.viewGroupBox.TabIndex = 0;
			this.viewGroupBox.TabStop = false;
			this.viewGroupBox.Text = "Editor";
			// 
			// topColorButton
			// 
			this.topColorButton.Location = new System.Drawing.Point(6, 19);
			this.topColorButton.Name = "topColorButton";
			this.topColorButton.Size = new System.Drawing.Size(115, 23);
			this.topColorButton.TabIndex = 0;
			this.topColorButton.Text = "Top Color";
			this.topColorButton.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// bottomColorButton
			// 
			this.bottomColorButton.Location = new System.Drawing.Point(127, 19);
			this.bottomColorButton.Name = "bottomColorButton";
			this.bottomColorButton.Size = new System.Drawing.Size(115, 23);
			this.bottomColorButton.TabIndex = 1;
			this.bottomColorButton.Text = "Bottom Color";
			this.bottomColorButton.Click += new System.EventHandler(this.colorButton_Click);
			// 
			// repeatCheckBox
			// 
			this.repeatCheckBox.AutoSize = true;
			this.repeatCheckBox.Location = new System.Drawing.Point(6, 52);
			this.repeatCheckBox.Name = "repeatCheckBox";
			this.repeatCheckBox.TabIndex = 2;
			this.repeatCheckBox.Text = "Repeat background";
			// 
			// autoMagnificationCheckBox
			// 
			this.autoMagnificationCheckBox.AutoSize = true;
			this.autoMagnificationCheckBox.Location = new System.Drawing.Point(6, 78);
			this.autoMagnificationCheckBox.Name = "autoMagnificationCheckBox";
			this.autoMagnificationCheckBox.TabIndex = 3;
			this.autoMagnificationCheckBox.Text = "Fit the background to the window";
			// 
			// autoNormalizeCheckBox
			// 
			this.autoNormalizeCheckBox.AutoSize = true;
			this.autoNormalizeCheckBox.Checked = true;
			this.autoNormalizeCheckBox.Location = new System.Drawing.Point(6, 104);
			this.autoNormalizeCheckBox.Name = "autoNormalizeCheckBox";
			this.autoNormalizeCheckBox.TabIndex = 4;
			this.autoNormalizeCheckBox.Text = "Keep SMW's files 28-2B in their own slots";
			// 
			// spriteStatusBarGroupBox
			// 
			this.spriteStatusBarGroupBox.Controls.Add(this.useSpriteStatusBarCheckBox);
			this.spriteStatusBarGroupBox.Controls.Add(this.spritePaletteComboBox);
			this.spriteStatusBarGroupBox.Controls.Add(this.tileLabel);
			this.spriteStatusBarGroupBox.Controls.Add(this.spriteGraphicsPictureBox);
			this.spriteStatusBarGroupBox.Location = new System.Drawing.Point(268, 12);
			this.spriteStatusBarGroupBox.Name = "spriteStatusBarGroupBox";
			this.spriteStatusBarGroupBox.Size = new System.Drawing.Size(180, 360);
			this.spriteStatusBarGroupBox.TabIndex = 1;
			this.spriteStatusBarGroupBox.TabStop = false;
			this.spriteStatusBarGroupBox.Text = "Sprite Status Bar";
			// 
			// useSpriteStatusBarCheckBox
			// 
			this.useSpriteStatusBarCheckBox.AutoSize = true;
			this.useSpriteStatusBarCheckBox.Location = new System.Drawing.Point(6, 19);
			this.useSpriteStatusBarCheckBox.Name = "useSpriteStatusBarCheckBox";
			this.useSpriteStatusBarCheckBox.TabIndex = 0;
			this.useSpriteStatusBarCheckBox.Text = "Use the sprite status bar";
			// 
			// spritePaletteComboBox
			// 
			this.spritePaletteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.spritePaletteComboBox.Items.AddRange(new object[] {
			"Palette 0", "Palette 1", "Palette 2", "Palette 3", "Palette 4", "Palette 5", "Palette 6", "Palette 7"});
			this.spritePaletteComboBox.Location = new System.Drawing.Point(6, 44);
			this.spritePaletteComboBox.Name = "spritePaletteComboBox";
			this.spritePaletteComboBox.Size = new System.Drawing.Size(80, 21);
			this.spritePaletteComboBox.TabIndex = 1;
			// 
			// tileLabel
			// 
			this.tileLabel.AutoSize = true;
			this.tileLabel.Location = new System.Drawing.Point(96, 47);
			this.tileLabel.Name = "tileLabel";
			this.tileLabel.Text = "Tile: 0x000";
			// 
			// spriteGraphicsPictureBox
			// 
			this.spriteGraphicsPictureBox.Location = new System.Drawing.Point(6, 74);
			this.spriteGraphicsPictureBox.Name = "spriteGraphicsPictureBox";
			this.spriteGraphicsPictureBox.Size = new System.Drawing.Size(128, 256);
			this.spriteGraphicsPictureBox.TabStop = false;
			this.spriteGraphicsPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.spriteGraphicsPictureBox_Paint);
			this.spriteGraphicsPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.spriteGraphicsPictureBox_MouseClick);
			// 
			// behaviorGroupBox
			// 
			this.behaviorGroupBox.Controls.Add(this.behaviorListBox);
			this.behaviorGroupBox.Location = new System.Drawing.Point(12, 158);
			this.behaviorGroupBox.Name = "behaviorGroupBox";
			this.behaviorGroupBox.Size = new System.Drawing.Size(250, 170);
			this.behaviorGroupBox.TabIndex = 2;
			this.behaviorGroupBox.TabStop = false;
			this.behaviorGroupBox.Text = "Background Behavior";
			// 
			// behaviorListBox
			// 
			this.behaviorListBox.Location = new System.Drawing.Point(6, 19);
			this.behaviorListBox.Name = "behaviorListBox";
			this.behaviorListBox.Size = new System.Drawing.Size(238, 140);
			this.behaviorListBox.TabIndex = 0;
			// 
			// patchPathLabel
			// 
			this.patchPathLabel.AutoSize = true;
			this.patchPathLabel.Location = new System.Drawing.Point(12, 336);
			this.patchPathLabel.Name = "patchPathLabel";
			this.patchPathLabel.Text = "Layer 3 Customizer patch folder:";
			// 
			// patchPathTextBox
			// 
			this.patchPathTextBox.Location = new System.Drawing.Point(12, 352);
			this.patchPathTextBox.Name = "patchPathTextBox";
			this.patchPathTextBox.ReadOnly = true;
			this.patchPathTextBox.Size = new System.Drawing.Size(250, 20);
			this.patchPathTextBox.TabIndex = 3;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(292, 382);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(373, 382);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			// 
			// OptionsForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(460, 417);
			this.Controls.Add(this.viewGroupBox);
			this.Controls.Add(this.spriteStatusBarGroupBox);
			this.Controls.Add(this.behaviorGroupBox);
			this.Controls.Add(this.patchPathLabel);
			this.Controls.Add(this.patchPathTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "OptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.viewGroupBox.ResumeLayout(false);
			this.viewGroupBox.PerformLayout();
			this.spriteStatusBarGroupBox.ResumeLayout(false);
			this.spriteStatusBarGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spriteGraphicsPictureBox)).EndInit();
			this.behaviorGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.GroupBox viewGroupBox;
		private System.Windows.Forms.Button topColorButton;
		private System.Windows.Forms.Button bottomColorButton;
		private System.Windows.Forms.CheckBox repeatCheckBox;
		private System.Windows.Forms.CheckBox autoMagnificationCheckBox;
		private System.Windows.Forms.CheckBox autoNormalizeCheckBox;
		private System.Windows.Forms.GroupBox spriteStatusBarGroupBox;
		private System.Windows.Forms.CheckBox useSpriteStatusBarCheckBox;
		private System.Windows.Forms.ComboBox spritePaletteComboBox;
		private System.Windows.Forms.Label tileLabel;
		private System.Windows.Forms.PictureBox spriteGraphicsPictureBox;
		private System.Windows.Forms.GroupBox behaviorGroupBox;
		private System.Windows.Forms.ListBox behaviorListBox;
		private System.Windows.Forms.Label patchPathLabel;
		private System.Windows.Forms.TextBox patchPathTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ColorDialog colorDialog1;
	}
}
