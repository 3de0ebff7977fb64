namespace ChordCreator
{
    public partial class MainForm :  System.Windows.Forms.Form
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
            this.chordCreator1 = new ChordCreator.ChordCreatorControl();
            this.SuspendLayout();

            this.chordCreator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chordCreator1.Location = new System.Drawing.Point(0, 0);
            this.chordCreator1.Name = "chordCreator1";
            this.chordCreator1.Size = new System.Drawing.Size(764, 566);
            this.chordCreator1.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(764, 566);
            this.Controls.Add(this.chordCreator1);
            
            this.Name = "Form1";
            this.Text = "Chord Creator version 0.3.1 beta";

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;

            this.ResumeLayout(false);
        }

        #endregion

        private ChordCreatorControl chordCreator1;
    }
}
