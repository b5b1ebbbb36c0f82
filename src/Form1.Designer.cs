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
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(594, 140);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 27);
            this.btnNew.TabIndex = 6;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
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
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.lblStatus);
            this.Name = "Form1";
            this.Text = "edax_analyzer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelBoard;
        private System.Windows.Forms.Label lblKifu;
        private System.Windows.Forms.TextBox txtKifu;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Label lblStatus;
    }
}
