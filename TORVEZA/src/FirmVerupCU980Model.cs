/*
 * Sends a firmware file to one device over TCP and turns the device's reply into a result code in
 * FirmUpResult. InitializeFirmVerupCU980 stores the device address, the file path and the local
 * address. ProcessStart then packs these into a positional array and runs the transfer on the
 * calling thread. The transfer pings the device, reads the whole file into memory, sends a 26-byte
 * header, sends the file in 1024-byte chunks on port 7601, and reads a short reply. Results are
 * reported through FirmUpResult, not through a return value.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class FirmVerupCU980Model
    {
        /// <summary>
        /// Indexes into the array built by MakeMethodParam; Max is the number of elements.
        /// </summary>
        public enum eThreadParmCU980
        {
            IPAddress = 0,
            FirmPath = 1,
            MyIPAddress = 2,

            Max = 3
        }

        /// <summary>
        /// The values run from 48 to 52. OK, FileTransfer and MemoryWrite equal the reply's third
        /// byte (0x30, 0x31, 0x32) that selects each of them.
        /// </summary>
        public enum CU980ResultID
        {
            OK = 48,
            FileTransfer,
            MemoryWrite,
            DeviceTimeOut,
            DevicePortOpen,
        }

        private const int FILESENDBYTE = 1024;

        private string _ipAddr;
        private string _firmPath;
        private string _myIPAddr;

        /// <summary>
        /// Starts at 0, which matches no CU980ResultID member, until a transfer sets it.
        /// </summary>
        public int FirmUpResult
        {
            get;
            set;
        }

        public FirmVerupCU980Model()
        {
            FirmUpResult = 0;
            _ipAddr = string.Empty;
            _firmPath = string.Empty;
        }

        public void InitializeFirmVerupCU980(string ipAddr, string firmPath, string myIPAddr)
        {
            _ipAddr = ipAddr;
            _firmPath = firmPath;
            _myIPAddr = myIPAddr;
        }

        public void ProcessStart()
        {
            object[] threadParm = MakeMethodParam();
            ThreadCU980FirmUp(threadParm);
        }

        protected void ThreadCU980FirmUp(object threadParameter)
        {
            object[] threadParm = (object[])threadParameter;
            // A null array gives DevicePortOpen; MakeMethodParam never returns null.
            if (threadParm == null)
            {
                FirmUpResult = (int)CU980ResultID.DevicePortOpen;
                return;
            }

            string ipAddr = (string)threadParm[(int)eThreadParmCU980.IPAddress];
            string firmPath = (string)threadParm[(int)eThreadParmCU980.FirmPath];
            string myIPAddr = (string)threadParm[(int)eThreadParmCU980.MyIPAddress];

            IPAddress iPAddress = IPAddress.Parse(ipAddr);
            ProtocolIcmp protocolIcmp = new ProtocolIcmp();

            // The device must answer a ping first. Any result other than success stops the
            // transfer before the file is opened and sets DevicePortOpen.
            int nRetIcmp = protocolIcmp.Ping(iPAddress, 3000);

            if ((int)ProtocolIcmp.Results.eSuccess != nRetIcmp)
            {
                FirmUpResult = (int)CU980ResultID.DevicePortOpen;
                return;
            }

            byte[] pbyData = null;
            // The whole file is loaded into memory because its length must go into the header
            // before any data is sent.
            using (FileStream fs = new FileStream(firmPath, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    pbyData = new Byte[fs.Length];
                    fs.Read(pbyData, 0, pbyData.Length);

                    fs.Close();
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }

            int bConnect = 0;
            // Header layout: bytes 0 and 1 are fixed, bytes 2 to 16 hold the local IPv4 address as
            // four three-digit groups joined by dots, bytes 17 to 24 hold the file length as eight
            // decimal digits, and byte 25 is fixed.
            byte[] upCommand = new byte[26];
            upCommand[0] = 2;
            upCommand[1] = 37;

            string[] strIp = myIPAddr.Split('.');

            int index = 2;
            char[] cArr = null;
            for (int i = 0; i < 4; i++)
            {
                strIp[i] = "00" + strIp[i];
                strIp[i] = strIp[i].Substring(strIp[i].Length - 3);
                cArr = strIp[i].ToCharArray();

                for (int j = 0; j < 3; j++)
                {
                    upCommand[index++] = (byte)cArr[j];
                }
                if (i != 3)
                {
                    upCommand[index++] = (byte)'.';
                }
            }

            // Example: a length of 5000 becomes "00000005000", and keeping the last eight
            // characters gives "00005000".
            string strLen = "0000000" + pbyData.Length;
            cArr = strLen.Substring(strLen.Length - 8).ToCharArray();
            for (int i = 0; i < 8; i++)
            {
                upCommand[i + 17] = (byte)cArr[i];
            }
            upCommand[25] = 3;

            // The chunk count is rounded up, and size holds the length of the last chunk. For 2500
            // bytes: 2 full chunks plus a remainder of 452 gives 3 chunks. The loop sends the
            // chunks at offsets 0 and 1024, and the final write sends 452 bytes from offset 2048.
            // For exactly 2048 bytes the last chunk is a full 1024.
            int bKotowari = pbyData.Length / FILESENDBYTE;

            int nRead;

            int size = FILESENDBYTE;

            if (pbyData.Length % FILESENDBYTE != 0)
            {
                bKotowari++;
                size = pbyData.Length % FILESENDBYTE;
            }

            byte[] buffer = new byte[16];
            int receivedSize = 0;
            bool bTimeOut = false;
            TcpClient tcpClient = null;
            NetworkStream networkStream = null;
            MemoryStream memoryStream = new MemoryStream();
            byte[] array = new byte[16];

            try
            {
                tcpClient = new TcpClient(ipAddr, 7601);
                networkStream = tcpClient.GetStream();

                // bConnect records progress: 1 after connecting, 2 before the last chunk, 3 before
                // reading the reply. The finally block only checks whether it is nonzero.
                bConnect = 1;

                // These timeouts are in milliseconds; a stalled read or write raises IOException,
                // which the first catch turns into DeviceTimeOut.
                networkStream.ReadTimeout = 10000;
                networkStream.WriteTimeout = 10000;

                networkStream.Write(upCommand, 0, 26);

                for (int i = 0; i < bKotowari - 1; i++)
                {
                    networkStream.Write(pbyData, i * FILESENDBYTE, FILESENDBYTE);
                }

                bConnect = 2;
                networkStream.Write(pbyData, (bKotowari - 1) * FILESENDBYTE, size);

                bConnect = 3;

                // Reads up to 16 bytes at a time until no more data is waiting and the last byte
                // of the latest read is 10. A zero-length read means the device closed the
                // connection; it sets bTimeOut and ends the loop.
                do
                {
                    nRead = networkStream.Read(array, 0, array.Length);
                    if (nRead == 0)
                    {
                        bTimeOut = true;
                        break;
                    }

                    memoryStream.Write(array, 0, nRead);
                    receivedSize += nRead;
                } while (networkStream.DataAvailable || array[nRead - 1] != 10);

                // GetBuffer returns the stream's underlying array, which can be longer than the
                // data, so receivedSize is the count of bytes actually received.
                buffer = memoryStream.GetBuffer();

                memoryStream.Close();
                networkStream.Close();
                tcpClient.Close();
            }
            catch (IOException exception)
            {
                if (memoryStream != null)
                    memoryStream.Close();

                if (networkStream != null)
                    networkStream.Close();

                if (tcpClient != null)
                    tcpClient.Close();

                FirmUpResult = (int)CU980ResultID.DeviceTimeOut;

                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Error, "CU980", ipAddr, "CU980ファームバージョンアップ", System.Reflection.MethodBase.GetCurrentMethod().Name, "IOException", exception.Message);

                return;
            }
            catch (SocketException exception)
            {
                FirmUpResult = (int)CU980ResultID.DevicePortOpen;
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Error, "CU980", ipAddr, "CU980ファームバージョンアップ", System.Reflection.MethodBase.GetCurrentMethod().Name, "SocketException", exception.Message);
                return;
            }
            finally
            {
                // The finally block also runs after either catch. So once a connection was made
                // (bConnect nonzero), the value set here replaces the one the catch set; with
                // bConnect still 0, the catch's value stands.
                if (bConnect != 0)
                {
                    // Gives DeviceTimeOut whenever bTimeOut is false, meaning the read loop ended
                    // without a zero-length read.
                    if (!bTimeOut)
                    {
                        FirmUpResult = (int)CU980ResultID.DeviceTimeOut;
                    }
                    else if (receivedSize == 4)
                    {
                        // Only a four-byte reply is examined: bytes 0, 1 and 3 must match fixed
                        // values, and byte 2 selects the result. A matching frame with any other
                        // byte 2 leaves FirmUpResult as it was.
                        if (buffer[0] == 0x02 && buffer[1] == 0x23 && buffer[3] == 0x03)
                        {
                            if (buffer[2] == 0x30)
                            {
                                FirmUpResult = (int)CU980ResultID.OK;
                            }
                            else if (buffer[2] == 0x31)
                            {
                                FirmUpResult = (int)CU980ResultID.FileTransfer;
                            }
                            else if (buffer[2] == 0x32)
                            {
                                FirmUpResult = (int)CU980ResultID.MemoryWrite;
                            }
                        }
                        else
                        {
                            FirmUpResult = (int)CU980ResultID.DeviceTimeOut;
                        }
                    }
                    else
                    {
                        FirmUpResult = (int)CU980ResultID.DeviceTimeOut;
                    }
                }
            }
        }

        /// <summary>
        /// The element order must match the indexes in eThreadParmCU980.
        /// </summary>
        protected object[] MakeMethodParam()
        {
            return new object[]
            {
                _ipAddr,
                _firmPath,
                _myIPAddr,
            };
        }
    }
}
