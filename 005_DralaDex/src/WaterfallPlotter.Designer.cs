namespace DralaDex
{
    partial class WaterfallPlotter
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WaterfallPlotter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WaterfallPlotter";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WaterfallPlotter_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
