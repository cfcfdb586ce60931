/*
 * Dialog that reads the first target device's IPv4 interface and HTTP port over ONVIF, shows them
 * in editable boxes with one box per octet, and writes back either the IPv4 settings or the HTTP
 * port. The constructor queries the device through an OnvifDeviceCtrl, then fills the DHCP
 * checkbox and the address, mask, gateway and port boxes. If the data it needs is absent, it shows
 * a message and closes. On Set, setButton_Click checks the device data and
 * CheckIPAddressAvailability validates the boxes and builds the request. That method also rebuilds
 * the defaultGateway field, or patches the HTTP entry of the device's protocol list in place.
 * After the user confirms, ONVIFSetInterfaces sends the request; the IPv4 and port radio buttons
 * decide which of the two is sent, then the caller's callback receives the device Id and the
 * window closes.
 */
using System;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IctConsole.ViewSubPage.ONVIFIPSetting
{
    /// <summary>
    /// ONVIFIPSettingSub.xaml の相互作用ロジック
    /// </summary>
    public partial class ONVIFIPSettingSub : MetroWindow
    {
        /// <summary>
        /// Confirmation text shown with OK/Cancel before anything is sent to the device.
        /// </summary>
        private string window_message;

        /// <summary>
        /// Only element 0 is read anywhere in this class; the whole list is handed to
        /// OnvifDeviceCtrl calls.
        /// </summary>
        public List<TargetDeviceInfo> _devInfos;
        /// <summary>
        /// Stays null when the constructor returns early; setButton_Click treats that as an error
        /// and closes the window.
        /// </summary>
        private OnvifDeviceCtrl _devCtrl;
        /// <summary>
        /// Shared scratch buffer: passed by ref to OnvifDeviceCtrl calls and overwritten with each
        /// message box text.
        /// </summary>
        private string message;
        /// <summary>
        /// Read from the device in the constructor, replaced by CheckIPAddressAvailability in
        /// manual IPv4 mode, and then passed to ONVIFSetInterfaces by setButton_Click.
        /// </summary>
        private NetworkGateway defaultGateway;
        /// <summary>
        /// First IPv4 gateway reported by the device, or empty when none was returned; split into
        /// the gateway boxes.
        /// </summary>
        private string gateway;

        public delegate void DeleteDeviceCBType(int devIndex);

        /// <summary>
        /// Invoked without a null check after the user confirms a set, so the owner must assign it
        /// before the Set button is used.
        /// </summary>
        public DeleteDeviceCBType CallbackPointer;

        public ONVIFIPSettingSub(List<TargetDeviceInfo> devInfos)
        {
            window_message = SharedInstance.Wording.GetWord(20000018);
            message = "";
            gateway = "";

            InitializeComponent();

            OnvifIPSetting.Title = SharedInstance.Wording.GetWord(20000030);
            labelIPv4.Text = SharedInstance.Wording.GetWord(20000031);
            DHCPEnableButton.Content = SharedInstance.Wording.GetWord(20000032);
            IPAddrLabel.Text = SharedInstance.Wording.GetWord(20000033);
            SubnetMaskLabel.Text = SharedInstance.Wording.GetWord(20000034);
            DefaultGatewayLabel.Text = SharedInstance.Wording.GetWord(20000035);
            PortLabel.Text = SharedInstance.Wording.GetWord(20000036);
            SetButton.Content = SharedInstance.Wording.GetWord(11130013);

            _devInfos = devInfos;
            // With no usable device the window keeps only its captions; _devCtrl remains null, so
            // the Set button later reports an error.
            if (_devInfos == null || _devInfos[0] == null)
            {
                return;
            }

            _devCtrl = new OnvifDeviceCtrl();
            Label.Content = _devInfos[0].IpAddress.ToString() + " : " + _devInfos[0].ModelName.ToString();
            // Both message and defaultGateway are filled by reference; the current interface
            // values are then read from _devCtrl._OnvifDeviceInfo.
            _devCtrl.ONVIFGetInterfacesAndGateway(_devInfos, ref message, ref defaultGateway);
            // Only the first IPv4 gateway address is kept.
            if ((defaultGateway != null) && (defaultGateway.IPv4Address != null) && (defaultGateway.IPv4Address.Count() > 0))
            {
                gateway = defaultGateway.IPv4Address[0];
            }

            // 画面に現在の値を表示する
            if (_devCtrl._OnvifDeviceInfo != null)
            {
                // Only the first network interface is displayed and later configured.
                if ((_devCtrl._OnvifDeviceInfo.NetworkInterfaceList != null)
                    && (_devCtrl._OnvifDeviceInfo.NetworkInterfaceList[0] != null)
                    && (_devCtrl._OnvifDeviceInfo.NetworkProtocolList != null))
                {
                    IPv4NetworkInterface ipConfig = _devCtrl._OnvifDeviceInfo.NetworkInterfaceList[0].IPv4;
                    if ((ipConfig != null) && (ipConfig.Config != null))
                    {
                        // The manual values below are still filled in when DHCP is on, so they are
                        // already present if the user unchecks DHCP.
                        if (ipConfig.Config.DHCP)
                        {
                            DHCPEnableButton.IsChecked = true;
                            ManualSettingBox.IsEnabled = false;
                        }

                        // Only the first manual address is shown; address, mask and gateway are
                        // all displayed only inside this block.
                        if ((ipConfig.Config.Manual != null) && (ipConfig.Config.Manual[0] != null))
                        {
                            // IPアドレスの表示
                            if (!string.IsNullOrEmpty(ipConfig.Config.Manual[0].Address))
                            {
                                string[] splitIPAddress;
                                splitIPAddress = ipConfig.Config.Manual[0].Address.Split(new char[]{'.'});
                                // An address with fewer than four dotted parts leaves the address
                                // boxes empty.
                                if (splitIPAddress.Length >= 4)
                                {
                                    IPaddrBox1.Text = splitIPAddress[0];
                                    IPaddrBox2.Text = splitIPAddress[1];
                                    IPaddrBox3.Text = splitIPAddress[2];
                                    IPaddrBox4.Text = splitIPAddress[3];
                                }
                            }

                            // サブネットマスクの表示
                            int iPrefixLength = ipConfig.Config.Manual[0].PrefixLength;
                            if ((iPrefixLength >= 0) && (iPrefixLength <= 32))
                            {
                                UInt32 subnetMask = 0;
                                UInt32 bitMask = 0x80000000;
                                for (int i = 0; i < iPrefixLength; i++)
                                {
                                    subnetMask |= bitMask;
                                    bitMask >>= 1;
                                }

                                string netMaskText = IPToString(subnetMask);
                                if (!string.IsNullOrEmpty(netMaskText))
                                {
                                    string[] splitNetMask = netMaskText.Split(new char[]{'.'});
                                    if (splitNetMask.Length >= 4)
                                    {
                                        NetMaskBox1.Text = splitNetMask[0];
                                        NetMaskBox2.Text = splitNetMask[1];
                                        NetMaskBox3.Text = splitNetMask[2];
                                        NetMaskBox4.Text = splitNetMask[3];
                                    }
                                }
                            }

                            // デフォルトゲートウェイの表示
                            if (!string.IsNullOrEmpty(gateway))
                            {
                                string[] splitGateway = gateway.Split(new char[] { '.' });
                                if (splitGateway.Length >= 4)
                                {
                                    GatewayBox1.Text = splitGateway[0];
                                    GatewayBox2.Text = splitGateway[1];
                                    GatewayBox3.Text = splitGateway[2];
                                    GatewayBox4.Text = splitGateway[3];
                                }
                            }
                        }
                    }
                    else
                    {
                        // Missing IPv4 configuration ends the constructor after closing, so no
                        // port value is read.
                        message = SharedInstance.Wording.GetWord(20000019);
                        System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                        this.Close();
                        return;
                    }

                    NetworkProtocol httpConfig = null;
                    // Takes the first protocol entry named HTTP; other protocols are ignored.
                    foreach(NetworkProtocol np in _devCtrl._OnvifDeviceInfo.NetworkProtocolList)
                    {
                        if (np.Name == NetworkProtocolType.HTTP)
                        {
                            httpConfig = np;
                            break;
                        }
                    }

                    if(httpConfig == null)
                    {
                        message = SharedInstance.Wording.GetWord(20000020);
                        System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                        this.Close();
                        return;
                    }
                    try
                    {
                        // A null or empty Port array throws here and lands in the same error path
                        // as a missing HTTP entry.
                        int httpPort = httpConfig.Port[0];
                        HttpPort.Text = httpPort.ToString();
                    }
                    catch
                    {
                        message = SharedInstance.Wording.GetWord(20000020);
                        System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                        this.Close();
                        return;
                    }
                }
                else
                {
                    message = SharedInstance.Wording.GetWord(20000019);
                    System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                    this.Close();
                    return;
                }
            }
            else
            {
                message = SharedInstance.Wording.GetWord(20000019);
                System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                this.Close();
                return;
            }
        }

        /// <summary>intをstring IP形式へ変換する</summary>
        private string IPToString(UInt32 nIp)
        {
            string lastBlock = (255 & nIp).ToString();

            string thirdtBlock = ((65280 & nIp) >> 8).ToString();

            string secondBlock = ((16711680 & nIp) >> 16).ToString();

            string firstBlock = ((4278190080 & nIp) >> 24).ToString();

            return firstBlock + "." + secondBlock + "." + thirdtBlock + "." + lastBlock;
        }

        /// <summary>サブネットマスクをビットマスクに変換する</summary>
        private int getPrifixFromSubnetMask(string subnetMask)
        {
            // Empty input or input without exactly four dotted parts falls back to a prefix of 24.
            if (string.IsNullOrEmpty(subnetMask))
            {
                return 24;
            }

            string[] splitMask = subnetMask.Split('.');
            if (4 != splitMask.Length)
            {
                return 24;
            }
            long mask = 0;
            // Parts are expected to be numeric; the only caller runs is0to255 on every octet
            // first, so int.Parse does not see bad text from it.
            mask |= int.Parse(splitMask[3]);
            mask |= (int.Parse(splitMask[2]) << 8);
            mask |= (int.Parse(splitMask[1]) << 16);
            mask |= (int.Parse(splitMask[0]) << 24);

            int maskLen = 0;
            for (int i = 32; i > 0; i--)
            {
                if ((mask & 0x80000000) != 0)
                {
                    maskLen++;
                    mask <<= 1;
                }
            }
            return maskLen;
        }

        /// <summary>IP形式最初の文字列をintに変換し、0-255の値をあるか判定する関数</summary>
        private bool is0to255(string ipAddrBlockStr)
        {
            int ipAddrBlock = -1;
            try
            {
                // Empty, non-numeric or out-of-int-range text makes Parse throw, which is reported
                // as invalid.
                ipAddrBlock = int.Parse(ipAddrBlockStr);
            }
            catch
            {
                return false;
            }

            if (ipAddrBlock < 0 || ipAddrBlock > 255)
            {
                return false;
            }

            return true;
        }

        /// <summary>ポート番号チェック関数</summary>
        /// <param name="portNo">ポート番号</param>
        /// <returns>true：valid / false：invalid</returns>
        private bool HttpPortNoValidate(int portNo)
        {
            // A nonzero result from ProtocolPortNum is treated as invalid, and the message is
            // shown here before returning false.
            if (CheckParam.ProtocolPortNum(portNo, SaCommonDefine.GetReservedPort_CamHttp()) != 0)
            {
                message = SharedInstance.Wording.GetWord(20000021);
                System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the configuration to send, or null after a validation failure. Most failures
        /// show a message; the protocol-list lookups in port mode return null silently.
        /// </summary>
        private NetworkInterfaceSetConfiguration CheckIPAddressAvailability()
        {
            if(_devCtrl == null)
            {
                // setButton_Click has already checked _devCtrl and its device info before calling,
                // so the lines below can dereference them.
                _devCtrl = new OnvifDeviceCtrl();
            }

            NetworkInterfaceSetConfiguration netConf = new NetworkInterfaceSetConfiguration();
            netConf.Enabled = true;

            // MTUの取得
            netConf.MTU = _devCtrl._OnvifDeviceInfo.NetworkInterfaceList[0].Info.MTU;

            // IPv4設定のインスタンスを生成
            IPv4NetworkInterfaceSetConfiguration ipv4Conf = new IPv4NetworkInterfaceSetConfiguration();
            netConf.IPv4 = ipv4Conf;

            // IPv4通信を有効にする
            ipv4Conf.EnabledSpecified = true;
            ipv4Conf.Enabled = true;

            // IPv4を使用
            if (radioIPv4.IsChecked == true)
            {
                ipv4Conf.DHCPSpecified = true;
                // In DHCP mode the configuration goes out with no manual address, and none of the
                // boxes are validated.
                ipv4Conf.DHCP = DHCPEnableButton.IsChecked.Value;
                if (ipv4Conf.DHCP == true)
                {
                    return netConf;
                }

                // IPアドレス、サブネットマスクアドレスのチェック
                if (!is0to255(IPaddrBox1.Text) || !is0to255(IPaddrBox2.Text) || !is0to255(IPaddrBox3.Text) || !is0to255(IPaddrBox4.Text)
                        || !is0to255(NetMaskBox1.Text) || !is0to255(NetMaskBox2.Text) || !is0to255(NetMaskBox3.Text) || !is0to255(NetMaskBox4.Text))
                {
                    message = SharedInstance.Wording.GetWord(20000022);
                    System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                    return null;
                }

                // デフォルトゲートウエイアドレスチェック
                if ((!string.IsNullOrEmpty(GatewayBox1.Text)) || (!string.IsNullOrEmpty(GatewayBox2.Text) ||
                        (!string.IsNullOrEmpty(GatewayBox3.Text)) || (!string.IsNullOrEmpty(GatewayBox4.Text))))
                {
                    if (!is0to255(GatewayBox1.Text) || !is0to255(GatewayBox2.Text) || !is0to255(GatewayBox3.Text) || !is0to255(GatewayBox4.Text))
                    {
                        message = SharedInstance.Wording.GetWord(20000022);
                        System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                        return null;
                    }
                }

                string ipAddr = IPaddrBox1.Text + "." + IPaddrBox2.Text + "." + IPaddrBox3.Text + "." + IPaddrBox4.Text;
                string netMask = NetMaskBox1.Text + "." + NetMaskBox2.Text + "." + NetMaskBox3.Text + "." + NetMaskBox4.Text;
                // With all four gateway boxes empty this string is "...".
                string gw = GatewayBox1.Text + "." + GatewayBox2.Text + "." + GatewayBox3.Text + "." + GatewayBox4.Text;

                int iIp = ConvertIp.ToInt(ipAddr);
                int iNetMask = ConvertIp.ToInt(netMask);
                int iGw = ConvertIp.ToInt(gw);

                // The IpValid flag value is 11 without a gateway and 11|52 = 63 with a nonzero
                // gateway, so a gateway adds checks only when one is given.
                int rule = 11;
                if (iGw == 0)
                {
                    if (gw != "0.0.0.0"){
                        gw = "";
                    }
                }
                else
                {
                    rule |= 52;
                }

                if (CheckParam.IpValid(iIp, iNetMask, iGw, rule) != 0)
                {
                    message = SharedInstance.Wording.GetWord(20000022);
                    System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                    return null;
                }

                ipv4Conf.Manual = new PrefixedIPv4Address[1];
                ipv4Conf.Manual[0] = new PrefixedIPv4Address();
                ipv4Conf.Manual[0].Address = ipAddr;
                ipv4Conf.Manual[0].PrefixLength = getPrifixFromSubnetMask(netMask);
                // Replaces the field so setButton_Click sends the gateway typed here rather than
                // the one read from the device.
                defaultGateway = new NetworkGateway();
                defaultGateway.IPv4Address = new string[1];
                defaultGateway.IPv4Address[0] = gw;
            }
            // HTTPポート
            else
            {
                try
                {
                    // Non-numeric port text throws here and is reported with the port error
                    // message by the catch below.
                    int httpPort = int.Parse(HttpPort.Text);
                    if (!HttpPortNoValidate(httpPort))
                    {
                        return null;
                    }

                    NetworkProtocol httpConfig = null;
                    if (_devCtrl._OnvifDeviceInfo.NetworkProtocolList == null)
                    {
                        return null;
                    }
                    foreach (NetworkProtocol np in _devCtrl._OnvifDeviceInfo.NetworkProtocolList)
                    {
                        if (np.Name == NetworkProtocolType.HTTP)
                        {
                            httpConfig = np;
                            break;
                        }
                    }

                    if (httpConfig == null)
                    {
                        return null;
                    }
                    // Edits the HTTP entry of the device's cached protocol list in place;
                    // setButton_Click then sends that whole list. A null or empty Port array
                    // throws and goes to the catch.
                    httpConfig.Port[0] = httpPort;
                }
                catch
                {
                    message = SharedInstance.Wording.GetWord(20000021);
                    System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                    return null;
                }
            }

            // In port mode the returned object only signals success; setButton_Click does not send
            // it.
            return netConf;
        }

        /// <summary>設定ボタンのイベントハンドラ</summary>
        private void setButton_Click(object sender, RoutedEventArgs e)
        {
            // Without device data nothing can be configured, so the window reports an error and
            // closes.
            if((_devCtrl == null) || (_devCtrl._OnvifDeviceInfo == null) ||(_devCtrl._OnvifDeviceInfo.NetworkInterfaceList == null))
            {
                message = "";
                message = SharedInstance.Wording.GetWord(20000023);
                System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                Close();
                return ;
            }
            
            // 入力値チェック
            NetworkInterfaceSetConfiguration netConf = CheckIPAddressAvailability();
            // Validation has already shown its own message where there is one; the window stays
            // open for correction.
            if(netConf == null)
            {
                // 入力値エラー
                return;
            }

            if (System.Windows.Forms.MessageBox.Show(window_message, "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.None) == System.Windows.Forms.DialogResult.OK)
            {
                if(_devCtrl._OnvifDeviceInfo.NetworkInterfaceList != null && _devCtrl._OnvifDeviceInfo.NetworkInterfaceList[0] != null && _devCtrl._OnvifDeviceInfo.NetworkInterfaceList[0].Info != null)
                {
                    // The token identifies which interface on the device the new settings apply
                    // to.
                    string interfaceToken = _devCtrl._OnvifDeviceInfo.NetworkInterfaceList[0].token;
                    int iRet = -1;
                    if (radioIPv4.IsChecked == true)
                    {
                        // DHCPを使用する場合はゲートウェイアドレスのチェックはしない
                        if(DHCPEnableButton.IsChecked == true)
                        {
                            // With DHCP on, no gateway is sent.
                            iRet = _devCtrl.ONVIFSetInterfaces(_devInfos, ref message, interfaceToken, netConf, null, null);
                        }
                        else
                        {
                            iRet = _devCtrl.ONVIFSetInterfaces(_devInfos, ref message, interfaceToken, netConf, defaultGateway, null);
                        }
                    }
                    else
                    {
                        // Port mode sends no interface configuration, only the protocol list
                        // patched by CheckIPAddressAvailability.
                        iRet = _devCtrl.ONVIFSetInterfaces(_devInfos, ref message, interfaceToken, null, null, _devCtrl._OnvifDeviceInfo.NetworkProtocolList);
                    }
                    if(iRet != 0)
                    {
                        // If the device call left no text, a message naming the device's address
                        // and model is built instead.
                        if (string.IsNullOrEmpty(message))
                        {
                            message = _devInfos[0].IpAddress.ToString() + " : " + _devInfos[0].ModelName.ToString() + " " + SharedInstance.Wording.GetWord(20000024);
                        }
                        System.Windows.Forms.MessageBox.Show(message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                    }
                }

                // Runs after any confirmed attempt, whether or not iRet reported an error; Cancel
                // skips it and leaves the window open.
                CallbackPointer(_devInfos[0].Id);  // 機器削除のコールバックを呼ぶ
                this.Close();
            }
        }

        /// <summary>使用ネットワークのチェックイベントハンドラ</summary>
        private void DHCPEnableButton_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The manual address boxes are editable only while DHCP is unchecked; an
                // exception, such as a null IsChecked, is swallowed.
                ManualSettingBox.IsEnabled = !(DHCPEnableButton.IsChecked.Value);
            }
            catch
            {
            }
        }

        private void SelectNetworkRadioButton_Checked(object sender, EventArgs e)
        {
            try
            {
                // The DHCP toggle is usable only in IPv4 mode and the port box only in port mode.
                // The manual boxes need IPv4 mode with DHCP off.
                DHCPEnableButton.IsEnabled = radioIPv4.IsChecked.Value;
                HttpPort.IsEnabled = radioPort.IsChecked.Value;
                ManualSettingBox.IsEnabled = (DHCPEnableButton.IsEnabled && !(DHCPEnableButton.IsChecked.Value));
            }
            catch
            {
            }
        }

        private void IPaddrTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            System.Text.RegularExpressions.Regex regex =
                new System.Text.RegularExpressions.Regex("[0-9]");
            // IsMatch succeeds if any digit appears in the composed text; setting Handled to true
            // discards input that has no digit.
            e.Handled = !regex.IsMatch(e.Text);
        }
    }
}
