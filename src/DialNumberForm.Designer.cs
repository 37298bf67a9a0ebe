using System.Windows.Forms;
using TELTANOR.OutlookClickToDial.Windows.Forms;
namespace TELTANOR.OutlookClickToDial.Tray
{
	partial class DialNumberForm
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialNumberForm));
			this.numberTextBox = new PhoneNumberTextBox();
			this.dialButton = new System.Windows.Forms.Button();
			this.optionsButton = new System.Windows.Forms.Button();
			this.dialAsLabel = new System.Windows.Forms.Label();
			this.dialAsNumberLabel = new System.Windows.Forms.Label();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.dialNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// dialButton
			// 
			this.dialButton.Enabled = false;
			this.dialButton.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dialButton.Location = new System.Drawing.Point(192, 56);
			this.dialButton.Name = "dialButton";
			this.dialButton.Size = new System.Drawing.Size(75, 23);
			this.dialButton.TabIndex = 1;
			this.dialButton.Text = "Dial";
			this.dialButton.UseVisualStyleBackColor = true;
			this.dialButton.Click += new System.EventHandler(this.dialButton_Click);
			// 
			// optionsButton
			// 
			this.optionsButton.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.optionsButton.Location = new System.Drawing.Point(8, 128);
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.Size = new System.Drawing.Size(75, 23);
			this.optionsButton.TabIndex = 4;
			this.optionsButton.Text = "Options";
			this.optionsButton.UseVisualStyleBackColor = true;
			this.optionsButton.Click += new System.EventHandler(this.optionsButton_Click);
			// 
			// dialAsLabel
			// 
			this.dialAsLabel.AutoSize = true;
			this.dialAsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dialAsLabel.Location = new System.Drawing.Point(8, 80);
			this.dialAsLabel.Name = "dialAsLabel";
			this.dialAsLabel.Size = new System.Drawing.Size(44, 13);
			this.dialAsLabel.TabIndex = 2;
			this.dialAsLabel.Text = "Dial as:";
			// 
			// dialAsNumberLabel
			// 
			this.dialAsNumberLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dialAsNumberLabel.Location = new System.Drawing.Point(8, 96);
			this.dialAsNumberLabel.Name = "dialAsNumberLabel";
			this.dialAsNumberLabel.Size = new System.Drawing.Size(264, 23);
			this.dialAsNumberLabel.TabIndex = 3;
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "Click to Dial";
			this.notifyIcon.Visible = true;
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dialNumberToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(153, 98);
			// 
			// dialNumberToolStripMenuItem
			// 
			this.dialNumberToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.dialNumberToolStripMenuItem.Name = "dialNumberToolStripMenuItem";
			this.dialNumberToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.dialNumberToolStripMenuItem.Text = "Dial Number...";
			this.dialNumberToolStripMenuItem.Click += new System.EventHandler(this.dialNumberToolStripMenuItem_Click);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.optionsToolStripMenuItem.Text = "Options";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// numberTextBox
			// 
			this.numberTextBox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numberTextBox.Location = new System.Drawing.Point(8, 16);
			this.numberTextBox.Name = "numberTextBox";
			this.numberTextBox.Size = new System.Drawing.Size(264, 29);
			this.numberTextBox.TabIndex = 0;
			this.numberTextBox.TextChanged += new System.EventHandler(this.numberTextBox_TextChanged);
			// 
			// DialNumberForm
			// 
			this.AcceptButton = this.dialButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(280, 160);
			this.Controls.Add(this.dialAsNumberLabel);
			this.Controls.Add(this.dialAsLabel);
			this.Controls.Add(this.optionsButton);
			this.Controls.Add(this.dialButton);
			this.Controls.Add(this.numberTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialNumberForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Dial Number";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialNumberForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialNumberForm_FormClosed);
			this.Load += new System.EventHandler(this.DialNumberForm_Load);
			this.VisibleChanged += new System.EventHandler(this.DialNumberForm_VisibleChanged);
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button dialButton;
		private System.Windows.Forms.Button optionsButton;
		private TELTANOR.OutlookClickToDial.Windows.Forms.PhoneNumberTextBox numberTextBox;
		private System.Windows.Forms.Label dialAsLabel;
		private System.Windows.Forms.Label dialAsNumberLabel;
		private NotifyIcon notifyIcon;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem dialNumberToolStripMenuItem;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
	}
}
