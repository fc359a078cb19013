/*
 * Fills the About dialog's labels from the executing assembly: its product attribute for the name,
 * and its version number after "バージョン ".
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace VMwareShortcut
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();

            //プログラム名とバージョンをアセンブリから取得
            Assembly asm = Assembly.GetExecutingAssembly();
            lblName.Text    = asm.GetCustomAttribute<AssemblyProductAttribute>().Product;
            lblVersion.Text = "バージョン " + asm.GetName().Version.ToString();
        }
    }
}
