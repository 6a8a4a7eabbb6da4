namespace ValtaRix.CameraSensor
{
    partial class pluginLister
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pluginList = new System.Windows.Forms.ListBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pluginSettingsDock = new System.Windows.Forms.Panel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pluginList
            // 
            this.pluginList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pluginList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pluginList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginList.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.pluginList.FormattingEnabled = true;
            this.pluginList.IntegralHeight = false;
            this.pluginList.ItemHeight = 18;
            this.pluginList.Location = new System.Drawing.Point(0, 0);
            this.pluginList.Name = "pluginList";
            this.pluginList.Size = new System.Drawing.Size(202, 261);
            this.pluginList.TabIndex = 0;
            this.pluginList.SelectedIndexChanged += new System.EventHandler(this.pluginList_SelectedIndexChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.splitContainer1.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pluginList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pluginSettingsDock);
            this.splitContainer1.Size = new System.Drawing.Size(614, 263);
            this.splitContainer1.SplitterDistance = 204;
            this.splitContainer1.TabIndex = 1;
            // 
            // pluginSettingsDock
            // 
            this.pluginSettingsDock.AutoScroll = true;
            this.pluginSettingsDock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pluginSettingsDock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginSettingsDock.Location = new System.Drawing.Point(0, 0);
            this.pluginSettingsDock.Name = "pluginSettingsDock";
            this.pluginSettingsDock.Size = new System.Drawing.Size(404, 261);
            this.pluginSettingsDock.TabIndex = 0;
            // 
            // pluginLister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.Controls.Add(this.splitContainer1);
            this.Name = "pluginLister";
            this.Size = new System.Drawing.Size(614, 263);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox pluginList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pluginSettingsDock;
    }
}
