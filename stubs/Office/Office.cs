// Stand-in for the shared Office interop parts that ValsaRix names: Microsoft.Office.Core (office.dll), the VSTO
// ribbon classes (Microsoft.Office.Tools.Ribbon), stdole, and the Excel and PowerPoint interop namespaces, which the
// code only imports. Office is a host program that is not rebuilt here: plain classes that keep what is set.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    // Stored and read back as a number only.
    public enum MsoBarPosition { }

    public class CommandBar
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int RowIndex { get; set; }
        public MsoBarPosition Position { get; set; }
        public bool Visible { get; set; }
    }

    public class CommandBarButton { }

    public class DocumentProperty
    {
        internal DocumentProperty(string p_Name, object p_Value) { Name = p_Name; Value = p_Value; }
        public string Name { get; private set; }
        public object Value { get; set; }
    }

    public class DocumentProperties : IEnumerable
    {
        private readonly List<DocumentProperty> glst_Properties;
        internal DocumentProperties(params DocumentProperty[] plst_Properties) { glst_Properties = new List<DocumentProperty>(plst_Properties); }

        public IEnumerator GetEnumerator() { return glst_Properties.GetEnumerator(); }

        public DocumentProperty this[object Index]
        {
            get
            {
                DocumentProperty l_Property = glst_Properties.Find(p_Property => p_Property.Name == (string)Index);
                if (l_Property == null)
                {
                    throw new ArgumentException("Office: no document property '" + Index + "'.");
                }
                return l_Property;
            }
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonControlEventArgs : EventArgs { }

    public class RibbonControl
    {
        public string Name { get; set; }
        public object Tag { get; set; }
    }

    public class RibbonButton : RibbonControl
    {
        public string Label { get; set; }
        public event EventHandler<RibbonControlEventArgs> Click;
    }

    public class RibbonSplitButton : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonDropDownItem
    {
        public string Label { get; set; }
        public object Tag { get; set; }
    }

    public class RibbonDropDown : RibbonControl
    {
        public List<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();
    }
}

namespace Microsoft.Office.Interop.Excel
{
    // No member of Excel is called; the namespace is only imported.
    public class Workbook { }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    // No member of PowerPoint is called; the namespace is only imported.
    public class Presentation { }
}

namespace stdole
{
    public interface IPictureDisp { }
}
