/*
 * Static bridge to native iOS code. GetGameEvent_Unity logs an event type and data and forwards
 * them to the native GetGameEvent. GetIpV6 returns its argument unchanged, and two private helpers
 * check IPv4 text and resolve a host name.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using UnityEngine;

    /// <summary>
    /// IOS埋点
    /// </summary>
    public class IOSSdk
    {
        /// <summary>
        /// "__Internal" binds to symbols linked into the app binary, as on iOS; on other platforms
        /// the call throws.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void GetGameEvent(int type, string data);
        [DllImport("__Internal")]
        private static extern string getIPv6(string host); 
        /// <summary>
        /// unity调OC
        /// </summary>
        public static void GetGameEvent_Unity(int type,string data)
        {
            Debug.LogError("GetGameEvent_Unity type=" + type + " data=" + data);
            GetGameEvent(type, data);
            
        }


        /// <summary>
        /// 获得 IPV6 的连接地址
        /// </summary>
        /// <param name="hostOrHostName">IPV6 地址，或者域名</param>
        /// <returns>当前主机连接模式下，用来连接到该主机服务的地址</returns>
        public static string GetIpV6(string hostOrHostName) {
            return hostOrHostName;
        }
        /// <summary>
        /// 是否符合Ip地址格式
        /// </summary>
        /// <param name="str">输入的字符串</param>
        /// <returns>是否成功</returns>
        private static bool IsIPAdress(string str)
        {
            return Regex.Match(str, @"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b").Success;


        }
        /// <summary>
        /// Native方法
        /// </summary>
        private static string GetIPV6Adress(string hostName)
        {
            // Returns null without IPv6 support or with an empty name, and an empty string if
            // lookup fails or finds nothing.
            if (!Socket.OSSupportsIPv6 || string.IsNullOrEmpty(hostName)) return null;
            string mIPAddress = string.Empty;
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(hostName); 

                // Both branches overwrite the result, so the last IPv4 or IPv6 address listed is
                // returned.
                foreach (IPAddress host in hostEntry.AddressList)
                {
                    if (host.AddressFamily == AddressFamily.InterNetwork)//IpV4地址
                    {
                        mIPAddress = host.ToString();
                    }
                    else if (host.AddressFamily == AddressFamily.InterNetworkV6)//IpV6地址
                    {
                        mIPAddress = host.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.LogErrorFormat("GetIPAddress error: {0}", ex.Message);
            }
            Debug.Log("---connectIP--- " + mIPAddress);
            return mIPAddress;
        }
    }
