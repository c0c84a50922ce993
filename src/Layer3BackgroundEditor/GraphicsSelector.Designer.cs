namespace Layer3BackgroundEditor
{
	partial class GraphicsSelector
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
			this.slotButton1 = new System.Windows.Forms.Button();
			this.slotButton2 = new System.Windows.Forms.Button();
			this.slotButton3 = new System.Windows.Forms.Button();
			this.slotButton4 = new System.Windows.Forms.Button();
			this.helpLabel = new System.Windows.Forms.Label();
			this.filesGroupBox = new System.Windows.Forms.GroupBox();
			this.fileListBox = new System.Windows.Forms.ListBox();
			this.useFileButton = new System.Windows.Forms.Button();
			this.chooseSlotButton = new System.Windows.Forms.Button();
			this.useNormalButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.filesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// slotButton1
			// 
			this.slotButton1.Location = new System.Drawing.Point(12, 12);
			this.slotButton1.Name = "slotButton1";
			this.slotButton1.Size = new System.Drawing.Size(150, 92);
			this.slotButton1.TabIndex = 0;
			this.slotButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.slotButton1.Click += new System.EventHandler(this.slotButton_Click);
			// 
			// slotButton2
			// 
			this.slotButton2.Location = new System.Drawing.Point(12, 110);
			this.slotButton2.Name = "slotButton2";
			this.slotButton2.Size = new System.Drawing.Size(150, 92);
			this.slotButton2.TabIndex = 1;
			this.slotButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.slotButton2.Click += new System.EventHandler(this.slotButton_Click);
			// 
			// slotButton3
			// 
			this.slotButton3.Location = new System.Drawing.Point(12, 208);
			this.slotButton3.Name = "slotButton3";
			this.slotButton3.Size = new System.Drawing.Size(150, 92);
			this.slotButton3.TabIndex = 2;
			this.slotButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.slotButton3.Click += new System.EventHandler(this.slotButton_Click);
			// 
			// slotButton4
			// 
			this.slotButton4.Location = new System.Drawing.Point(12, 306);
			this.slotButton4.Name = "slotButton4";
			this.slotButton4.Size = new System.Drawing.Size(150, 92);
			this.slotButton4.TabIndex = 3;
			this.slotButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.slotButton4.Click += new System.EventHandler(this.slotButton_Click);
			// 
			// helpLabel
			// 
			this.helpLabel.Location = new System.Drawing.Point(170, 12);
			this.helpLabel.Name = "helpLabel";
			this.helpLabel.Size = new System.Drawing.Size(290, 30);
			this.helpLabel.Text = "Click a slot, then choose its file. Red slots hold graphics that are in no file yet.";
			// 
			// filesGroupBox
			// 
			this.filesGroupBox.Controls.Add(this.fileListBox);
			this.filesGroupBox.Controls.Add(this.useFileButton);
			this.filesGroupBox.Controls.Add(this.chooseSlotButton);
			this.filesGroupBox.Controls.Add(this.useNormalButton);
			this.filesGroupBox.Location = new System.Drawing.Point(170, 45);
			this.filesGroupBox.Name = "filesGroupBox";
			this.filesGroupBox.Size = new System.Drawing.Size(290, 315);
			this.filesGroupBox.TabIndex = 4;
			this.filesGroupBox.TabStop = false;
			this.filesGroupBox.Text = "Graphics Files";
			// 
			// fileListBox
			// 
			this.fileListBox.Location = new System.Drawing.Point(6, 19);
			this.fileListBox.Name = "fileListBox";
			this.fileListBox.Size = new System.Drawing.Size(278, 134);
			this.fileListBox.TabIndex = 0;
			// 
			// useFileButton
			// 
			this.useFileButton.Location = new System.Drawing.Point(140, 160);
			this.useFileButton.Name = "useFileButton";
			this.useFileButton.Size = new System.Drawing.Size(144, 23);
			this.useFileButton.TabIndex = 1;
			this.useFileButton.Text = "Use Selected File";
			this.useFileButton.Click += new System.EventHandler(this.useFileButton_Click);
			// 
			// chooseSlotButton
			// 
			this.chooseSlotButton.Location = new System.Drawing.Point(6, 250);
			this.chooseSlotButton.Name = "chooseSlotButton";
			this.chooseSlotButton.Size = new System.Drawing.Size(278, 23);
			this.chooseSlotButton.TabIndex = 2;
			this.chooseSlotButton.Text = "Choose a slot for me";
			this.chooseSlotButton.Click += new System.EventHandler(this.chooseSlotButton_Click);
			// 
			// useNormalButton
			// 
			this.useNormalButton.Location = new System.Drawing.Point(6, 279);
			this.useNormalButton.Name = "useNormalButton";
			this.useNormalButton.Size = new System.Drawing.Size(278, 23);
			this.useNormalButton.TabIndex = 3;
			this.useNormalButton.Text = "Use normal SMW GFX";
			this.useNormalButton.Click += new System.EventHandler(this.useNormalButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(304, 375);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 5;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(385, 375);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "Cancel";
			// 
			// GraphicsSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(472, 410);
			this.Controls.Add(this.slotButton1);
			this.Controls.Add(this.slotButton2);
			this.Controls.Add(this.slotButton3);
			this.Controls.Add(this.slotButton4);
			this.Controls.Add(this.helpLabel);
			this.Controls.Add(this.filesGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "GraphicsSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage Graphics Files";
			this.filesGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Button slotButton1;
		private System.Windows.Forms.Button slotButton2;
		private System.Windows.Forms.Button slotButton3;
		private System.Windows.Forms.Button slotButton4;
		private System.Windows.Forms.Label helpLabel;
		private System.Windows.Forms.GroupBox filesGroupBox;
		private System.Windows.Forms.ListBox fileListBox;
		private System.Windows.Forms.Button useFileButton;
		private System.Windows.Forms.Button chooseSlotButton;
		private System.Windows.Forms.Button useNormalButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
