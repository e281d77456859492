// Stand-in for the square-wave generator board, which these machines lack. It plays the board on
// the far end of a pseudo-terminal pair made by socat, speaking the frames that MainForm writes
// and reads: 25 bytes, the command byte, 18 payload characters, four hex CRC characters, CR LF.
// It keeps the settings as the 18 payload characters. A set frame (0x02) replaces them; a read
// request (0x03) is answered with them. A frame whose CRC is wrong is ignored.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Board
{
    static class Program
    {
        const byte SetCommand = 0x02;
        const byte ReadCommand = 0x03;
        const int FrameLength = 25;

        // Power-on settings: 300, 400, 500, a count of 1000, single trigger, rising edge.
        static string settings = "030004000500100000";

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Board.exe PSEUDO_TERMINAL");
                return 2;
            }
            // One stream each way: Mono's FileStream writes back what it has buffered from reading.
            using (FileStream input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                Console.WriteLine("board on " + args[0] + ", settings " + settings);
                List<byte> frame = new List<byte>();
                int b;
                while ((b = input.ReadByte()) >= 0)
                {
                    frame.Add((byte)b);
                    int n = frame.Count;
                    if (n >= 2 && frame[n - 2] == '\r' && frame[n - 1] == '\n')
                    {
                        Handle(frame.ToArray(), output);
                        frame.Clear();
                    }
                }
            }
            return 0;
        }

        static void Handle(byte[] frame, Stream line)
        {
            Console.WriteLine("got  " + Show(frame));
            if (frame.Length != FrameLength || Crc(frame) != Encoding.ASCII.GetString(frame, 19, 4))
            {
                Console.WriteLine("     ignored: not a frame with a right CRC");
                return;
            }
            string payload = Encoding.ASCII.GetString(frame, 1, 18);
            if (frame[0] == SetCommand)
            {
                settings = payload;
                Console.WriteLine("     settings now " + settings);
            }
            else if (frame[0] == ReadCommand)
            {
                byte[] reply = new byte[FrameLength];
                reply[0] = ReadCommand;
                Encoding.ASCII.GetBytes(settings, 0, 18, reply, 1);
                Encoding.ASCII.GetBytes(Crc(reply), 0, 4, reply, 19);
                reply[23] = (byte)'\r';
                reply[24] = (byte)'\n';
                line.Write(reply, 0, reply.Length);
                line.Flush();
                Console.WriteLine("sent " + Show(reply));
            }
        }

        // CRC-16 (register 0xFFFF at the start, shifted right, 0x1021 folded in when a one drops
        // out) over the command byte and the nine bytes that the payload's character pairs pack
        // into, each character read as a hex digit. It is written as four upper-case hex digits.
        static string Crc(byte[] frame)
        {
            byte[] packed = new byte[10];
            packed[0] = frame[0];
            for (int i = 1; i < 10; i++)
                packed[i] = (byte)((Digit(frame[2 * i - 1]) << 4) | Digit(frame[2 * i]));
            int crc = 0xFFFF;
            foreach (byte b in packed)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0x1021 : crc >> 1;
            }
            return crc.ToString("X4");
        }

        static int Digit(byte c)
        {
            if (c >= 'A')
                return (c - 'A' + 10) & 0xF;
            if (c >= '0')
                return (c - '0') & 0xF;
            return c & 0xF;
        }

        static string Show(byte[] frame)
        {
            StringBuilder text = new StringBuilder(frame[0].ToString("X2") + " ");
            for (int i = 1; i < frame.Length; i++)
            {
                char c = (char)frame[i];
                text.Append(c == '\r' ? "\\r" : c == '\n' ? "\\n" : c < ' ' || c > '~' ? "?" : c.ToString());
            }
            return text.ToString();
        }
    }
}
