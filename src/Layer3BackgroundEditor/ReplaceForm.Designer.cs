using System.Drawing;
using System.Windows.Forms;

namespace Layer3BackgroundEditor
{
	partial class ReplaceForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.fromRangeLabel = new System.Windows.Forms.Label();
			this.fromTilemapSelector = new TilemapEditor.TilemapEditor();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.fromPriorityAnyBox = new System.Windows.Forms.RadioButton();
			this.fromPriorityFalseBox = new System.Windows.Forms.RadioButton();
			this.fromPriorityTrueBox = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.fromYFlipAnyBox = new System.Windows.Forms.RadioButton();
			this.fromYFlipFalseBox = new System.Windows.Forms.RadioButton();
			this.fromYFlipTrueBox = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.fromXFlipAnyBox = new System.Windows.Forms.RadioButton();
			this.fromXFlipFalseBox = new System.Windows.Forms.RadioButton();
			this.fromXFlipTrueBox = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.fromPaletteNumberBox = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.toRangeLabel = new System.Windows.Forms.Label();
			this.toTilemapSelector = new TilemapEditor.TilemapEditor();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.toPriorityOppositeBox = new System.Windows.Forms.RadioButton();
			this.toPriorityAnyBox = new System.Windows.Forms.RadioButton();
			this.toPriorityFalseBox = new System.Windows.Forms.RadioButton();
			this.toPriorityTrueBox = new System.Windows.Forms.RadioButton();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.toPaletteDontChange = new System.Windows.Forms.RadioButton();
			this.toPaletteDecreaseBox = new System.Windows.Forms.RadioButton();
			this.toPaletteIncreaseBox = new System.Windows.Forms.RadioButton();
			this.toPaletteChangeBox = new System.Windows.Forms.RadioButton();
			this.toPaletteNumberBox = new System.Windows.Forms.ComboBox();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.toYFlipOppositeBox = new System.Windows.Forms.RadioButton();
			this.toYFlipAnyBox = new System.Windows.Forms.RadioButton();
			this.toYFlipFalseBox = new System.Windows.Forms.RadioButton();
			this.toYFlipTrueBox = new System.Windows.Forms.RadioButton();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.toXFlipOppositeBox = new System.Windows.Forms.RadioButton();
			this.toXFlipAnyBox = new System.Windows.Forms.RadioButton();
			this.toXFlipFalseBox = new System.Windows.Forms.RadioButton();
			this.toXFlipTrueBox = new System.Windows.Forms.RadioButton();
			this.replaceButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.groupBox7);
			this.groupBox1.Controls.Add(this.groupBox6);
			this.groupBox1.Controls.Add(this.groupBox5);
			this.groupBox1.Controls.Add(this.groupBox4);
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(286, 575);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Find What";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.fromRangeLabel);
			this.groupBox7.Controls.Add(this.fromTilemapSelector);
			this.groupBox7.Location = new System.Drawing.Point(6, 19);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(140, 550);
			this.groupBox7.TabIndex = 11;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Where the tiles are...";
			// 
			// fromRangeLabel
			// 
			this.fromRangeLabel.AutoSize = true;
			this.fromRangeLabel.Location = new System.Drawing.Point(6, 534);
			this.fromRangeLabel.Name = "fromRangeLabel";
			this.fromRangeLabel.Size = new System.Drawing.Size(68, 13);
			this.fromRangeLabel.TabIndex = 2;
			this.fromRangeLabel.Text = "Range: 0 x 0";
			// 
			// fromTilemapSelector
			// 
			this.fromTilemapSelector.AutoMagnification = false;
			this.fromTilemapSelector.AutoSize = true;
			this.fromTilemapSelector.BackgroundColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.fromTilemapSelector.BackgroundColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(96)))));
			this.fromTilemapSelector.CanModify = false;
			this.fromTilemapSelector.DefaultTile = null;
			this.fromTilemapSelector.Location = new System.Drawing.Point(6, 19);
			this.fromTilemapSelector.Magnification = 1;
			this.fromTilemapSelector.Name = "fromTilemapSelector";
			this.fromTilemapSelector.RepeatTilemap = false;
			this.fromTilemapSelector.Size = new System.Drawing.Size(128, 512);
			this.fromTilemapSelector.TabIndex = 1;
			this.fromTilemapSelector.TileCountX = 16;
			this.fromTilemapSelector.TileCountY = 64;
			this.fromTilemapSelector.TilePixelSize = 8;
			this.fromTilemapSelector.TilePropertyUpdate += new TilemapEditor.TileEventHandler(this.fromTilemapSelector_TilePropertyUpdate);
			this.fromTilemapSelector.TilesSelecting += new TilemapEditor.TilesSelectingEventHandler(this.fromTilemapSelector_TilesSelecting);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.fromPriorityAnyBox);
			this.groupBox6.Controls.Add(this.fromPriorityFalseBox);
			this.groupBox6.Controls.Add(this.fromPriorityTrueBox);
			this.groupBox6.Location = new System.Drawing.Point(152, 480);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(128, 88);
			this.groupBox6.TabIndex = 10;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Where the priority is...";
			// 
			// fromPriorityAnyBox
			// 
			this.fromPriorityAnyBox.AutoSize = true;
			this.fromPriorityAnyBox.Checked = true;
			this.fromPriorityAnyBox.Location = new System.Drawing.Point(6, 19);
			this.fromPriorityAnyBox.Name = "fromPriorityAnyBox";
			this.fromPriorityAnyBox.Size = new System.Drawing.Size(43, 17);
			this.fromPriorityAnyBox.TabIndex = 1;
			this.fromPriorityAnyBox.TabStop = true;
			this.fromPriorityAnyBox.Text = "Any";
			this.fromPriorityAnyBox.UseVisualStyleBackColor = true;
			this.fromPriorityAnyBox.CheckedChanged += new System.EventHandler(this.updateFromPriority);
			// 
			// fromPriorityFalseBox
			// 
			this.fromPriorityFalseBox.AutoSize = true;
			this.fromPriorityFalseBox.Location = new System.Drawing.Point(6, 65);
			this.fromPriorityFalseBox.Name = "fromPriorityFalseBox";
			this.fromPriorityFalseBox.Size = new System.Drawing.Size(92, 17);
			this.fromPriorityFalseBox.TabIndex = 0;
			this.fromPriorityFalseBox.Text = "Has no priority";
			this.fromPriorityFalseBox.UseVisualStyleBackColor = true;
			this.fromPriorityFalseBox.CheckedChanged += new System.EventHandler(this.updateFromPriority);
			// 
			// fromPriorityTrueBox
			// 
			this.fromPriorityTrueBox.AutoSize = true;
			this.fromPriorityTrueBox.Location = new System.Drawing.Point(6, 42);
			this.fromPriorityTrueBox.Name = "fromPriorityTrueBox";
			this.fromPriorityTrueBox.Size = new System.Drawing.Size(77, 17);
			this.fromPriorityTrueBox.TabIndex = 0;
			this.fromPriorityTrueBox.Text = "Has priority";
			this.fromPriorityTrueBox.UseVisualStyleBackColor = true;
			this.fromPriorityTrueBox.CheckedChanged += new System.EventHandler(this.updateFromPriority);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.fromYFlipAnyBox);
			this.groupBox5.Controls.Add(this.fromYFlipFalseBox);
			this.groupBox5.Controls.Add(this.fromYFlipTrueBox);
			this.groupBox5.Location = new System.Drawing.Point(158, 315);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(122, 88);
			this.groupBox5.TabIndex = 9;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Where the Y flip is...";
			// 
			// fromYFlipAnyBox
			// 
			this.fromYFlipAnyBox.AutoSize = true;
			this.fromYFlipAnyBox.Checked = true;
			this.fromYFlipAnyBox.Location = new System.Drawing.Point(6, 19);
			this.fromYFlipAnyBox.Name = "fromYFlipAnyBox";
			this.fromYFlipAnyBox.Size = new System.Drawing.Size(43, 17);
			this.fromYFlipAnyBox.TabIndex = 1;
			this.fromYFlipAnyBox.TabStop = true;
			this.fromYFlipAnyBox.Text = "Any";
			this.fromYFlipAnyBox.UseVisualStyleBackColor = true;
			this.fromYFlipAnyBox.CheckedChanged += new System.EventHandler(this.updateFromYFlip);
			// 
			// fromYFlipFalseBox
			// 
			this.fromYFlipFalseBox.AutoSize = true;
			this.fromYFlipFalseBox.Location = new System.Drawing.Point(6, 65);
			this.fromYFlipFalseBox.Name = "fromYFlipFalseBox";
			this.fromYFlipFalseBox.Size = new System.Drawing.Size(76, 17);
			this.fromYFlipFalseBox.TabIndex = 0;
			this.fromYFlipFalseBox.Text = "Not flipped";
			this.fromYFlipFalseBox.UseVisualStyleBackColor = true;
			this.fromYFlipFalseBox.CheckedChanged += new System.EventHandler(this.updateFromYFlip);
			// 
			// fromYFlipTrueBox
			// 
			this.fromYFlipTrueBox.AutoSize = true;
			this.fromYFlipTrueBox.Location = new System.Drawing.Point(6, 42);
			this.fromYFlipTrueBox.Name = "fromYFlipTrueBox";
			this.fromYFlipTrueBox.Size = new System.Drawing.Size(59, 17);
			this.fromYFlipTrueBox.TabIndex = 0;
			this.fromYFlipTrueBox.Text = "Flipped";
			this.fromYFlipTrueBox.UseVisualStyleBackColor = true;
			this.fromYFlipTrueBox.CheckedChanged += new System.EventHandler(this.updateFromYFlip);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.fromXFlipAnyBox);
			this.groupBox4.Controls.Add(this.fromXFlipFalseBox);
			this.groupBox4.Controls.Add(this.fromXFlipTrueBox);
			this.groupBox4.Location = new System.Drawing.Point(158, 150);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(122, 88);
			this.groupBox4.TabIndex = 8;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Where the X flip is...";
			// 
			// fromXFlipAnyBox
			// 
			this.fromXFlipAnyBox.AutoSize = true;
			this.fromXFlipAnyBox.Checked = true;
			this.fromXFlipAnyBox.Location = new System.Drawing.Point(6, 19);
			this.fromXFlipAnyBox.Name = "fromXFlipAnyBox";
			this.fromXFlipAnyBox.Size = new System.Drawing.Size(43, 17);
			this.fromXFlipAnyBox.TabIndex = 1;
			this.fromXFlipAnyBox.TabStop = true;
			this.fromXFlipAnyBox.Text = "Any";
			this.fromXFlipAnyBox.UseVisualStyleBackColor = true;
			this.fromXFlipAnyBox.CheckedChanged += new System.EventHandler(this.updateFromXFlip);
			// 
			// fromXFlipFalseBox
			// 
			this.fromXFlipFalseBox.AutoSize = true;
			this.fromXFlipFalseBox.Location = new System.Drawing.Point(6, 65);
			this.fromXFlipFalseBox.Name = "fromXFlipFalseBox";
			this.fromXFlipFalseBox.Size = new System.Drawing.Size(76, 17);
			this.fromXFlipFalseBox.TabIndex = 0;
			this.fromXFlipFalseBox.Text = "Not flipped";
			this.fromXFlipFalseBox.UseVisualStyleBackColor = true;
			this.fromXFlipFalseBox.CheckedChanged += new System.EventHandler(this.updateFromXFlip);
			// 
			// fromXFlipTrueBox
			// 
			this.fromXFlipTrueBox.AutoSize = true;
			this.fromXFlipTrueBox.Location = new System.Drawing.Point(6, 42);
			this.fromXFlipTrueBox.Name = "fromXFlipTrueBox";
			this.fromXFlipTrueBox.Size = new System.Drawing.Size(59, 17);
			this.fromXFlipTrueBox.TabIndex = 0;
			this.fromXFlipTrueBox.Text = "Flipped";
			this.fromXFlipTrueBox.UseVisualStyleBackColor = true;
			this.fromXFlipTrueBox.CheckedChanged += new System.EventHandler(this.updateFromXFlip);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.fromPaletteNumberBox);
			this.groupBox3.Location = new System.Drawing.Point(152, 19);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(128, 54);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Where the palette is...";
			// 
			// fromPaletteNumberBox
			// 
			this.fromPaletteNumberBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fromPaletteNumberBox.FormattingEnabled = true;
			this.fromPaletteNumberBox.Items.AddRange(new object[] {
			"Any",
			"Palette 0",
			"Palette 1",
			"Palette 2",
			"Palette 3",
			"Palette 4",
			"Palette 5",
			"Palette 6",
			"Palette 7"});
			this.fromPaletteNumberBox.Location = new System.Drawing.Point(6, 19);
			this.fromPaletteNumberBox.Name = "fromPaletteNumberBox";
			this.fromPaletteNumberBox.Size = new System.Drawing.Size(80, 21);
			this.fromPaletteNumberBox.TabIndex = 1;
			this.fromPaletteNumberBox.SelectedIndexChanged += new System.EventHandler(this.fromPaletteNumberBox_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.groupBox12);
			this.groupBox2.Controls.Add(this.groupBox11);
			this.groupBox2.Controls.Add(this.groupBox8);
			this.groupBox2.Controls.Add(this.groupBox10);
			this.groupBox2.Controls.Add(this.groupBox9);
			this.groupBox2.Location = new System.Drawing.Point(304, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(286, 575);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Replace With";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.toRangeLabel);
			this.groupBox12.Controls.Add(this.toTilemapSelector);
			this.groupBox12.Location = new System.Drawing.Point(6, 19);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(140, 550);
			this.groupBox12.TabIndex = 11;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "With these tiles...";
			// 
			// toRangeLabel
			// 
			this.toRangeLabel.AutoSize = true;
			this.toRangeLabel.Location = new System.Drawing.Point(6, 534);
			this.toRangeLabel.Name = "toRangeLabel";
			this.toRangeLabel.Size = new System.Drawing.Size(68, 13);
			this.toRangeLabel.TabIndex = 2;
			this.toRangeLabel.Text = "Range: 0 x 0";
			// 
			// toTilemapSelector
			// 
			this.toTilemapSelector.AutoMagnification = false;
			this.toTilemapSelector.AutoSize = true;
			this.toTilemapSelector.BackColor = System.Drawing.SystemColors.Control;
			this.toTilemapSelector.BackgroundColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.toTilemapSelector.BackgroundColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(96)))));
			this.toTilemapSelector.CanModify = false;
			this.toTilemapSelector.DefaultTile = null;
			this.toTilemapSelector.Location = new System.Drawing.Point(6, 19);
			this.toTilemapSelector.Magnification = 1;
			this.toTilemapSelector.Name = "toTilemapSelector";
			this.toTilemapSelector.RepeatTilemap = false;
			this.toTilemapSelector.Size = new System.Drawing.Size(128, 512);
			this.toTilemapSelector.TabIndex = 1;
			this.toTilemapSelector.TileCountX = 16;
			this.toTilemapSelector.TileCountY = 64;
			this.toTilemapSelector.TilePixelSize = 8;
			this.toTilemapSelector.TilePropertyUpdate += new TilemapEditor.TileEventHandler(this.toTilemapSelector_TilePropertyUpdate);
			this.toTilemapSelector.TilesSelecting += new TilemapEditor.TilesSelectingEventHandler(this.toTilemapSelector_TilesSelecting);
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.toPriorityOppositeBox);
			this.groupBox11.Controls.Add(this.toPriorityAnyBox);
			this.groupBox11.Controls.Add(this.toPriorityFalseBox);
			this.groupBox11.Controls.Add(this.toPriorityTrueBox);
			this.groupBox11.Location = new System.Drawing.Point(152, 455);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(122, 111);
			this.groupBox11.TabIndex = 10;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Set the priority to...";
			// 
			// toPriorityOppositeBox
			// 
			this.toPriorityOppositeBox.AutoSize = true;
			this.toPriorityOppositeBox.Location = new System.Drawing.Point(6, 88);
			this.toPriorityOppositeBox.Name = "toPriorityOppositeBox";
			this.toPriorityOppositeBox.Size = new System.Drawing.Size(67, 17);
			this.toPriorityOppositeBox.TabIndex = 3;
			this.toPriorityOppositeBox.TabStop = true;
			this.toPriorityOppositeBox.Text = "Opposite";
			this.toPriorityOppositeBox.UseVisualStyleBackColor = true;
			this.toPriorityOppositeBox.CheckedChanged += new System.EventHandler(this.updateToPriority);
			// 
			// toPriorityAnyBox
			// 
			this.toPriorityAnyBox.AutoSize = true;
			this.toPriorityAnyBox.Checked = true;
			this.toPriorityAnyBox.Location = new System.Drawing.Point(6, 19);
			this.toPriorityAnyBox.Name = "toPriorityAnyBox";
			this.toPriorityAnyBox.Size = new System.Drawing.Size(89, 17);
			this.toPriorityAnyBox.TabIndex = 1;
			this.toPriorityAnyBox.TabStop = true;
			this.toPriorityAnyBox.Text = "Don\'t change";
			this.toPriorityAnyBox.UseVisualStyleBackColor = true;
			this.toPriorityAnyBox.CheckedChanged += new System.EventHandler(this.updateToPriority);
			// 
			// toPriorityFalseBox
			// 
			this.toPriorityFalseBox.AutoSize = true;
			this.toPriorityFalseBox.Location = new System.Drawing.Point(6, 65);
			this.toPriorityFalseBox.Name = "toPriorityFalseBox";
			this.toPriorityFalseBox.Size = new System.Drawing.Size(92, 17);
			this.toPriorityFalseBox.TabIndex = 0;
			this.toPriorityFalseBox.Text = "Has no priority";
			this.toPriorityFalseBox.UseVisualStyleBackColor = true;
			this.toPriorityFalseBox.CheckedChanged += new System.EventHandler(this.updateToPriority);
			// 
			// toPriorityTrueBox
			// 
			this.toPriorityTrueBox.AutoSize = true;
			this.toPriorityTrueBox.Location = new System.Drawing.Point(6, 42);
			this.toPriorityTrueBox.Name = "toPriorityTrueBox";
			this.toPriorityTrueBox.Size = new System.Drawing.Size(77, 17);
			this.toPriorityTrueBox.TabIndex = 0;
			this.toPriorityTrueBox.Text = "Has priority";
			this.toPriorityTrueBox.UseVisualStyleBackColor = true;
			this.toPriorityTrueBox.CheckedChanged += new System.EventHandler(this.updateToPriority);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.toPaletteDontChange);
			this.groupBox8.Controls.Add(this.toPaletteDecreaseBox);
			this.groupBox8.Controls.Add(this.toPaletteIncreaseBox);
			this.groupBox8.Controls.Add(this.toPaletteChangeBox);
			this.groupBox8.Controls.Add(this.toPaletteNumberBox);
			this.groupBox8.Location = new System.Drawing.Point(152, 19);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(128, 139);
			this.groupBox8.TabIndex = 7;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Change palette...";
			// 
			// toPaletteDontChange
			// 
			this.toPaletteDontChange.AutoSize = true;
			this.toPaletteDontChange.Checked = true;
			this.toPaletteDontChange.Location = new System.Drawing.Point(6, 19);
			this.toPaletteDontChange.Name = "toPaletteDontChange";
			this.toPaletteDontChange.Size = new System.Drawing.Size(89, 17);
			this.toPaletteDontChange.TabIndex = 3;
			this.toPaletteDontChange.TabStop = true;
			this.toPaletteDontChange.Text = "Don\'t change";
			this.toPaletteDontChange.UseVisualStyleBackColor = true;
			this.toPaletteDontChange.CheckedChanged += new System.EventHandler(this.updateToPalette);
			// 
			// toPaletteDecreaseBox
			// 
			this.toPaletteDecreaseBox.AutoSize = true;
			this.toPaletteDecreaseBox.Location = new System.Drawing.Point(6, 89);
			this.toPaletteDecreaseBox.Name = "toPaletteDecreaseBox";
			this.toPaletteDecreaseBox.Size = new System.Drawing.Size(85, 17);
			this.toPaletteDecreaseBox.TabIndex = 2;
			this.toPaletteDecreaseBox.Text = "Decrease by";
			this.toPaletteDecreaseBox.UseVisualStyleBackColor = true;
			this.toPaletteDecreaseBox.CheckedChanged += new System.EventHandler(this.updateToPalette);
			// 
			// toPaletteIncreaseBox
			// 
			this.toPaletteIncreaseBox.AutoSize = true;
			this.toPaletteIncreaseBox.Location = new System.Drawing.Point(6, 66);
			this.toPaletteIncreaseBox.Name = "toPaletteIncreaseBox";
			this.toPaletteIncreaseBox.Size = new System.Drawing.Size(80, 17);
			this.toPaletteIncreaseBox.TabIndex = 2;
			this.toPaletteIncreaseBox.Text = "Increase by";
			this.toPaletteIncreaseBox.UseVisualStyleBackColor = true;
			this.toPaletteIncreaseBox.CheckedChanged += new System.EventHandler(this.updateToPalette);
			// 
			// toPaletteChangeBox
			// 
			this.toPaletteChangeBox.AutoSize = true;
			this.toPaletteChangeBox.Location = new System.Drawing.Point(6, 43);
			this.toPaletteChangeBox.Name = "toPaletteChangeBox";
			this.toPaletteChangeBox.Size = new System.Drawing.Size(74, 17);
			this.toPaletteChangeBox.TabIndex = 2;
			this.toPaletteChangeBox.Text = "Change to";
			this.toPaletteChangeBox.UseVisualStyleBackColor = true;
			this.toPaletteChangeBox.CheckedChanged += new System.EventHandler(this.updateToPalette);
			// 
			// toPaletteNumberBox
			// 
			this.toPaletteNumberBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toPaletteNumberBox.FormattingEnabled = true;
			this.toPaletteNumberBox.Items.AddRange(new object[] {
			"Palette 0",
			"Palette 1",
			"Palette 2",
			"Palette 3",
			"Palette 4",
			"Palette 5",
			"Palette 6",
			"Palette 7"});
			this.toPaletteNumberBox.Location = new System.Drawing.Point(6, 112);
			this.toPaletteNumberBox.Name = "toPaletteNumberBox";
			this.toPaletteNumberBox.Size = new System.Drawing.Size(80, 21);
			this.toPaletteNumberBox.TabIndex = 1;
			this.toPaletteNumberBox.SelectedIndexChanged += new System.EventHandler(this.toPaletteNumberBox_SelectedIndexChanged);
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.toYFlipOppositeBox);
			this.groupBox10.Controls.Add(this.toYFlipAnyBox);
			this.groupBox10.Controls.Add(this.toYFlipFalseBox);
			this.groupBox10.Controls.Add(this.toYFlipTrueBox);
			this.groupBox10.Location = new System.Drawing.Point(152, 319);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(122, 111);
			this.groupBox10.TabIndex = 9;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Set the Y flip...";
			// 
			// toYFlipOppositeBox
			// 
			this.toYFlipOppositeBox.AutoSize = true;
			this.toYFlipOppositeBox.Location = new System.Drawing.Point(6, 88);
			this.toYFlipOppositeBox.Name = "toYFlipOppositeBox";
			this.toYFlipOppositeBox.Size = new System.Drawing.Size(67, 17);
			this.toYFlipOppositeBox.TabIndex = 3;
			this.toYFlipOppositeBox.TabStop = true;
			this.toYFlipOppositeBox.Text = "Opposite";
			this.toYFlipOppositeBox.UseVisualStyleBackColor = true;
			this.toYFlipOppositeBox.CheckedChanged += new System.EventHandler(this.updateToYFlip);
			// 
			// toYFlipAnyBox
			// 
			this.toYFlipAnyBox.AutoSize = true;
			this.toYFlipAnyBox.Checked = true;
			this.toYFlipAnyBox.Location = new System.Drawing.Point(6, 19);
			this.toYFlipAnyBox.Name = "toYFlipAnyBox";
			this.toYFlipAnyBox.Size = new System.Drawing.Size(89, 17);
			this.toYFlipAnyBox.TabIndex = 1;
			this.toYFlipAnyBox.TabStop = true;
			this.toYFlipAnyBox.Text = "Don\'t change";
			this.toYFlipAnyBox.UseVisualStyleBackColor = true;
			this.toYFlipAnyBox.CheckedChanged += new System.EventHandler(this.updateToYFlip);
			// 
			// toYFlipFalseBox
			// 
			this.toYFlipFalseBox.AutoSize = true;
			this.toYFlipFalseBox.Location = new System.Drawing.Point(6, 65);
			this.toYFlipFalseBox.Name = "toYFlipFalseBox";
			this.toYFlipFalseBox.Size = new System.Drawing.Size(76, 17);
			this.toYFlipFalseBox.TabIndex = 0;
			this.toYFlipFalseBox.Text = "Not flipped";
			this.toYFlipFalseBox.UseVisualStyleBackColor = true;
			this.toYFlipFalseBox.CheckedChanged += new System.EventHandler(this.updateToYFlip);
			// 
			// toYFlipTrueBox
			// 
			this.toYFlipTrueBox.AutoSize = true;
			this.toYFlipTrueBox.Location = new System.Drawing.Point(6, 42);
			this.toYFlipTrueBox.Name = "toYFlipTrueBox";
			this.toYFlipTrueBox.Size = new System.Drawing.Size(59, 17);
			this.toYFlipTrueBox.TabIndex = 0;
			this.toYFlipTrueBox.Text = "Flipped";
			this.toYFlipTrueBox.UseVisualStyleBackColor = true;
			this.toYFlipTrueBox.CheckedChanged += new System.EventHandler(this.updateToYFlip);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.toXFlipOppositeBox);
			this.groupBox9.Controls.Add(this.toXFlipAnyBox);
			this.groupBox9.Controls.Add(this.toXFlipFalseBox);
			this.groupBox9.Controls.Add(this.toXFlipTrueBox);
			this.groupBox9.Location = new System.Drawing.Point(152, 183);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(122, 111);
			this.groupBox9.TabIndex = 8;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Set the X flip...";
			// 
			// toXFlipOppositeBox
			// 
			this.toXFlipOppositeBox.AutoSize = true;
			this.toXFlipOppositeBox.Location = new System.Drawing.Point(6, 88);
			this.toXFlipOppositeBox.Name = "toXFlipOppositeBox";
			this.toXFlipOppositeBox.Size = new System.Drawing.Size(67, 17);
			this.toXFlipOppositeBox.TabIndex = 2;
			this.toXFlipOppositeBox.TabStop = true;
			this.toXFlipOppositeBox.Text = "Opposite";
			this.toXFlipOppositeBox.UseVisualStyleBackColor = true;
			this.toXFlipOppositeBox.CheckedChanged += new System.EventHandler(this.updateToXFlip);
			// 
			// toXFlipAnyBox
			// 
			this.toXFlipAnyBox.AutoSize = true;
			this.toXFlipAnyBox.Checked = true;
			this.toXFlipAnyBox.Location = new System.Drawing.Point(6, 19);
			this.toXFlipAnyBox.Name = "toXFlipAnyBox";
			this.toXFlipAnyBox.Size = new System.Drawing.Size(89, 17);
			this.toXFlipAnyBox.TabIndex = 1;
			this.toXFlipAnyBox.TabStop = true;
			this.toXFlipAnyBox.Text = "Don\'t change";
			this.toXFlipAnyBox.UseVisualStyleBackColor = true;
			this.toXFlipAnyBox.CheckedChanged += new System.EventHandler(this.updateToXFlip);
			// 
			// toXFlipFalseBox
			// 
			this.toXFlipFalseBox.AutoSize = true;
			this.toXFlipFalseBox.Location = new System.Drawing.Point(6, 65);
			this.toXFlipFalseBox.Name = "toXFlipFalseBox";
			this.toXFlipFalseBox.Size = new System.Drawing.Size(76, 17);
			this.toXFlipFalseBox.TabIndex = 0;
			this.toXFlipFalseBox.Text = "Not flipped";
			this.toXFlipFalseBox.UseVisualStyleBackColor = true;
			this.toXFlipFalseBox.CheckedChanged += new System.EventHandler(this.updateToXFlip);
			// 
			// toXFlipTrueBox
			// 
			this.toXFlipTrueBox.AutoSize = true;
			this.toXFlipTrueBox.Location = new System.Drawing.Point(6, 42);
			this.toXFlipTrueBox.Name = "toXFlipTrueBox";
			this.toXFlipTrueBox.Size = new System.Drawing.Size(59, 17);
			this.toXFlipTrueBox.TabIndex = 0;
			this.toXFlipTrueBox.Text = "Flipped";
			this.toXFlipTrueBox.UseVisualStyleBackColor = true;
			this.toXFlipTrueBox.CheckedChanged += new System.EventHandler(this.updateToXFlip);
			// 
			// replaceButton
			// 
			this.replaceButton.Location = new System.Drawing.Point(223, 598);
			this.replaceButton.Name = "replaceButton";
			this.replaceButton.Size = new System.Drawing.Size(75, 23);
			this.replaceButton.TabIndex = 1;
			this.replaceButton.Text = "Replace";
			this.replaceButton.UseVisualStyleBackColor = true;
			this.replaceButton.Click += new System.EventHandler(this.replaceButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(304, 598);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// ReplaceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(602, 633);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.replaceButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ReplaceForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Replace Tiles";
			this.TopMost = true;
			this.groupBox1.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Label toRangeLabel;
		public TilemapEditor.TilemapEditor toTilemapSelector;
		public System.Windows.Forms.GroupBox groupBox11;
		public RadioButton toPriorityAnyBox;
		public RadioButton toPriorityFalseBox;
		public RadioButton toPriorityTrueBox;
		private System.Windows.Forms.GroupBox groupBox8;
		private RadioButton toPaletteChangeBox;
		private RadioButton toPaletteDecreaseBox;
		private RadioButton toPaletteIncreaseBox;
		public System.Windows.Forms.ComboBox toPaletteNumberBox;
		private RadioButton toPaletteDontChange;
		public System.Windows.Forms.GroupBox groupBox10;
		public RadioButton toYFlipAnyBox;
		public RadioButton toYFlipFalseBox;
		public RadioButton toYFlipTrueBox;
		public System.Windows.Forms.GroupBox groupBox9;
		public RadioButton toXFlipAnyBox;
		public RadioButton toXFlipFalseBox;
		public RadioButton toXFlipTrueBox;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label fromRangeLabel;
		public TilemapEditor.TilemapEditor fromTilemapSelector;
		public System.Windows.Forms.GroupBox groupBox6;
		public RadioButton fromPriorityAnyBox;
		public RadioButton fromPriorityFalseBox;
		public RadioButton fromPriorityTrueBox;
		public System.Windows.Forms.GroupBox groupBox5;
		public RadioButton fromYFlipAnyBox;
		public RadioButton fromYFlipFalseBox;
		public RadioButton fromYFlipTrueBox;
		public System.Windows.Forms.GroupBox groupBox4;
		public RadioButton fromXFlipAnyBox;
		public RadioButton fromXFlipFalseBox;
		public RadioButton fromXFlipTrueBox;
		private System.Windows.Forms.GroupBox groupBox3;
		public System.Windows.Forms.ComboBox fromPaletteNumberBox;
		private System.Windows.Forms.RadioButton toPriorityOppositeBox;
		private System.Windows.Forms.RadioButton toYFlipOppositeBox;
		private System.Windows.Forms.RadioButton toXFlipOppositeBox;
		private Button replaceButton;
		private Button cancelButton;
		#endregion
	}
}
