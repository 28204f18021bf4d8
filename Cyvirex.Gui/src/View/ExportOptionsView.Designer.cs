namespace Cyvirex.Gui.View
{
  partial class ExportOptionsView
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

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lblExportOptionsMessage = new System.Windows.Forms.Label();
      this.rbtnPrint = new System.Windows.Forms.RadioButton();
      this.rbtnOpen = new System.Windows.Forms.RadioButton();
      this.rbtnSave = new System.Windows.Forms.RadioButton();
      this.grpBox = new System.Windows.Forms.GroupBox();
      this.checkBoxQualityChecks = new System.Windows.Forms.CheckBox();
      this.grpBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      this.btnOk.Location = new System.Drawing.Point(74, 163);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(105, 24);
      this.btnOk.TabIndex = 0;
      this.btnOk.Text = "OK";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(192, 163);
      this.btnCancel.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(105, 24);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // lblExportOptionsMessage
      // 
      this.lblExportOptionsMessage.AutoSize = true;
      this.lblExportOptionsMessage.Location = new System.Drawing.Point(13, 13);
      this.lblExportOptionsMessage.Name = "lblExportOptionsMessage";
      this.lblExportOptionsMessage.Size = new System.Drawing.Size(145, 15);
      this.lblExportOptionsMessage.TabIndex = 2;
      this.lblExportOptionsMessage.Text = "Please select export type:";
      // 
      // rbtnPrint
      // 
      this.rbtnPrint.AutoSize = true;
      this.rbtnPrint.Location = new System.Drawing.Point(18, 19);
      this.rbtnPrint.Name = "rbtnPrint";
      this.rbtnPrint.Size = new System.Drawing.Size(109, 19);
      this.rbtnPrint.TabIndex = 3;
      this.rbtnPrint.Text = "Print export file";
      this.rbtnPrint.UseVisualStyleBackColor = true;
      this.rbtnPrint.CheckedChanged += new System.EventHandler(this.rbtnPrint_CheckedChanged);
      // 
      // rbtnOpen
      // 
      this.rbtnOpen.AutoSize = true;
      this.rbtnOpen.Location = new System.Drawing.Point(18, 42);
      this.rbtnOpen.Name = "rbtnOpen";
      this.rbtnOpen.Size = new System.Drawing.Size(199, 19);
      this.rbtnOpen.TabIndex = 4;
      this.rbtnOpen.Text = "Open export file in M-Print PRO";
      this.rbtnOpen.UseVisualStyleBackColor = true;
      this.rbtnOpen.CheckedChanged += new System.EventHandler(this.rbtnOpen_CheckedChanged);
      // 
      // rbtnSave
      // 
      this.rbtnSave.AutoSize = true;
      this.rbtnSave.Location = new System.Drawing.Point(18, 65);
      this.rbtnSave.Name = "rbtnSave";
      this.rbtnSave.Size = new System.Drawing.Size(111, 19);
      this.rbtnSave.TabIndex = 5;
      this.rbtnSave.Text = "Save export file";
      this.rbtnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.rbtnSave.UseVisualStyleBackColor = true;
      this.rbtnSave.CheckedChanged += new System.EventHandler(this.rbtnSave_CheckedChanged);
      // 
      // grpBox
      // 
      this.grpBox.Controls.Add(this.rbtnPrint);
      this.grpBox.Controls.Add(this.rbtnSave);
      this.grpBox.Controls.Add(this.rbtnOpen);
      this.grpBox.Location = new System.Drawing.Point(16, 29);
      this.grpBox.Name = "grpBox";
      this.grpBox.Size = new System.Drawing.Size(281, 101);
      this.grpBox.TabIndex = 6;
      this.grpBox.TabStop = false;
      // 
      // checkBoxQualityChecks
      // 
      this.checkBoxQualityChecks.AutoSize = true;
      this.checkBoxQualityChecks.Location = new System.Drawing.Point(34, 137);
      this.checkBoxQualityChecks.Name = "checkBoxQualityChecks";
      this.checkBoxQualityChecks.Size = new System.Drawing.Size(109, 19);
      this.checkBoxQualityChecks.TabIndex = 7;
      this.checkBoxQualityChecks.Text = "Quality Checks";
      this.checkBoxQualityChecks.UseVisualStyleBackColor = true;
      this.checkBoxQualityChecks.CheckedChanged += new System.EventHandler(this.checkBoxQualityChecks_CheckedChanged);
      // 
      // ExportOptionsView
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(314, 199);
      this.Controls.Add(this.checkBoxQualityChecks);
      this.Controls.Add(this.grpBox);
      this.Controls.Add(this.lblExportOptionsMessage);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ExportOptionsView";
      this.ShowIcon = false;
      this.Text = "Export Options";
      this.grpBox.ResumeLayout(false);
      this.grpBox.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblExportOptionsMessage;
    private System.Windows.Forms.RadioButton rbtnPrint;
    private System.Windows.Forms.RadioButton rbtnOpen;
    private System.Windows.Forms.RadioButton rbtnSave;
    private System.Windows.Forms.GroupBox grpBox;
    private System.Windows.Forms.CheckBox checkBoxQualityChecks;
  }
}
