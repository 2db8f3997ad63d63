using System.Windows.Forms;

namespace PocketMahjong
{
    partial class ConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ListBox _layoutList;
        private LayoutView _layoutView;
        private CheckBox _randomCheck;
        private Button _okButton;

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
            this._layoutList = new System.Windows.Forms.ListBox();
            this._layoutView = new PocketMahjong.LayoutView();
            this._randomCheck = new System.Windows.Forms.CheckBox();
            this._okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _layoutList
            // 
            this._layoutList.DisplayMember = "Name";
            this._layoutList.Location = new System.Drawing.Point(8, 8);
            this._layoutList.Name = "_layoutList";
            this._layoutList.Size = new System.Drawing.Size(120, 160);
            this._layoutList.SelectedIndexChanged += new System.EventHandler(this._layoutList_SelectedIndexChanged);
            // 
            // _layoutView
            // 
            this._layoutView.Location = new System.Drawing.Point(136, 8);
            this._layoutView.Name = "_layoutView";
            this._layoutView.Size = new System.Drawing.Size(160, 160);
            // 
            // _randomCheck
            // 
            this._randomCheck.Location = new System.Drawing.Point(8, 176);
            this._randomCheck.Name = "_randomCheck";
            this._randomCheck.Size = new System.Drawing.Size(200, 24);
            this._randomCheck.Text = "Random deal";
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(216, 176);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(80, 24);
            this._okButton.Text = "OK";
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // ConfigForm
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(304, 208);
            this.Controls.Add(this._layoutList);
            this.Controls.Add(this._layoutView);
            this.Controls.Add(this._randomCheck);
            this.Controls.Add(this._okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tools";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
