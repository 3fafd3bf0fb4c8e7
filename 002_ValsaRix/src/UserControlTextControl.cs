/*
 * Hosts a TX Text Control editor with its button bar and a DotNetBar context menu inside a
 * WinForms user control. Content leaves through m_GetContent as RTF behind an "RTF" plus tab
 * prefix, and returns through m_SetContent, which strips that prefix and gives empty content the
 * shared standard format. That format is one static OPInputFormat for all instances. It is read
 * lazily, at most once, from the "CM"/"StandardFormat" user setting as XML, and it is replaced
 * from the context menu. Files dragged in, or found in the clipboard's file list, are sorted by
 * extension into a stream type or an image flag by m_CheckDraggedFiles; the drop and paste
 * handlers then read those fields. Text changes and image resizes raise ContentChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TXTextControl;
using DevComponents.DotNetBar;


namespace ValsaRix
{
    /// <summary>
    /// TextControl with DotNetBar Controls.
    /// To set the Back ground color, do this:
    /// myUserControl.BackColor = System.Drawing.ColorTranslator.FromHtml("#DDDDDD");
    /// </summary>
    public class UserControlTextControl : UserControl
    {

        public UserControlTextControl()
        {
            InitializeComponent();
            // m_Initialize wires up c_textControl, c_buttonBar and the context menu, which only
            // exist once InitializeComponent has created them, so this call must come second.
            m_Initialize();
        }

        
        /// <summary>
        /// This structure has all of the properties of the InputFormat class
        /// that shall be preserved as "Standard Format".
        /// You cannot reset the standard format other than deleting the value in the user settings.
        /// When you change the standard format by user, it is automatically stored to the settings.
        /// Deleting the text and check the standard format will format the empty text with the standard values.
        /// </summary>
        public struct OPInputFormat
        {
            /// <summary>
            /// Is false in a new struct, and becomes true only after a successful settings read or
            /// through the pr_StandardFormat setter; m_SetContent applies the standard format only
            /// when it is true.
            /// </summary>
            public bool IsSet;
            public bool AllFrameLines;
            /// <summary>
            /// The nullable members copy nullable InputFormat properties as they are, so a null
            /// read from the control is stored and later written back unchanged.
            /// </summary>
            public Nullable<bool> Bold;
            public Nullable<int> BottomDistance;
            public bool BottomFrameLine;
            public bool BoxFrame;
            public Nullable<char> BulletCharacter;
            public Nullable<bool> BulletedList;
            public Nullable<bool> Centered;
            public string FontFamily;
            public Nullable<int> FontSize;
            public Nullable<int> HangingIndent;
            public bool InnerHorizontalFrameLines;
            public bool InnerVerticalFrameLines;
            public Nullable<bool> Italic;
            public Nullable<bool> Justified;
            public Nullable<bool> LeftAligned;
            public bool LeftFrameLine;
            public Nullable<int> LeftIndent;
            public Nullable<int> LineSpacing;
            public Nullable<bool> NumberedList;
            public NumberFormat NumberedListFormat;
            public NumberFormat[] NumberFormats;
            public Nullable<bool> RightAligned;
            public bool RightFrameLine;
            public Nullable<int> RightIndent;
            public Nullable<bool> Strikeout;
            public Nullable<bool> StructuredList;
            public NumberFormat StructuredListFormat;
            public string StyleName;
            public string[] StyleNames;
            public Nullable<bool> Subscript;
            public Nullable<bool> Superscript;
            public Nullable<System.Drawing.Color> TextBackColor;
            public Nullable<System.Drawing.Color> TextColor;
            public Nullable<int> TopDistance;
            public bool TopFrameLine;
            public Nullable<bool> Underline;
            /// <summary>
            /// m_ConvertInputFormat casts the enum to int and m_SetFormatToStandard casts it back,
            /// so the serialized XML carries a plain number.
            /// </summary>
            public int UnderlineStyle; // This is an integer because TextControl.FontUnderlineStyle has a bug (see code)
            public FontUnderlineStyle[] UnderlineStyles;
        }

        /// <summary>
        /// Static, so one standard format is shared by every instance in the process; saving it
        /// from any editor's context menu changes it for all of them.
        /// </summary>
        private static OPInputFormat g_StandardFormat = new OPInputFormat();
        /// <summary>
        /// Keeps the settings lookup to one attempt per process, even when the setting is missing
        /// or its XML cannot be parsed.
        /// </summary>
        private static bool g_StandardFormatHasBeenRead = false;



        /// <summary>
        /// The getter returns a copy of the struct, so changing the returned value does nothing to
        /// the shared format. For example, if the first call finds no setting, exists stays false
        /// and the flag is set; the default struct with IsSet false is returned, and later calls
        /// skip the lookup.
        /// </summary>
        private static OPInputFormat pr_StandardFormat
        {
            get
            {
                if (g_StandardFormat.IsSet == false 
                    && g_StandardFormatHasBeenRead == false)
                {
                    bool exists = false;
                    string v_cString = ValsaRix.GetUserSetting(
                        "CM",
                        "StandardFormat",
                        out exists);
                    // The flag is set before parsing, so XML that fails to parse is not retried on
                    // every later access.
                    g_StandardFormatHasBeenRead = true; // don't check any more 

                    if (exists)
                    {
                        // If XMLToStruct throws, the assignment never happens, g_StandardFormat
                        // keeps its default, and IsSet stays false.
                        try
                        {
                            g_StandardFormat = (OPInputFormat)ValsaRix.XMLToStruct<OPInputFormat>(v_cString);
                            // This is forced after deserializing, so the flag no longer depends on
                            // whatever value the stored XML held.
                            g_StandardFormat.IsSet = true; //mark that it has been read
                        }
                        catch (Exception e) //ok, wrong xml or so (or first version!)
                        {
                            // do nothing: keep default settings
                        }
                    }
                }

                return g_StandardFormat;

            }

            // Forcing IsSet here means the format is applied to later empty content, even when the
            // caller passes a struct built by m_ConvertInputFormat with IsSet false.
            set
            {
                g_StandardFormat = value;
                g_StandardFormat.IsSet = true;
            }
        }




        /// <summary>
        /// The parent form of this usercontrol
        /// </summary>
        public Issue pr_Issue
        {
            get { return gstr_Issue; }
            set { gstr_Issue = value; }
        }

        public delegate void delegateTextChanged();
        /// <summary>
        /// Has no arguments; it is raised from the Changed and ImageSized handlers, and a
        /// subscriber must read the content itself.
        /// </summary>
        public event delegateTextChanged ContentChanged;


        /// <summary>
        /// Returns an empty string, not an empty RTF document, when there is neither text nor an
        /// image. Otherwise it saves RTF and prefixes it with the 4 characters "RTF" plus tab,
        /// which m_SetContent removes with Substring(4).
        /// </summary>
        public string m_GetContent()
        {
            if (c_textControl.Text == string.Empty
                && (c_textControl.Images == null
                    || c_textControl.Images.Count == 0))
            {
                return string.Empty;
            }
            string v_TXString;
            SaveSettings saveSettings = new SaveSettings();

            // Saving images as data puts them inside the RTF string, so m_SetContent can restore
            // them from that string alone.
            saveSettings.ImageSaveMode = ImageSaveMode.SaveAsData;
            c_textControl.Save(out v_TXString,
                StringStreamType.RichTextFormat,
                saveSettings);
            v_TXString = @"RTF" + "\t" + v_TXString;

            return v_TXString;
        }

        public string m_GetText()
        {
            return this.c_textControl.Text;
        }

        public void m_SetContent(string p_Content)
        {
            if (p_Content == null)
            {
                p_Content = string.Empty;
            }
            // Clearing the images first means content loaded below never sits next to images left
            // from the previous content.
            if (c_textControl.Images != null)
            {
                c_textControl.Images.Clear(); // to prevent an exception when setting "" as a value, 
                                              // even if there is an image. It does not destroy the rest.
            }

            // A bare prefix with nothing after it becomes empty, so it goes down the plain-text
            // branch and also qualifies for the standard format below.
            if (p_Content == "RTF" + "\t")
            { // there is no content, but the text formatting of an old rtf exists
                p_Content = "";
            }

            // IndexOf being 0 means the string starts with the prefix; Substring(4) skips the 3
            // letters and the tab. Anything else, including RTF without the prefix, is set as
            // plain text.
            if (p_Content.IndexOf(@"RTF" + "\t") == 0)
            { // remove the RTF specifier, the RTF formatting will then start at the 4th character
                c_textControl.Load(p_Content.Substring(4), StringStreamType.RichTextFormat);
            }
            else
            {
                c_textControl.Text = p_Content;
            }

            // Only empty content gets the standard format; loaded content keeps its own
            // formatting. Reading pr_StandardFormat here may trigger the one-time settings lookup.
            if (p_Content == string.Empty && pr_StandardFormat.IsSet)
            {
                m_SetFormatToStandard();

            }
        }



        /// <summary>
        /// Using the defined values from the structure, the standard format will be set.
        /// Please note:  An "Impossible Cast Error" for underline style will be catched.
        ///     This seems to be a bug in Text Control!
        /// </summary>
        private void m_SetFormatToStandard()
        {


            // Each access to pr_StandardFormat returns a fresh copy of the static struct; after
            // the first read, none of these accesses touches the settings.
            c_textControl.InputFormat.AllFrameLines = pr_StandardFormat.AllFrameLines;
            c_textControl.InputFormat.Bold = pr_StandardFormat.Bold;
            c_textControl.InputFormat.BottomDistance = pr_StandardFormat.BottomDistance;
            c_textControl.InputFormat.BottomFrameLine = pr_StandardFormat.BottomFrameLine;
            c_textControl.InputFormat.BoxFrame = pr_StandardFormat.BoxFrame;
            c_textControl.InputFormat.BulletCharacter = pr_StandardFormat.BulletCharacter;
            c_textControl.InputFormat.BulletedList = pr_StandardFormat.BulletedList;
            c_textControl.InputFormat.Centered = pr_StandardFormat.Centered;
            c_textControl.InputFormat.FontFamily = pr_StandardFormat.FontFamily;
            c_textControl.InputFormat.FontSize = pr_StandardFormat.FontSize;
            c_textControl.InputFormat.HangingIndent = pr_StandardFormat.HangingIndent;
            c_textControl.InputFormat.InnerHorizontalFrameLines = pr_StandardFormat.InnerHorizontalFrameLines;
            c_textControl.InputFormat.InnerVerticalFrameLines = pr_StandardFormat.InnerVerticalFrameLines;
            c_textControl.InputFormat.Italic = pr_StandardFormat.Italic;
            c_textControl.InputFormat.Justified = pr_StandardFormat.Justified;
            c_textControl.InputFormat.LeftAligned = pr_StandardFormat.LeftAligned;
            c_textControl.InputFormat.LeftFrameLine = pr_StandardFormat.LeftFrameLine;
            c_textControl.InputFormat.LeftIndent = pr_StandardFormat.LeftIndent;
            c_textControl.InputFormat.LineSpacing = pr_StandardFormat.LineSpacing;
            c_textControl.InputFormat.NumberedList = pr_StandardFormat.NumberedList;
            c_textControl.InputFormat.NumberedListFormat = pr_StandardFormat.NumberedListFormat;
            c_textControl.InputFormat.RightAligned = pr_StandardFormat.RightAligned;
            c_textControl.InputFormat.RightFrameLine = pr_StandardFormat.RightFrameLine;
            c_textControl.InputFormat.RightIndent = pr_StandardFormat.RightIndent;
            c_textControl.InputFormat.Strikeout = pr_StandardFormat.Strikeout;
            c_textControl.InputFormat.StructuredList = pr_StandardFormat.StructuredList;
            c_textControl.InputFormat.StructuredListFormat = pr_StandardFormat.StructuredListFormat;
            c_textControl.InputFormat.Subscript = pr_StandardFormat.Subscript;
            c_textControl.InputFormat.Superscript = pr_StandardFormat.Superscript;
            c_textControl.InputFormat.TextBackColor = pr_StandardFormat.TextBackColor;
            c_textControl.InputFormat.TextColor = pr_StandardFormat.TextColor;
            c_textControl.InputFormat.TopDistance = pr_StandardFormat.TopDistance;
            c_textControl.InputFormat.TopFrameLine = pr_StandardFormat.TopFrameLine;


            // Underline is set outside the try, so it still applies when the style assignment
            // below throws.
            c_textControl.InputFormat.Underline = pr_StandardFormat.Underline;
            // Catching the exception keeps every property set above in place if the cast or the
            // assignment of the underline style fails.
            try
            {
                if (pr_StandardFormat.UnderlineStyle != 20992) 
                    // There seems to be a bug in TextControl: getInputFormat will always return an UnderlineStyle = "Underline".
                    // 20992 is the integer value of the defined FontUnderlineStyle "Underline".
                {

                    c_textControl.InputFormat.UnderlineStyle = (FontUnderlineStyle)pr_StandardFormat.UnderlineStyle;
                }
            }
            catch (Exception) //InvalidCastException
            {
            }
        }


        /// <summary>
        /// Helper function to store the input format - for settings.
        /// Because not all of the properties are set when you get the inputformat,
        /// I convert it into another structure.
        /// </summary>
        /// <param name="p_InputFormat"></param>
        /// <returns></returns>
        private OPInputFormat m_ConvertInputFormat(InputFormat p_InputFormat)
        {
            // The result has IsSet false; it becomes true only when m_SetStandardFormat assigns it
            // through the pr_StandardFormat setter.
            OPInputFormat r_Result = new OPInputFormat();
            r_Result.AllFrameLines = p_InputFormat.AllFrameLines;
            r_Result.Bold = p_InputFormat.Bold;
            r_Result.BottomDistance = p_InputFormat.BottomDistance;
            r_Result.BottomFrameLine = p_InputFormat.BottomFrameLine;
            r_Result.BoxFrame = p_InputFormat.BoxFrame;
            r_Result.BulletCharacter = p_InputFormat.BulletCharacter;
            r_Result.BulletedList = p_InputFormat.BulletedList;
            r_Result.Centered = p_InputFormat.Centered;
            r_Result.FontFamily = p_InputFormat.FontFamily;
            r_Result.FontSize = p_InputFormat.FontSize;
            r_Result.HangingIndent = p_InputFormat.HangingIndent;
            r_Result.InnerHorizontalFrameLines = p_InputFormat.InnerHorizontalFrameLines;
            r_Result.InnerVerticalFrameLines = p_InputFormat.InnerVerticalFrameLines;
            r_Result.Italic = p_InputFormat.Italic;
            r_Result.Justified = p_InputFormat.Justified;
            r_Result.LeftAligned = p_InputFormat.LeftAligned;
            r_Result.LeftFrameLine = p_InputFormat.LeftFrameLine;
            r_Result.LeftIndent = p_InputFormat.LeftIndent;
            r_Result.LineSpacing = p_InputFormat.LineSpacing;
            r_Result.NumberedList = p_InputFormat.NumberedList;
            r_Result.NumberedListFormat = p_InputFormat.NumberedListFormat;
            r_Result.RightAligned = p_InputFormat.RightAligned;
            r_Result.RightFrameLine = p_InputFormat.RightFrameLine;
            r_Result.RightIndent = p_InputFormat.RightIndent;
            r_Result.Strikeout = p_InputFormat.Strikeout;
            r_Result.StructuredList = p_InputFormat.StructuredList;
            r_Result.StructuredListFormat = p_InputFormat.StructuredListFormat;
            r_Result.StyleName = p_InputFormat.StyleName;
            r_Result.Subscript = p_InputFormat.Subscript;
            r_Result.Superscript = p_InputFormat.Superscript;
            r_Result.TextBackColor = p_InputFormat.TextBackColor;
            r_Result.TextColor = p_InputFormat.TextColor;
            r_Result.TopDistance = p_InputFormat.TopDistance;
            r_Result.TopFrameLine = p_InputFormat.TopFrameLine;
            r_Result.Underline = p_InputFormat.Underline;

            // The int form lets the value pass through the XML round trip and be cast back in
            // m_SetFormatToStandard.
            r_Result.UnderlineStyle = (int)p_InputFormat.UnderlineStyle; // works around a bug in TextControl

            return r_Result;
        }


        public bool pr_CanUndo
        {
            get { return c_textControl.CanUndo; }
        }

        public bool pr_CanRedo
        {
            get { return c_textControl.CanRedo; }
        }


        /// <summary>
        /// Internal initialization.
        /// </summary>
        private void m_Initialize()
        {
            // Linking the button bar makes its buttons act on this text control.
            c_textControl.ButtonBar = c_buttonBar;
            c_textControl.AllowDrag = true;
            c_textControl.AllowDrop = true;
            c_textControl.Enabled = true;
            // This handler is attached here and not in InitializeComponent, so image resizes raise
            // ContentChanged just like text changes do.
            c_textControl.ImageSized += e_textControl_ImageSized;

            // The menu item starts with no entries; e_contextMenuBar_PopupOpen fills it on the
            // first popup.
            c_contextMenuBar.SetContextMenuEx(c_textControl, c_buttonItemContextMenu);
        }

        private void e_UserControlTextControl_SizeChanged(object sender, EventArgs e)
        {
            // The text control is anchored None in the designer, so this handler does its layout.
            // For example, with the control at 523x332 and the bar 28 high at y 0, the editor goes
            // to y 28 with size 523x304.
            c_textControl.Location = new System.Drawing.Point(0, c_buttonBar.Location.Y + c_buttonBar.Size.Height);
            c_textControl.Size = new System.Drawing.Size(this.Size.Width,
                this.Size.Height - c_buttonBar.Size.Height);
        }
        #region dropping a file onto TextControl


        // gstr-Issue refers to connected Issue, if any
        private Issue gstr_Issue = default(Issue);

        // DROP Files Attributes
        private string g_fileName = string.Empty;
        /// <summary>
        /// m_Reset sets this to the enum's default value, not to All, so this initial value only
        /// holds until the first drag or paste check.
        /// </summary>
        private TXTextControl.StreamType m_streamType = StreamType.All;
        private string pr_FileName
        {
            get { return g_fileName; }
        }

        private TXTextControl.StreamType pr_StreamType
        {
            get { return m_streamType; }
        }

        /// <summary>
        /// Is true once m_CheckDraggedFiles accepts the first file as a document or an image;
        /// DragOver gives a drop effect only when it is true.
        /// </summary>
        private bool g_canDrop = false;
        private bool pr_CanDrop
        {
            get { return g_canDrop; }
        }

        private bool g_isImage = false;
        private bool pr_IsImage
        {
            get { return g_isImage; }
            set { g_isImage = value; }
        }

        // correction of the insert position when several images are pasted
        private int g_ImagePositionCorrection;

        /// <summary>
        /// Clears the stored file, stream type and flags before each new drag or paste check, so
        /// one file's classification never carries over to the next.
        /// </summary>
        private void m_Reset()
        {
            g_fileName = null;
            m_streamType = default(TXTextControl.StreamType);
            g_canDrop = false;
            g_isImage = false;
        }

        /// <summary>
        /// Checks the dragged file or files, if the right input value.
        /// </summary>
        /// <param name="plst_fileList"></param>
        private void m_CheckDraggedFiles(string[] plst_fileList)
        {
            // Only the first file decides; any others are ignored. A null list, for example when
            // the dragged data holds no files, leaves the reset state, so nothing can be dropped.
            if (plst_fileList != null)
            {
                g_fileName = plst_fileList[0];
                // Lower-casing makes the match case-insensitive. For example, "Report.DOCX" gives
                // ".docx", which maps to WordprocessingML, and "a.png" falls to default, which
                // blanks the name. A name with no extension gives an empty string, which also
                // falls to default.
                switch (Path.GetExtension(g_fileName).ToLower())
                {
                    case ".rtf":
                        m_streamType = StreamType.RichTextFormat;
                        break;
                    case ".doc":
                        m_streamType = StreamType.MSWord;
                        break;
                    case ".docx":
                        m_streamType = StreamType.WordprocessingML;
                        break;
                    case ".htm":
                    case ".html":
                        m_streamType = StreamType.HTMLFormat;
                        break;
                    case ".pdf":
                        m_streamType = StreamType.AdobePDF;
                        break;
                    case ".txt":
                        m_streamType = StreamType.UnicodeFormat;
                        break;
                    case ".jpg":
                    case ".bmp":
                    case ".ico":
                        // Images keep their file name but leave the stream type at the value
                        // m_Reset set, because the drop and paste code inserts images without
                        // using a stream type.
                        g_isImage = true;
                        break;
                    default:
                        g_fileName = string.Empty;
                        break;
                }
                // An unsupported extension blanked the name above, so only a recognized document
                // or image sets g_canDrop.
                if (g_fileName.Length > 0)
                    g_canDrop = true;
            }
        }

        // check if file is supported
        private bool m_CheckFileIsImage(string p_FileName)
        {
            // Same image extensions as the switch in m_CheckDraggedFiles, and also compared
            // case-insensitively.
            string v_Extension = Path.GetExtension(p_FileName).ToLower();
            if (v_Extension == ".jpg" || v_Extension == ".bmp" || v_Extension == ".ico")
            {
                return true;
            }
            return false;
        }

        private DragDropEffects m_GetDragDropEffect(DragDropEffects p_allowedEffects, int p_keyState)
        {

            // Copy is preferred when the source allows both Copy and Move; None is returned only
            // when neither is allowed.
            if ((p_allowedEffects & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                return DragDropEffects.Copy;
            }
            else if ((p_allowedEffects & DragDropEffects.Move) == DragDropEffects.Move)
            {
                return DragDropEffects.Move;
            }
            return DragDropEffects.None;
        }

        private void e_textControl_DragOver(object sender, DragEventArgs e)
        {
            if (this.pr_CanDrop)
                e.Effect = m_GetDragDropEffect(e.AllowedEffect, e.KeyState);
        }

        /// <summary>
        /// Sorts the file once, when the drag enters; DragOver and DragDrop then read the stored
        /// result without checking the data again.
        /// </summary>
        private void e_textControl_DragEnter(object sender, DragEventArgs e)
        {
            m_Reset();
            this.m_CheckDraggedFiles((string[])e.Data.GetData(DataFormats.FileDrop));
        }

        private void e_textControl_DragDrop(object sender, DragEventArgs e)
        {
            // An image goes in at the current input position, and any failure is swallowed. Any
            // other file goes through Append with its stream type, and a failure is reported in a
            // message box.
            if (this.pr_IsImage)
            {
                TXTextControl.Image image = new TXTextControl.Image(this.pr_FileName, 0);
                try
                {
                    this.c_textControl.Images.Add(image, this.c_textControl.InputPosition.TextPosition);
                }
                catch (Exception)
                {
                    // image is too big or cannot insert
                }
            }
            else
            {
                try
                {
                    this.c_textControl.Append(this.pr_FileName, this.pr_StreamType, AppendSettings.None);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error when loading dropped file: " + ex.Message,
                                                        "Error",
                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        #endregion drop external files


        #region context menu and paste

        /// <summary>
        /// If nothing is initialized, create the context menu
        /// and check, if paste is allowed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void e_contextMenuBar_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            // The items are built only on the first popup. Their order matters, because indices 0,
            // 1 and 2 below refer to Cut, Copy and Paste.
            if (c_buttonItemContextMenu.SubItems.Count == 0)
            {
                c_buttonItemContextMenu.SubItems.Add(
                    this.m_AddButtonToContextMenu(
                        "CutText",
                        this.e_ContextMenuCut_Click,
                        false,
                        "Cut_16.bmp"));

                c_buttonItemContextMenu.SubItems.Add(
                    this.m_AddButtonToContextMenu(
                        "CopyText",
                        this.e_ContextMenuCopy_Click,
                        false,
                        "CopyDocument_16.bmp"));

                c_buttonItemContextMenu.SubItems.Add(
                    this.m_AddButtonToContextMenu(
                        "PasteText",
                        this.e_ContextMenuPaste_Click,
                        true,
                        "Paste_16.bmp"));

                 c_buttonItemContextMenu.SubItems.Add(
                    this.m_AddButtonToContextMenu(
                        "StandardFormat",
                        this.e_ContextMenuStandardFormat_Click,
                        true,
                        null));

            }
            // Cut and Copy share one condition: both are enabled only when the text control
            // reports that something can be copied. The standard format entry is never disabled.
            if (c_textControl.CanCopy)
            {
                c_buttonItemContextMenu.SubItems[0].Enabled = true;
                c_buttonItemContextMenu.SubItems[1].Enabled = true;
            }
            else
            {
                c_buttonItemContextMenu.SubItems[0].Enabled = false;
                c_buttonItemContextMenu.SubItems[1].Enabled = false;
            }

            // m_CanPaste also records the clipboard file's classification, which m_Paste reads
            // later, so paste depends on this check having run when the menu opened.
            if (this.m_CanPaste())
            {
                c_buttonItemContextMenu.SubItems[2].Enabled = true;
            }
            else
            {
                c_buttonItemContextMenu.SubItems[2].Enabled = false;
            }
        }

        /// <summary>
        /// Tries the control's own paste first, then the clipboard's file list. For example, a
        /// single "c.jpg" passes m_CheckDraggedFiles. With "a.txt" and "b.jpg" the single-file
        /// check is skipped, and the loop finds b.jpg and sets the image flag. A single "a.png"
        /// fails both checks and gives false.
        /// </summary>
        private bool m_CanPaste()
        {
            if (c_textControl.CanPaste)
            {
                return true;
            }
            else
            {
                System.Collections.Specialized.StringCollection scol = System.Windows.Forms.Clipboard.GetFileDropList();
                // Resetting before the checks means a failed check leaves no stale file name or
                // flags from an earlier drag.
                this.m_Reset();
                if (scol.Count == 1)
                {
                    string[] tx = { scol[0] };
                    this.m_CheckDraggedFiles(tx);
                    if (this.pr_CanDrop)
                    {
                        return true;
                    }
                }
                foreach (string filename in scol)
                {
                    if (this.m_CheckFileIsImage(filename))
                    {
                        this.pr_IsImage = true;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The caption comes from OP_Data.GetText under "CM" using the button name, and the image
        /// is looked up in the shared 16-pixel image list by key. BeginGroup marks the item as the
        /// start of a new group in the menu.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem m_AddButtonToContextMenu(
            string p_ButtonName,
            System.EventHandler p_EventHandler,
            bool l_BeginGroup,
            string p_ImageName)
        {
            DevComponents.DotNetBar.ButtonItem v_ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            v_ButtonItem.BeginGroup = l_BeginGroup;
            v_ButtonItem.Name = p_ButtonName;
            v_ButtonItem.Text = OP_Data.GetText("CM", p_ButtonName);
            v_ButtonItem.Click += p_EventHandler.Invoke;
            if (p_ImageName != string.Empty)
            {
                v_ButtonItem.Image = ValsaRix.imageList16.Images[p_ImageName];
            }
            return v_ButtonItem;
        }

        private void e_ContextMenuCut_Click(object sender, EventArgs e)
        {
            c_textControl.Cut();
        }

        private void e_ContextMenuCopy_Click(object sender, EventArgs e)
        {
            c_textControl.Copy();
        }

        private void e_ContextMenuPaste_Click(object sender, EventArgs e)
        {
            this.m_Paste();
        }

        /// <summary>
        /// The new standard format is stored to the settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void e_ContextMenuStandardFormat_Click(object sender, EventArgs e)
        {
            m_SetStandardFormat();
        }

        /// <summary>
        /// The current input format is converted, serialized to XML and stored in the user setting.
        /// Then the static field is replaced, so every instance uses the new format without reading
        /// the setting again.
        /// </summary>
        private void m_SetStandardFormat()
        {
            OPInputFormat v_NewStandardFormat = m_ConvertInputFormat(this.c_textControl.InputFormat);
            string xmlformat = ValsaRix.StructToXML(v_NewStandardFormat);

            ValsaRix.SetUserSetting("CM", "StandardFormat", xmlformat);
            pr_StandardFormat = v_NewStandardFormat;
                // use the format locally as well, no need to re-initialize everything from setting

        }

        /// <summary>
        /// Paste can be used as expected or a single file inserted from clipboard.
        /// Only image files are supported so far.
        /// </summary>
        private void m_Paste()
        {
            // Checks run in priority order: the control's own paste, then image files, then a
            // single document file. The last two depend on the state m_CanPaste set when the menu
            // opened.
            if (c_textControl.CanPaste)
            {
                c_textControl.Paste();
            }
            else if (this.pr_IsImage)
            {
                // The correction restarts at zero for each paste, so every batch starts at the
                // input position. Every image file in the list is inserted, and the other files
                // are skipped.
                g_ImagePositionCorrection = 0;
                foreach (string filename in System.Windows.Forms.Clipboard.GetFileDropList())
                {
                    if (this.m_CheckFileIsImage(filename))
                    {
                        this.m_InsertImage(filename);
                    }
                }
            }
            else if (this.pr_CanDrop)
            { // e.g. an RTF, HTM or other file
                // Unlike a drop, a failed paste of a document file is silent.
                try
                {
                    c_textControl.Append(this.pr_FileName, this.pr_StreamType, AppendSettings.None);
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// This is a modifications to fix the DPI problem of Text Control
        /// </summary>
        /// <param name="p_Filename">Filename to insert</param>
        private void m_InsertImage(string p_Filename)
        {
            // The file is re-encoded as JPEG into a memory stream, and the image inserted is the
            // one read back from that stream. The stream has to stay open for as long as an image
            // loaded with Image.FromStream is in use.
            System.Drawing.Image original = System.Drawing.Image.FromFile(p_Filename);
            // !!!!! DO NOT DISPOSE original!!!!!

            var m_MemoryStream = new MemoryStream();
            // BMP and ICO files are re-encoded as JPEG here too, so every pasted image reaches the
            // control as JPEG data.
            original.Save(m_MemoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
            System.Drawing.Image copiedImage;
            copiedImage = System.Drawing.Image.FromStream(m_MemoryStream);
            TXTextControl.Image image = new TXTextControl.Image(copiedImage);
            image.InsertionMode = ImageInsertionMode.AsCharacter;

            /* Bug: If an image is dropped while another image already exists,
             * we need to manually correct the insert position
             * The faster a file is dropped, the more corrections are needed, although
             * usually not more than 5.
            */
            try
            {
                // Each image adds one character, so, for example, three images pasted at input
                // position 10 go to 10, 11 and 12. The correction only grows when Add succeeds.
                int l_Position = c_textControl.InputPosition.TextPosition + g_ImagePositionCorrection;
                c_textControl.Images.Add(image, l_Position);
                g_ImagePositionCorrection += 1;
            }
            catch (Exception )
            {
            }
        }

        #endregion


        #region undo & redo
        /// <summary>
        /// Call Undo if it's possible. Occurs by CTRL+Z.
        /// </summary>
        public void m_Undo()
        {
            if (c_textControl.CanUndo)
                c_textControl.Undo();
        }

        /// <summary>
        /// Undos all actions.
        /// </summary>
        public void m_UndoAll()
        {
            // Suspending layout while undoing step by step stops the control being laid out again
            // after every step; the loop ends when CanUndo turns false.
            this.c_textControl.SuspendLayout();

            while (c_textControl.CanUndo)
            {
                c_textControl.Undo();

            }
            this.c_textControl.ResumeLayout();
        }

        /// <summary>
        /// Call Redo if it's possible. Occurs by CTRL+Y.
        /// </summary>
        public void m_Redo()
        {
            if (c_textControl.CanRedo)
                c_textControl.Redo();

        }

        /// <summary>
        /// Redos all actions.
        /// </summary>
        public void m_RedoAll()
        {
            // Mirrors m_UndoAll: redoes step by step until CanRedo turns false, with layout
            // suspended.
            this.c_textControl.SuspendLayout();

            while (c_textControl.CanRedo)
            {
                c_textControl.Redo();

            }
            this.c_textControl.ResumeLayout();
        }

        /// <summary>
        /// Clear the Undo and Redo Buffer, e.g. before saving a new version
        /// </summary>
        public void m_ClearUndoBuffer()
        {
            // Switching AllowUndo off and back on is how this method empties both histories; it is
            // skipped when there is nothing to undo or redo.
            if (c_textControl.CanUndo || c_textControl.CanRedo)
            {
                c_textControl.AllowUndo = false;
                c_textControl.AllowUndo = true;
            }
        }
        #endregion


        #region Events
        private void e_textControl_Changed(object sender, EventArgs e)
        {
            // g_lastText is static, so it holds the text of whichever instance changed last.
            g_lastText = this.c_textControl.Text;
            // The null check covers the case where nothing has subscribed.
            if (this.ContentChanged != null)
                this.ContentChanged(); // raise event as a delegate
        }


        /// <summary>
        /// Raises the content changed event when an image has been resized.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void e_textControl_ImageSized(
            object sender, 
            TXTextControl.ImageEventArgs e)
        {
            if (this.ContentChanged != null)
                this.ContentChanged(); // raise event as a delegate
        }


        private static string g_lastText = string.Empty;


        private void c_textControl_CharFormatChanged(object sender, EventArgs e)
        {

        }
        #endregion


        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private TXTextControl.ButtonBar c_buttonBar;
        private DevComponents.DotNetBar.ContextMenuBar c_contextMenuBar;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemContextMenu;
        private TXTextControl.TextControl c_textControl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container when it is not null, then lets the base
            // class dispose the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and sets their properties, then adds them to the user control. The
        /// text control's designer size and position are overwritten by
        /// e_UserControlTextControl_SizeChanged whenever this control is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.c_buttonBar = new TXTextControl.ButtonBar();
            this.c_contextMenuBar = new DevComponents.DotNetBar.ContextMenuBar();
            this.c_buttonItemContextMenu = new DevComponents.DotNetBar.ButtonItem();
            this.c_textControl = new TXTextControl.TextControl();
            ((System.ComponentModel.ISupportInitialize)(this.c_contextMenuBar)).BeginInit();
            this.SuspendLayout();
            // 
            // c_buttonBar
            // 
            this.c_buttonBar.AllowDrop = true;
            this.c_buttonBar.ButtonOffsets = new int[] {
                10, 0, 0, 0, 0, 0, 10, 0, 0, 0, 10, 0, 0, 10, 10, 0, 0, 0, 0, 0, 0, 0};
            this.c_buttonBar.ButtonPositions = new TXTextControl.Button[] {
                ((TXTextControl.Button)(4)),
                ((TXTextControl.Button)(1)),
                ((TXTextControl.Button)(2)),
                ((TXTextControl.Button)(11)),
                ((TXTextControl.Button)(12)),
                ((TXTextControl.Button)(13)),
                ((TXTextControl.Button)(21)),
                ((TXTextControl.Button)(22)),
                ((TXTextControl.Button)(23)),
                ((TXTextControl.Button)(24)),
                ((TXTextControl.Button)(32)),
                ((TXTextControl.Button)(33)),
                ((TXTextControl.Button)(35)),
                ((TXTextControl.Button)(3)),
                ((TXTextControl.Button)(31)),
                ((TXTextControl.Button)(0)),
                ((TXTextControl.Button)(0)),
                ((TXTextControl.Button)(0)),
                ((TXTextControl.Button)(0)),
                ((TXTextControl.Button)(0)),
                ((TXTextControl.Button)(0)),
                ((TXTextControl.Button)(0))};
            this.c_buttonBar.ButtonSeparators = new bool[] {
                false, false, false, false, false, false, true, false, false, false, true,
                false, false, true, true, false, false, false, false, false, false, false};
            this.c_buttonBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_buttonBar.Location = new System.Drawing.Point(0, 0);
            this.c_buttonBar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.c_buttonBar.Name = "c_buttonBar";
            this.c_buttonBar.Size = new System.Drawing.Size(523, 28);
            this.c_buttonBar.TabIndex = 0;
            this.c_buttonBar.TabStop = false;
            // 
            // c_contextMenuBar
            // 
            this.c_contextMenuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.c_buttonItemContextMenu});
            this.c_contextMenuBar.Location = new System.Drawing.Point(89, 75);
            this.c_contextMenuBar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.c_contextMenuBar.Name = "c_contextMenuBar";
            this.c_contextMenuBar.Size = new System.Drawing.Size(145, 25);
            this.c_contextMenuBar.Stretch = true;
            this.c_contextMenuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_contextMenuBar.TabIndex = 2;
            this.c_contextMenuBar.TabStop = false;
            this.c_contextMenuBar.Text = "c_contextMenuBar";
            this.c_contextMenuBar.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.e_contextMenuBar_PopupOpen);
            // 
            // c_buttonItemContextMenu
            // 
            this.c_buttonItemContextMenu.AutoExpandOnClick = true;
            this.c_buttonItemContextMenu.Name = "c_buttonItemContextMenu";
            // 
            // c_textControl
            // 
            this.c_textControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.c_textControl.Font = new System.Drawing.Font("Arial", 10F);
            this.c_textControl.Location = new System.Drawing.Point(0, 21);
            this.c_textControl.Name = "c_textControl";
            this.c_textControl.Size = new System.Drawing.Size(734, 379);
            this.c_textControl.TabIndex = 3;
            this.c_textControl.Changed += new System.EventHandler(this.e_textControl_Changed);
            this.c_textControl.CharFormatChanged += new System.EventHandler(this.c_textControl_CharFormatChanged);
            this.c_textControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.e_textControl_DragDrop);
            this.c_textControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.e_textControl_DragEnter);
            this.c_textControl.DragOver += new System.Windows.Forms.DragEventHandler(this.e_textControl_DragOver);
            // 
            // UserControlTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_textControl);
            this.Controls.Add(this.c_contextMenuBar);
            this.Controls.Add(this.c_buttonBar);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "UserControlTextControl";
            this.Size = new System.Drawing.Size(523, 332);
            this.SizeChanged += new System.EventHandler(this.e_UserControlTextControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.c_contextMenuBar)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
