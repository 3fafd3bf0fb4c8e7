// Stand-in for TX Text Control (namespace TXTextControl): the editor, its button bar and the types that ValsaRix's
// UserControlTextControl uses, built on the Windows Forms RichTextBox. The stored form is RTF; InputFormat is the
// format of the selection; the button bar is a ToolStrip with the basic formatting buttons; Append reads .rtf and
// .txt files and refuses other formats.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TXTextControl
{
    public enum StringStreamType { RichTextFormat }
    public enum StreamType { All, RichTextFormat, MSWord, WordprocessingML, HTMLFormat, AdobePDF, UnicodeFormat }
    public enum AppendSettings { None }
    public enum ImageSaveMode { SaveAsData }
    public enum ImageInsertionMode { AsCharacter }
    public enum NumberFormat { None }
    // ValsaRix names 20992 as "Underline".
    public enum FontUnderlineStyle { Underline = 20992 }
    // The numbers of the buttons of a ButtonBar; kept as the layout only.
    public enum Button { }

    public class SaveSettings
    {
        public ImageSaveMode ImageSaveMode { get; set; }
    }

    public class ImageEventArgs : EventArgs { }

    public class Image
    {
        public Image(System.Drawing.Image p_Image) { g_Image = p_Image; }
        public Image(string p_FileName, int p_FilterIndex) { g_Image = System.Drawing.Image.FromFile(p_FileName); }

        internal readonly System.Drawing.Image g_Image;
        public ImageInsertionMode InsertionMode { get; set; }
    }

    public class InputPosition
    {
        public int TextPosition { get; internal set; }
    }

    public class ImageCollection
    {
        private readonly TextControl g_TextControl;
        internal ImageCollection(TextControl p_TextControl) { g_TextControl = p_TextControl; }

        private const string c_Picture = @"\{\\pict[^{}]*(\{[^{}]*\}[^{}]*)*\}";

        // The pictures in the RTF of the text.
        public int Count { get { return Regex.Matches(g_TextControl.Rtf, c_Picture).Count; } }

        // Inserts the picture as a character at the text position.
        public void Add(Image p_Image, int p_TextPosition)
        {
            MemoryStream l_Stream = new MemoryStream();
            p_Image.g_Image.Save(l_Stream, System.Drawing.Imaging.ImageFormat.Png);
            StringBuilder l_Hex = new StringBuilder();
            foreach (byte l_Byte in l_Stream.ToArray())
            {
                l_Hex.Append(l_Byte.ToString("x2"));
            }
            Size l_Size = p_Image.g_Image.Size;
            g_TextControl.Select(p_TextPosition, 0);
            g_TextControl.SelectedRtf = @"{\rtf1{\pict\pngblip\picw" + l_Size.Width + @"\pich" + l_Size.Height + @"\picwgoal" + l_Size.Width * 15
                + @"\pichgoal" + l_Size.Height * 15 + " " + l_Hex + "}}";
        }

        public void Clear()
        {
            if (Count > 0)
            {
                g_TextControl.Rtf = Regex.Replace(g_TextControl.Rtf, c_Picture, "");
            }
        }
    }

    public class TextControl : RichTextBox
    {
        private ButtonBar g_ButtonBar;
        private bool g_AllowUndo = true;
        private static bool? g_ParAddsBreak;

        public TextControl()
        {
            Images = new ImageCollection(this);
            InputFormat = new InputFormat(this);
        }

        public ImageCollection Images { get; private set; }
        public InputFormat InputFormat { get; private set; }
        public InputPosition InputPosition { get { return new InputPosition { TextPosition = SelectionStart }; } }
        public bool AllowDrag { get; set; }
        public bool CanCopy { get { return SelectionLength > 0; } }
        public new bool CanPaste
        {
            get
            {
                return base.CanPaste(DataFormats.GetFormat(DataFormats.Rtf)) || base.CanPaste(DataFormats.GetFormat(DataFormats.Text))
                    || base.CanPaste(DataFormats.GetFormat(DataFormats.Bitmap));
            }
        }

        // Turning it off drops the undo and redo history.
        public bool AllowUndo
        {
            get { return g_AllowUndo; }
            set { if (!value) ClearUndo(); g_AllowUndo = value; }
        }

        public ButtonBar ButtonBar
        {
            get { return g_ButtonBar; }
            set { g_ButtonBar = value; if (value != null) value.g_TextControl = this; }
        }

        public event EventHandler Changed { add { TextChanged += value; } remove { TextChanged -= value; } }
        public event EventHandler CharFormatChanged { add { SelectionChanged += value; } remove { SelectionChanged -= value; } }
        // A RichTextBox offers no resizing of an image, so this is never raised.
        public event EventHandler<ImageEventArgs> ImageSized;

        // Mono's RichTextBox writes no closing \par after its own undo or redo: the text is written as a Load of it
        // gives it back, so a stored note shown and left is the same note.
        public void Save(out string p_Data, StringStreamType p_StreamType, SaveSettings p_Settings)
        {
            using (TextControl l_Copy = new TextControl { Font = Font })
            {
                l_Copy.Load(Rtf, p_StreamType);
                p_Data = l_Copy.Rtf;
            }
        }
        public void Load(string p_Data, StringStreamType p_StreamType)
        {
            // Some RichTextBox readers (Mono's) make a line break of the closing \par, which their writer adds
            // again, so every load would add an empty line: that \par is not read, and the text is not edited.
            if (g_ParAddsBreak == null)
            {
                using (RichTextBox l_Probe = new RichTextBox { Rtf = @"{\rtf1 a\par}" })
                {
                    g_ParAddsBreak = l_Probe.Text == "a\n";
                }
            }
            Rtf = g_ParAddsBreak == true ? Regex.Replace(p_Data, @"\\par(?=[\s}]*$)", "") : p_Data;
        }

        // Appends an RTF or a plain text file at the end; other formats can't be read here.
        public void Append(string p_FileName, StreamType p_StreamType, AppendSettings p_Settings)
        {
            if (p_StreamType != StreamType.RichTextFormat && p_StreamType != StreamType.UnicodeFormat)
            {
                throw new NotSupportedException("Only RTF and text files can be appended, not " + p_StreamType + ".");
            }
            string l_Content = File.ReadAllText(p_FileName);
            Select(TextLength, 0);
            if (p_StreamType == StreamType.RichTextFormat)
            {
                SelectedRtf = l_Content;
            }
            else
            {
                SelectedText = l_Content;
            }
        }
    }

    // The format of the selection (or of the text typed next). RichTextBox has no frame lines, distances, line
    // spacing, numbered lists or styles: those values are kept as they were set.
    public class InputFormat
    {
        private readonly TextControl c_Text;
        internal InputFormat(TextControl p_TextControl) { c_Text = p_TextControl; UnderlineStyle = FontUnderlineStyle.Underline; }

        private Font pr_Font { get { return c_Text.SelectionFont ?? c_Text.Font; } }

        private bool? m_GetStyle(FontStyle p_Style)
        {
            return c_Text.SelectionFont == null ? (bool?)null : (c_Text.SelectionFont.Style & p_Style) != 0;
        }

        private void m_SetStyle(FontStyle p_Style, bool? p_On)
        {
            if (p_On != null)
            {
                c_Text.SelectionFont = new Font(pr_Font, p_On.Value ? pr_Font.Style | p_Style : pr_Font.Style & ~p_Style);
            }
        }

        private bool? m_IsAligned(HorizontalAlignment p_Alignment) { return !g_Justified && c_Text.SelectionAlignment == p_Alignment; }

        private void m_Align(HorizontalAlignment p_Alignment, bool? p_On)
        {
            if (p_On == true)
            {
                c_Text.SelectionAlignment = p_Alignment;
                g_Justified = false;
            }
        }

        private bool g_Justified;

        public bool? Bold { get { return m_GetStyle(FontStyle.Bold); } set { m_SetStyle(FontStyle.Bold, value); } }
        public bool? Italic { get { return m_GetStyle(FontStyle.Italic); } set { m_SetStyle(FontStyle.Italic, value); } }
        public bool? Underline { get { return m_GetStyle(FontStyle.Underline); } set { m_SetStyle(FontStyle.Underline, value); } }
        public bool? Strikeout { get { return m_GetStyle(FontStyle.Strikeout); } set { m_SetStyle(FontStyle.Strikeout, value); } }

        public string FontFamily
        {
            get { return c_Text.SelectionFont == null ? null : c_Text.SelectionFont.FontFamily.Name; }
            set { if (!string.IsNullOrEmpty(value)) c_Text.SelectionFont = new Font(value, pr_Font.Size, pr_Font.Style); }
        }

        // In points.
        public int? FontSize
        {
            get { return c_Text.SelectionFont == null ? (int?)null : (int)Math.Round(c_Text.SelectionFont.SizeInPoints); }
            set { if (value > 0) c_Text.SelectionFont = new Font(pr_Font.FontFamily, value.Value, pr_Font.Style); }
        }

        // An empty colour leaves the colour as it is.
        public Color? TextColor { get { return c_Text.SelectionColor; } set { if (value != null && !value.Value.IsEmpty) c_Text.SelectionColor = value.Value; } }
        public Color? TextBackColor { get { return c_Text.SelectionBackColor; } set { if (value != null && !value.Value.IsEmpty) c_Text.SelectionBackColor = value.Value; } }

        public bool? LeftAligned { get { return m_IsAligned(HorizontalAlignment.Left); } set { m_Align(HorizontalAlignment.Left, value); } }
        public bool? Centered { get { return m_IsAligned(HorizontalAlignment.Center); } set { m_Align(HorizontalAlignment.Center, value); } }
        public bool? RightAligned { get { return m_IsAligned(HorizontalAlignment.Right); } set { m_Align(HorizontalAlignment.Right, value); } }
        // RichTextBox has no justified alignment: shown left aligned, kept as set.
        public bool? Justified
        {
            get { return g_Justified; }
            set { if (value == true) { c_Text.SelectionAlignment = HorizontalAlignment.Left; g_Justified = true; } }
        }

        public bool? BulletedList { get { return c_Text.SelectionBullet; } set { if (value != null) c_Text.SelectionBullet = value.Value; } }

        // Indents in pixels.
        public int? LeftIndent { get { return c_Text.SelectionIndent; } set { if (value != null) c_Text.SelectionIndent = value.Value; } }
        public int? RightIndent { get { return c_Text.SelectionRightIndent; } set { if (value != null) c_Text.SelectionRightIndent = value.Value; } }
        public int? HangingIndent { get { return c_Text.SelectionHangingIndent; } set { if (value != null) c_Text.SelectionHangingIndent = value.Value; } }

        public bool? Superscript { get { return c_Text.SelectionCharOffset > 0; } set { if (value != null) c_Text.SelectionCharOffset = value.Value ? 4 : 0; } }
        public bool? Subscript { get { return c_Text.SelectionCharOffset < 0; } set { if (value != null) c_Text.SelectionCharOffset = value.Value ? -4 : 0; } }

        public bool AllFrameLines { get; set; }
        public bool BoxFrame { get; set; }
        public bool LeftFrameLine { get; set; }
        public bool RightFrameLine { get; set; }
        public bool TopFrameLine { get; set; }
        public bool BottomFrameLine { get; set; }
        public bool InnerHorizontalFrameLines { get; set; }
        public bool InnerVerticalFrameLines { get; set; }
        public int? TopDistance { get; set; }
        public int? BottomDistance { get; set; }
        public int? LineSpacing { get; set; }
        public char? BulletCharacter { get; set; }
        public bool? NumberedList { get; set; }
        public NumberFormat NumberedListFormat { get; set; }
        public bool? StructuredList { get; set; }
        public NumberFormat StructuredListFormat { get; set; }
        public string StyleName { get; set; }
        public FontUnderlineStyle UnderlineStyle { get; set; }
    }

    // The formatting toolbar of the TextControl it is given to (TextControl.ButtonBar).
    public class ButtonBar : ToolStrip
    {
        internal TextControl g_TextControl;

        public ButtonBar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            // Font and size are menus: Mono fails when it finalizes a control hosted in a ToolStrip.
            ToolStripDropDownButton l_Font = new ToolStripDropDownButton("Font") { ToolTipText = "Font" };
            foreach (FontFamily l_Family in FontFamily.Families)
            {
                string l_Name = l_Family.Name;
                l_Font.DropDownItems.Add(l_Name, null, (s, e) => m_Format(p_Format => p_Format.FontFamily = l_Name));
            }
            ToolStripDropDownButton l_Size = new ToolStripDropDownButton("Size") { ToolTipText = "Font size" };
            foreach (int l_Points in new[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36 })
            {
                l_Size.DropDownItems.Add(l_Points.ToString(), null, (s, e) => m_Format(p_Format => p_Format.FontSize = l_Points));
            }
            Items.Add(l_Font);
            Items.Add(l_Size);
            m_AddButton("B", "Bold", p_Format => p_Format.Bold = p_Format.Bold != true);
            m_AddButton("I", "Italic", p_Format => p_Format.Italic = p_Format.Italic != true);
            m_AddButton("U", "Underline", p_Format => p_Format.Underline = p_Format.Underline != true);
            Items.Add(new ToolStripSeparator());
            m_AddButton("L", "Align left", p_Format => p_Format.LeftAligned = true);
            m_AddButton("C", "Center", p_Format => p_Format.Centered = true);
            m_AddButton("R", "Align right", p_Format => p_Format.RightAligned = true);
            m_AddButton("J", "Justify", p_Format => p_Format.Justified = true);
            Items.Add(new ToolStripSeparator());
            m_AddButton("*", "Bullets", p_Format => p_Format.BulletedList = p_Format.BulletedList != true);
            m_AddButton(">", "Indent", p_Format => p_Format.LeftIndent = p_Format.LeftIndent.GetValueOrDefault() + 20);
            m_AddButton("<", "Outdent", p_Format => p_Format.LeftIndent = Math.Max(0, p_Format.LeftIndent.GetValueOrDefault() - 20));
        }

        // Kept as the layout the designer set.
        public int[] ButtonOffsets { get; set; }
        public Button[] ButtonPositions { get; set; }
        public bool[] ButtonSeparators { get; set; }

        private void m_AddButton(string p_Text, string p_ToolTip, Action<InputFormat> p_Action)
        {
            Items.Add(new ToolStripButton(p_Text, null, (s, e) => m_Format(p_Action)) { ToolTipText = p_ToolTip });
        }

        private void m_Format(Action<InputFormat> p_Action)
        {
            if (g_TextControl != null)
            {
                p_Action(g_TextControl.InputFormat);
                g_TextControl.Focus();
            }
        }
    }
}
