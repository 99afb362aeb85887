namespace ZalviRa
{
    public sealed partial class ModemStatusForm
    {
        /// <summary>
        /// Контейнер компонентов формы.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освобождение используемых ресурсов.
        /// </summary>
        /// <param name="disposing">Истинен, если управляемые ресурсы нужно освободить.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация элементов формы.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbUserCloseWindow = new System.Windows.Forms.CheckBox();
            this.modemPort = new System.Windows.Forms.Label();
            this.modemPhone = new System.Windows.Forms.Label();
            this.listOfActions = new System.Windows.Forms.RichTextBox();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.bUserClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Номер для дозвона:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Порт:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbUserCloseWindow);
            this.groupBox1.Controls.Add(this.modemPort);
            this.groupBox1.Controls.Add(this.modemPhone);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(288, 85);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Параметры модема:";
            // 
            // cbUserCloseWindow
            // 
            this.cbUserCloseWindow.AutoSize = true;
            this.cbUserCloseWindow.Location = new System.Drawing.Point(9, 62);
            this.cbUserCloseWindow.Name = "cbUserCloseWindow";
            this.cbUserCloseWindow.Size = new System.Drawing.Size(272, 17);
            this.cbUserCloseWindow.TabIndex = 0;
            this.cbUserCloseWindow.Text = "Не закрывать окно после выполнения команды";
            this.cbUserCloseWindow.UseVisualStyleBackColor = true;
            this.cbUserCloseWindow.CheckedChanged += new System.EventHandler(this.cbUserCloseWindow_CheckedChanged);
            // 
            // modemPort
            // 
            this.modemPort.AutoSize = true;
            this.modemPort.Location = new System.Drawing.Point(124, 42);
            this.modemPort.Name = "modemPort";
            this.modemPort.Size = new System.Drawing.Size(16, 13);
            this.modemPort.TabIndex = 2;
            this.modemPort.Text = "---";
            // 
            // modemPhone
            // 
            this.modemPhone.AutoSize = true;
            this.modemPhone.Location = new System.Drawing.Point(124, 26);
            this.modemPhone.Name = "modemPhone";
            this.modemPhone.Size = new System.Drawing.Size(16, 13);
            this.modemPhone.TabIndex = 2;
            this.modemPhone.Text = "---";
            // 
            // listOfActions
            // 
            this.listOfActions.Location = new System.Drawing.Point(13, 104);
            this.listOfActions.Name = "listOfActions";
            this.listOfActions.ReadOnly = true;
            this.listOfActions.Size = new System.Drawing.Size(288, 150);
            this.listOfActions.TabIndex = 0;
            this.listOfActions.Text = "";
            // 
            // worker
            // 
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            // 
            // bUserClose
            // 
            this.bUserClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bUserClose.Location = new System.Drawing.Point(123, 257);
            this.bUserClose.Name = "bUserClose";
            this.bUserClose.Size = new System.Drawing.Size(66, 23);
            this.bUserClose.TabIndex = 2;
            this.bUserClose.Text = "Закрыть";
            this.bUserClose.UseVisualStyleBackColor = true;
            this.bUserClose.Visible = false;
            // 
            // ModemStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(313, 284);
            this.Controls.Add(this.bUserClose);
            this.Controls.Add(this.listOfActions);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModemStatusForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Состояние связи с модемом ...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModemStatusForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label modemPort;
        private System.Windows.Forms.Label modemPhone;
        private System.Windows.Forms.RichTextBox listOfActions;
        private System.ComponentModel.BackgroundWorker worker;
        private System.Windows.Forms.CheckBox cbUserCloseWindow;
        private System.Windows.Forms.Button bUserClose;
    }
}
