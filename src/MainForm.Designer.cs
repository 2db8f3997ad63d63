using System.Drawing;
using System.Windows.Forms;

namespace PocketMahjong
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolBar _toolBar;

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
            this._toolBar = new System.Windows.Forms.ToolBar();
            this.SuspendLayout();
            // 
            // _toolBar
            // 
            this._toolBar.Name = "_toolBar";
            this._toolBar.ButtonClick += new ToolBarButtonClickEventHandler(_toolBar_ButtonClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this._toolBar);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "MainForm";
            this.Text = "Pocket Mahjong";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
