using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace WaveGenerator.Tests
{
    /// <summary>
    /// The board's end of a socat pseudo-terminal pair; the program's end is linked at Port, where
    /// SerialPort.GetPortNames() lists it. The test plays the board here.
    /// </summary>
    sealed class BoardLine : IDisposable
    {
        static int lastNumber = 40;
        readonly Process socat;
        readonly SerialPort line;
        readonly string boardEnd;
        public readonly string Port;

        public BoardLine()
        {
            int number = ++lastNumber;
            Port = "/dev/ttyUSB" + number;
            boardEnd = "/tmp/wavegen-test-board" + number;
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + boardEnd) { UseShellExecute = false });
            for (int waited = 0; !(File.Exists(Port) && File.Exists(boardEnd)); waited += 20)
            {
                if (waited > 5000)
                    throw new TimeoutException("socat made no pseudo-terminals");
                Thread.Sleep(20);
            }
            line = new SerialPort(boardEnd, 115200) { ReadTimeout = 3000 };
            line.Open();
        }

        /// <summary>Reads one frame, up to and with CR LF, as Latin-1 text.</summary>
        public string ReadFrame()
        {
            StringBuilder frame = new StringBuilder();
            while (!frame.ToString().EndsWith("\r\n"))
                frame.Append((char)line.ReadByte());
            return frame.ToString();
        }

        /// <summary>Whether nothing has reached the board in the given time.</summary>
        public bool Quiet(int milliseconds)
        {
            Thread.Sleep(milliseconds);
            return line.BytesToRead == 0;
        }

        public void Send(string bytes)
        {
            line.Write(Encoding.GetEncoding(28591).GetBytes(bytes), 0, bytes.Length);
        }

        public void Dispose()
        {
            line.Close();
            socat.Kill();
            socat.WaitForExit();
            File.Delete(Port);
            File.Delete(boardEnd);
        }
    }
}
