/*
 * Keeps four ImageLists whose images are read from this control's resource file, and hands them to
 * other code through getter methods. The lists are filled once, in the constructor. Each image
 * gets a key name by its position in the stored stream, so the names must stay in the same order
 * as the images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValsaRix
{
    public class UserControlOPImageList : UserControl
    {
        #region Designer
        /// <summary>
        /// The container owns all four lists, so disposing it in Dispose also releases the lists
        /// and their images.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ImageList c_ImageList16;
        private ImageList c_ImageList8;
        private ImageList c_ImageList12;
        private ImageList c_imageList24;
        private void UserControlOPImageList_Load_1(object sender, EventArgs e)
        {
        }

        #region "Windows Form Designer generated code"


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each ImageStream is read from the resources under the list's own name. Magenta counts as
        /// transparent in the 16 and 12 lists, so those bitmaps use it as their background colour.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlOPImageList));
            this.c_ImageList16 = new System.Windows.Forms.ImageList(this.components);
            this.c_ImageList8 = new System.Windows.Forms.ImageList(this.components);
            this.c_ImageList12 = new System.Windows.Forms.ImageList(this.components);
            this.c_imageList24 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // c_ImageList16
            this.c_ImageList16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("c_ImageList16.ImageStream")));
            this.c_ImageList16.TransparentColor = System.Drawing.Color.Magenta;
            this.c_ImageList16.Images.SetKeyName(0, "C&M011_16.bmp");
            this.c_ImageList16.Images.SetKeyName(1, "Window007_16.bmp");
            this.c_ImageList16.Images.SetKeyName(2, "C&M036_16.bmp");
            this.c_ImageList16.Images.SetKeyName(3, "Write010_16.bmp");
            this.c_ImageList16.Images.SetKeyName(4, "App037_16.bmp");
            this.c_ImageList16.Images.SetKeyName(5, "Tray021_16.bmp");
            this.c_ImageList16.Images.SetKeyName(6, "Sign021_16.bmp");
            this.c_ImageList16.Images.SetKeyName(7, "Sign022_16.bmp");
            this.c_ImageList16.Images.SetKeyName(8, "C&M018_16.bmp");
            this.c_ImageList16.Images.SetKeyName(9, "C&M016_16.bmp");
            this.c_ImageList16.Images.SetKeyName(10, "Clock009_16.bmp");
            this.c_ImageList16.Images.SetKeyName(11, "Clock015_16.bmp");
            this.c_ImageList16.Images.SetKeyName(12, "C&M017_16.bmp");
            this.c_ImageList16.Images.SetKeyName(13, "Clock008_16.bmp");
            this.c_ImageList16.Images.SetKeyName(14, "File002_16.bmp");
            this.c_ImageList16.Images.SetKeyName(15, "CP049_16.bmp");
            this.c_ImageList16.Images.SetKeyName(16, "File067_16.bmp");
            this.c_ImageList16.Images.SetKeyName(17, "Sign012_16.bmp");
            this.c_ImageList16.Images.SetKeyName(18, "Sign011_16.bmp");
            this.c_ImageList16.Images.SetKeyName(19, "C&M014_16.bmp");
            this.c_ImageList16.Images.SetKeyName(20, "Other078_16.bmp");
            this.c_ImageList16.Images.SetKeyName(21, "mmcndmgr_30504_16.bmp");
            this.c_ImageList16.Images.SetKeyName(22, "Folder079_16.bmp");
            this.c_ImageList16.Images.SetKeyName(23, "Urgency1.bmp");
            this.c_ImageList16.Images.SetKeyName(24, "Urgency2.bmp");
            this.c_ImageList16.Images.SetKeyName(25, "Urgency3.bmp");
            this.c_ImageList16.Images.SetKeyName(26, "Urgency4.bmp");
            this.c_ImageList16.Images.SetKeyName(27, "Urgency5.bmp");
            this.c_ImageList16.Images.SetKeyName(28, "Sign014_16.bmp");
            this.c_ImageList16.Images.SetKeyName(29, "CallingSign_16.bmp");
            this.c_ImageList16.Images.SetKeyName(30, "User001_16.bmp");
            this.c_ImageList16.Images.SetKeyName(31, "Sorted Ascending.bmp");
            this.c_ImageList16.Images.SetKeyName(32, "Sorted Descending.bmp");
            this.c_ImageList16.Images.SetKeyName(33, "Folder129_16.bmp");
            this.c_ImageList16.Images.SetKeyName(34, "DeleteBlack_16.bmp");
            this.c_ImageList16.Images.SetKeyName(35, "OpenFile_16.bmp");
            this.c_ImageList16.Images.SetKeyName(36, "CopyLink_16.bmp");
            this.c_ImageList16.Images.SetKeyName(37, "Paste1_16.bmp");
            this.c_ImageList16.Images.SetKeyName(38, "Cut_16.bmp");
            this.c_ImageList16.Images.SetKeyName(39, "Paste_16.bmp");
            this.c_ImageList16.Images.SetKeyName(40, "Rename_16.bmp");
            this.c_ImageList16.Images.SetKeyName(41, "Attachment_16.bmp");
            this.c_ImageList16.Images.SetKeyName(42, "ExtractAttachments_16.bmp");
            this.c_ImageList16.Images.SetKeyName(43, "Send_16.bmp");
            this.c_ImageList16.Images.SetKeyName(44, "Undo_16.bmp");
            this.c_ImageList16.Images.SetKeyName(45, "CopyDocument_16.bmp");
            this.c_ImageList16.Images.SetKeyName(46, "AddToArchive_16.bmp");
            this.c_ImageList16.Images.SetKeyName(47, "DeArchive_16.bmp");
            this.c_ImageList16.Images.SetKeyName(48, "NewFolder_16.bmp");
            this.c_ImageList16.Images.SetKeyName(49, "CopyFolder_16.bmp");
            this.c_ImageList16.Images.SetKeyName(50, "ExpandFolder_16.bmp");
            this.c_ImageList16.Images.SetKeyName(51, "CollapseFolder_16.bmp");
            this.c_ImageList16.Images.SetKeyName(52, "Envelope2_16.bmp");
            this.c_ImageList16.Images.SetKeyName(53, "MailIn_16.bmp");
            this.c_ImageList16.Images.SetKeyName(54, "MailOut_16.bmp");
            this.c_ImageList16.Images.SetKeyName(55, "MailDirection_16.bmp");
            this.c_ImageList16.Images.SetKeyName(56, "ShowBody_16.bmp");
            this.c_ImageList16.Images.SetKeyName(57, "PaperClip_16.bmp");
            this.c_ImageList16.Images.SetKeyName(58, "PaperClip1_16.bmp");
            this.c_ImageList16.Images.SetKeyName(59, "MailToTask.bmp");
            this.c_ImageList16.Images.SetKeyName(60, "Pinhorizontal_16.bmp");
            this.c_ImageList16.Images.SetKeyName(61, "PinVertical_16.bmp");
            this.c_ImageList16.Images.SetKeyName(62, "AddToOP.bmp");
            this.c_ImageList16.Images.SetKeyName(63, "NewIssue02_16.bmp");
            this.c_ImageList16.Images.SetKeyName(64, "LinkToIssue_16.bmp");
            this.c_ImageList16.Images.SetKeyName(65, "IssueArchived_16.bmp");
            this.c_ImageList16.Images.SetKeyName(66, "Issue_16.bmp");
            this.c_ImageList16.Images.SetKeyName(67, "SearchInDirectory_16.bmp");
            this.c_ImageList16.Images.SetKeyName(68, "SearchInIssue_16.bmp");
            this.c_ImageList16.Images.SetKeyName(69, "SearchInElvaNex_16.bmp");
            this.c_ImageList16.Images.SetKeyName(70, "Logo_16.bmp");
            this.c_ImageList16.Images.SetKeyName(71, "SearchInElvaNex_16.bmp");
            this.c_ImageList16.Images.SetKeyName(72, "SearchInDirectory_16.bmp");
            this.c_ImageList16.Images.SetKeyName(73, "SearchInIssue_16.bmp");
            // c_ImageList8
            this.c_ImageList8.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("c_ImageList8.ImageStream")));
            this.c_ImageList8.TransparentColor = System.Drawing.Color.Transparent;
            this.c_ImageList8.Images.SetKeyName(0, "Sorted Ascending.bmp");
            // c_ImageList12
            this.c_ImageList12.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("c_ImageList12.ImageStream")));
            this.c_ImageList12.TransparentColor = System.Drawing.Color.Magenta;
            this.c_ImageList12.Images.SetKeyName(0, "Sorted Ascending.bmp");
            this.c_ImageList12.Images.SetKeyName(1, "Sorted Descending.bmp");
            // c_imageList24
            this.c_imageList24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("c_imageList24.ImageStream")));
            this.c_imageList24.TransparentColor = System.Drawing.Color.Transparent;
            this.c_imageList24.Images.SetKeyName(0, "AddToOP.bmp");
            // UserControlOPImageList
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserControlOPImageList";
            this.Size = new System.Drawing.Size(200, 185);
            this.Load += new System.EventHandler(this.UserControlOPImageList_Load_1);
            this.ResumeLayout(false);
        }


        #endregion
        #endregion

        #region Constructor
        public UserControlOPImageList()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// The getters return the same instance every time, so a change made by one caller is seen
        /// by every other user of that list.
        /// </summary>
        public ImageList m_GetImageList16()
        {
            return c_ImageList16;
        }

        public ImageList m_GetImageList8()
        {
            return c_ImageList8;
        }

        public ImageList m_GetImageList12()
        {
            return c_ImageList12;
        }

        public ImageList m_GetImageList24()
        {
            return c_imageList24;
        }
        #endregion
    }
}
