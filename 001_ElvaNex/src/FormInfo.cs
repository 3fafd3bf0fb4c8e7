/*
 * Shows an about dialog: the designer code places five labels with placeholder text, and the Load
 * handler fills the type, version and homepage texts from ValsaRix.OPConfiguration and the
 * application's product version. Clicking the homepage label opens the configured homepage through
 * ValsaRix.m_OpenLink with the ShowError handling mode. The form derives from ValsaRix.FormOP and
 * moves the inherited ribbon bar to the bottom.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaNex {
	public class FormInfo : ValsaRix.FormOP
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.LabelX c_labelXType;
		private DevComponents.DotNetBar.LabelX c_labelXVersion;
		private DevComponents.DotNetBar.LabelX c_labelXCopyright;
		private DevComponents.DotNetBar.LabelX c_labelXHomepage;
		private DevComponents.DotNetBar.LabelX c_labelXHompageName;

		#region Windows-Form-Designer-generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInfo));
            this.c_labelXType = new DevComponents.DotNetBar.LabelX();
            this.c_labelXVersion = new DevComponents.DotNetBar.LabelX();
            this.c_labelXCopyright = new DevComponents.DotNetBar.LabelX();
            this.c_labelXHomepage = new DevComponents.DotNetBar.LabelX();
            this.c_labelXHompageName = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // c_controlOPRibbonBar
            // 
            this.c_controlOPRibbonBar.Location = new System.Drawing.Point(0, 184);
            this.c_controlOPRibbonBar.Size = new System.Drawing.Size(471, 15);
            // 
            // c_labelXType
            // 
            this.c_labelXType.BackgroundStyle.Class = "";
            this.c_labelXType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXType.Location = new System.Drawing.Point(12, 21);
            this.c_labelXType.Name = "c_labelXType";
            this.c_labelXType.Size = new System.Drawing.Size(274, 30);
            this.c_labelXType.TabIndex = 1;
            this.c_labelXType.Text = "X: ElvaNex Type";
            // 
            // c_labelXVersion
            // 
            this.c_labelXVersion.BackgroundStyle.Class = "";
            this.c_labelXVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXVersion.Location = new System.Drawing.Point(12, 57);
            this.c_labelXVersion.Name = "c_labelXVersion";
            this.c_labelXVersion.Size = new System.Drawing.Size(274, 30);
            this.c_labelXVersion.TabIndex = 2;
            this.c_labelXVersion.Text = "X: Version";
            // 
            // c_labelXCopyright
            // 
            this.c_labelXCopyright.BackgroundStyle.Class = "";
            this.c_labelXCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXCopyright.Location = new System.Drawing.Point(12, 93);
            this.c_labelXCopyright.Name = "c_labelXCopyright";
            this.c_labelXCopyright.Size = new System.Drawing.Size(378, 30);
            this.c_labelXCopyright.TabIndex = 3;
            this.c_labelXCopyright.Text = "Copyright Fabrikam Solutions 2012";
            // 
            // c_labelXHomepage
            // 
            this.c_labelXHomepage.BackgroundStyle.Class = "";
            this.c_labelXHomepage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXHomepage.Location = new System.Drawing.Point(12, 129);
            this.c_labelXHomepage.Name = "c_labelXHomepage";
            this.c_labelXHomepage.Size = new System.Drawing.Size(97, 30);
            this.c_labelXHomepage.TabIndex = 3;
            this.c_labelXHomepage.Text = "Homepage:";
            // 
            // c_labelXHompageName
            // 
            this.c_labelXHompageName.BackgroundStyle.Class = "";
            this.c_labelXHompageName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXHompageName.ForeColor = System.Drawing.Color.Navy;
            this.c_labelXHompageName.Location = new System.Drawing.Point(115, 129);
            this.c_labelXHompageName.Name = "c_labelXHompageName";
            this.c_labelXHompageName.Size = new System.Drawing.Size(246, 30);
            this.c_labelXHompageName.TabIndex = 3;
            this.c_labelXHompageName.Text = "www.vendor-site.example";
            this.c_labelXHompageName.Click += new System.EventHandler(this.e_labelXHomepage_Click);
            // 
            // FormInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(471, 199);
            this.Controls.Add(this.c_labelXHompageName);
            this.Controls.Add(this.c_labelXHomepage);
            this.Controls.Add(this.c_labelXCopyright);
            this.Controls.Add(this.c_labelXVersion);
            this.Controls.Add(this.c_labelXType);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInfo";
            this.ShowInTaskbar = false;
            this.Text = "X: Info about ElvaNex";
            this.Load += new System.EventHandler(this.FormInfo_Load);
            this.Controls.SetChildIndex(this.c_labelXType, 0);
            this.Controls.SetChildIndex(this.c_controlOPRibbonBar, 0);
            this.Controls.SetChildIndex(this.c_labelXVersion, 0);
            this.Controls.SetChildIndex(this.c_labelXCopyright, 0);
            this.Controls.SetChildIndex(this.c_labelXHomepage, 0);
            this.Controls.SetChildIndex(this.c_labelXHompageName, 0);
            this.ResumeLayout(false);

		}


		#region Construktor for Application
		public FormInfo()
		{
			InitializeComponent();
		}

		#endregion
		#region Properties for Application



		void FormInfo_Load(object sender, System.EventArgs e)
		{
			c_labelXHompageName.Text = ValsaRix.OPConfiguration.pr_URLElvaNex;
			c_labelXType.Text = ValsaRix.OPConfiguration.pr_ElvaNexExeName;
			c_labelXVersion.Text = "Version " + Application.ProductVersion;
			}
		#endregion

		private void e_labelXHomepage_Click(object sender, System.EventArgs e)
		{
			ValsaRix.enumOpenErrorHandling l_Error = ValsaRix.enumOpenErrorHandling.ShowError;
			ValsaRix.ValsaRix.m_OpenLink(ValsaRix.OPConfiguration.pr_URLElvaNex, ref l_Error);
			}
	}
}
