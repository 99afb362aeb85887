namespace ZalviRa
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class LogsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.RichTextBox _log;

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
            btOk = new System.Windows.Forms.Button();
            _log = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();

            btOk.Anchor = ((System.Windows.Forms.AnchorStyles) (AnchorStyles.Bottom));
            btOk.DialogResult = DialogResult.OK;            
            btOk.Location = new System.Drawing.Point(328, 347);
            btOk.Name = "btOk";
            btOk.Size = new System.Drawing.Size(75, 23);
            btOk.TabIndex = 0;
            btOk.Text = "Ок";
            btOk.UseVisualStyleBackColor = true;
            
            _log.Anchor = ((System.Windows.Forms.AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            _log.Location = new System.Drawing.Point(12, 12);
            _log.Name = "_log";
            _log.ReadOnly = true;
            _log.Size = new System.Drawing.Size(706, 329);
            _log.TabIndex = 1;
            _log.Text = "";
            
            this.AcceptButton = btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = btOk;
            this.ClientSize = new System.Drawing.Size(730, 382);
            this.Controls.Add(_log);
            this.Controls.Add(btOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "LogsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Логи с модема...";
            this.ResumeLayout(false);
        }
    }
}
