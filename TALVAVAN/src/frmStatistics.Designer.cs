namespace TALVAVAN
{
    partial class frmStatistics
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.lvwStatistics = new System.Windows.Forms.ListView();
            this.colCounter = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvwStatistics
            // 
            this.lvwStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwStatistics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCounter,
            this.colValue});
            this.lvwStatistics.FullRowSelect = true;
            this.lvwStatistics.Location = new System.Drawing.Point(8, 8);
            this.lvwStatistics.Name = "lvwStatistics";
            this.lvwStatistics.Size = new System.Drawing.Size(316, 440);
            this.lvwStatistics.TabIndex = 0;
            this.lvwStatistics.View = System.Windows.Forms.View.Details;
            // 
            // colCounter
            // 
            this.colCounter.Text = "Counter";
            this.colCounter.Width = 200;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colValue.Width = 90;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(249, 456);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmStatistics
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(332, 487);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lvwStatistics);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStatistics";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Statistics";
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.ListView lvwStatistics;
        internal System.Windows.Forms.ColumnHeader colCounter;
        internal System.Windows.Forms.ColumnHeader colValue;
        internal System.Windows.Forms.Button btnClose;
    }
}
