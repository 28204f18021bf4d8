namespace Cyvirex.Gui.View
{
  partial class RelationsView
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
      this.treeView = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeViewAdv();
      this.lblFilter = new System.Windows.Forms.Label();
      this.txtFilter = new System.Windows.Forms.TextBox();
      this.btnClearFilter = new System.Windows.Forms.Button();
      this.chkSelectAll = new System.Windows.Forms.CheckBox();
      this.chkMultipleExport = new System.Windows.Forms.CheckBox();
      this.lblGroupName = new System.Windows.Forms.Label();
      this.txtGroupName = new System.Windows.Forms.TextBox();
      this.lblRelationName = new System.Windows.Forms.Label();
      this.txtRelationName = new System.Windows.Forms.TextBox();
      this.lblEplanScheme = new System.Windows.Forms.Label();
      this.txtEplanScheme = new System.Windows.Forms.TextBox();
      this.btnOpenScheme = new System.Windows.Forms.Button();
      this.lblImportScript = new System.Windows.Forms.Label();
      this.txtImportScript = new System.Windows.Forms.TextBox();
      this.btnOpenScript = new System.Windows.Forms.Button();
      this.lblLanguage = new System.Windows.Forms.Label();
      this.cmbLanguage = new System.Windows.Forms.ComboBox();
      this.btnNew = new System.Windows.Forms.Button();
      this.btnNewGroup = new System.Windows.Forms.Button();
      this.btnDelete = new System.Windows.Forms.Button();
      this.btnSave = new System.Windows.Forms.Button();
      this.btnExport = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblFilter
      // 
      this.lblFilter.AutoSize = true;
      this.lblFilter.Location = new System.Drawing.Point(12, 15);
      this.lblFilter.Name = "lblFilter";
      this.lblFilter.Size = new System.Drawing.Size(36, 13);
      this.lblFilter.TabIndex = 0;
      this.lblFilter.Text = "Filter:";
      // 
      // txtFilter
      // 
      this.txtFilter.Location = new System.Drawing.Point(60, 12);
      this.txtFilter.Name = "txtFilter";
      this.txtFilter.Size = new System.Drawing.Size(200, 20);
      this.txtFilter.TabIndex = 1;
      this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
      // 
      // btnClearFilter
      // 
      this.btnClearFilter.Location = new System.Drawing.Point(266, 10);
      this.btnClearFilter.Name = "btnClearFilter";
      this.btnClearFilter.Size = new System.Drawing.Size(80, 24);
      this.btnClearFilter.TabIndex = 2;
      this.btnClearFilter.Text = "Clear";
      this.btnClearFilter.UseVisualStyleBackColor = true;
      this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
      // 
      // treeView
      // 
      this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.treeView.Location = new System.Drawing.Point(12, 40);
      this.treeView.Name = "treeView";
      this.treeView.Size = new System.Drawing.Size(334, 330);
      this.treeView.TabIndex = 3;
      this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
      // 
      // chkSelectAll
      // 
      this.chkSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkSelectAll.AutoSize = true;
      this.chkSelectAll.Location = new System.Drawing.Point(12, 378);
      this.chkSelectAll.Name = "chkSelectAll";
      this.chkSelectAll.Size = new System.Drawing.Size(130, 17);
      this.chkSelectAll.TabIndex = 4;
      this.chkSelectAll.Text = "Select / unselect all";
      this.chkSelectAll.UseVisualStyleBackColor = true;
      this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
      // 
      // chkMultipleExport
      // 
      this.chkMultipleExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkMultipleExport.AutoSize = true;
      this.chkMultipleExport.Location = new System.Drawing.Point(12, 401);
      this.chkMultipleExport.Name = "chkMultipleExport";
      this.chkMultipleExport.Size = new System.Drawing.Size(200, 17);
      this.chkMultipleExport.TabIndex = 5;
      this.chkMultipleExport.Text = "Multiple Export with seperate calls";
      this.chkMultipleExport.UseVisualStyleBackColor = true;
      // 
      // lblGroupName
      // 
      this.lblGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblGroupName.AutoSize = true;
      this.lblGroupName.Location = new System.Drawing.Point(362, 43);
      this.lblGroupName.Name = "lblGroupName";
      this.lblGroupName.Size = new System.Drawing.Size(68, 13);
      this.lblGroupName.TabIndex = 6;
      this.lblGroupName.Text = "Group name:";
      // 
      // txtGroupName
      // 
      this.txtGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.txtGroupName.Location = new System.Drawing.Point(365, 60);
      this.txtGroupName.Name = "txtGroupName";
      this.txtGroupName.Size = new System.Drawing.Size(300, 20);
      this.txtGroupName.TabIndex = 7;
      this.txtGroupName.TextChanged += new System.EventHandler(this.txtGroupName_TextChanged);
      // 
      // lblRelationName
      // 
      this.lblRelationName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblRelationName.AutoSize = true;
      this.lblRelationName.Location = new System.Drawing.Point(362, 90);
      this.lblRelationName.Name = "lblRelationName";
      this.lblRelationName.Size = new System.Drawing.Size(77, 13);
      this.lblRelationName.TabIndex = 8;
      this.lblRelationName.Text = "Relation name:";
      // 
      // txtRelationName
      // 
      this.txtRelationName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.txtRelationName.Location = new System.Drawing.Point(365, 107);
      this.txtRelationName.Name = "txtRelationName";
      this.txtRelationName.Size = new System.Drawing.Size(300, 20);
      this.txtRelationName.TabIndex = 9;
      this.txtRelationName.Validating += new System.ComponentModel.CancelEventHandler(this.txtRelationName_Validating);
      // 
      // lblEplanScheme
      // 
      this.lblEplanScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblEplanScheme.AutoSize = true;
      this.lblEplanScheme.Location = new System.Drawing.Point(362, 137);
      this.lblEplanScheme.Name = "lblEplanScheme";
      this.lblEplanScheme.Size = new System.Drawing.Size(77, 13);
      this.lblEplanScheme.TabIndex = 10;
      this.lblEplanScheme.Text = "EPLAN scheme:";
      // 
      // txtEplanScheme
      // 
      this.txtEplanScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.txtEplanScheme.Location = new System.Drawing.Point(365, 154);
      this.txtEplanScheme.Name = "txtEplanScheme";
      this.txtEplanScheme.Size = new System.Drawing.Size(264, 20);
      this.txtEplanScheme.TabIndex = 11;
      this.txtEplanScheme.TextChanged += new System.EventHandler(this.txtEplanScheme_TextChanged);
      // 
      // btnOpenScheme
      // 
      this.btnOpenScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOpenScheme.Location = new System.Drawing.Point(635, 152);
      this.btnOpenScheme.Name = "btnOpenScheme";
      this.btnOpenScheme.Size = new System.Drawing.Size(30, 24);
      this.btnOpenScheme.TabIndex = 12;
      this.btnOpenScheme.Text = "...";
      this.btnOpenScheme.UseVisualStyleBackColor = true;
      this.btnOpenScheme.Click += new System.EventHandler(this.btnOpenScheme_Click);
      // 
      // lblImportScript
      // 
      this.lblImportScript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblImportScript.AutoSize = true;
      this.lblImportScript.Location = new System.Drawing.Point(362, 184);
      this.lblImportScript.Name = "lblImportScript";
      this.lblImportScript.Size = new System.Drawing.Size(70, 13);
      this.lblImportScript.TabIndex = 13;
      this.lblImportScript.Text = "Import script:";
      // 
      // txtImportScript
      // 
      this.txtImportScript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.txtImportScript.Location = new System.Drawing.Point(365, 201);
      this.txtImportScript.Name = "txtImportScript";
      this.txtImportScript.Size = new System.Drawing.Size(264, 20);
      this.txtImportScript.TabIndex = 14;
      this.txtImportScript.TextChanged += new System.EventHandler(this.txtImportScript_TextChanged);
      // 
      // btnOpenScript
      // 
      this.btnOpenScript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOpenScript.Location = new System.Drawing.Point(635, 199);
      this.btnOpenScript.Name = "btnOpenScript";
      this.btnOpenScript.Size = new System.Drawing.Size(30, 24);
      this.btnOpenScript.TabIndex = 15;
      this.btnOpenScript.Text = "...";
      this.btnOpenScript.UseVisualStyleBackColor = true;
      this.btnOpenScript.Click += new System.EventHandler(this.btnOpenScript_Click);
      // 
      // lblLanguage
      // 
      this.lblLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblLanguage.AutoSize = true;
      this.lblLanguage.Location = new System.Drawing.Point(362, 231);
      this.lblLanguage.Name = "lblLanguage";
      this.lblLanguage.Size = new System.Drawing.Size(107, 13);
      this.lblLanguage.TabIndex = 16;
      this.lblLanguage.Text = "Displayed languages:";
      // 
      // cmbLanguage
      // 
      this.cmbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLanguage.Location = new System.Drawing.Point(365, 248);
      this.cmbLanguage.Name = "cmbLanguage";
      this.cmbLanguage.Size = new System.Drawing.Size(150, 21);
      this.cmbLanguage.TabIndex = 17;
      this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
      // 
      // btnNew
      // 
      this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnNew.Location = new System.Drawing.Point(365, 340);
      this.btnNew.Name = "btnNew";
      this.btnNew.Size = new System.Drawing.Size(105, 24);
      this.btnNew.TabIndex = 18;
      this.btnNew.Text = "New Relation";
      this.btnNew.UseVisualStyleBackColor = true;
      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      // 
      // btnNewGroup
      // 
      this.btnNewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnNewGroup.Location = new System.Drawing.Point(476, 340);
      this.btnNewGroup.Name = "btnNewGroup";
      this.btnNewGroup.Size = new System.Drawing.Size(105, 24);
      this.btnNewGroup.TabIndex = 19;
      this.btnNewGroup.Text = "New Group";
      this.btnNewGroup.UseVisualStyleBackColor = true;
      this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
      // 
      // btnDelete
      // 
      this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDelete.Location = new System.Drawing.Point(587, 340);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(78, 24);
      this.btnDelete.TabIndex = 20;
      this.btnDelete.Text = "Delete";
      this.btnDelete.UseVisualStyleBackColor = true;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnSave
      // 
      this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSave.Location = new System.Drawing.Point(365, 394);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(95, 24);
      this.btnSave.TabIndex = 21;
      this.btnSave.Text = "Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // btnExport
      // 
      this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnExport.Location = new System.Drawing.Point(468, 394);
      this.btnExport.Name = "btnExport";
      this.btnExport.Size = new System.Drawing.Size(95, 24);
      this.btnExport.TabIndex = 22;
      this.btnExport.Text = "Export";
      this.btnExport.UseVisualStyleBackColor = true;
      this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(570, 394);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(95, 24);
      this.btnCancel.TabIndex = 23;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // RelationsView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(680, 430);
      this.Controls.Add(this.lblFilter);
      this.Controls.Add(this.txtFilter);
      this.Controls.Add(this.btnClearFilter);
      this.Controls.Add(this.treeView);
      this.Controls.Add(this.chkSelectAll);
      this.Controls.Add(this.chkMultipleExport);
      this.Controls.Add(this.lblGroupName);
      this.Controls.Add(this.txtGroupName);
      this.Controls.Add(this.lblRelationName);
      this.Controls.Add(this.txtRelationName);
      this.Controls.Add(this.lblEplanScheme);
      this.Controls.Add(this.txtEplanScheme);
      this.Controls.Add(this.btnOpenScheme);
      this.Controls.Add(this.lblImportScript);
      this.Controls.Add(this.txtImportScript);
      this.Controls.Add(this.btnOpenScript);
      this.Controls.Add(this.lblLanguage);
      this.Controls.Add(this.cmbLanguage);
      this.Controls.Add(this.btnNew);
      this.Controls.Add(this.btnNewGroup);
      this.Controls.Add(this.btnDelete);
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.btnExport);
      this.Controls.Add(this.btnCancel);
      this.MinimumSize = new System.Drawing.Size(600, 400);
      this.Name = "RelationsView";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "M-Print PRO Export";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RelationsView_FormClosing);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeViewAdv treeView;
    private System.Windows.Forms.Label lblFilter;
    private System.Windows.Forms.TextBox txtFilter;
    private System.Windows.Forms.Button btnClearFilter;
    private System.Windows.Forms.CheckBox chkSelectAll;
    private System.Windows.Forms.CheckBox chkMultipleExport;
    private System.Windows.Forms.Label lblGroupName;
    private System.Windows.Forms.TextBox txtGroupName;
    private System.Windows.Forms.Label lblRelationName;
    private System.Windows.Forms.TextBox txtRelationName;
    private System.Windows.Forms.Label lblEplanScheme;
    private System.Windows.Forms.TextBox txtEplanScheme;
    private System.Windows.Forms.Button btnOpenScheme;
    private System.Windows.Forms.Label lblImportScript;
    private System.Windows.Forms.TextBox txtImportScript;
    private System.Windows.Forms.Button btnOpenScript;
    private System.Windows.Forms.Label lblLanguage;
    private System.Windows.Forms.ComboBox cmbLanguage;
    private System.Windows.Forms.Button btnNew;
    private System.Windows.Forms.Button btnNewGroup;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnExport;
    private System.Windows.Forms.Button btnCancel;
  }
}
