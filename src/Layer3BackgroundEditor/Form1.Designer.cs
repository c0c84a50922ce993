namespace Layer3BackgroundEditor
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.flipHorizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flipVerticallyStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.manageGraphicsFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.swapGraphicsFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.managePaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickStartGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.backgroundEditor = new TilemapEditor.TilemapEditor();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.paletteBox7 = new System.Windows.Forms.PictureBox();
            this.paletteBox6 = new System.Windows.Forms.PictureBox();
            this.paletteBox5 = new System.Windows.Forms.PictureBox();
            this.paletteBox4 = new System.Windows.Forms.PictureBox();
            this.paletteBox3 = new System.Windows.Forms.PictureBox();
            this.paletteBox2 = new System.Windows.Forms.PictureBox();
            this.paletteBox1 = new System.Windows.Forms.PictureBox();
            this.paletteBox0 = new System.Windows.Forms.PictureBox();
            this.paletteComboBox = new System.Windows.Forms.ComboBox();
            this.priorityCheckBox = new System.Windows.Forms.CheckBox();
            this.flipYCheckBox = new System.Windows.Forms.CheckBox();
            this.flipXCheckBox = new System.Windows.Forms.CheckBox();
            this.tileSelector = new TilemapEditor.TilemapEditor();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tilePosLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tileIndexLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tileXFlipLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tileYFlipLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tilePriorityLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tilePaletteLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.openZSTFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.flipVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changePaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.palette0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.palette1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.palette2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.palette3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.palette4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.palette5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.palette6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.palette7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox0)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(821, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.toolStripMenuItem4,
            this.openToolStripMenuItem,
            this.toolStripMenuItem3,
            this.toolStripSeparator,
            this.saveToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.newToolStripMenuItem.Text = "Import from ZST";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItem4.Text = "Import from Level";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Enabled = false;
            this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.openToolStripMenuItem.Text = "Export to ZST";
            this.openToolStripMenuItem.Visible = false;
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItem3.Text = "Import Manual";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(219, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(219, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.exitToolStripMenuItem.Text = "Close";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem1,
            this.toolStripSeparator4,
            this.flipHorizontallyToolStripMenuItem,
            this.flipVerticallyStripMenuItem,
            this.toolStripSeparator2,
            this.replaceToolStripMenuItem,
            this.toolStripSeparator5,
            this.selectAllToolStripMenuItem,
            this.deselectToolStripMenuItem,
            this.toolStripSeparator3,
            this.manageGraphicsFilesToolStripMenuItem,
            this.swapGraphicsFilesToolStripMenuItem,
            this.managePaletteToolStripMenuItem,
            this.toolStripSeparator8,
            this.optionsToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Text = "&Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.cutToolStripMenuItem.Text = "Cu&t";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(251, 22);
            this.deleteToolStripMenuItem1.Text = "Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(248, 6);
            // 
            // flipHorizontallyToolStripMenuItem
            // 
            this.flipHorizontallyToolStripMenuItem.Name = "flipHorizontallyToolStripMenuItem";
            this.flipHorizontallyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.H)));
            this.flipHorizontallyToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.flipHorizontallyToolStripMenuItem.Text = "Flip Horizontally";
            this.flipHorizontallyToolStripMenuItem.Click += new System.EventHandler(this.flipHorizontallyToolStripMenuItem_Click);
            // 
            // flipVerticallyStripMenuItem
            // 
            this.flipVerticallyStripMenuItem.Name = "flipVerticallyStripMenuItem";
            this.flipVerticallyStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.V)));
            this.flipVerticallyStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.flipVerticallyStripMenuItem.Text = "Flip Vertically";
            this.flipVerticallyStripMenuItem.Click += new System.EventHandler(this.flipVerticallyStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(248, 6);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.replaceToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.replaceToolStripMenuItem.Text = "Replace";
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(248, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // deselectToolStripMenuItem
            // 
            this.deselectToolStripMenuItem.Name = "deselectToolStripMenuItem";
            this.deselectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.deselectToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.deselectToolStripMenuItem.Text = "Deselect";
            this.deselectToolStripMenuItem.Click += new System.EventHandler(this.deselectToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(248, 6);
            // 
            // manageGraphicsFilesToolStripMenuItem
            // 
            this.manageGraphicsFilesToolStripMenuItem.Name = "manageGraphicsFilesToolStripMenuItem";
            this.manageGraphicsFilesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.manageGraphicsFilesToolStripMenuItem.Text = "Manage Graphics Files";
            this.manageGraphicsFilesToolStripMenuItem.Click += new System.EventHandler(this.manageGraphicsFilesToolStripMenuItem_Click);
            // 
            // swapGraphicsFilesToolStripMenuItem
            // 
            this.swapGraphicsFilesToolStripMenuItem.Name = "swapGraphicsFilesToolStripMenuItem";
            this.swapGraphicsFilesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.swapGraphicsFilesToolStripMenuItem.Text = "Quick Swap Graphics Files";
            this.swapGraphicsFilesToolStripMenuItem.Click += new System.EventHandler(this.swapGraphicsFilesToolStripMenuItem_Click);
            // 
            // managePaletteToolStripMenuItem
            // 
            this.managePaletteToolStripMenuItem.Name = "managePaletteToolStripMenuItem";
            this.managePaletteToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.managePaletteToolStripMenuItem.Text = "Manage Palette";
            this.managePaletteToolStripMenuItem.Click += new System.EventHandler(this.managePaletteToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(248, 6);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quickStartGuideToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // quickStartGuideToolStripMenuItem
            // 
            this.quickStartGuideToolStripMenuItem.Name = "quickStartGuideToolStripMenuItem";
            this.quickStartGuideToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.quickStartGuideToolStripMenuItem.Text = "Quick Start Guide";
            this.quickStartGuideToolStripMenuItem.Click += new System.EventHandler(this.quickStartGuideToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.backgroundEditor);
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(518, 531);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Background";
            // 
            // backgroundEditor
            // 
            this.backgroundEditor.AutoMagnification = false;
            this.backgroundEditor.BackgroundColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.backgroundEditor.BackgroundColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(96)))));
            this.backgroundEditor.CanModify = true;
            this.backgroundEditor.DefaultTile = null;
            this.backgroundEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundEditor.Location = new System.Drawing.Point(3, 16);
            this.backgroundEditor.Magnification = 1D;
            this.backgroundEditor.Name = "backgroundEditor";
            this.backgroundEditor.RepeatTilemap = true;
            this.backgroundEditor.Size = new System.Drawing.Size(512, 512);
            this.backgroundEditor.TabIndex = 0;
            this.backgroundEditor.TileCountX = 64;
            this.backgroundEditor.TileCountY = 64;
            this.backgroundEditor.TilePixelSize = 8;
            this.backgroundEditor.TilePropertyUpdate += new TilemapEditor.TileEventHandler(this.backgroundEditor_TilePropertyUpdate);
            this.backgroundEditor.TileHover += new TilemapEditor.TileHoverEventHandler(this.backgroundEditor_TileHover);
            this.backgroundEditor.TilesSelected += new TilemapEditor.TilesSelectedEventHandler(this.backgroundEditor_TilesSelected);
            this.backgroundEditor.TilesFloatPaste += new TilemapEditor.TileFloatPasteEventHandler(this.backgroundEditor_TilesFloatPaste);
            this.backgroundEditor.UndoableActionOccurred += new System.EventHandler(this.backgroundEditor_UndoableActionOccurred);
            this.backgroundEditor.SelectedTilesContextMenuShow += new System.EventHandler(this.backgroundEditor_SelectedTilesContextMenuShow);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.paletteComboBox);
            this.groupBox2.Controls.Add(this.priorityCheckBox);
            this.groupBox2.Controls.Add(this.flipYCheckBox);
            this.groupBox2.Controls.Add(this.flipXCheckBox);
            this.groupBox2.Controls.Add(this.tileSelector);
            this.groupBox2.Location = new System.Drawing.Point(542, 27);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(268, 531);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tile Selector";
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(163, 278);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(99, 43);
            this.button1.TabIndex = 5;
            this.button1.Text = "Set Selected Tile as Default Tile";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.paletteBox7);
            this.groupBox3.Controls.Add(this.paletteBox6);
            this.groupBox3.Controls.Add(this.paletteBox5);
            this.groupBox3.Controls.Add(this.paletteBox4);
            this.groupBox3.Controls.Add(this.paletteBox3);
            this.groupBox3.Controls.Add(this.paletteBox2);
            this.groupBox3.Controls.Add(this.paletteBox1);
            this.groupBox3.Controls.Add(this.paletteBox0);
            this.groupBox3.Location = new System.Drawing.Point(6, 377);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(256, 148);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Palette Viewer";
            // 
            // paletteBox7
            // 
            this.paletteBox7.Location = new System.Drawing.Point(127, 109);
            this.paletteBox7.Name = "paletteBox7";
            this.paletteBox7.Size = new System.Drawing.Size(124, 31);
            this.paletteBox7.TabIndex = 7;
            this.paletteBox7.TabStop = false;
            this.paletteBox7.Click += new System.EventHandler(this.paletteBox_Click);
            this.paletteBox7.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
            // 
            // paletteBox6
            // 
            this.paletteBox6.Location = new System.Drawing.Point(3, 109);
            this.paletteBox6.Name = "paletteBox6";
            this.paletteBox6.Size = new System.Drawing.Size(124, 31);
            this.paletteBox6.TabIndex = 6;
            this.paletteBox6.TabStop = false;
            this.paletteBox6.Click += new System.EventHandler(this.paletteBox_Click);
            this.paletteBox6.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
            // 
            // paletteBox5
            // 
            this.paletteBox5.Location = new System.Drawing.Point(127, 78);
            this.paletteBox5.Name = "paletteBox5";
            this.paletteBox5.Size = new System.Drawing.Size(124, 31);
            this.paletteBox5.TabIndex = 5;
            this.paletteBox5.TabStop = false;
            this.paletteBox5.Click += new System.EventHandler(this.paletteBox_Click);
            this.paletteBox5.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
            // 
            // paletteBox4
            // 
            this.paletteBox4.Location = new System.Drawing.Point(3, 78);
            this.paletteBox4.Name = "paletteBox4";
            this.paletteBox4.Size = new System.Drawing.Size(124, 31);
            this.paletteBox4.TabIndex = 4;
            this.paletteBox4.TabStop = false;
            this.paletteBox4.Click += new System.EventHandler(this.paletteBox_Click);
            this.paletteBox4.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
            // 
            // paletteBox3
            // 
            this.paletteBox3.Location = new System.Drawing.Point(127, 47);
            this.paletteBox3.Name = "paletteBox3";
            this.paletteBox3.Size = new System.Drawing.Size(124, 31);
            this.paletteBox3.TabIndex = 3;
            this.paletteBox3.TabStop = false;
            this.paletteBox3.Click += new System.EventHandler(this.paletteBox_Click);
            this.paletteBox3.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
            // 
            // paletteBox2
            // 
            this.paletteBox2.Location = new System.Drawing.Point(3, 47);
            this.paletteBox2.Name = "paletteBox2";
            this.paletteBox2.Size = new System.Drawing.Size(124, 31);
            this.paletteBox2.TabIndex = 2;
            this.paletteBox2.TabStop = false;
            this.paletteBox2.Click += new System.EventHandler(this.paletteBox_Click);
            this.paletteBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
            // 
            // paletteBox1
            // 
            this.paletteBox1.Location = new System.Drawing.Point(127, 16);
            this.paletteBox1.Name = "paletteBox1";
            this.paletteBox1.Size = new System.Drawing.Size(124, 31);
            this.paletteBox1.TabIndex = 1;
            this.paletteBox1.TabStop = false;
            this.paletteBox1.Click += new System.EventHandler(this.paletteBox_Click);
            this.paletteBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
            // 
            // paletteBox0
            // 
            this.paletteBox0.Location = new System.Drawing.Point(3, 16);
            this.paletteBox0.Name = "paletteBox0";
            this.paletteBox0.Size = new System.Drawing.Size(124, 31);
            this.paletteBox0.TabIndex = 0;
            this.paletteBox0.TabStop = false;
            this.paletteBox0.Click += new System.EventHandler(this.paletteBox_Click);
            this.paletteBox0.Paint += new System.Windows.Forms.PaintEventHandler(this.paletteBox_Paint);
            // 
            // paletteComboBox
            // 
            this.paletteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paletteComboBox.FormattingEnabled = true;
            this.paletteComboBox.Items.AddRange(new object[] {
            "Palette 0",
            "Palette 1",
            "Palette 2",
            "Palette 3",
            "Palette 4",
            "Palette 5",
            "Palette 6",
            "Palette 7"});
            this.paletteComboBox.Location = new System.Drawing.Point(7, 351);
            this.paletteComboBox.Name = "paletteComboBox";
            this.paletteComboBox.Size = new System.Drawing.Size(94, 21);
            this.paletteComboBox.TabIndex = 4;
            this.paletteComboBox.SelectedIndexChanged += new System.EventHandler(this.paletteComboBox_SelectedIndexChanged);
            // 
            // priorityCheckBox
            // 
            this.priorityCheckBox.AutoSize = true;
            this.priorityCheckBox.Location = new System.Drawing.Point(7, 328);
            this.priorityCheckBox.Name = "priorityCheckBox";
            this.priorityCheckBox.Size = new System.Drawing.Size(57, 17);
            this.priorityCheckBox.TabIndex = 3;
            this.priorityCheckBox.Text = "Priority";
            this.priorityCheckBox.UseVisualStyleBackColor = true;
            this.priorityCheckBox.CheckedChanged += new System.EventHandler(this.flipXCheckBox_CheckedChanged);
            // 
            // flipYCheckBox
            // 
            this.flipYCheckBox.AutoSize = true;
            this.flipYCheckBox.Location = new System.Drawing.Point(7, 305);
            this.flipYCheckBox.Name = "flipYCheckBox";
            this.flipYCheckBox.Size = new System.Drawing.Size(52, 17);
            this.flipYCheckBox.TabIndex = 2;
            this.flipYCheckBox.Text = "Flip Y";
            this.flipYCheckBox.UseVisualStyleBackColor = true;
            this.flipYCheckBox.CheckedChanged += new System.EventHandler(this.flipYCheckBox_CheckedChanged);
            // 
            // flipXCheckBox
            // 
            this.flipXCheckBox.AutoSize = true;
            this.flipXCheckBox.Location = new System.Drawing.Point(7, 282);
            this.flipXCheckBox.Name = "flipXCheckBox";
            this.flipXCheckBox.Size = new System.Drawing.Size(52, 17);
            this.flipXCheckBox.TabIndex = 1;
            this.flipXCheckBox.Text = "Flip X";
            this.flipXCheckBox.UseVisualStyleBackColor = true;
            this.flipXCheckBox.CheckedChanged += new System.EventHandler(this.flipXCheckBox_CheckedChanged);
            // 
            // tileSelector
            // 
            this.tileSelector.AutoMagnification = false;
            this.tileSelector.AutoSize = true;
            this.tileSelector.BackgroundColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.tileSelector.BackgroundColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(96)))));
            this.tileSelector.CanModify = false;
            this.tileSelector.DefaultTile = null;
            this.tileSelector.Location = new System.Drawing.Point(6, 16);
            this.tileSelector.Magnification = 1D;
            this.tileSelector.Name = "tileSelector";
            this.tileSelector.RepeatTilemap = true;
            this.tileSelector.Size = new System.Drawing.Size(256, 256);
            this.tileSelector.TabIndex = 0;
            this.tileSelector.TileCountX = 32;
            this.tileSelector.TileCountY = 32;
            this.tileSelector.TilePixelSize = 8;
            this.tileSelector.TilePropertyUpdate += new TilemapEditor.TileEventHandler(this.tileSelector_TilePropertyUpdate);
            this.tileSelector.TilesFloatPaste += new TilemapEditor.TileFloatPasteEventHandler(this.tileSelector_TilesFloatPaste);
            this.tileSelector.SelectionChanged += new System.EventHandler(this.tileSelector_SelectionChanged);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tilePosLabel,
            this.tileIndexLabel,
            this.tileXFlipLabel,
            this.tileYFlipLabel,
            this.tilePriorityLabel,
            this.tilePaletteLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 573);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(821, 24);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tilePosLabel
            // 
            this.tilePosLabel.AutoSize = false;
            this.tilePosLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tilePosLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tilePosLabel.Name = "tilePosLabel";
            this.tilePosLabel.Size = new System.Drawing.Size(99, 19);
            this.tilePosLabel.Text = "(0x333, 0x333)";
            // 
            // tileIndexLabel
            // 
            this.tileIndexLabel.AutoSize = false;
            this.tileIndexLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tileIndexLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tileIndexLabel.Name = "tileIndexLabel";
            this.tileIndexLabel.Size = new System.Drawing.Size(120, 19);
            this.tileIndexLabel.Text = "Tile Index: 0x000";
            // 
            // tileXFlipLabel
            // 
            this.tileXFlipLabel.AutoSize = false;
            this.tileXFlipLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tileXFlipLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tileXFlipLabel.Name = "tileXFlipLabel";
            this.tileXFlipLabel.Size = new System.Drawing.Size(100, 19);
            this.tileXFlipLabel.Text = "Tile X Flip: ✗";
            // 
            // tileYFlipLabel
            // 
            this.tileYFlipLabel.AutoSize = false;
            this.tileYFlipLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tileYFlipLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tileYFlipLabel.Name = "tileYFlipLabel";
            this.tileYFlipLabel.Size = new System.Drawing.Size(100, 19);
            this.tileYFlipLabel.Text = "Tile Y Flip: ✓";
            // 
            // tilePriorityLabel
            // 
            this.tilePriorityLabel.AutoSize = false;
            this.tilePriorityLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tilePriorityLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tilePriorityLabel.Name = "tilePriorityLabel";
            this.tilePriorityLabel.Size = new System.Drawing.Size(100, 19);
            this.tilePriorityLabel.Text = "Tile Priority: ✓";
            // 
            // tilePaletteLabel
            // 
            this.tilePaletteLabel.AutoSize = false;
            this.tilePaletteLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tilePaletteLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tilePaletteLabel.Name = "tilePaletteLabel";
            this.tilePaletteLabel.Size = new System.Drawing.Size(100, 19);
            this.tilePaletteLabel.Text = "Tile Palette: 0";
            // 
            // openZSTFileDialog
            // 
            this.openZSTFileDialog.Filter = "ZSNES save state files|*.zs*|Extended ZSNES states|*.z*|All files|*.*";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.toolStripSeparator6,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem5,
            this.toolStripSeparator7,
            this.toolStripMenuItem6,
            this.flipVerticallyToolStripMenuItem,
            this.changePaletteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(168, 170);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(164, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItem1.Text = "Cut";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItem2.Text = "Copy";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItem5.Text = "Paste";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(164, 6);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItem6.Text = "Flip Horizontally";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.flipHorizontallyToolStripMenuItem_Click);
            // 
            // flipVerticallyToolStripMenuItem
            // 
            this.flipVerticallyToolStripMenuItem.Name = "flipVerticallyToolStripMenuItem";
            this.flipVerticallyToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.flipVerticallyToolStripMenuItem.Text = "Flip Vertically";
            this.flipVerticallyToolStripMenuItem.Click += new System.EventHandler(this.flipVerticallyStripMenuItem_Click);
            // 
            // changePaletteToolStripMenuItem
            // 
            this.changePaletteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.palette0ToolStripMenuItem,
            this.palette1ToolStripMenuItem,
            this.palette2ToolStripMenuItem,
            this.palette3ToolStripMenuItem,
            this.palette4ToolStripMenuItem,
            this.palette5ToolStripMenuItem,
            this.palette6ToolStripMenuItem,
            this.palette7ToolStripMenuItem});
            this.changePaletteToolStripMenuItem.Name = "changePaletteToolStripMenuItem";
            this.changePaletteToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.changePaletteToolStripMenuItem.Text = "Change Palette";
            // 
            // palette0ToolStripMenuItem
            // 
            this.palette0ToolStripMenuItem.Name = "palette0ToolStripMenuItem";
            this.palette0ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.palette0ToolStripMenuItem.Text = "Palette 0";
            this.palette0ToolStripMenuItem.Click += new System.EventHandler(this.paletteToolStripMenuItem_Click);
            // 
            // palette1ToolStripMenuItem
            // 
            this.palette1ToolStripMenuItem.Name = "palette1ToolStripMenuItem";
            this.palette1ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.palette1ToolStripMenuItem.Text = "Palette 1";
            this.palette1ToolStripMenuItem.Click += new System.EventHandler(this.paletteToolStripMenuItem_Click);
            // 
            // palette2ToolStripMenuItem
            // 
            this.palette2ToolStripMenuItem.Name = "palette2ToolStripMenuItem";
            this.palette2ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.palette2ToolStripMenuItem.Text = "Palette 2";
            this.palette2ToolStripMenuItem.Click += new System.EventHandler(this.paletteToolStripMenuItem_Click);
            // 
            // palette3ToolStripMenuItem
            // 
            this.palette3ToolStripMenuItem.Name = "palette3ToolStripMenuItem";
            this.palette3ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.palette3ToolStripMenuItem.Text = "Palette 3";
            this.palette3ToolStripMenuItem.Click += new System.EventHandler(this.paletteToolStripMenuItem_Click);
            // 
            // palette4ToolStripMenuItem
            // 
            this.palette4ToolStripMenuItem.Name = "palette4ToolStripMenuItem";
            this.palette4ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.palette4ToolStripMenuItem.Text = "Palette 4";
            this.palette4ToolStripMenuItem.Click += new System.EventHandler(this.paletteToolStripMenuItem_Click);
            // 
            // palette5ToolStripMenuItem
            // 
            this.palette5ToolStripMenuItem.Name = "palette5ToolStripMenuItem";
            this.palette5ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.palette5ToolStripMenuItem.Text = "Palette 5";
            this.palette5ToolStripMenuItem.Click += new System.EventHandler(this.paletteToolStripMenuItem_Click);
            // 
            // palette6ToolStripMenuItem
            // 
            this.palette6ToolStripMenuItem.Name = "palette6ToolStripMenuItem";
            this.palette6ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.palette6ToolStripMenuItem.Text = "Palette 6";
            this.palette6ToolStripMenuItem.Click += new System.EventHandler(this.paletteToolStripMenuItem_Click);
            // 
            // palette7ToolStripMenuItem
            // 
            this.palette7ToolStripMenuItem.Name = "palette7ToolStripMenuItem";
            this.palette7ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.palette7ToolStripMenuItem.Text = "Palette 7";
            this.palette7ToolStripMenuItem.Click += new System.EventHandler(this.paletteToolStripMenuItem_Click);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(821, 597);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(837, 636);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Layer 3 Background Tilemap Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteBox0)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TilemapEditor.TilemapEditor backgroundEditor;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem flipHorizontallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem flipVerticallyStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        private TilemapEditor.TilemapEditor tileSelector;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox paletteComboBox;
        private System.Windows.Forms.CheckBox priorityCheckBox;
        private System.Windows.Forms.CheckBox flipYCheckBox;
        private System.Windows.Forms.CheckBox flipXCheckBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox paletteBox0;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.PictureBox paletteBox7;
        private System.Windows.Forms.PictureBox paletteBox6;
        private System.Windows.Forms.PictureBox paletteBox5;
        private System.Windows.Forms.PictureBox paletteBox4;
        private System.Windows.Forms.PictureBox paletteBox3;
        private System.Windows.Forms.PictureBox paletteBox2;
        private System.Windows.Forms.PictureBox paletteBox1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tileIndexLabel;
        private System.Windows.Forms.ToolStripStatusLabel tileXFlipLabel;
        private System.Windows.Forms.ToolStripStatusLabel tileYFlipLabel;
        private System.Windows.Forms.ToolStripStatusLabel tilePriorityLabel;
        private System.Windows.Forms.ToolStripStatusLabel tilePaletteLabel;
        private System.Windows.Forms.OpenFileDialog openZSTFileDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deselectToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem flipVerticallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tilePosLabel;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripMenuItem manageGraphicsFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem swapGraphicsFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem managePaletteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem quickStartGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem changePaletteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem palette0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem palette1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem palette2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem palette3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem palette4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem palette5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem palette6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem palette7ToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
