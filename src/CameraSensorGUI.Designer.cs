namespace ValtaRix.CameraSensor
{
    partial class CameraSensorGUI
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.videoControl1 = new ValtaRix.CameraSensor.VideoControl();
            this.pluginLister1 = new ValtaRix.CameraSensor.pluginLister();
            this.delayedThumbnailTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // videoControl1
            // 
            this.videoControl1.AutoSize = true;
            this.videoControl1.Location = new System.Drawing.Point(0, 0);
            this.videoControl1.Name = "videoControl1";
            this.videoControl1.Size = new System.Drawing.Size(320, 269);
            this.videoControl1.TabIndex = 0;
            this.videoControl1.NewFrame += new ValtaRix.CameraSensor.EveryFrameEventHandler(this.videoControl1_NewFrame);
            // 
            // pluginLister1
            // 
            this.pluginLister1.Location = new System.Drawing.Point(320, 0);
            this.pluginLister1.Name = "pluginLister1";
            this.pluginLister1.Size = new System.Drawing.Size(614, 269);
            this.pluginLister1.TabIndex = 1;
            // 
            // delayedThumbnailTimer
            // 
            this.delayedThumbnailTimer.Tick += new System.EventHandler(this.delayedThumbnailTimer_Tick);
            // 
            // CameraSensorGUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.ClientSize = new System.Drawing.Size(934, 269);
            this.Controls.Add(this.pluginLister1);
            this.Controls.Add(this.videoControl1);
            this.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CameraSensorGUI";
            this.Text = "Camera Sensor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CameraSensorGUI_FormClosing);
            this.Load += new System.EventHandler(this.CameraSensorGUI_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private VideoControl videoControl1;
        private pluginLister pluginLister1;
        private System.Windows.Forms.Timer delayedThumbnailTimer;
    }
}
