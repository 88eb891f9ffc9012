/*
 * Shows a fixed-size modal about box with the application name and the running assembly's version;
 * its single button closes it with OK whether clicked or triggered by Enter or Escape.
 */
using System;
using System.Windows.Forms;

namespace CharPad
{
	public class Form_CP_About_Free : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lab_AppName;
		private Label lab_Version;
		private Button btn_Ok;
		
		public Form_CP_About_Free(Form_CP_Main owner)
		{
			InitializeComponent();
			this.DoubleBuffered = true;

			Text = "About " + Form_CP_Main.AppName;
			lab_AppName.Text = Form_CP_Main.AppName;
			// Version.ToString gives the four-part major.minor.build.revision form of the
			// executing assembly's version.
			lab_Version.Text = "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.lab_AppName = new System.Windows.Forms.Label();
			this.lab_Version = new System.Windows.Forms.Label();
			this.btn_Ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lab_AppName
			// 
			this.lab_AppName.AutoSize = true;
			this.lab_AppName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_AppName.Location = new System.Drawing.Point(10, 15);
			this.lab_AppName.Name = "lab_AppName";
			this.lab_AppName.Size = new System.Drawing.Size(80, 13);
			this.lab_AppName.TabIndex = 0;
			// 
			// lab_Version
			// 
			this.lab_Version.AutoSize = true;
			this.lab_Version.Location = new System.Drawing.Point(10, 35);
			this.lab_Version.Name = "lab_Version";
			this.lab_Version.Size = new System.Drawing.Size(80, 13);
			this.lab_Version.TabIndex = 1;
			// 
			// btn_Ok
			// 
			this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_Ok.Location = new System.Drawing.Point(135, 65);
			this.btn_Ok.Name = "btn_Ok";
			this.btn_Ok.Size = new System.Drawing.Size(75, 23);
			this.btn_Ok.TabIndex = 2;
			this.btn_Ok.Text = "Ok";
			this.btn_Ok.UseVisualStyleBackColor = true;
			// 
			// Form_CP_About_Free
			// 
			this.AcceptButton = this.btn_Ok;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btn_Ok;
			this.ClientSize = new System.Drawing.Size(220, 98);
			this.Controls.Add(this.btn_Ok);
			this.Controls.Add(this.lab_Version);
			this.Controls.Add(this.lab_AppName);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_CP_About_Free";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
