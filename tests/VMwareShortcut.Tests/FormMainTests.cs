/*
 * Drives FormMain through its controls, end to end. Each test gets a fresh temporary directory
 * that serves as working directory, config home and desktop, and may write a Shift_JIS inventory
 * there. The test then starts the form and checks the list rows, the saved settings file, the
 * About dialog or the .lnk files left on the desktop. A static constructor first points the Mono
 * registry at a temporary tree holding the vmware.exe open command, which the expected shortcut
 * targets are built from.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using VMwareShortcut;
using Xunit;

public class FormMainTests : IDisposable
{
    const string VmwareExe = @"C:\Program Files (x86)\VMware\VMware Workstation\vmware.exe";
    const string Vmx = "\"D:\\VM\\Win10\\Win10.vmx\"";
    readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    /// <summary>
    /// A static constructor runs once, before the first instance, so the variable is set before any
    /// test starts a form and touches the registry.
    /// </summary>
    static FormMainTests()
    {
        // Mono's registry reads MONO_REGISTRY_PATH once, at its first use.
        string reg = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // Mono keeps each registry key as a directory with a values.xml inside; this path is the
        // open command key for vmware.exe under LocalMachine.
        string key = Path.Combine(reg, "LocalMachine/software/classes/applications/vmware.exe/shell/open/command");
        Directory.CreateDirectory(key);
        // The &quot; entities make the stored default value read "VmwareExe" "%1", the usual shape
        // of a shell open command.
        File.WriteAllText(Path.Combine(key, "values.xml"),
            "<values><value name=\"\" type=\"string\">&quot;" + VmwareExe + "&quot; &quot;%1&quot;</value></values>");
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", reg);
    }

    /// <summary>
    /// xUnit makes a new instance per test, so every test gets its own random directory with empty
    /// VMware and Desktop folders.
    /// </summary>
    public FormMainTests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "VMware"));
        Directory.CreateDirectory(Path.Combine(dir, "Desktop"));
        Directory.SetCurrentDirectory(dir);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(dir, "Desktop"));
    }

    /// <summary>
    /// OpenForms is copied with ToArray because disposing forms changes that collection; the
    /// current directory leaves dir before dir is deleted.
    /// </summary>
    public void Dispose()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Show returns at once rather than running a modal loop, so the test can drive the controls
    /// afterwards.
    /// </summary>
    static FormMain Start()
    {
        var form = new FormMain();
        form.Show();
        return form;
    }

    /// <summary>
    /// Looks up a direct child control by its Name; gives null if none has that name.
    /// </summary>
    static T Find<T>(Form form, string name) where T : Control => (T)form.Controls[name];

    /// <summary>
    /// Shift_JIS is used so the Japanese path in the first test checks how the inventory is
    /// decoded.
    /// </summary>
    void WriteInventory(params string[] lines) =>
        File.WriteAllLines(Path.Combine(dir, "VMware", "inventory.vmls"), lines, Encoding.GetEncoding("shift_jis"));

    [Fact]
    public void Start_ListsOneRowPerMachineAndSkipsOtherLines()
    {
        // Only the vmlist1 and vmlist4 config lines should become rows: DisplayName isn't a config
        // key, vmlist2 is empty and vmlist3 isn't an absolute path.
        WriteInventory(
            ".encoding = \"Shift_JIS\"",
            "vmlist1.config = \"D:\\VM\\Win10\\Win10.vmx\"",
            "vmlist1.DisplayName = \"C:\\not a config\"",
            "vmlist2.config = \"\"",
            "vmlist3.config = \"VM\\relative.vmx\"",
            "vmlist4.config = \"E:\\仮想\\開発用.vmx\"");

        var rows = Find<ListView>(Start(), "lvList").Items.Cast<ListViewItem>()
            .Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text).ToArray();

        // Each row holds the .vmx file name without extension, then the path in quotes.
        Assert.Equal(new[] { "Win10|\"D:\\VM\\Win10\\Win10.vmx\"", "開発用|\"E:\\仮想\\開発用.vmx\"" }, rows);
    }

    [Fact]
    public void Start_WithoutInventory_OpensWithEmptyList()
    {
        var form = Start();

        Assert.True(form.Visible);
        Assert.Empty(Find<ListView>(form, "lvList").Items);
    }

    [Fact]
    public void FullScreen_DefaultsOnAndIsKeptAcrossStarts()
    {
        var form = Start();
        Assert.True(Find<CheckBox>(form, "chkFull").Checked);
        // The settings file is written with FullScreen on as soon as the form starts; closing the
        // form must save the unchecked box for the next Start to read.
        Assert.Contains("<FullScreen>1</FullScreen>", File.ReadAllText(Path.Combine(dir, "VMShortcut.dat")));

        Find<CheckBox>(form, "chkFull").Checked = false;
        form.Close();

        Assert.False(Find<CheckBox>(Start(), "chkFull").Checked);
    }

    [Fact]
    public void About_OpensModalDialogThatItsButtonCloses()
    {
        var form = Start();
        Form about = null;
        bool modal = false;
        // Clicking cmdAbout blocks inside the modal dialog, so this timer ticks in that dialog's
        // message loop, records whether it is modal and clicks OK, whose DialogResult closes it.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            about = Application.OpenForms.OfType<FormAbout>().SingleOrDefault();
            modal = about != null && about.Modal;
            ((Button)about?.Controls["cmdOK"])?.PerformClick();
        };
        timer.Start();

        Find<Button>(form, "cmdAbout").PerformClick();

        Assert.True(modal);
        Assert.False(about.Visible);
    }

    // Target and arguments of a shortcut on the desktop, as lnkinfo (liblnk-utils) reads them.
    string ReadLink(string name)
    {
        // Keeps the values of the "Local path" and "Command line arguments" lines, joined by "|",
        // e.g. the vmware.exe path, then "-X" and the quoted .vmx.
        var info = new ProcessStartInfo("lnkinfo", "\"" + Path.Combine(dir, "Desktop", name + ".lnk") + "\"")
            { RedirectStandardOutput = true, UseShellExecute = false };
        using (var p = Process.Start(info))
        {
            return string.Join("|", p.StandardOutput.ReadToEnd().Split('\n').Select(l => l.Trim())
                .Where(l => l.StartsWith("Local path") || l.StartsWith("Command line arguments"))
                .Select(l => l.Substring(l.IndexOf(": ") + 2)));
        }
    }

    FormMain StartWithOneMachine()
    {
        WriteInventory("vmlist1.config = " + Vmx);
        var form = Start();
        // Focusing the row is what picks the machine for the shortcut buttons; with no focus no
        // file is made.
        Find<ListView>(form, "lvList").Items[0].Focused = true;
        return form;
    }

    [Fact]
    public void WorkstationShortcut_ReplacesOldOneAndFollowsFullScreen()
    {
        // A file already on the desktop with the machine's name must be overwritten.
        File.WriteAllText(Path.Combine(dir, "Desktop", "Win10.lnk"), "old");
        var form = StartWithOneMachine();

        Find<Button>(form, "cmdMake").PerformClick();
        Assert.Equal(VmwareExe + "|-X " + Vmx, ReadLink("Win10"));

        Find<CheckBox>(form, "chkFull").Checked = false;
        // OnDoubleClick is protected, so it is invoked by reflection to raise the list's
        // double-click; with full screen off the switch becomes "-x".
        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Find<ListView>(form, "lvList"), new object[] { EventArgs.Empty });
        Assert.Equal(VmwareExe + "|-x " + Vmx, ReadLink("Win10"));
    }

    [Fact]
    public void PlayerShortcut_TargetsVmplayerAndFollowsFullScreen()
    {
        var form = StartWithOneMachine();
        string vmplayerExe = VmwareExe.Replace("vmware.exe", "vmplayer.exe");

        Find<Button>(form, "cmdMake2").PerformClick();
        Assert.Equal(vmplayerExe + "|-X " + Vmx, ReadLink("Win10"));

        Find<CheckBox>(form, "chkFull").Checked = false;
        Find<Button>(form, "cmdMake2").PerformClick();
        // With full screen off, the Player shortcut gets no switch at all, only the quoted .vmx.
        Assert.Equal(vmplayerExe + "|" + Vmx, ReadLink("Win10"));
    }

    [Fact]
    public void Shortcut_WithNothingSelected_IsNotMade()
    {
        WriteInventory("vmlist1.config = " + Vmx);
        var form = Start();

        Find<Button>(form, "cmdMake").PerformClick();
        Find<Button>(form, "cmdMake2").PerformClick();

        // Neither button may write anything while no row is focused.
        Assert.Empty(Directory.GetFiles(Path.Combine(dir, "Desktop")));
    }
}
