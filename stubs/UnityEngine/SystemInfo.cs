// Stand-in for UnityEngine's SystemInfo, Network and NetworkPlayer (plain .NET, describes this machine).
using System;

namespace UnityEngine
{
    public static partial class SystemInfo
    {
        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        public static string graphicsDeviceName
        {
            get { return "Null Device"; }
        }
    }

    public partial struct NetworkPlayer
    {
        public string ipAddress
        {
            get { return "127.0.0.1"; }
        }
    }

    public partial class Network
    {
        public static NetworkPlayer player
        {
            get { return new NetworkPlayer(); }
        }
    }
}
