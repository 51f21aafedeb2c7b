/*
 * Enumerates a setting's state as None, Read or Write.
 */
using IOLCfgTool.BackupRestore;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IOLCfgTool
{
    public enum SettingState
    {
        None,
        Read,
        Write
    }
}
