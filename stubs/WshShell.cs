// Stand-in for the Windows Script Host shell object (WScript.Shell), built into the program off
// Windows, where there is no COM. CreateShortcut returns a shortcut whose Save() writes a shell-link
// file in the Shell Link Binary File Format (MS-SHLLINK): header, LinkInfo with the target path,
// and the description, working directory, arguments and icon path as Unicode string data.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    public class WshShortcut : IWshShortcut
    {
        public WshShortcut(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public string Arguments { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }
        public string TargetPath { get; set; }
        public int WindowStyle { get; set; }
        public string WorkingDirectory { get; set; }

        public void Save()
        {
            // IconLocation is "path,index".
            string iconPath = IconLocation ?? "";
            int iconIndex = 0;
            int comma = iconPath.LastIndexOf(',');
            if (comma != -1 && int.TryParse(iconPath.Substring(comma + 1), out iconIndex))
            {
                iconPath = iconPath.Substring(0, comma);
            }

            // HasName, HasWorkingDir, HasArguments, HasIconLocation, in the order the strings follow.
            string[] strings = { Description, WorkingDirectory, Arguments, iconPath };
            int[] stringFlags = { 0x04, 0x10, 0x20, 0x40 };
            int linkFlags = 0x02 | 0x80;    // HasLinkInfo, IsUnicode
            for (int i = 0; i < strings.Length; i++)
            {
                if (!string.IsNullOrEmpty(strings[i])) linkFlags |= stringFlags[i];
            }

            using (var w = new BinaryWriter(File.Create(FullName), Encoding.Unicode))
            {
                // ShellLinkHeader
                w.Write(0x4C);
                w.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                w.Write(linkFlags);
                w.Write(0);                 // FileAttributes
                w.Write(new byte[24]);      // CreationTime, AccessTime, WriteTime
                w.Write(0);                 // FileSize
                w.Write(iconIndex);
                w.Write(WindowStyle);       // ShowCommand
                w.Write(new byte[12]);      // HotKey, reserved

                // LinkInfo: VolumeID (fixed drive, no label) and LocalBasePath, no suffix
                byte[] basePath = Encoding.Default.GetBytes((TargetPath ?? "") + "\0");
                const int headerSize = 0x1C, volumeIdSize = 0x11;
                w.Write(headerSize + volumeIdSize + basePath.Length + 1);
                w.Write(headerSize);
                w.Write(1);                 // VolumeIDAndLocalBasePath
                w.Write(headerSize);        // VolumeIDOffset
                w.Write(headerSize + volumeIdSize);
                w.Write(0);                 // CommonNetworkRelativeLinkOffset
                w.Write(headerSize + volumeIdSize + basePath.Length);
                w.Write(volumeIdSize);
                w.Write(3);                 // DRIVE_FIXED
                w.Write(0);                 // DriveSerialNumber
                w.Write(0x10);              // VolumeLabelOffset
                w.Write((byte)0);
                w.Write(basePath);
                w.Write((byte)0);           // CommonPathSuffix

                // StringData
                foreach (string s in strings)
                {
                    if (string.IsNullOrEmpty(s)) continue;
                    w.Write((ushort)s.Length);
                    w.Write(s.ToCharArray());
                }

                w.Write(0);                 // TerminalBlock
            }
        }
    }
}
