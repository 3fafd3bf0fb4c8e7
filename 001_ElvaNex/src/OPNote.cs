/*
 * A note form that restores its stored appearance under the key "OPNote" when loaded and saves it
 * under the same key when closed.
 */
using System;
using System.Windows.Forms;

using ValsaRix;
using DevComponents.DotNetBar;

namespace ElvaNex
{
  public partial class OPNote : FormOP
  {
    public OPNote()
    {
      InitializeComponent();
    }

    private void e_OPNote_Load(object sender, EventArgs e)
    {
      ValsaRix.ValsaRix.GetFormAppeareance(this, "OPNote");
    }

    private void e_OPNote_FormClosed(object sender, FormClosedEventArgs e)
    {
      m_Exit();
    }

    private void m_Exit()
    {
      ValsaRix.ValsaRix.SaveFormAppeareance(this, "OPNote");
    }
  }
}
