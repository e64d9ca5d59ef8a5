/*
 * Holds one proxy string per protocol and lists three proxy setting choices: direct, IE or manual.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace ELDALIA.K700.Core.Modules
{
    public struct IESettings
    {
        public string HTTP;
        public string FTP;
        public string HTTPS;
    }

    public enum EnumWebProxySettingType
    {
        Direct = 0,
        IE = 1,
        Manual = 2
    }
}
