namespace Layer3BackgroundEditor
{
	partial class QuickStartGuideForm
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
			this.guideTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// guideTextBox
			// 
			this.guideTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.guideTextBox.Multiline = true;
			this.guideTextBox.Name = "guideTextBox";
			this.guideTextBox.ReadOnly = true;
			this.guideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.guideTextBox.TabIndex = 0;
			this.guideTextBox.Text = "Quick Start Guide\r\n\r\n" +
				"1. Before you start: in Lunar Magic, give the level a custom palette, and put zenraren's Layer 3 Customizer patch " +
				"(layer3hack.asm, layer3code.asm, layer3data.asm, and ssb.asm for the sprite status bar) in your ROM's folder. " +
				"If the editor can't find it there, it asks you for the folder it is in. The first time, let the editor install " +
				"the layer 3 background hack; note that it replaces the original SMW backgrounds.\r\n\r\n" +
				"2. Get a background: File → Import from ZST takes the layer 3 tilemap, graphics and palette of a ZSNES save state; " +
				"File → Import from Level takes another level's background; File → Import Manual takes four graphics files and " +
				"the two halves of a tilemap.\r\n\r\n" +
				"3. Edit it: select tiles in the Tile Selector, then click in the background to place them, with the Flip X, Flip Y, " +
				"Priority and palette set beside the selector. Drag to select tiles in the background and drag the selection to move it; " +
				"right-click it to cut, copy, paste, flip it or change its palette. Edit → Replace changes matching tiles everywhere, " +
				"and Edit → Undo takes the last change back.\r\n\r\n" +
				"4. Edit → Manage Palette: copy the background's palette rows into the level's palette, or your background's " +
				"colors are lost when you save.\r\n\r\n" +
				"5. Edit → Manage Graphics Files: click the buttons with red backgrounds and select \"Choose a slot for me\" for " +
				"the graphics you want to use, and \"Use normal SMW GFX\" for the ones you don't. Edit → Quick Swap Graphics Files " +
				"exchanges two graphics slots without changing the picture.\r\n\r\n" +
				"6. Edit → Options: the editor's background colors, the sprite status bar and the background's behavior.\r\n\r\n" +
				"7. File → Save writes the background into the patch's tables and the ExGraphics folder and patches your ROM. " +
				"Then insert your ExGFX in Lunar Magic (the yellow poison mushroom in its main window) to complete the process.";
			// 
			// QuickStartGuideForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(500, 420);
			this.Controls.Add(this.guideTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "QuickStartGuideForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Quick Start Guide";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.TextBox guideTextBox;
	}
}
