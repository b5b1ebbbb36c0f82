namespace edax_analyzer
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBoard = new System.Windows.Forms.Panel();
            this.lblKifu = new System.Windows.Forms.Label();
            this.txtKifu = new System.Windows.Forms.TextBox();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.lblEdax = new System.Windows.Forms.Label();
            this.txtEdaxPath = new System.Windows.Forms.TextBox();
            this.lblLevel = new System.Windows.Forms.Label();
            this.numLevel = new System.Windows.Forms.NumericUpDown();
            this.btnAnalyze = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.trackBarPly = new System.Windows.Forms.TrackBar();
            this.listCandidates = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.numLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPly)).BeginInit();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panelBoard
            // 
            this.panelBoard.BackColor = System.Drawing.Color.Green;
            this.panelBoard.Location = new System.Drawing.Point(12, 12);
            this.panelBoard.Name = "panelBoard";
            this.panelBoard.Size = new System.Drawing.Size(400, 400);
            this.panelBoard.TabIndex = 0;
            this.panelBoard.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBoard_Paint);
            this.panelBoard.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelBoard_MouseClick);
            // 
            // lblKifu
            // 
            this.lblKifu.AutoSize = true;
            this.lblKifu.Location = new System.Drawing.Point(424, 12);
            this.lblKifu.Name = "lblKifu";
            this.lblKifu.Text = "棋譜";
            // 
            // txtKifu
            // 
            this.txtKifu.Location = new System.Drawing.Point(424, 30);
            this.txtKifu.Name = "txtKifu";
            this.txtKifu.Size = new System.Drawing.Size(420, 23);
            this.txtKifu.TabIndex = 1;
            // 
            // lblEdax
            // 
            this.lblEdax.AutoSize = true;
            this.lblEdax.Location = new System.Drawing.Point(424, 60);
            this.lblEdax.Name = "lblEdax";
            this.lblEdax.Text = "Edax";
            // 
            // txtEdaxPath
            // 
            this.txtEdaxPath.Location = new System.Drawing.Point(424, 78);
            this.txtEdaxPath.Name = "txtEdaxPath";
            this.txtEdaxPath.Size = new System.Drawing.Size(420, 23);
            this.txtEdaxPath.TabIndex = 2;
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(424, 112);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Text = "レベル";
            // 
            // numLevel
            // 
            this.numLevel.Location = new System.Drawing.Point(480, 108);
            this.numLevel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numLevel.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numLevel.Name = "numLevel";
            this.numLevel.Size = new System.Drawing.Size(60, 23);
            this.numLevel.TabIndex = 3;
            this.numLevel.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // btnAnalyze
            // 
            this.btnAnalyze.Location = new System.Drawing.Point(424, 140);
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Size = new System.Drawing.Size(80, 27);
            this.btnAnalyze.TabIndex = 4;
            this.btnAnalyze.Text = "Analyze";
            this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(509, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // trackBarPly
            // 
            this.trackBarPly.Location = new System.Drawing.Point(424, 175);
            this.trackBarPly.Maximum = 0;
            this.trackBarPly.Name = "trackBarPly";
            this.trackBarPly.Size = new System.Drawing.Size(420, 45);
            this.trackBarPly.TabIndex = 9;
            this.trackBarPly.ValueChanged += new System.EventHandler(this.trackBarPly_ValueChanged);
            // 
            // listCandidates
            // 
            this.listCandidates.Location = new System.Drawing.Point(424, 225);
            this.listCandidates.Name = "listCandidates";
            this.listCandidates.Size = new System.Drawing.Size(420, 187);
            this.listCandidates.TabIndex = 10;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(594, 140);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 27);
            this.btnNew.TabIndex = 6;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(679, 140);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 27);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(764, 140);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(80, 27);
            this.btnOpen.TabIndex = 8;
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 420);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(832, 20);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(860, 445);
            this.Controls.Add(this.panelBoard);
            this.Controls.Add(this.lblKifu);
            this.Controls.Add(this.txtKifu);
            this.Controls.Add(this.lblEdax);
            this.Controls.Add(this.txtEdaxPath);
            this.Controls.Add(this.lblLevel);
            this.Controls.Add(this.numLevel);
            this.Controls.Add(this.btnAnalyze);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.trackBarPly);
            this.Controls.Add(this.listCandidates);
            this.Controls.Add(this.lblStatus);
            this.Name = "Form1";
            this.Text = "edax_analyzer";
            ((System.ComponentModel.ISupportInitialize)(this.numLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPly)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelBoard;
        private System.Windows.Forms.Label lblKifu;
        private System.Windows.Forms.TextBox txtKifu;
        private System.Windows.Forms.Label lblEdax;
        private System.Windows.Forms.TextBox txtEdaxPath;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.NumericUpDown numLevel;
        private System.Windows.Forms.Button btnAnalyze;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.TrackBar trackBarPly;
        private System.Windows.Forms.ListBox listCandidates;
        private System.Windows.Forms.Label lblStatus;
    }
}
