namespace Common.App.Anl.ImportTool
{
    partial class MainForm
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
            this.lstDatenfelder = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstDatenfelder
            // 
            this.lstDatenfelder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDatenfelder.FormattingEnabled = true;
            this.lstDatenfelder.Name = "lstDatenfelder";
            this.lstDatenfelder.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 362);
            this.Controls.Add(this.lstDatenfelder);
            this.Name = "MainForm";
            this.Text = "ImportTool";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lstDatenfelder;
    }
}
