/*
 * Shows a dialog of eleven check boxes for the "Connection" setting group. The constructor builds
 * the controls and then fills them from setting rows read from the system connection. OK copies
 * each box's state into those same rows and into OPConfiguration, saves both, sends the
 * configuration and closes. Cancel closes without writing anything. Each setting key is spelled
 * out by hand in m_GetSettings and twice in m_SetSettings, so a renamed or added key must be
 * changed in all three places.
 */
namespace ElvaNex
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using ValsaRix;

	/// <summary>
	///  formular for opt-ins with outlook or office
	/// </summary>
	public class FormSettingsConnection : FormOP
	{
		private IContainer components;
		private ButtonX c_buttonXCancel;
		private ButtonX c_buttonXOK;
		private GroupPanel c_groupPanelStart;
		private CheckBoxX c_CheckBoxXStartOP;
		private CheckBoxX c_CheckBoxXStartOutlook;
		private GroupPanel c_GroupPanelAddtoOP;
		private CheckBoxX c_CheckBoxXAddToOPMails;
		private CheckBoxX c_CheckBoxXAddToOPPP;
		private CheckBoxX c_CheckBoxXAddToOPExcel;
		private CheckBoxX c_CheckBoxXAddToOPWord;
		private CheckBoxX c_CheckBoxXAddToOPTasks;
		private CheckBoxX c_CheckBoxXAddToOPAppointments;
		private CheckBoxX c_CheckBoxXAddToOPContacts;
		private GroupPanel c_groupPanelAddToOPBehaviour;
		private CheckBoxX c_checkBoxXHoldOnForeground;
		private CheckBoxX c_checkBoxXChangeFormOnNew;

		/// <summary>
		/// Setting rows loaded by m_GetSettings; m_SetSettings updates this same instance and
		/// writes it back, so it must be filled before OK is clicked.
		/// </summary>
		private Dictionary<int, Setting> glst_Setting;

		/// <summary>
		///  free used memory
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed when it exists, so a form without a component container
			// still disposes cleanly.
			if (disposing && components != null) { components.Dispose(); }

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds three group panels (start options, "Add To" triggers, dialog behaviour) and wires
		/// the OK and Cancel handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettingsConnection));
			this.c_buttonXCancel = new DevComponents.DotNetBar.ButtonX();
			this.c_buttonXOK = new DevComponents.DotNetBar.ButtonX();
			this.c_groupPanelStart = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.c_CheckBoxXStartOutlook = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_CheckBoxXStartOP = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_GroupPanelAddtoOP = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.c_CheckBoxXAddToOPPP = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_CheckBoxXAddToOPExcel = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_CheckBoxXAddToOPTasks = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_CheckBoxXAddToOPContacts = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_CheckBoxXAddToOPAppointments = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_CheckBoxXAddToOPWord = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_CheckBoxXAddToOPMails = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_groupPanelAddToOPBehaviour = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.c_checkBoxXChangeFormOnNew = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_checkBoxXHoldOnForeground = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.c_groupPanelStart.SuspendLayout();
			this.c_GroupPanelAddtoOP.SuspendLayout();
			this.c_groupPanelAddToOPBehaviour.SuspendLayout();
			this.SuspendLayout();
			// 
			// c_buttonXCancel
			// 
			this.c_buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.c_buttonXCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.c_buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.c_buttonXCancel.Location = new System.Drawing.Point(424, 539);
			this.c_buttonXCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_buttonXCancel.Name = "c_buttonXCancel";
			this.c_buttonXCancel.Size = new System.Drawing.Size(113, 32);
			this.c_buttonXCancel.TabIndex = 3;
			this.c_buttonXCancel.Text = "X:Cancel";
			this.c_buttonXCancel.Click += new System.EventHandler(this.e_buttonXCancel_Click);
			// 
			// c_buttonXOK
			// 
			this.c_buttonXOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.c_buttonXOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.c_buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.c_buttonXOK.Location = new System.Drawing.Point(275, 539);
			this.c_buttonXOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_buttonXOK.Name = "c_buttonXOK";
			this.c_buttonXOK.Size = new System.Drawing.Size(113, 32);
			this.c_buttonXOK.TabIndex = 2;
			this.c_buttonXOK.Text = "X:Ok";
			this.c_buttonXOK.Click += new System.EventHandler(this.e_buttonXOK_Click);
			// 
			// c_groupPanelStart
			// 
			this.c_groupPanelStart.CanvasColor = System.Drawing.SystemColors.Control;
			this.c_groupPanelStart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.c_groupPanelStart.Controls.Add(this.c_CheckBoxXStartOutlook);
			this.c_groupPanelStart.Controls.Add(this.c_CheckBoxXStartOP);
			this.c_groupPanelStart.Location = new System.Drawing.Point(13, 15);
			this.c_groupPanelStart.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_groupPanelStart.Name = "c_groupPanelStart";
			this.c_groupPanelStart.Size = new System.Drawing.Size(524, 97);
			this.c_groupPanelStart.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.c_groupPanelStart.Style.BackColorGradientAngle = 90;
			this.c_groupPanelStart.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.c_groupPanelStart.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_groupPanelStart.Style.BorderBottomWidth = 1;
			this.c_groupPanelStart.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.c_groupPanelStart.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_groupPanelStart.Style.BorderLeftWidth = 1;
			this.c_groupPanelStart.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_groupPanelStart.Style.BorderRightWidth = 1;
			this.c_groupPanelStart.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_groupPanelStart.Style.BorderTopWidth = 1;
			this.c_groupPanelStart.Style.Class = "";
			this.c_groupPanelStart.Style.CornerDiameter = 4;
			this.c_groupPanelStart.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.c_groupPanelStart.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.c_groupPanelStart.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.c_groupPanelStart.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.c_groupPanelStart.StyleMouseDown.Class = "";
			this.c_groupPanelStart.StyleMouseOver.Class = "";
			this.c_groupPanelStart.TabIndex = 4;
			this.c_groupPanelStart.Text = "X: Start Options";
			// 
			// c_CheckBoxXStartOutlook
			// 
			this.c_CheckBoxXStartOutlook.BackColor = System.Drawing.Color.Transparent;
			this.c_CheckBoxXStartOutlook.BackgroundStyle.Class = "";
			this.c_CheckBoxXStartOutlook.Location = new System.Drawing.Point(16, 41);
			this.c_CheckBoxXStartOutlook.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_CheckBoxXStartOutlook.Name = "c_CheckBoxXStartOutlook";
			this.c_CheckBoxXStartOutlook.Size = new System.Drawing.Size(372, 25);
			this.c_CheckBoxXStartOutlook.TabIndex = 0;
			this.c_CheckBoxXStartOutlook.Text = "X: Start Outlook with ElvaNex";
			// 
			// c_CheckBoxXStartOP
			// 
			this.c_CheckBoxXStartOP.BackColor = System.Drawing.Color.Transparent;
			this.c_CheckBoxXStartOP.BackgroundStyle.Class = "";
			this.c_CheckBoxXStartOP.Location = new System.Drawing.Point(16, 9);
			this.c_CheckBoxXStartOP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_CheckBoxXStartOP.Name = "c_CheckBoxXStartOP";
			this.c_CheckBoxXStartOP.Size = new System.Drawing.Size(372, 25);
			this.c_CheckBoxXStartOP.TabIndex = 0;
			this.c_CheckBoxXStartOP.Text = "X: Start ElvaNex with MS Office Programs";
			// 
			// c_GroupPanelAddtoOP
			// 
			this.c_GroupPanelAddtoOP.CanvasColor = System.Drawing.SystemColors.Control;
			this.c_GroupPanelAddtoOP.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.c_GroupPanelAddtoOP.Controls.Add(this.c_CheckBoxXAddToOPPP);
			this.c_GroupPanelAddtoOP.Controls.Add(this.c_CheckBoxXAddToOPExcel);
			this.c_GroupPanelAddtoOP.Controls.Add(this.c_CheckBoxXAddToOPTasks);
			this.c_GroupPanelAddtoOP.Controls.Add(this.c_CheckBoxXAddToOPContacts);
			this.c_GroupPanelAddtoOP.Controls.Add(this.c_CheckBoxXAddToOPAppointments);
			this.c_GroupPanelAddtoOP.Controls.Add(this.c_CheckBoxXAddToOPWord);
			this.c_GroupPanelAddtoOP.Controls.Add(this.c_CheckBoxXAddToOPMails);
			this.c_GroupPanelAddtoOP.Location = new System.Drawing.Point(13, 136);
			this.c_GroupPanelAddtoOP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_GroupPanelAddtoOP.Name = "c_GroupPanelAddtoOP";
			this.c_GroupPanelAddtoOP.Size = new System.Drawing.Size(524, 246);
			this.c_GroupPanelAddtoOP.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.c_GroupPanelAddtoOP.Style.BackColorGradientAngle = 90;
			this.c_GroupPanelAddtoOP.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.c_GroupPanelAddtoOP.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_GroupPanelAddtoOP.Style.BorderBottomWidth = 1;
			this.c_GroupPanelAddtoOP.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.c_GroupPanelAddtoOP.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_GroupPanelAddtoOP.Style.BorderLeftWidth = 1;
			this.c_GroupPanelAddtoOP.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_GroupPanelAddtoOP.Style.BorderRightWidth = 1;
			this.c_GroupPanelAddtoOP.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_GroupPanelAddtoOP.Style.BorderTopWidth = 1;
			this.c_GroupPanelAddtoOP.Style.Class = "";
			this.c_GroupPanelAddtoOP.Style.CornerDiameter = 4;
			this.c_GroupPanelAddtoOP.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.c_GroupPanelAddtoOP.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.c_GroupPanelAddtoOP.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.c_GroupPanelAddtoOP.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.c_GroupPanelAddtoOP.StyleMouseDown.Class = "";
			this.c_GroupPanelAddtoOP.StyleMouseOver.Class = "";
			this.c_GroupPanelAddtoOP.TabIndex = 5;
			this.c_GroupPanelAddtoOP.Text = "X: Show \"Add To ElvaNex\"";
			// 
			// c_CheckBoxXAddToOPPP
			// 
			this.c_CheckBoxXAddToOPPP.BackColor = System.Drawing.Color.Transparent;
			this.c_CheckBoxXAddToOPPP.BackgroundStyle.Class = "";
			this.c_CheckBoxXAddToOPPP.Location = new System.Drawing.Point(16, 190);
			this.c_CheckBoxXAddToOPPP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_CheckBoxXAddToOPPP.Name = "c_CheckBoxXAddToOPPP";
			this.c_CheckBoxXAddToOPPP.Size = new System.Drawing.Size(372, 28);
			this.c_CheckBoxXAddToOPPP.TabIndex = 0;
			this.c_CheckBoxXAddToOPPP.Text = "X: When Saving PowerPoint Documents";
			// 
			// c_CheckBoxXAddToOPExcel
			// 
			this.c_CheckBoxXAddToOPExcel.BackColor = System.Drawing.Color.Transparent;
			this.c_CheckBoxXAddToOPExcel.BackgroundStyle.Class = "";
			this.c_CheckBoxXAddToOPExcel.Location = new System.Drawing.Point(16, 159);
			this.c_CheckBoxXAddToOPExcel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_CheckBoxXAddToOPExcel.Name = "c_CheckBoxXAddToOPExcel";
			this.c_CheckBoxXAddToOPExcel.Size = new System.Drawing.Size(372, 28);
			this.c_CheckBoxXAddToOPExcel.TabIndex = 0;
			this.c_CheckBoxXAddToOPExcel.Text = "X: When Saving Excel Documents";
			// 
			// c_CheckBoxXAddToOPTasks
			// 
			this.c_CheckBoxXAddToOPTasks.BackColor = System.Drawing.Color.Transparent;
			this.c_CheckBoxXAddToOPTasks.BackgroundStyle.Class = "";
			this.c_CheckBoxXAddToOPTasks.Location = new System.Drawing.Point(16, 36);
			this.c_CheckBoxXAddToOPTasks.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_CheckBoxXAddToOPTasks.Name = "c_CheckBoxXAddToOPTasks";
			this.c_CheckBoxXAddToOPTasks.Size = new System.Drawing.Size(372, 28);
			this.c_CheckBoxXAddToOPTasks.TabIndex = 0;
			this.c_CheckBoxXAddToOPTasks.Text = "X: When Saving Tasks";
			// 
			// c_CheckBoxXAddToOPContacts
			// 
			this.c_CheckBoxXAddToOPContacts.BackColor = System.Drawing.Color.Transparent;
			this.c_CheckBoxXAddToOPContacts.BackgroundStyle.Class = "";
			this.c_CheckBoxXAddToOPContacts.Location = new System.Drawing.Point(16, 97);
			this.c_CheckBoxXAddToOPContacts.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_CheckBoxXAddToOPContacts.Name = "c_CheckBoxXAddToOPContacts";
			this.c_CheckBoxXAddToOPContacts.Size = new System.Drawing.Size(372, 28);
			this.c_CheckBoxXAddToOPContacts.TabIndex = 0;
			this.c_CheckBoxXAddToOPContacts.Text = "X: When Saving Contacts";
			// 
			// c_CheckBoxXAddToOPAppointments
			// 
			this.c_CheckBoxXAddToOPAppointments.BackColor = System.Drawing.Color.Transparent;
			this.c_CheckBoxXAddToOPAppointments.BackgroundStyle.Class = "";
			this.c_CheckBoxXAddToOPAppointments.Location = new System.Drawing.Point(16, 66);
			this.c_CheckBoxXAddToOPAppointments.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_CheckBoxXAddToOPAppointments.Name = "c_CheckBoxXAddToOPAppointments";
			this.c_CheckBoxXAddToOPAppointments.Size = new System.Drawing.Size(372, 28);
			this.c_CheckBoxXAddToOPAppointments.TabIndex = 0;
			this.c_CheckBoxXAddToOPAppointments.Text = "X: When Saving Appointments";
			// 
			// c_CheckBoxXAddToOPWord
			// 
			this.c_CheckBoxXAddToOPWord.BackColor = System.Drawing.Color.Transparent;
			this.c_CheckBoxXAddToOPWord.BackgroundStyle.Class = "";
			this.c_CheckBoxXAddToOPWord.Location = new System.Drawing.Point(16, 128);
			this.c_CheckBoxXAddToOPWord.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_CheckBoxXAddToOPWord.Name = "c_CheckBoxXAddToOPWord";
			this.c_CheckBoxXAddToOPWord.Size = new System.Drawing.Size(372, 28);
			this.c_CheckBoxXAddToOPWord.TabIndex = 0;
			this.c_CheckBoxXAddToOPWord.Text = "X: When Saving Word Documents";
			// 
			// c_CheckBoxXAddToOPMails
			// 
			this.c_CheckBoxXAddToOPMails.BackColor = System.Drawing.Color.Transparent;
			this.c_CheckBoxXAddToOPMails.BackgroundStyle.Class = "";
			this.c_CheckBoxXAddToOPMails.Location = new System.Drawing.Point(16, 4);
			this.c_CheckBoxXAddToOPMails.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_CheckBoxXAddToOPMails.Name = "c_CheckBoxXAddToOPMails";
			this.c_CheckBoxXAddToOPMails.Size = new System.Drawing.Size(372, 28);
			this.c_CheckBoxXAddToOPMails.TabIndex = 0;
			this.c_CheckBoxXAddToOPMails.Text = "X: When Sending Mails";
			// 
			// c_groupPanelAddToOPBehaviour
			// 
			this.c_groupPanelAddToOPBehaviour.CanvasColor = System.Drawing.SystemColors.Control;
			this.c_groupPanelAddToOPBehaviour.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.c_groupPanelAddToOPBehaviour.Controls.Add(this.c_checkBoxXHoldOnForeground);
			this.c_groupPanelAddToOPBehaviour.Controls.Add(this.c_checkBoxXChangeFormOnNew);
			this.c_groupPanelAddToOPBehaviour.Location = new System.Drawing.Point(13, 413);
			this.c_groupPanelAddToOPBehaviour.Name = "c_groupPanelAddToOPBehaviour";
			this.c_groupPanelAddToOPBehaviour.Size = new System.Drawing.Size(523, 107);
			this.c_groupPanelAddToOPBehaviour.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.c_groupPanelAddToOPBehaviour.Style.BackColorGradientAngle = 90;
			this.c_groupPanelAddToOPBehaviour.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.c_groupPanelAddToOPBehaviour.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_groupPanelAddToOPBehaviour.Style.BorderBottomWidth = 1;
			this.c_groupPanelAddToOPBehaviour.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.c_groupPanelAddToOPBehaviour.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_groupPanelAddToOPBehaviour.Style.BorderLeftWidth = 1;
			this.c_groupPanelAddToOPBehaviour.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_groupPanelAddToOPBehaviour.Style.BorderRightWidth = 1;
			this.c_groupPanelAddToOPBehaviour.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.c_groupPanelAddToOPBehaviour.Style.BorderTopWidth = 1;
			this.c_groupPanelAddToOPBehaviour.Style.Class = "";
			this.c_groupPanelAddToOPBehaviour.Style.CornerDiameter = 4;
			this.c_groupPanelAddToOPBehaviour.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.c_groupPanelAddToOPBehaviour.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.c_groupPanelAddToOPBehaviour.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.c_groupPanelAddToOPBehaviour.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.c_groupPanelAddToOPBehaviour.StyleMouseDown.Class = "";
			this.c_groupPanelAddToOPBehaviour.StyleMouseOver.Class = "";
			this.c_groupPanelAddToOPBehaviour.TabIndex = 6;
			this.c_groupPanelAddToOPBehaviour.Text = "X: Dialog Add To ElvaNex";
			// 
			// c_checkBoxXChangeFormOnNew
			// 
			this.c_checkBoxXChangeFormOnNew.BackColor = System.Drawing.Color.Transparent;
			this.c_checkBoxXChangeFormOnNew.BackgroundStyle.Class = "";
			this.c_checkBoxXChangeFormOnNew.Location = new System.Drawing.Point(16, 10);
			this.c_checkBoxXChangeFormOnNew.Margin = new System.Windows.Forms.Padding(4);
			this.c_checkBoxXChangeFormOnNew.Name = "c_checkBoxXChangeFormOnNew";
			this.c_checkBoxXChangeFormOnNew.Size = new System.Drawing.Size(372, 28);
			this.c_checkBoxXChangeFormOnNew.TabIndex = 0;
			this.c_checkBoxXChangeFormOnNew.Text = "X: Change To Main Form for new Issues";
			// 
			// c_checkBoxXHoldOnForeground
			// 
			this.c_checkBoxXHoldOnForeground.BackColor = System.Drawing.Color.Transparent;
			this.c_checkBoxXHoldOnForeground.BackgroundStyle.Class = "";
			this.c_checkBoxXHoldOnForeground.Location = new System.Drawing.Point(16, 42);
			this.c_checkBoxXHoldOnForeground.Margin = new System.Windows.Forms.Padding(4);
			this.c_checkBoxXHoldOnForeground.Name = "c_checkBoxXHoldOnForeground";
			this.c_checkBoxXHoldOnForeground.Size = new System.Drawing.Size(372, 28);
			this.c_checkBoxXHoldOnForeground.TabIndex = 0;
			this.c_checkBoxXHoldOnForeground.Text = "X: Hold Dialog on Foreground";
			// 
			// FormSettingsConnection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(548, 593);
			this.Controls.Add(this.c_groupPanelAddToOPBehaviour);
			this.Controls.Add(this.c_GroupPanelAddtoOP);
			this.Controls.Add(this.c_groupPanelStart);
			this.Controls.Add(this.c_buttonXCancel);
			this.Controls.Add(this.c_buttonXOK);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSettingsConnection";
			this.ShowInTaskbar = false;
			this.Text = "Office Connection Options";
			this.Controls.SetChildIndex(this.c_buttonXOK, 0);
			this.Controls.SetChildIndex(this.c_buttonXCancel, 0);
			this.Controls.SetChildIndex(this.c_groupPanelStart, 0);
			this.Controls.SetChildIndex(this.c_GroupPanelAddtoOP, 0);
			this.Controls.SetChildIndex(this.c_groupPanelAddToOPBehaviour, 0);
			this.c_groupPanelStart.ResumeLayout(false);
			this.c_GroupPanelAddtoOP.ResumeLayout(false);
			this.c_groupPanelAddToOPBehaviour.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// formular for opt-ins with outlook or office
		/// </summary>
		public FormSettingsConnection()
		{
			// The check boxes are created here, so this must run before m_GetSettings, which
			// writes their Checked state.
			this.InitializeComponent();
			this.m_GetSettings();
		}

		#region logic

		/// <summary>
		///  restore the settings from the database
		/// </summary>
		private void m_GetSettings()
		{
			// The filter selects only the Connection group; the result is cast to a dictionary,
			// and a query that returns any other type throws here.
			this.glst_Setting = (Dictionary<int, Setting>)OP_Data.Select
				<Setting>("SettingGroup = Connection", OP_Data.ConnOP_System);

			foreach (Setting lo_Setting in glst_Setting.Values)
			{
				// Each row's key picks its check box; a key not listed is ignored and a box with
				// no row keeps its default of unchecked. If a key appears twice, the later row
				// wins. A value Convert.ToBoolean cannot read throws, which makes the constructor
				// fail.
				switch (lo_Setting.SettingKey)
				{
				case "StartOP":
					this.c_CheckBoxXStartOP.Checked = Convert.ToBoolean(lo_Setting.SettingValue);
					break;
				case "StartOutlook":
					this.c_CheckBoxXStartOutlook.Checked = Convert.ToBoolean(lo_Setting.SettingValue);
					break;
				case "AddToOPMails":
					this.c_CheckBoxXAddToOPMails.Checked = Convert.ToBoolean(lo_Setting.SettingValue);
					break;
				case "AddToOPTasks":
					this.c_CheckBoxXAddToOPTasks.Checked = Convert.ToBoolean(lo_Setting.SettingValue);
					break;
				case "AddToOPAppointments":
					this.c_CheckBoxXAddToOPAppointments.Checked = Convert.ToBoolean(lo_Setting.SettingValue);
					break;
				case "AddToOPContacts":
					this.c_CheckBoxXAddToOPContacts.Checked = Convert.ToBoolean(lo_Setting.SettingValue);
					break;
				case "AddToOPWord":
					this.c_CheckBoxXAddToOPWord.Checked = Convert.ToBoolean(lo_Setting.SettingValue);
					break;
				case "AddToOPExcel":
					this.c_CheckBoxXAddToOPExcel.Checked = Convert.ToBoolean(lo_Setting.SettingValue);
					break;
				case "AddToOPPP":
					this.c_CheckBoxXAddToOPPP.Checked = Convert.ToBoolean(lo_Setting.SettingValue);
					break;
				case "HoldOnForeground":
					this.c_checkBoxXHoldOnForeground.Checked = Convert.ToBoolean
						(lo_Setting.SettingValue);
					break;
				case "ChangeFormOnNew":
					this.c_checkBoxXChangeFormOnNew.Checked = Convert.ToBoolean
						(lo_Setting.SettingValue);
					break;
				}
			}
		}

		/// <summary>
		///  save the values into the database
		/// </summary>
		private void m_SetSettings()
		{
			// Stores each box's state in glst_Setting under group "Connection"; the key strings
			// must match the switch cases in m_GetSettings, or the value saved here is not
			// restored next time.
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "StartOP",
				this.c_CheckBoxXStartOP.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "StartOutlook",
				this.c_CheckBoxXStartOutlook.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "AddToOPMails",
				this.c_CheckBoxXAddToOPMails.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "AddToOPTasks",
				this.c_CheckBoxXAddToOPTasks.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "AddToOPAppointments",
				this.c_CheckBoxXAddToOPAppointments.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "AddToOPContacts",
				this.c_CheckBoxXAddToOPContacts.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "AddToOPWord",
				this.c_CheckBoxXAddToOPWord.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "AddToOPExcel",
				this.c_CheckBoxXAddToOPExcel.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "AddToOPPP",
				this.c_CheckBoxXAddToOPPP.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "HoldOnForeground",
				this.c_checkBoxXHoldOnForeground.Checked);
			OPSettingTools.m_MoveToDictionary
				(this.glst_Setting, "Connection", "ChangeFormOnNew",
				this.c_checkBoxXChangeFormOnNew.Checked);

			// The same eleven values also go into OPConfiguration, so the running configuration
			// changes without reloading from the database.
			OPConfiguration.m_SetSetting("StartOP", this.c_CheckBoxXStartOP.Checked);
			OPConfiguration.m_SetSetting("StartOutlook", this.c_CheckBoxXStartOutlook.Checked);
			OPConfiguration.m_SetSetting("AddToOPMails", this.c_CheckBoxXAddToOPMails.Checked);
			OPConfiguration.m_SetSetting("AddToOPTasks", this.c_CheckBoxXAddToOPTasks.Checked);
			OPConfiguration.m_SetSetting
				("AddToOPAppointments", this.c_CheckBoxXAddToOPAppointments.Checked);
			OPConfiguration.m_SetSetting
				("AddToOPContacts", this.c_CheckBoxXAddToOPContacts.Checked);
			OPConfiguration.m_SetSetting("AddToOPWord", this.c_CheckBoxXAddToOPWord.Checked);
			OPConfiguration.m_SetSetting("AddToOPExcel", this.c_CheckBoxXAddToOPExcel.Checked);
			OPConfiguration.m_SetSetting("AddToOPPP", this.c_CheckBoxXAddToOPPP.Checked);
			OPConfiguration.m_SetSetting
				("HoldOnForeground", this.c_checkBoxXHoldOnForeground.Checked);
			OPConfiguration.m_SetSetting
				("ChangeFormOnNew", this.c_checkBoxXChangeFormOnNew.Checked);

			// The configuration is saved first, then the updated setting rows are written back to
			// the database.
			OPConfiguration.m_SaveSettings();
			OPSettingTools.m_WriteSetting(this.glst_Setting);
		}

		#endregion

		#region eventhandling

		/// <summary>
		///  click on ok button -> save settings and close this form
		/// </summary>
		private void e_buttonXOK_Click(object sender, EventArgs e)
		{
			// m_SetSettings has already put the new values into OPConfiguration, so the send that
			// follows passes on the edited state.
			this.m_SetSettings();
			OPConfiguration.m_SendConfiguration();
			this.Close();
		}

		/// <summary>
		///  click on cancel button -> close this form without saving
		/// </summary>
		private void e_buttonXCancel_Click(object sender, EventArgs e)
		{
			// Only m_SetSettings writes settings, so closing here leaves both the database and
			// OPConfiguration as they were.
			this.Close();
		}

		#endregion
	}
}
