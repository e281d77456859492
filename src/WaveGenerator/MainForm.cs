/*
 * Reads and writes a device's settings over a serial port at 115200 baud using 25-byte frames: a
 * command byte, 18 ASCII characters (three 4-character frequencies, a 4-digit count, a mode flag
 * and an edge flag), four hex CRC characters, then CR LF. btnOpenCOM_Click opens the port and
 * sends a read request through readBoardInfo. btnSetting_Click sends a write frame built from the
 * controls, then another read request. serialPort_DataReceived collects reply bytes on the form's
 * thread, checks a CR LF-terminated frame with VerifyCrc and fills the controls; AddCrc and
 * VerifyCrc share one hex packing and both feed GetCRC16.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using WaveGeneratorSetting.Properties;

namespace WaveGenerator
{
    public partial class MainForm : Form
    {
        List<byte> buffer = new List<byte>();
        /// <summary>
        /// Accumulates reply bytes across receive calls, since one reply can arrive split over
        /// several reads; 80 bytes leaves slack beyond one 25-byte frame.
        /// </summary>
        private byte[] m_auchBuff = new byte[80];
        /// <summary>
        /// Next free index in m_auchBuff, shared by every receive call; it goes back to 0 after
        /// each CR LF-terminated frame is handled and when the buffer fills, which throws away what
        /// was gathered.
        /// </summary>
        private int m_nCurPos = 0;
        public MainForm()
        {
            InitializeComponent();
            //搜索可用的串口  
            SearchAndAddSerialToComboBox(cmbCOM);
            // serialPort_DataReceived passes a call from the serial worker thread on to this
            // form's thread before it touches any control.
            CheckForIllegalCrossThreadCalls = false;    // 关闭跨线程安全检查
            // Mono's SerialPort never raises DataReceived, so under Mono the port is polled.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // A WinForms timer added to components, so it is disposed with the form; its Tick
                // runs on the form's thread every 20 ms and passes a null event argument, which
                // the handler only forwards.
                Timer pollTimer = new Timer(components) { Interval = 20 };
                pollTimer.Tick += (s, e) => serialPort_DataReceived(serialPort, null);
                pollTimer.Start();
            }
        }

        // ================================ GUI响应函数 ================================
        // 搜索并添加串口到列表框  
        private void SearchAndAddSerialToComboBox(ComboBox Mybox)
        {
            // Cleared first so a refresh does not list a name twice and a port that has gone away
            // drops off the list.
            Mybox.Items.Clear();
            foreach (string sPortName in SerialPort.GetPortNames())
            {
                Mybox.Items.Add(sPortName);
            }
        }

        // 更新串口列表  
        private void btnRefreshCOM_Click(object sender, EventArgs e)
        {
            SearchAndAddSerialToComboBox(this.cmbCOM);
        }

        /// <summary>
        /// Computes a 16-bit CRC over the first length bytes, keeping the register as two bytes
        /// that both start at 0xFF. Each input byte is XORed into the low half; then the pair is
        /// shifted right eight times, the high byte's bit 0 carrying into the low byte's bit 7, and
        /// CH:CL is XORed in whenever the bit shifted out of the low byte was 1.
        /// </summary>
        ushort GetCRC16(byte[] r_data, uint length)
        {
            byte CRC16Lo, CRC16Hi;
            byte CL, CH;
            byte SaveHi, SaveLo;
            int i, j;

            CRC16Lo = 0xFF;
            CRC16Hi = 0xFF;

            CL = 0x21;
            CH = 0x10;

            for (i = 0; i < length; i++)
            {
                CRC16Lo = (byte)(CRC16Lo ^ r_data[i]);        //每一个数据与CRC寄存器进行异或 
                for (j = 0; j < 8; j++)
                {
                    SaveHi = CRC16Hi;
                    SaveLo = CRC16Lo;
                    CRC16Hi >>= 1;                      //高位右移一位
                    CRC16Lo >>= 1;                      //低位右移一位
                    if ((SaveHi & 0x01) == 0x01)//如果高位字节最后一位为1
                    {
                        CRC16Lo |= 0x80;             //则低位字节右移后前面补1 
                    }
                    if ((SaveLo & 0x01) == 0x01) //如果LSB为1，则与多项式进行异或
                    {
                        CRC16Hi ^= CH;
                        CRC16Lo ^= CL;
                    }
                }
            }
            // Swaps the halves: CRC16Hi becomes the low byte of the result and CRC16Lo the high
            // byte, which is the order AddCrc and VerifyCrc split it back into.
            return (ushort)(CRC16Hi + CRC16Lo * 0x100);
        }

        /// <summary>
        /// Fills the four CRC characters just before the final two bytes (indexes 19 to 22 in a
        /// 25-byte frame). It packs the command byte plus 18 characters into 10 bytes, two hex
        /// characters per byte, so '1','2' becomes 0x12 and 'A','5' becomes 0xA5. It then runs
        /// GetCRC16 over those 10 bytes and writes the result back as uppercase hex.
        /// </summary>
        void AddCrc(byte[] auchPkg)
        {
            byte[] src = new byte[10];
            src[0] = auchPkg[0];
            for (int i = 1; i < 10; i++)
            {
                // The loop bound ends after pair 9 (indexes 17 and 18), before the CRC characters;
                // these length checks only end it early for frames shorter than 25 bytes, leaving
                // the later src bytes zero.
                if (i * 2 - 1 >= auchPkg.Length - 2)
                    break;
                byte highDigit = auchPkg[i * 2 - 1];
                // Characters from 'A' up map to 10 and above and digits to 0 to 9, so the 'A' used
                // as a decimal point packs as nibble 10; only the low four bits of each result are
                // kept when the two are combined.
                if (highDigit >= 0x41)
                    highDigit = (byte)(highDigit - 0x41 + 0xa);
                else if (highDigit >= 0x30)
                    highDigit -= 0x30;

                if (i * 2 >= auchPkg.Length - 2)
                    break;
                byte lowDigit = auchPkg[i * 2];
                if (lowDigit >= 0x41)
                    lowDigit = (byte)(lowDigit - 0x41 + 0xa);
                else if (lowDigit >= 0x30)
                    lowDigit -= 0x30;

                src[i] = (byte)(((highDigit & 0xf) << 4) | (lowDigit & 0xf));
            }
            ushort crc = GetCRC16(src, 10);
            byte crcHigh = (byte)((crc >> 8) & 0xff);
            byte crcLow = (byte)(crc & 0xff);
            // Digits go out low byte first, high nibble before low nibble: a crc of 0x1B2C is
            // written as '2','C','1','B'.
            byte crcDigit1 = (byte)(crcLow >> 4);
            byte crcDigit2 = (byte)(crcLow & 0xf);
            byte crcDigit3 = (byte)(crcHigh >> 4);
            byte crcDigit4 = (byte)(crcHigh & 0xf);
            // Nibbles 10 to 15 become 'A' to 'F' (11 - 0xa + 0x41 is 'B'); 0 to 9 become '0' to
            // '9'.
            if (crcDigit1 > 9)
                crcDigit1 = (byte)(crcDigit1 - 0xa + 0x41);
            else
                crcDigit1 += 0x30;
            if (crcDigit2 > 9)
                crcDigit2 = (byte)(crcDigit2 - 0xa + 0x41);
            else
                crcDigit2 += 0x30;
            if (crcDigit3 > 9)
                crcDigit3 = (byte)(crcDigit3 - 0xa + 0x41);
            else
                crcDigit3 += 0x30;
            if (crcDigit4 > 9)
                crcDigit4 = (byte)(crcDigit4 - 0xa + 0x41);
            else
                crcDigit4 += 0x30;

            auchPkg[auchPkg.Length - 2 - 4] = crcDigit1;
            auchPkg[auchPkg.Length - 2 - 3] = crcDigit2;
            auchPkg[auchPkg.Length - 2 - 2] = crcDigit3;
            auchPkg[auchPkg.Length - 2 - 1] = crcDigit4;
        }

        // 开启通信  
        private void btnOpenCOM_Click(object sender, EventArgs e)
        {
            // The button caption serves as the open/closed state, so each branch must change the
            // caption and the port together.
            if (this.btnOpenCOM.Text == "开启串口")
            {
                try
                {
                    // An empty port name, one that no longer exists or one already in use makes
                    // Open throw; the catch shows one message for every failure and leaves the
                    // caption unchanged.
                    this.serialPort.PortName = this.cmbCOM.Text;
                    this.serialPort.BaudRate = 115200;
                    this.serialPort.Open();
                    this.btnOpenCOM.Text = "关闭串口";
                    this.btnOpenCOM.Image = global::WaveGeneratorSetting.Properties.Resources.image3;

                    // Blanks the fields and asks for the current values right after opening, so
                    // they are refilled only from a reply that passes VerifyCrc.
                    readBoardInfo();
                }
                catch
                {
                    MessageBox.Show("串口开启错误，请检查！");
                }
            }
            else if (this.btnOpenCOM.Text == "关闭串口")
            {
                this.btnOpenCOM.Text = "开启串口";
                this.btnOpenCOM.Image = global::WaveGeneratorSetting.Properties.Resources.image1;
                this.serialPort.Close();
            }
        }

        /// <summary>
        /// Sends a read request with command byte 0x03 and fixed placeholder data, and does nothing
        /// when the port is closed. The text boxes are blanked first, so they stay empty until
        /// serialPort_DataReceived fills them from a checked reply; a write failure is shown in a
        /// message box, not thrown.
        /// </summary>
        private void readBoardInfo()
        {
            if (!serialPort.IsOpen)
                return;

            edtSwitch1Frequency.Text = "";
            edtSwitch2Frequency.Text = "";
            edtSwitch3Frequency.Text = "";
            edtWaveNum.Text = "";
            byte[] buffer = new byte[]
            {
                            0x03, 0x31, 0x31, 0x31, 0x31, 0x32, 0x32, 0x32, 0x32, 0x33, 0x33, 0x33, 0x33, 0x31, 0x30, 0x30, 0x30, 0x30, 0x31,// 模块数据
                            0x00, 0x00, 0x00, 0x00,                       // CRC                             
                            0x0D, 0x0A
            };
            // The CRC characters are zero bytes in the literal and must be filled before sending.
            AddCrc(buffer);
            try
            {
                serialPort.Write(buffer, 0, buffer.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // 串口中断服务程序  
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // DataReceived runs on a serial worker thread; the frame is read and shown on the form's
            // thread, by when the port may be closed or its bytes read by an earlier call. The Mono
            // poll timer calls in every tick.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { serialPort_DataReceived(sender, e); });
                return;
            }
            // BytesToRead throws on a closed port, so IsOpen is tested first.
            if (!serialPort.IsOpen || serialPort.BytesToRead == 0)
                return;
            int readBufLen = serialPort.BytesToRead;
            byte[] readBuf = new byte[readBufLen];

            serialPort.Read(readBuf, 0, readBufLen);// 读数据后才会发送新的数据到来，不读直接清空

            for (int i = 0; i < readBufLen; i++)
            {
                if (m_nCurPos >= m_auchBuff.Length)
                    m_nCurPos = 0;  // 超长且无结束符的数据丢弃，重新接收
                m_auchBuff[m_nCurPos++] = readBuf[i];
            }
            // Only the last two accumulated bytes are tested for CR LF, and m_nCurPos > 2 rules
            // out a lone terminator. Whether or not the CRC matches, the buffer restarts
            // afterwards, so a bad frame is simply dropped.
            if (m_nCurPos > 2 && m_auchBuff[m_nCurPos - 2] == '\r' && m_auchBuff[m_nCurPos - 1] == '\n')
            {
                if (VerifyCrc(m_auchBuff, m_nCurPos))
                {
                    // Fields sit at fixed indexes: 1–4, 5–8 and 9–12 are the three frequencies,
                    // 13–16 the count, 17 the mode flag and 18 the edge flag, the same layout
                    // btnSetting_Click writes.
                    byte[] freqData = { m_auchBuff[1], m_auchBuff[2], m_auchBuff[3], m_auchBuff[4] };
                    string SwitchFrequency1 = System.Text.Encoding.GetEncoding("gb2312").GetString(freqData);
                    for (int i = 0; i < 4; i++)
                        freqData[i] = m_auchBuff[5 + i];
                    string SwitchFrequency2 = System.Text.Encoding.GetEncoding("gb2312").GetString(freqData);
                    for (int i = 0; i < 4; i++)
                        freqData[i] = m_auchBuff[9 + i];
                    string SwitchFrequency3 = System.Text.Encoding.GetEncoding("gb2312").GetString(freqData);
                    // Each byte minus '0' is one decimal digit, so '1','0','0','0' gives 1000.
                    int WaveNum = (m_auchBuff[13] - '0') * 1000 + (m_auchBuff[14] - '0') * 100 + (m_auchBuff[15] - '0') * 10 + m_auchBuff[16] - '0';
                    // A '0' selects rbTrigger and any other value rbContinuous; the next flag
                    // works the same way for rbB2T and rbT2B, mirroring the bytes btnSetting_Click
                    // sends.
                    if ((m_auchBuff[17] - '0') == 0)
                        rbTrigger.Checked = true;
                    else
                        rbContinuous.Checked = true;
                    if ((m_auchBuff[18] - '0') == 0)
                        rbB2T.Checked = true;
                    else
                        rbT2B.Checked = true;

                    // 'A' marks the decimal point, so "12A5" shows as "12.5"; the leading zeros of
                    // an integer such as "0300" are kept.
                    edtSwitch1Frequency.Text = SwitchFrequency1.Replace('A', '.');
                    edtSwitch2Frequency.Text = SwitchFrequency2.Replace('A', '.');
                    edtSwitch3Frequency.Text = SwitchFrequency3.Replace('A', '.');
                    edtWaveNum.Text = WaveNum.ToString();
                }
                m_nCurPos = 0;
            }
        }

        /// <summary>
        /// Unpacks the frame the same way AddCrc does, but goes on to pairs 10 and 11, the four
        /// received CRC characters, so src[10] and src[11] hold the CRC's low and high bytes. Only
        /// src[0] to src[9] go into GetCRC16, and both result bytes must match. Frames shorter than
        /// 25 bytes stop early and leave the rest of src at zero.
        /// </summary>
        private bool VerifyCrc(byte[] auchPkg, int nLen)
        {
            byte[] src = new byte[12];
            src[0] = auchPkg[0];
            for (int i = 1; i < 12; i++)
            {
                if (i * 2 - 1 >= nLen - 2)
                    break;
                byte highDigit = auchPkg[i * 2 - 1];
                if (highDigit >= 0x41)
                    highDigit = (byte)(highDigit - 0x41 + 0xa);
                else if (highDigit >= 0x30)
                    highDigit -= 0x30;

                if (i * 2 >= nLen - 2)
                    break;
                byte lowDigit = auchPkg[i * 2];
                if (lowDigit >= 0x41)
                    lowDigit = (byte)(lowDigit - 0x41 + 0xa);
                else if (lowDigit >= 0x30)
                    lowDigit -= 0x30;

                src[i] = (byte)(((highDigit & 0xf) << 4) | (lowDigit & 0xf));
            }
            ushort crc = GetCRC16(src, 10);
            byte crcHigh = (byte)((crc >> 8) & 0xff);
            byte crcLow = (byte)(crc & 0xff);
            return (crcHigh == src[11]) && (crcLow == src[10]);
        }

        /// <summary>
        /// Builds a write frame with command byte 0x02 from the controls and sends it, refusing
        /// when the port is closed. A parse or write exception is shown in a message box and stops
        /// the send; once the port check passes, readBoardInfo runs in every case, blanking the
        /// fields and requesting the stored values again.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
            {
                MessageBox.Show("端口尚未打开.");
                return;
            }
            byte[] setcommand = new byte[]
            {
                            0x02, 0x31, 0x31, 0x31, 0x31, 0x32, 0x32, 0x32, 0x32, 0x33, 0x33, 0x33, 0x33, 0x31, 0x30, 0x30, 0x30, 0x30, 0x31,// 模块数据
                            0x00, 0x00, 0x00, 0x00,                       // CRC                             
                            0x0D, 0x0A
            };
            try
            {
                // 0.001 is added before any truncation so a value held slightly below its decimal
                // form keeps its last digit: 3.3 as a float times 100 can truncate to 329, while
                // 3.301 times 100 gives 330, sent as '3','A','3','0'.
                float cur_Switch1_Frequency = float.Parse(this.edtSwitch1Frequency.Text) + 0.001f, cur_Switch2_Frequency = float.Parse(this.edtSwitch2Frequency.Text) + 0.001f, cur_Switch3_Frequency = float.Parse(this.edtSwitch3Frequency.Text) + 0.001f;
                // Values below 0.02 are raised to 0.02.
                if (cur_Switch1_Frequency < 0.02)
                    cur_Switch1_Frequency = 0.02f;
                if (cur_Switch2_Frequency < 0.02)
                    cur_Switch2_Frequency = 0.02f;
                if (cur_Switch3_Frequency < 0.02)
                    cur_Switch3_Frequency = 0.02f;
                // Integer parts, used both to choose the encoding and as the digits of the integer
                // form.
                int SW1 = (int)cur_Switch1_Frequency, SW2 = (int)cur_Switch2_Frequency, SW3 = (int)cur_Switch3_Frequency;
                // Non-numeric text makes Convert.ToInt32 throw, which skips the send through the
                // catch.
                int WaveNum = Convert.ToInt32(edtWaveNum.Text);

                // With a decimal point, 10 to 99 keeps one decimal: "12.5" becomes
                // '1','2','A','5'. Below 10 it keeps two: "3.25" becomes 3.251, which is sent as
                // '3','A','2','5'. From 100 on there is no room for a decimal, so the integer form
                // below sends "123.4" as "0123".
                if (this.edtSwitch1Frequency.Text.Contains(".") && SW1 < 100)
                {
                    if (SW1 >= 10)
                    {
                        setcommand[1] = (byte)(SW1 / 10 + 0x30);
                        setcommand[2] = (byte)(SW1 % 10 + 0x30);
                        setcommand[3] = (byte)('A');
                        SW1 = (int)(cur_Switch1_Frequency * 10);
                        setcommand[4] = (byte)(SW1 % 10 + 0x30);
                    }
                    else
                    {
                        setcommand[1] = (byte)(SW1 % 10 + 0x30);
                        setcommand[2] = (byte)('A');
                        SW1 = (int)(cur_Switch1_Frequency * 100);
                        setcommand[3] = (byte)(SW1 % 100 / 10 + 0x30);
                        setcommand[4] = (byte)(SW1 % 10 + 0x30);
                    }
                }
                else//sw1为整数，则有4位有效数位
                {
                    // Four zero-padded decimal digits: 300 becomes '0','3','0','0'.
                    setcommand[1] = (byte)(SW1 / 1000 + 0x30);
                    setcommand[2] = (byte)(SW1 % 1000 / 100 + 0x30);
                    setcommand[3] = (byte)(SW1 % 100 / 10 + 0x30);
                    setcommand[4] = (byte)(SW1 % 10 + 0x30);
                }

                if (this.edtSwitch2Frequency.Text.Contains(".") && SW2 < 100)
                {
                    if (SW2 >= 10)//为两位有效位数
                    {
                        setcommand[5] = (byte)(SW2 / 10 + 0x30);
                        setcommand[6] = (byte)(SW2 % 10 + 0x30);
                        setcommand[7] = (byte)('A');
                        SW2 = (int)(cur_Switch2_Frequency * 10);
                        setcommand[8] = (byte)(SW2 % 10 + 0x30);
                    }
                    else
                    {
                        setcommand[5] = (byte)(SW2 % 10 + 0x30);
                        setcommand[6] = (byte)('A');
                        SW2 = (int)(cur_Switch2_Frequency * 100);
                        setcommand[7] = (byte)(SW2 % 100 / 10 + 0x30);
                        setcommand[8] = (byte)(SW2 % 10 + 0x30);
                    }
                }
                else
                {
                    setcommand[5] = (byte)(SW2 / 1000 + 0x30);
                    setcommand[6] = (byte)(SW2 % 1000 / 100 + 0x30);
                    setcommand[7] = (byte)(SW2 % 100 / 10 + 0x30);
                    setcommand[8] = (byte)(SW2 % 10 + 0x30);
                }

                if (this.edtSwitch3Frequency.Text.Contains(".") && SW3 < 100)
                {
                    if (SW3 >= 10)//为两位有效位数
                    {
                        setcommand[9] = (byte)(SW3 / 10 + 0x30);
                        setcommand[10] = (byte)(SW3 % 10 + 0x30);
                        setcommand[11] = (byte)('A');
                        SW3 = (int)(cur_Switch3_Frequency * 10);
                        setcommand[12] = (byte)(SW3 % 10 + 0x30);
                    }
                    else
                    {
                        setcommand[9] = (byte)(SW3 % 10 + 0x30);
                        setcommand[10] = (byte)('A');
                        SW3 = (int)(cur_Switch3_Frequency * 100);
                        setcommand[11] = (byte)(SW3 % 100 / 10 + 0x30);
                        setcommand[12] = (byte)(SW3 % 10 + 0x30);
                    }
                }
                else
                {
                    setcommand[9] = (byte)(SW3 / 1000 + 0x30);
                    setcommand[10] = (byte)(SW3 % 1000 / 100 + 0x30);
                    setcommand[11] = (byte)(SW3 % 100 / 10 + 0x30);
                    setcommand[12] = (byte)(SW3 % 10 + 0x30);
                }

                setcommand[13] = (byte)(WaveNum / 1000 + 0x30);
                setcommand[14] = (byte)(WaveNum % 1000 / 100 + 0x30);
                setcommand[15] = (byte)(WaveNum % 100 / 10 + 0x30);
                setcommand[16] = (byte)(WaveNum % 10 + 0x30);
                // Flag bytes are '0' or '1'; with neither button in a group checked, '1' is sent.
                setcommand[17] = rbTrigger.Checked ? (byte)0x30 : (byte)0x31;
                setcommand[18] = rbB2T.Checked ? (byte)0x30 : (byte)0x31;
                // Must run after every data byte is final, because the CRC covers indexes 0 to 18.
                AddCrc(setcommand);
                serialPort.Write(setcommand, 0, setcommand.Length);
                // Reports success as soon as Write returns; no reply is awaited here.
                MessageBox.Show("设置成功.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            readBoardInfo();
        }

        /// <summary>
        /// Releases the port on exit even if the user never pressed the close button.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (serialPort.IsOpen)
            {
                serialPort.Close();
            }
        }
    }
}
