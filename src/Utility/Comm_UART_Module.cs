/*
 * Wraps one System.IO.Ports.SerialPort and reports failures through return values and the public
 * lastException field instead of throwing. Callers build the port with Create, which closes and
 * drops any earlier port, attach handlers, then Open it; the send and read methods all act on that
 * one instance. The read helpers loop over blocking reads and stop on a byte count, an end code, a
 * timeout or an error. Static helpers list port names from SerialPort or from WMI device captions,
 * and a nested class re-runs the WMI query on every device arrival or removal event.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;
using System.Threading;

namespace Utility
{
    /// <summary>
    /// C# IO Port 物件，用於 rs-232
    /// 
    /// 2014.05.26 v01
    ///  1. 先建立後開啟
    /// </summary>
    class Comm_UART_Module
    {
        /// <summary>
        /// The single port instance: null until Create succeeds, and null again after Dispose or a
        /// failed Create.
        /// </summary>
        private SerialPort uartDevice;

        /// <summary>
        /// Holds the exception behind the last failure; most methods set it to null on entry, so it
        /// must be read right after the call that failed.
        /// </summary>
        public Exception lastException;

        public Comm_UART_Module()
        {
            uartDevice = null;
            lastException = null;
        }

        /// <summary>
        /// The finalizer runs Dispose, so a port left open is closed when the object is collected.
        /// </summary>
        ~Comm_UART_Module()
        {
            Dispose();
        }

        /// <summary>
        /// 清除 V24 Rx & Tx Buffer,
        /// </summary>
        /// <returns>
        /// private return
        /// </returns>
        public bool ClearTxRxBuffer()
        {
            this.lastException = null;

            // Without a port the null access throws inside the try, so the method returns false
            // with a NullReferenceException in lastException; a closed port also ends here.
            try
            {
                uartDevice.DiscardInBuffer();
                uartDevice.DiscardOutBuffer();
            }
            catch (Exception ex)
            {
                lastException = ex;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 使用者應為單線程
        /// 使用者要先使用 "Device Type" 建立 RS_232
        /// 
        /// </summary>
        /// <returns>
        /// (return) >=0  有收到數據
        ///             -1  遇停止編號
        ///             <-1 異常 / 其他的錯誤等級
        /// </returns>
        public int ReadByte()
        {
            lastException = null;

            // -3 means Create was never called or failed.
            if (uartDevice == null)
                return -3;
            if (uartDevice.IsOpen == false)
            {
                // The port is opened on demand, but this Open sits outside the try, so its
                // exceptions reach the caller instead of becoming a return code.
                uartDevice.Open();
            }

            int b;
            try
            {
                // Blocks until a byte arrives or ReadTimeout runs out; a received byte comes back
                // as 0 to 255.
                b = uartDevice.ReadByte();
            }
            catch (TimeoutException to)
            {
                // A timeout maps to -1, which CheckResponse treats as "keep waiting"; every other
                // failure maps to -2 and ends its loop.
                lastException = to;
                return -1;
            }
            catch (Exception ex)
            {
                lastException = ex;
                return -2;
            }

            return b;
        }

        public bool IsOpen()
        {
            if (uartDevice == null)
                return false;
            return uartDevice.IsOpen;
        }

        /// <summary>
        /// 設定 外部通訊 port 之 timeout (ms)
        /// </summary>
        /// <param name="tomsR"></param>
        /// <param name="tomsW"></param>
        public void SetTimeout(int tomsR, int tomsW = -1)
        {
            // Needs a port from Create, otherwise this throws. The default -1 for writes is
            // SerialPort.InfiniteTimeout, so writes then wait without limit.
            this.uartDevice.ReadTimeout = tomsR;
            this.uartDevice.WriteTimeout = tomsW;
        }
        /// <summary>
        /// 存取 Baud rate
        /// </summary>
        public int BaudRate
        {
            get
            {
                // 0 stands for "no port".
                if (uartDevice == null)
                    return 0;
                else
                    return uartDevice.BaudRate;
            }
            set
            {
                // The setter does nothing without a port, for values of 0 or less, or for the
                // current rate. Setting 115200 on a 9600 port assigns it. A rejected value is kept
                // in lastException, which is not cleared first.
                if (uartDevice != null)
                {
                    if (value > 0)
                    {
                        if (uartDevice.BaudRate != value)
                        {                         
                            try
                            {
                                uartDevice.BaudRate = value;
                            }
                            catch (Exception ex)
                            {
                                lastException = ex;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 傳回 uart 實體位置
        /// </summary>
        /// <returns>
        /// return UART 實體
        /// </returns>
        public SerialPort GetDevice()
        {
            // Gives out the live instance; after a later Create or Dispose the caller still holds
            // the old, closed object.
            return this.uartDevice;
        }

        /// <summary>
        /// 1. 若 spPort 有實體，則做 close + dispose + 重建實體
        /// 2. 設定為 8,N,1
        /// </summary>
        /// <param name="portName">
        /// STRING 用 = "COM?" 字串格式
        ///     范例值 = "COM3"
        /// </param>
        /// <param name="baud">
        /// INT = Baud rate
        ///     范例值 = 115200
        /// </param>
        /// <returns>
        /// == TRUE 建立成功
        /// == FALSE 錯誤原因參閱 lastException
        /// </returns>
        public bool Create(string portName, int baud, 
                           int dataBits = 8,
                           Parity parity = Parity.None, 
                           StopBits stopBits = StopBits.One)
        {
            lastException = null;

            try
            {
                // 先行檢查 實體埠是否已存在某些參數，
                if (this.uartDevice != null)
                {
                    // Dispose closes the old port; a failure while closing stays in lastException,
                    // but Create still goes on and can return true.
                    Dispose();

                    this.uartDevice = null;
                }
                // The constructor checks its arguments, for example a baud rate of 0 or less or
                // data bits outside 5 to 8 throw here, but it does not open the device; that
                // happens in Open.
                this.uartDevice = new SerialPort(portName, baud, parity, dataBits, stopBits);
            }
            catch (Exception ex)
            {
                lastException = ex;

                if (this.uartDevice != null)
                    this.uartDevice = null;

                return false;
            }
            return true;
        }

        /// <summary>
        /// 開啟實體埠
        /// </summary>
        /// <returns>
        /// TRUE 開啟成功
        /// == FALSE 錯誤原因參閱 lastException
        /// </returns>
        public bool Open()
        {
            lastException = null;
            // False with lastException still null means there is no port to open.
            if (this.uartDevice == null)
            {
                return false;
            }

            try
            {
                // Fails, among other cases, when the port is missing, held by another process, or
                // already open.
                uartDevice.Open();
            }
            catch (Exception ex)
            {
                lastException = ex;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 因 100ask 有些近間，會關不掉，強制釋放TRY後，丟棄物件
        /// </summary>
        public void Dispose()
        {
            this.lastException = null;

            if (this.uartDevice != null)
            {
                try
                {
                    uartDevice.Close();         // 嘗試用 close 關閉 port
                }
                catch (Exception ex)
                {
                    lastException = ex;

                    uartDevice = null;
                }

                // The field is cleared whether or not Close threw, so the object can only be used
                // again after a new Create.
                uartDevice = null;
            }
        }

        /// <summary>
        /// 設定接收中斷副程式 call back function
        /// 開啟前使用
        /// </summary>
        /// <param name="process"></param>
        public void SetRxHandler(SerialDataReceivedEventHandler process)
        {
            // Does nothing without a port. Handlers sit on the current SerialPort object, so they
            // must be attached again after every Create; DataReceived runs on a secondary thread,
            // not the caller's.
            if (this.uartDevice == null)
                return;
            this.uartDevice.DataReceived += new SerialDataReceivedEventHandler(process);
        }

        public void SetErrorHandler(SerialErrorReceivedEventHandler process)
        {
            if (this.uartDevice == null)
                return;
            this.uartDevice.ErrorReceived += new SerialErrorReceivedEventHandler(process);
        }

        /// <summary>
        /// 送出一個字串，格式後下列 2 者擇一
        ///     1. 沒有終止碼
        ///     2. 輸出 1 byte 終止碼
        /// </summary>
        /// <param name="text">
        /// 字串
        /// string 字串資料
        /// </param>
        /// <param name="endCode">
        /// byte 字元終止碼；
        /// -1 無作用
        /// </param>
        /// <returns>
        /// TRUE 成功
        /// == FALSE 錯誤原因參閱 lastException
        /// </returns>
        public bool SendText( string text, int endCode = -1)
        {
            bool sent;
            char[] tempStr;
            byte[] buf = new byte[2];

            lastException = null;

            // The unchecked cast keeps the low 8 bits, so 13 gives 0x0D; -1 would give 0xFF but is
            // never sent because of the endCode >= 0 check below. Only buf[0] is ever written out.
            buf[0] = unchecked((byte)endCode);
            buf[1] = 0;

            if (this.uartDevice == null)
                return false;

            // A null text throws here, outside the try.
            tempStr = text.ToCharArray(0, text.Length);
            if (this.uartDevice.IsOpen == false)
            {
                return false;
            }

            try
            {
                // The chars go through the port's Encoding, which is ASCII by default, so
                // non-ASCII characters are sent as '?'.
                uartDevice.Write(tempStr, 0, text.Length);

                if (endCode >= 0)
                    uartDevice.Write(buf, 0, 1);

                sent = true;
            }
            catch (Exception ex)
            {
                lastException = ex;
                sent = false;
            }
            return sent;
        }

        public bool SendString(string text)
        {
            bool sent;

            this.lastException = null;
            if (this.uartDevice == null)
                return false;
            if (this.uartDevice.IsOpen == false)
            {
                return false;
            }

            try
            {
                // Sends the text as is through the port's Encoding; no NewLine is added.
                uartDevice.Write(text);
                sent = true;
            }
            catch (Exception ex)
            {
                lastException = ex;
                sent = false;
            }

            return sent;
        }

        public bool SendBinary(byte[] data, int offset, int len)
        {
            this.lastException = null;

            if (this.uartDevice == null)
                return false;
            if (this.uartDevice.IsOpen == false)
            {
                return false;
            }

            try
            {
                // Write checks offset and len against data and throws when they do not fit the
                // array.
                uartDevice.Write(data, offset, len);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                this.lastException = ex;
                return false;
            }
            catch (ArgumentException ex)
            {
                this.lastException = ex;
                return false;
            }
            catch (TimeoutException ex)
            {
                this.lastException = ex;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 讀取 port 輸出的文字列
        /// </summary>
        /// <returns>
        /// 含結束字元文字抄列
        /// </returns>
        public String GetLine()
        {
            String rtnS = String.Empty;

            this.lastException = null;

            if (this.uartDevice != null)
            {
                try
                {
                    // Blocks until the port's NewLine value is seen; ReadLine returns the text
                    // without that NewLine.
                    rtnS = uartDevice.ReadLine();
                }
                catch (TimeoutException te)
                {
                    // On timeout or error the result is an empty string, which looks like an empty
                    // line, so lastException is the only way to tell the cases apart.
                    lastException = te;
                }
                catch (Exception ex)
                {
                    lastException = ex;
                }
            }
            return rtnS;
        }



        /// <summary>
        /// 使用者應為單線程
        /// 使用者最先使用 open Device Type
        /// 
        /// </summary>
        /// <param name="endCode"> 判斷接收到指定字串後停止 </param>
        /// <param name="count"> 接收指定數量後停止 </param>
        public string GetText(int endCode = -1, int count = 0)
        {
            bool stop = false;
            char b;
            int loops;
            string str = string.Empty;

            this.lastException = null;
            if (this.uartDevice != null)
            {
                loops = 0;

                do {
                    try
                    {
                        // ReadChar decodes one character through the port's Encoding, so a
                        // multi-byte character still counts as one step.
                        b = (char)(uartDevice.ReadChar());
                        str = str + b;
                        loops++;

                        // The count test runs before the end-code test; both stop after the
                        // character has been appended. With endCode 13 and input "OK\r" the result
                        // is "OK\r". With neither limit set, only a timeout or an error ends the
                        // loop, and text read so far is still returned.
                        if (count > 0)
                            if (count == loops)
                            {
                                stop = true;
                                break;
                            }
                        if (endCode >= 0)
                            if (b == endCode)
                            {
                                stop = true;
                                break;
                            }
                    }
                    catch (TimeoutException ex)
                    {
                        lastException = ex;
                        stop = true;
                    }
                    catch (Exception ex)
                    {
                        lastException = ex;
                        stop = true;
                    }
                } while (!stop) ;
            }//if
            return str;
        }

        /// <summary>
        /// 使用者最先使用 open Device Type
        /// 使用者應為單線程
        /// 由 port 讀取 byte 資料到 pointer 位置
        /// </summary>
        /// <param name="buf">
        /// 取得資料的資料暫存器
        /// </param>
        /// <param name="endCode">
        /// 遇到指定的碼時中止
        /// </param>
        /// <param name="count">
        /// 讀到指定 byte 總數時中止
        /// </param>
        /// <returns>
        /// SUCCESS > 0  讀到的 byte 數量
        ///         -1  timeout
        ///         -2  讀取資料中無 EOF 字元 (buf buffer over flow)
        ///         -3  port 無開啟  
        /// </returns>
        public int GetByte(ref byte[] buf, int offset, int endCode = -1, int count = 0)
        {
            bool stop = false;
            int b;
            int loops = 0;
            int r = 0;

            this.lastException = null;
            // Only a missing port gives -3; a created but closed port throws in ReadByte and ends
            // as -2 through the general catch.
            if (this.uartDevice == null)
                return -3;

            do
            {
                try
                {
                    b = uartDevice.ReadByte();
                    if (b == -1)                            // 讀到資料尾
                    {
                        stop = true;
                        if (loops > 0)
                            r = loops;
                        else
                            r = -1;
                        break;
                    }
                    // offset must lie inside buf: otherwise the index error is caught below and
                    // gives -2.
                    buf[offset + loops] = unchecked((byte)b);
                    loops++;

                    // The count and end-code tests come before the full-buffer test, so a reply
                    // that ends on the last slot returns its length. With buf length 8 and offset
                    // 6, a second byte that is not the end code fills slot 7, and 6 + 2 >= 8 gives
                    // -2.
                    if (count > 0)
                        if (count == loops)
                        {
                            r = loops;
                            stop = true;
                            break;
                        }

                    if (endCode >= 0)
                        if (b == endCode)
                        {
                            r = loops;              // 取得字集數量
                            stop = true;
                            break;
                        }

                    // The buffer is full from offset on, and the reply has not ended.
                    if (offset + loops >= buf.Length)
                    {
                        r = -2;
                        stop = true;
                        break;
                    }
                }
                catch (TimeoutException ex)
                {
                    lastException = ex;
                    stop = true;
                    // Bytes already stored win over the timeout: three bytes then a timeout
                    // returns 3, with the TimeoutException kept in lastException.
                    if (loops > 0)
                        r = loops;
					else
						r = -1;
                }
                catch (Exception ex)
                {
                    lastException = ex;
                    stop = true;
                    if (loops > 0)
                        r = loops;
					else
						r = -2;
                }
            } while (!stop);

            return r;
        }


        /// <summary>
        /// 使用者應為單線程
        /// </summary>
        /// <param name="endCode"> 判斷接收到指定字元後停止 </param>
        /// <param name="loops"> 接收 buffer for 迴轉數 </param>
        private bool CheckResponse(bool waitforResponse = true, int loops = 100, int endCode = 0x45)
        {
            int r;

            do
            {
                // Sleep(0) gives the rest of the time slice to other ready threads between reads.
                Thread.Sleep(0);
                r = this.ReadByte();

                // Errors and a missing port (-2, -3) end the wait at once, while a timeout (-1)
                // only uses up one pass.
                if (r < -1)
                    return false;

                // Requiring r > 0 means a received zero byte never matches, even when endCode is
                // 0.
                if (r > 0)
                    if (r == endCode)
                        return true;
                // Because the loop runs while loops > 1, a start value of 100 allows 99 reads and
                // a start value of 2 allows one; with waitforResponse false there is only one
                // read.
                loops--;
            }
            while ((loops > 1) && (waitforResponse != false));

            return false;
        }


        /// <summary>
        /// 取得所有符合條件的 port
        /// </summary>
        /// <returns>
        /// 設備名單
        /// </returns>
        public static List<String> GetActivePortsShortName()
        {
            List<string> ports = new List<string>();
            try
            {
                foreach (string portName in SerialPort.GetPortNames())
                {
                    ports.Add(portName); 
                }
            }
            catch (Exception)
            {
                // Failure gives null instead of an empty list, so callers must check for null.
                ports.Clear();
                ports = null;
            }

            return ports;
        }

        public static List<String> GetActivePortsFullName()
        {
            List<String> tmpList = new List<String>();
            object name = null;
            try
            {
                // The WMI LIKE test only asks for names containing "COM" anywhere.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%COM%'");
                ManagementObjectCollection found = searcher.Get();

                foreach (ManagementObject queryObject in found)
                {
                    name = queryObject["Caption"];
                    // The caption must also contain "(COM", so a caption ending in "(COM3)" is
                    // kept while other names that merely contain "COM" are dropped.
                    if (name != null)
                        if (name.ToString().Contains("(COM"))
                            tmpList.Add(queryObject["Caption"].ToString());
                }
                found.Dispose();
                searcher.Dispose();
            }
            catch (Exception)
            {
                tmpList.Clear();
                tmpList = null;
            }

            return tmpList;
        }

        /// <summary>
        /// Uart Device 偵測器
        /// </summary>
        public class UartDeviceAutoHandler : IDisposable
        {
            /// <summary>
            /// Set by CheckPorts from both the constructor and the watcher's event thread.
            /// </summary>
            public List<String> UpdatedPortsList;

            /// <summary>
            /// In Win32_DeviceChangeEvent, EventType 2 is device arrival and 3 is device removal;
            /// any device counts, not only serial ones.
            /// </summary>
            readonly ManagementEventWatcher _deviceWatcher = new ManagementEventWatcher(
                new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2 OR EventType = 3"));

            public UartDeviceAutoHandler()
            {
                // Subscribing before Start means no event is missed, and the first CheckPorts
                // fills the list before the constructor returns.
                _deviceWatcher.EventArrived += _deviceWatcher_EventArrived;
                _deviceWatcher.Start();

                CheckPorts();
            }

            public void Dispose()
            {
                _deviceWatcher.EventArrived -= _deviceWatcher_EventArrived;
                // After Stop the list keeps its last value.
                _deviceWatcher.Stop();
                _deviceWatcher.Dispose();
            }

            void _deviceWatcher_EventArrived(object sender, EventArrivedEventArgs e)
            {
                CheckPorts();
            }

            /// <summary>
            /// 取得 COM 連接埠變化情形
            /// </summary>
            private void CheckPorts()
            {
                // The list is replaced, never edited in place. Readers keep the old list while a
                // query runs, and see null after it fails.
                UpdatedPortsList = GetActivePortsFullName();
            }
        }//class UartDeviceAutoHandler end

    }
}
