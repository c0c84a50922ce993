namespace Layer3BackgroundEditor
{
	partial class PaletteEditor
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
			this.levelGroupBox = new System.Windows.Forms.GroupBox();
			this.levelPaletteBox = new System.Windows.Forms.PictureBox();
			this.importedGroupBox = new System.Windows.Forms.GroupBox();
			this.importedPaletteBox = new System.Windows.Forms.PictureBox();
			this.copyRowButton = new System.Windows.Forms.Button();
			this.copyUsedRowsButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.levelGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.levelPaletteBox)).BeginInit();
			this.importedGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.importedPaletteBox)).BeginInit();
			this.SuspendLayout();
			// 
			// levelGroupBox
			// 
			this.levelGroupBox.Controls.Add(this.levelPaletteBox);
			this.levelGroupBox.Location = new System.Drawing.Point(12, 12);
			this.levelGroupBox.Name = "levelGroupBox";
			this.levelGroupBox.Size = new System.Drawing.Size(156, 284);
			this.levelGroupBox.TabIndex = 0;
			this.levelGroupBox.TabStop = false;
			this.levelGroupBox.Text = "Level's Palette";
			// 
			// levelPaletteBox
			// 
			this.levelPaletteBox.Location = new System.Drawing.Point(6, 19);
			this.levelPaletteBox.Name = "levelPaletteBox";
			this.levelPaletteBox.Size = new System.Drawing.Size(144, 256);
			this.levelPaletteBox.TabStop = false;
			this.levelPaletteBox.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
			this.levelPaletteBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.paletteBox_MouseClick);
			// 
			// importedGroupBox
			// 
			this.importedGroupBox.Controls.Add(this.importedPaletteBox);
			this.importedGroupBox.Location = new System.Drawing.Point(300, 12);
			this.importedGroupBox.Name = "importedGroupBox";
			this.importedGroupBox.Size = new System.Drawing.Size(156, 284);
			this.importedGroupBox.TabIndex = 1;
			this.importedGroupBox.TabStop = false;
			this.importedGroupBox.Text = "Background's Palette";
			// 
			// importedPaletteBox
			// 
			this.importedPaletteBox.Location = new System.Drawing.Point(6, 19);
			this.importedPaletteBox.Name = "importedPaletteBox";
			this.importedPaletteBox.Size = new System.Drawing.Size(144, 256);
			this.importedPaletteBox.TabStop = false;
			this.importedPaletteBox.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
			this.importedPaletteBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.paletteBox_MouseClick);
			// 
			// copyRowButton
			// 
			this.copyRowButton.Location = new System.Drawing.Point(174, 31);
			this.copyRowButton.Name = "copyRowButton";
			this.copyRowButton.Size = new System.Drawing.Size(120, 23);
			this.copyRowButton.TabIndex = 2;
			this.copyRowButton.Text = "← Copy Row";
			this.copyRowButton.Click += new System.EventHandler(this.copyRowButton_Click);
			// 
			// copyUsedRowsButton
			// 
			this.copyUsedRowsButton.Location = new System.Drawing.Point(174, 60);
			this.copyUsedRowsButton.Name = "copyUsedRowsButton";
			this.copyUsedRowsButton.Size = new System.Drawing.Size(120, 23);
			this.copyUsedRowsButton.TabIndex = 3;
			this.copyUsedRowsButton.Text = "← Copy Used Rows";
			this.copyUsedRowsButton.Click += new System.EventHandler(this.copyUsedRowsButton_Click);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(300, 306);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 5;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(381, 306);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "Cancel";
			// 
			// PaletteEditor
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(468, 341);
			this.Controls.Add(this.levelGroupBox);
			this.Controls.Add(this.importedGroupBox);
			this.Controls.Add(this.copyRowButton);
			this.Controls.Add(this.copyUsedRowsButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PaletteEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage Palette";
			this.levelGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.levelPaletteBox)).EndInit();
			this.importedGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.importedPaletteBox)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.GroupBox levelGroupBox;
		private System.Windows.Forms.PictureBox levelPaletteBox;
		private System.Windows.Forms.GroupBox importedGroupBox;
		private System.Windows.Forms.PictureBox importedPaletteBox;
		private System.Windows.Forms.Button copyRowButton;
		private System.Windows.Forms.Button copyUsedRowsButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
