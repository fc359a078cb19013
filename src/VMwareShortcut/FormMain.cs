/*
 * Lists the virtual machines recorded in the VMware inventory file under the user's application
 * data folder, and creates desktop shortcuts that open a chosen machine in VMware Workstation or
 * VMware Player. On load, the form reads the Workstation executable path from the registry,
 * restores the full-screen setting from an XML file in the current directory, and then fills the
 * list view. On closing, it writes the checkbox state back to that file. Shortcuts are built
 * through the late-bound WSH shell object, cast to the dispatch-only IWshShortcut declared here,
 * and saved as .lnk files on the desktop.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using IWshRuntimeLibrary;

namespace IWshRuntimeLibrary
{
    //Windows-shortcut Library--------------------

    [ComImport, DefaultMember("FullName"), Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWshShortcut
    {
        /// <summary>
        /// DispIds must match the WSH shortcut object's dispatch ids, since calls are routed by
        /// these numbers through IDispatch; this declaration leaves out members, so it must not
        /// be called through the vtable.
        /// </summary>
        [DispId(0)]
        string FullName { [return: MarshalAs(UnmanagedType.BStr)]  [DispId(0)] get; }

        /// <summary>
        /// createShortCut puts the switch and the quoted .vmx path here as the command-line text
        /// for the target.
        /// </summary>
        [DispId(1000)]
        string Arguments {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1000)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1000)]
            set;
        }

        [DispId(1001)]
        string Description {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1001)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1001)]
            set;
        }

        [DispId(1003)]
        string IconLocation {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1003)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1003)]
            set;
        }

        [DispId(1005)]
        string TargetPath {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1005)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1005)]
            set;
        }

        /// <summary>
        /// createShortCut sets this to 1, the WSH value for a normal window.
        /// </summary>
        [DispId(1006)]
        int WindowStyle {
            [DispId(1006)]
            get;
            [param: In]
            [DispId(1006)]
            set;
        }

        [DispId(1007)]
        string WorkingDirectory {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1007)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1007)]
            set;
        }

        [DispId(2001)]
        void Save();
    }
}

namespace VMwareShortcut
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Directory that was current when the form loaded; VMShortcut.dat is read and written
        /// here, so the file follows the working directory, not the executable's folder.
        /// </summary>
        public string curdir;
        public string desktopdir;
        public string vmdir;
        /// <summary>
        /// Two-slot buffer reused for every list row: slot 0 is the display name, slot 1 the quoted
        /// .vmx path.
        /// </summary>
        public string[] item;
        /// <summary>
        /// 1 means start in full screen and 0 means not; it mirrors chkFull and is the value stored
        /// in the settings file.
        /// </summary>
        public int    iFullScreen;
        /// <summary>
        /// Path to vmware.exe taken from the registry, or empty if the key or its value is absent.
        /// </summary>
        public string vmwarepath;

        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            //カレントパスを取得
            curdir = Directory.GetCurrentDirectory();
            
            //仮想マシンのディレクトリ
            vmdir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\VMware";
            
            //デスクトップのディレクトリ
            desktopdir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            
            //VMware Workstaionのパスをレジストリから取得
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Applications\vmware.exe\shell\open\command", false);
            vmwarepath = "";
            if (regKey != null)
            {
                // The key's default value holds the open command line; a missing value becomes an
                // empty string.
                vmwarepath = (string)regKey.GetValue("") ?? "";
                regKey.Close();
            }
            if (!vmwarepath.Equals(""))
            {
                // The command is taken to start with a quoted executable. For "C:\VM\vmware.exe"
                // "%1", starting at 1 skips the opening quote and pos2 finds the closing quote at
                // 17, so Substring(1, 16) gives C:\VM\vmware.exe. If there is no second quote, the
                // whole value is kept.
                int pos1 = 1;
                int pos2 = vmwarepath.IndexOf('"', 1);
                if (pos2 != -1)
                {
                    vmwarepath = vmwarepath.Substring(pos1, pos2 - pos1);
                }
            }

            //前のデータを読みだす-------------
            loadString();
            
            // Must be allocated before loadData, which writes each row into it; loadString runs
            // first so iFullScreen is set before the checkbox is synced.
            item = new string[2];

            loadData();

            //フルスクリーン display ?
            if (iFullScreen == 1)
            {
                chkFull.Checked = true;
            }
            else
            {
                chkFull.Checked = false;
            }
        }

        //ディレクトリのデータを読みだす
        private void loadData()
        {
            string inventory = vmdir + @"\inventory.vmls";
            // Any failure, such as a missing inventory file, goes to the empty catch and leaves
            // only the rows already added.
            try
            {
                string sLine;
                string sLine2 = "";
                string cdata  = "";
                int begin, end;

                StreamReader sr = new StreamReader(inventory, Encoding.GetEncoding("shift_jis"));
                while ((sLine = sr.ReadLine()) != null)
                {
                    // Only lines mentioning .config are considered, for example vmlist1.config =
                    // "C:\VMs\Win10\Win10.vmx".
                    if (sLine.IndexOf(".config") != -1 && !sLine.Equals(""))
                    {
                        begin = sLine.IndexOf('"');
                        end   = sLine.LastIndexOf('"');
                        if (begin != -1 && end != -1)
                        {
                            // The slice keeps both quotes, so the stored path stays quoted and
                            // still holds together when it contains spaces and is used as a
                            // shortcut argument.
                            sLine2 = sLine.Substring(begin, end - begin + 1);
                            // Lines whose quoted value has no drive-letter path (":\") are
                            // skipped.
                            if (sLine2.IndexOf(":\\") != -1)
                            {
                                // For "C:\VMs\Win10\Win10.vmx" the last backslash segment is
                                // Win10.vmx"; dropping the quote and .vmx leaves Win10 as the
                                // display name.
                                cdata = sLine2.Split('\\').Last().Replace("\"", "");
                                cdata = cdata.Replace(".vmx", "");

                                item[0] = cdata;
                                item[1] = sLine2;
                                lvList.Items.Add(new ListViewItem(item));
                                sLine2 = "";
                                cdata  = "";
                            }
                        }
                    }
                }
                sr.Close();
            }
            catch { }
        }

        //データセーブ
        public void saveString()
        {
            // Replaces VMShortcut.dat with a single element, e.g.
            // <VMShortcut><FullScreen>1</FullScreen></VMShortcut>.
            XmlTextWriter textWriter = new XmlTextWriter(curdir + @"\VMShortcut.dat", new UTF8Encoding());
            textWriter.Formatting = Formatting.Indented;
            
            textWriter.WriteStartElement("VMShortcut");
            textWriter.WriteElementString("FullScreen", iFullScreen.ToString());
            textWriter.WriteEndElement();

            textWriter.Close();
        }

        //データロード
        private void loadString()
        {
            string sFileName = curdir + @"\VMShortcut.dat";

            if (File.Exists(sFileName))
            {
                XmlTextReader kreader = new XmlTextReader(sFileName);
                // DTD processing and external resolution are off, so the file is read only as
                // plain elements.
                kreader.DtdProcessing = DtdProcessing.Ignore;
                kreader.XmlResolver = null;
                while (kreader.Read())
                {
                    // Any FullScreen element anywhere in the file sets the value, and the last one
                    // read wins.
                    if (kreader.LocalName == "FullScreen")
                    {
                        iFullScreen = int.Parse(kreader.ReadString());
                    }
                }
                kreader.Close();
            }
            else
            {
                // With no settings file yet, full screen is the default and the file is created at
                // once.
                iFullScreen = 1;
                saveString();
            }
        }

        //バージョン
        private void cmdAbout_Click(object sender, EventArgs e)
        {
            FormAbout fmA = new FormAbout();

            fmA.ShowDialog();
        }

        //ヘルプ
        private void cmdHelp_Click(object sender, EventArgs e)
        {
            Process.Start("https://help.example/vmware_workstation_shortcut/");
        }

        //ダブルクリック
        private void lvList_DoubleClick(object sender, EventArgs e)
        {
            // A double-click makes the same Workstation shortcut as cmdMake.
            createShortCut(1);
        }

        //ショートカットを作成
        private void cmdMake_Click(object sender, EventArgs e)
        {
            createShortCut(1);
        }

        //ショートカットを作成（VMware Player用）
        private void cmdMake2_Click(object sender, EventArgs e)
        {
            createShortCut(2);
        }

        //ショートカットを作成
        private void createShortCut(int itype)
        {
            try
            {
                // FocusedItem is null when no row has focus; the resulting exception lands in the
                // outer catch and no shortcut is made.
                int iser      = lvList.FocusedItem.Index;
                string sName  = lvList.Items[iser].SubItems[0].Text;
                string sPath  = lvList.Items[iser].SubItems[1].Text;
                string sArgument;
                string sLinkName = sName + ".lnk";
                string sWork  = Path.GetDirectoryName(vmwarepath);

                // The checkbox overrides itype. When it is checked, both kinds get -X. When it is
                // not, Workstation gets -x and Player gets only the quoted path.
                if (chkFull.Checked)
                {
                    sArgument = "-X " + sPath;
                }
                else if (itype == 1)
                {
                    sArgument = "-x " + sPath;
                }
                else
                {
                    sArgument = sPath;
                }

                string lnkPath    = Path.Combine(desktopdir, sLinkName);

                // Any existing shortcut of the same name is removed first; a failed delete is
                // ignored and creation goes on.
                try
                {
                    File.Delete(lnkPath);
                }
                catch { }

                string sPlayerPath = vmwarepath;
                // The Player target is derived by swapping the executable name, so it points to
                // vmplayer.exe in the folder that holds vmware.exe.
                if (itype == 2)
                {
                    sPlayerPath = sPlayerPath.Replace("vmware.exe", "vmplayer.exe");
                }

                // The WSH shell object is created late-bound: the stand-in in stubs/ where it is
                // built in, else the COM class of this CLSID. Its CreateShortcut result is cast to
                // the IWshShortcut declared above.
                Type shellType = Type.GetType("IWshRuntimeLibrary.WshShell") ?? Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));
                dynamic shell  = Activator.CreateInstance(shellType);
                var link       = (IWshShortcut)shell.CreateShortcut(lnkPath);

                link.TargetPath       = sPlayerPath;
                link.Arguments        = sArgument;
                link.WorkingDirectory = sWork;
                link.WindowStyle      = 1;
                link.Description      = sName;
                // Icon index 0 of vmware.exe is used for both kinds of shortcut.
                link.IconLocation     = vmwarepath + @",0";
                link.Save();

                // Releases the COM wrappers for the shortcut and the shell once the file is saved.
                Marshal.FinalReleaseComObject(link);
                Marshal.FinalReleaseComObject(shell);
            }
            catch { }
        }

        //終了
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The checkbox state is saved on every close, and loadString restores it on the next
            // launch.
            if (chkFull.Checked)
            {
                iFullScreen = 1;
            }
            else
            {
                iFullScreen = 0;
            }
            saveString();
        }
    }
}
