using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// Certificate management (HTTPS) and IEEE 802.1X against the camera stand-in.
    /// The MainModel steps of the HTTPS certificate jobs and of the 802.1X installs (CreateCrtKeyByHttps ...
    /// InstallSignedProcessByIEEE802) open WPF progress windows, so their DeviceCtrl calls are made
    /// here with the arguments those methods pass; the 802.1X send runs MainModel's own chain.
    /// </summary>
    public class CertificateTests
    {
        #region Test certificates

        /// <summary>Certificate of a test CA (CN=Test CA).</summary>
        private const string CaCertificate = @"-----BEGIN CERTIFICATE-----
MIIBeDCCAR+gAwIBAgIUDeE/wpiABOkW42fFLwB5egXp23owCgYIKoZIzj0EAwIw
EjEQMA4GA1UEAwwHVGVzdCBDQTAeFw0yNjEyMTMxNDM1MTRaFw00NjEyMDgxNDM1
MTRaMBIxEDAOBgNVBAMMB1Rlc3QgQ0EwWTATBgcqhkjOPQIBBggqhkjOPQMBBwNC
AAS8pPO5fUxEeSHcjFnxl3BfUpT0MoeeUsgqEI5RJyGeV4JPO6fYpdhge8pKXFbE
S728LFHe7BwSHJeNxXIbKx/Fo1MwUTAdBgNVHQ4EFgQUVqnJGDlgtTwcvlAsy8uy
OU40z8owHwYDVR0jBBgwFoAUVqnJGDlgtTwcvlAsy8uyOU40z8owDwYDVR0TAQH/
BAUwAwEB/zAKBggqhkjOPQQDAgNHADBEAiBa6kCGz+lpn72KXatxhhTauUo3PNQT
KWjj5ZLRD2ItPQIgA654Dw4u8un3ABV53irs+BLM2yqycLa7lLVOtVBAxls=
-----END CERTIFICATE-----
";

        /// <summary>Certificate for CN=127.0.0.1 signed by the test CA (serial 1A2B3C, valid until 2036/12/10).</summary>
        private const string SignedCertificate = @"-----BEGIN CERTIFICATE-----
MIIBDzCBtgIDGis8MAoGCCqGSM49BAMCMBIxEDAOBgNVBAMMB1Rlc3QgQ0EwHhcN
MjYxMjEzMTQzNTE0WhcNMzYxMjEwMTQzNTE0WjAUMRIwEAYDVQQDDAkxMjcuMC4w
LjEwWTATBgcqhkjOPQIBBggqhkjOPQMBBwNCAASVUm/zw8ThAH5w9o/vh/cr9muE
2L6tHcMlUs9dHJqznVdVx4zTv8V5hu0IB6tDazjNwV4JcvKOcjRlKK3qBTmxMAoG
CCqGSM49BAMCA0gAMEUCIQDoFLW1LsNf0NUkB7qKudwZxnzboKbf8SXXWW0SkwSm
mAIgLbOoKSA3gld0t2wiy3Cfy682VgPxQ9yy3/w/APGg6qI=
-----END CERTIFICATE-----
";

        /// <summary>The private key of <see cref="SignedCertificate"/>.</summary>
        private const string PrivateKey = @"-----BEGIN PRIVATE KEY-----
MIGHAgEAMBMGByqGSM49AgEGCCqGSM49AwEHBG0wawIBAQQgemBgPY69j973g3aN
hgPvFzRI1qKHB/V/jZ0eLzrBOguhRANCAASVUm/zw8ThAH5w9o/vh/cr9muE2L6t
HcMlUs9dHJqznVdVx4zTv8V5hu0IB6tDazjNwV4JcvKOcjRlKK3qBTmx
-----END PRIVATE KEY-----
";

        #endregion

        #region HTTPS certificates

        [Fact]
        public void HttpsStepsMakeKeyAndCsrInstallConfirmAndSwitchAMissingCaFileInstallsNothing()
        {
            MainModel model = TestEnvironment.StartMainModel();
            string folder = Path.GetDirectoryName(model.OptionData.OutputDirPath);
            using (CameraStandIn cam = new CameraStandIn())
            {
                StandInDevice dev = cam.AddDevice("admin", "pass1234", "NX-WV1D", "00:80:45:12:34:56");
                cam.Start();
                int id = JobDevices.Add(model, dev);
                TargetDeviceInfo d = CertJob.Targets(model).Single();

                // Step 1 (CreateCrtKeyByHttps): key and self-signed certificate, then its confirmation.
                Assert.True(DeviceCtrl.CreateHttpsCrtKeyByHttps(d.IpAddress, d.HttpPort, d.UserName, d.Password, d.Https));
                Assert.True(DeviceCtrl.ConfirmationCrtKeyByHttps(d.IpAddress, d.HttpPort, d.UserName, d.Password, d.Https));

                // Step 2 (CreateCaProcessByHttps): the CSR of the screen's subject, its values as typed
                // ("+" included), arrives intact and is saved under <out>\CSR\<time>.
                model.SetItemData_CertManagementView(CertJob.View(1, "", 0, "", "", 0));
                string post = string.Format("&common_name={0}&country=JP&state=Osaka&locality=Kadoma&organization=Smith+Sons&organization_unit=Dev", d.IpAddress);
                string csrFolder = Path.Combine(model.OptionData.OutputDirPath, "CSR", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                Directory.CreateDirectory(csrFolder);
                Assert.True(DeviceCtrl.CreateCaProcessByHttps(d.IpAddress, d.HttpPort, d.UserName, d.Password, d.Https, post));
                Assert.True(DeviceCtrl.ConfirmationCaProcessByHttps(d.IpAddress, ConvertMAC.ToString(d.MacAddr, ""), d.HttpPort, d.UserName, d.Password, csrFolder, d.Https));
                Assert.Contains("BEGIN CERTIFICATE REQUEST", File.ReadAllText(Path.Combine(csrFolder, "008045123456.csr")));
                lock (dev)
                {
                    Assert.Equal("CN=127.0.0.1,C=JP,ST=Osaka,L=Kadoma,O=Smith+Sons,OU=Dev", dev.Certificates.CsrSubject);
                }

                // Step 3 (InstallCaCertificateProcessByHttps): no file chosen installs nothing; the
                // certificate signed for the CSR is installed and confirmed.
                Assert.False(DeviceCtrl.InstallCaCertificateByHttps(d.IpAddress, ConvertMAC.ToString(d.MacAddr), d.HttpPort, d.UserName, d.Password, d.Https, ""));
                Assert.False(DeviceCtrl.ConfirmationInstallCaCertificateByHttps(d.IpAddress, ConvertMAC.ToString(d.MacAddr), d.HttpPort, d.UserName, d.Password, d.Https));
                string signed = CertJob.Write(folder, "signed.pem", SignedCertificate);
                Assert.True(DeviceCtrl.InstallCaCertificateByHttps(d.IpAddress, ConvertMAC.ToString(d.MacAddr), d.HttpPort, d.UserName, d.Password, d.Https, signed));
                Assert.True(DeviceCtrl.ConfirmationInstallCaCertificateByHttps(d.IpAddress, ConvertMAC.ToString(d.MacAddr), d.HttpPort, d.UserName, d.Password, d.Https));

                // Confirmation (CertificateMngConfirm): object 1 the self-signed, object 2 the signed certificate.
                object adminPass = string.Empty;
                model.DevDataDic[id].GetItemValue(DevSettingData.DeviceProperty.ADMIN_PASS, ref adminPass);
                DevSettingData info = DeviceCtrl.CertificateMngConfirm(d, adminPass.ToString(), d.Https);
                Assert.Equal(new[] { "127.0.0.1", "installed", "installed", "RSA2048", "CN=127.0.0.1", "CN=Test CA", "1A2B3C", "2036/12/10" },
                    new[] { DevSettingData.DeviceProperty.DEVICE_IP, DevSettingData.DeviceProperty.CA_CERT_STATUS_KIKAKU_TEKI,
                        DevSettingData.DeviceProperty.CRT_CERT_STATUS_KIKAKU_TEKI, DevSettingData.DeviceProperty.ALGORITHM_TYPE_OBJECT1,
                        DevSettingData.DeviceProperty.ISSUED_TO_OBJECT2, DevSettingData.DeviceProperty.ISSUED_BY_OBJECT2,
                        DevSettingData.DeviceProperty.SERIAL_NUMBER_OBJECT2, DevSettingData.DeviceProperty.VALID_UNTIL_OBJECT2 }
                    .Select(p => JobDevices.Value(info, p)));

                // CertificateSetHttps with HTTPS (item 1) on the CA certificate (item 1), port 443.
                Assert.True(DeviceCtrl.CertificateMngSetHttps(d.IpAddress, d.HttpPort, d.UserName, d.Password, d.Https, "&live=HTTPS&cert_type=ca&https_port=443"));
                lock (dev)
                {
                    Assert.Equal(new object[] { "HTTPS", "ca", true },
                        new object[] { dev.Certificates.HttpsLive, dev.Certificates.HttpsCertType, dev.Settings.Protocols.Single(p => p.Name == "HTTPS").Enabled });
                }
                // CertificateMngDeleteCa: the certificate HTTPS uses is not deleted; the step reports the device.
                Assert.False(DeviceCtrl.CertificateMngDeleteCa(d.IpAddress, d.HttpPort, d.UserName, d.Password, d.Https));
            }
        }

        #endregion

        #region IEEE 802.1X

        [Fact]
        public void Ieee8021xInstallsCertificatesAndKeyThenSendsTheSettingAMissingCaFileStopsTheSend()
        {
            MainModel model = TestEnvironment.StartMainModel();
            string folder = Path.GetDirectoryName(model.OptionData.OutputDirPath);
            using (CameraStandIn cam = new CameraStandIn())
            {
                StandInDevice dev = cam.AddDevice("admin", "pass1234", "NX-WV1D", "00:80:45:12:34:56");
                cam.Start();
                JobDevices.Add(model, dev);
                TargetDeviceInfo d = CertJob.Targets(model).Single();
                string mac = ConvertMAC.ToString(d.MacAddr, "");

                // InstallPrikeyProcessByIEEE802 (key file and its password), InstallSignedProcessByIEEE802:
                // each install, then its confirmation.
                string key = CertJob.Write(folder, "client.key", PrivateKey);
                Assert.True(DeviceCtrl.InstallPortauthInstallPrikeyByIEEE802(d.IpAddress, mac, d.HttpPort, d.UserName, d.Password, d.Https, key, "keypass1"));
                Assert.True(DeviceCtrl.ConfirmationInstallPortauthInstallPrikeyByIEEE802(d.IpAddress, mac, d.HttpPort, d.UserName, d.Password, d.Https));
                string client = CertJob.Write(folder, "client.pem", SignedCertificate);
                Assert.True(DeviceCtrl.InstallPortauthInstallSignedByIEEE802(d.IpAddress, mac, d.HttpPort, d.UserName, d.Password, d.Https, client));
                Assert.True(DeviceCtrl.ConfirmationInstallPortauthInstallSignedByIEEE802(d.IpAddress, mac, d.HttpPort, d.UserName, d.Password, d.Https));

                // StartCertificateMngModel: a CA file chosen on the CA page that does not exist stops it.
                model.SetItemData_CertManagementView(CertJob.View(1, Path.Combine(folder, "none.pem"), 1, "user1", "secret1", 0));
                Assert.False(model.ExistsCertMngCaFileFile());

                // 802.1X on with EAP-TLS from the 802.1X page: view data, device data, model, run. The
                // send installs the CA file chosen on the 802.1X page (the device refuses 802.1X
                // without one), not the CA page's stale file.
                string ca = CertJob.Write(folder, "ca.pem", CaCertificate);
                model.SetItemData_CertManagementView(CertJob.View(0, Path.Combine(folder, "none.pem"), 1, "user1", "secret1", 0, ca));
                Assert.True(model.ExistsCertMngCaFileFile());
                List<TargetDeviceInfo> targets = CertJob.Targets(model);
                model.SetCertificateData(targets);
                TargetDeviceInfo end = JobDevices.Run(model.MakeCertificateMngModel(targets, new CancellationTokenSource())).Single();

                Assert.True(DeviceDataInfo.IsSuccess(end.Result));
                lock (dev)
                {
                    Assert.Equal(new object[] { true, 0, "user1", "keypass1" },
                        new object[] { dev.Certificates.Ieee8021xEnabled, dev.Certificates.EapMethod, dev.Certificates.Ieee8021xUser, dev.Certificates.Ieee802KeyPassword });
                    Assert.Equal(File.ReadAllBytes(ca), dev.Certificates.Installed["ieee802_ca"]);
                }

                // InstallCaCertificateProcessByIEEE802: the install, then its confirmation.
                Assert.True(DeviceCtrl.InstallCaCertificateByIEEE802(d.IpAddress, mac, d.HttpPort, d.UserName, d.Password, d.Https, ca));
                Assert.True(DeviceCtrl.ConfirmationInstallCaCertificateByIEEE802(d.IpAddress, mac, d.HttpPort, d.UserName, d.Password, d.Https));
            }
        }

        #endregion
    }

    /// <summary>
    /// The certificate page as MainController hands it to MainModel, and small file helpers.
    /// </summary>
    internal static class CertJob
    {
        /// <summary>The job's targets: every listed device checked, MakeTargetDeviceList(true, true, true).</summary>
        public static List<TargetDeviceInfo> Targets(MainModel model)
        {
            JobDevices.CheckAll(model);
            return model.MakeTargetDeviceList(true, true, true);
        }

        /// <summary>
        /// What CertManagementViewModel.GetItemData gives: page (1 CA, 0 802.1X), CA file of the CA
        /// page, 802.1X on/off, user, password typed twice, EAP method, the CSR subject of the CA
        /// page and the CA file of the 802.1X page.
        /// </summary>
        public static List<ViewItemData> View(int caPage, string caFile, int onOff, string user, string password, int eapMethod, string ieeeCaFile = "")
        {
            return new List<ViewItemData>
            {
                new ViewItemData { ItemID = 10190, Value = caPage },
                new ViewItemData { ItemID = 10191, Value = caFile },
                new ViewItemData { ItemID = 10192, Value = onOff },
                new ViewItemData { ItemID = 10193, Value = user },
                new ViewItemData { ItemID = 10194, Value = JobDevices.Secure(password) },
                new ViewItemData { ItemID = 10195, Value = JobDevices.Secure(password) },
                new ViewItemData { ItemID = 10196, Value = eapMethod },
                new ViewItemData { ItemID = 10197, Value = "JP" },
                new ViewItemData { ItemID = 10198, Value = "Osaka" },
                new ViewItemData { ItemID = 10199, Value = "Kadoma" },
                new ViewItemData { ItemID = 10200, Value = "Smith+Sons" },
                new ViewItemData { ItemID = 10201, Value = "Dev" },
                new ViewItemData { ItemID = 10205, Value = ieeeCaFile },
            };
        }

        /// <summary>Writes a file into the test folder; returns its path.</summary>
        public static string Write(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }
    }
}
