namespace BrivoZo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.folder_input = new System.Windows.Forms.FolderBrowserDialog();
            this.button_browse = new System.Windows.Forms.Button();
            this.comboBox_input = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_open_ge = new System.Windows.Forms.Button();
            this.button_convert = new System.Windows.Forms.Button();
            this.folder_output = new System.Windows.Forms.FolderBrowserDialog();
            this.comboBox_output = new System.Windows.Forms.ComboBox();
            this.label_output = new System.Windows.Forms.Label();
            this.button_browse_output = new System.Windows.Forms.Button();
            this.listView_filelist = new System.Windows.Forms.ListView();
            this.button_open = new System.Windows.Forms.Button();
            this.textBox_output = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_sec_per_pt = new System.Windows.Forms.ComboBox();
            this.checkedListBox_conv_options = new System.Windows.Forms.CheckedListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // folder_input
            // 
            this.folder_input.Description = "Open Dorleren Log Folder";
            this.folder_input.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folder_input.ShowNewFolderButton = false;
            // 
            // button_browse
            // 
            this.button_browse.Location = new System.Drawing.Point(356, 31);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new System.Drawing.Size(75, 23);
            this.button_browse.TabIndex = 1;
            this.button_browse.Text = "Browse";
            this.button_browse.UseVisualStyleBackColor = true;
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // comboBox_input
            // 
            this.comboBox_input.DisplayMember = "\"";
            this.comboBox_input.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_input.FormattingEnabled = true;
            this.comboBox_input.Location = new System.Drawing.Point(13, 33);
            this.comboBox_input.Name = "comboBox_input";
            this.comboBox_input.Size = new System.Drawing.Size(328, 21);
            this.comboBox_input.TabIndex = 3;
            this.comboBox_input.SelectedIndexChanged += new System.EventHandler(this.comboBox_input_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Log Folder";
            // 
            // button_open_ge
            // 
            this.button_open_ge.Location = new System.Drawing.Point(132, 106);
            this.button_open_ge.Name = "button_open_ge";
            this.button_open_ge.Size = new System.Drawing.Size(158, 23);
            this.button_open_ge.TabIndex = 6;
            this.button_open_ge.Text = "Open In Google Earth";
            this.button_open_ge.UseVisualStyleBackColor = true;
            this.button_open_ge.Click += new System.EventHandler(this.open_in_ge_Click);
            // 
            // button_convert
            // 
            this.button_convert.Location = new System.Drawing.Point(13, 106);
            this.button_convert.Name = "button_convert";
            this.button_convert.Size = new System.Drawing.Size(110, 23);
            this.button_convert.TabIndex = 4;
            this.button_convert.Text = "Convert To Kml";
            this.button_convert.UseVisualStyleBackColor = true;
            this.button_convert.Click += new System.EventHandler(this.button_convert_Click);
            // 
            // folder_output
            // 
            this.folder_output.Description = "Select Output Folder";
            this.folder_output.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // comboBox_output
            // 
            this.comboBox_output.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_output.FormattingEnabled = true;
            this.comboBox_output.Location = new System.Drawing.Point(12, 76);
            this.comboBox_output.Name = "comboBox_output";
            this.comboBox_output.Size = new System.Drawing.Size(329, 21);
            this.comboBox_output.TabIndex = 8;
            this.comboBox_output.SelectedIndexChanged += new System.EventHandler(this.comboBox_output_SelectedIndexChanged);
            // 
            // label_output
            // 
            this.label_output.AutoSize = true;
            this.label_output.Location = new System.Drawing.Point(13, 60);
            this.label_output.Name = "label_output";
            this.label_output.Size = new System.Drawing.Size(71, 13);
            this.label_output.TabIndex = 9;
            this.label_output.Text = "Output Folder";
            // 
            // button_browse_output
            // 
            this.button_browse_output.Location = new System.Drawing.Point(356, 77);
            this.button_browse_output.Name = "button_browse_output";
            this.button_browse_output.Size = new System.Drawing.Size(75, 23);
            this.button_browse_output.TabIndex = 10;
            this.button_browse_output.Text = "Browse";
            this.button_browse_output.UseVisualStyleBackColor = true;
            this.button_browse_output.Click += new System.EventHandler(this.button_browse_output_Click);
            // 
            // listView_filelist
            // 
            this.listView_filelist.AllowColumnReorder = true;
            this.listView_filelist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_filelist.FullRowSelect = true;
            this.listView_filelist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_filelist.HideSelection = false;
            this.listView_filelist.Location = new System.Drawing.Point(16, 149);
            this.listView_filelist.Name = "listView_filelist";
            this.listView_filelist.ShowGroups = false;
            this.listView_filelist.Size = new System.Drawing.Size(616, 190);
            this.listView_filelist.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.listView_filelist.TabIndex = 11;
            this.listView_filelist.UseCompatibleStateImageBehavior = false;
            this.listView_filelist.View = System.Windows.Forms.View.Details;
            this.listView_filelist.DoubleClick += new System.EventHandler(this.open_in_ge_Click);
            this.listView_filelist.SelectedIndexChanged += new System.EventHandler(this.listView_filelist_SelectedIndexChanged);
            // 
            // button_open
            // 
            this.button_open.Location = new System.Drawing.Point(296, 106);
            this.button_open.Name = "button_open";
            this.button_open.Size = new System.Drawing.Size(135, 23);
            this.button_open.TabIndex = 12;
            this.button_open.Text = "Open";
            this.button_open.UseVisualStyleBackColor = true;
            this.button_open.Click += new System.EventHandler(this.button_open_Click);
            // 
            // textBox_output
            // 
            this.textBox_output.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_output.Location = new System.Drawing.Point(16, 345);
            this.textBox_output.MaxLength = 327670;
            this.textBox_output.Multiline = true;
            this.textBox_output.Name = "textBox_output";
            this.textBox_output.ReadOnly = true;
            this.textBox_output.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_output.Size = new System.Drawing.Size(616, 81);
            this.textBox_output.TabIndex = 13;
            this.textBox_output.WordWrap = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(455, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Seconds Per Point";
            // 
            // comboBox_sec_per_pt
            // 
            this.comboBox_sec_per_pt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sec_per_pt.FormattingEnabled = true;
            this.comboBox_sec_per_pt.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "20",
            "30",
            "60"});
            this.comboBox_sec_per_pt.Location = new System.Drawing.Point(458, 31);
            this.comboBox_sec_per_pt.Name = "comboBox_sec_per_pt";
            this.comboBox_sec_per_pt.Size = new System.Drawing.Size(121, 21);
            this.comboBox_sec_per_pt.TabIndex = 15;
            this.comboBox_sec_per_pt.SelectedIndexChanged += new System.EventHandler(this.comboBox_sec_per_pt_SelectedIndexChanged);
            // 
            // checkedListBox_conv_options
            // 
            this.checkedListBox_conv_options.CheckOnClick = true;
            this.checkedListBox_conv_options.FormattingEnabled = true;
            this.checkedListBox_conv_options.Items.AddRange(new object[] {
            "KML Path (small)",
            "KML Points (large)"});
            this.checkedListBox_conv_options.Location = new System.Drawing.Point(459, 76);
            this.checkedListBox_conv_options.Name = "checkedListBox_conv_options";
            this.checkedListBox_conv_options.Size = new System.Drawing.Size(120, 34);
            this.checkedListBox_conv_options.TabIndex = 16;
            this.checkedListBox_conv_options.SelectedIndexChanged += new System.EventHandler(this.checkedListBox_conv_options_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(458, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Output";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 450);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkedListBox_conv_options);
            this.Controls.Add(this.comboBox_sec_per_pt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_output);
            this.Controls.Add(this.button_open);
            this.Controls.Add(this.listView_filelist);
            this.Controls.Add(this.button_browse_output);
            this.Controls.Add(this.label_output);
            this.Controls.Add(this.comboBox_output);
            this.Controls.Add(this.button_open_ge);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_convert);
            this.Controls.Add(this.comboBox_input);
            this.Controls.Add(this.button_browse);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "BrivoZo";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.FolderBrowserDialog folder_input;
        private System.Windows.Forms.FolderBrowserDialog folder_output;
        private System.Windows.Forms.Button button_browse;
        private System.Windows.Forms.Button button_open_ge;
        private System.Windows.Forms.Button button_convert;
        private System.Windows.Forms.ComboBox comboBox_input;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_output;
        private System.Windows.Forms.Label label_output;
        private System.Windows.Forms.Button button_browse_output;
        private System.Windows.Forms.ListView listView_filelist;
        private System.Windows.Forms.Button button_open;
        private System.Windows.Forms.TextBox textBox_output;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_sec_per_pt;
        private System.Windows.Forms.CheckedListBox checkedListBox_conv_options;
        private System.Windows.Forms.Label label3;
    }
}
