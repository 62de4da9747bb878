// Stand-in for the streetlamp controller: speaks the program's serial protocol on stdin/stdout and is
// plugged in as a serial device by socat:
//   socat pty,raw,echo=0,link=/dev/ttyACM0,ignoreeof EXEC:"mono StreetlampDevice.exe"
// Frames are 16 bytes, AES-128-ECB (the protocol's key), checksum in byte 15. Type 0x31 reads a value,
// 0x32 stores one, 0x30 with command 0x42 is the confirmation. Values live while the process runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace StreetlampDevice
{
    static class Program
    {
        static readonly Dictionary<byte, uint> values = new Dictionary<byte, uint>
        {
            { 0xA1, 4711 },       // serial number
            { 0xA2, 103 },        // software version
            { 0x80, 9 },          // DMX address, 0-based
            { 0x85, 0xC0A8000A }, // IP 192.168.0.10
            { 0x86, 0xFFFFFF00 }, // subnet mask 255.255.255.0
            { 0x87, 0xC0A80001 }, // gateway 192.168.0.1
            { 0x88, 0xC0A8000B }, // slave IP 192.168.0.11
        };

        static byte[] Crypt(byte[] frame, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = new byte[16];
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.Zeros;
                ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
                return transform.TransformFinalBlock(frame, 0, frame.Length);
            }
        }

        static byte Checksum(byte[] frame)
        {
            int sum = 0;
            for (int i = 0; i < 15; i++)
            {
                sum += frame[i];
                if (sum > 255)
                    sum -= 255; // end-around carry
            }
            return (byte)~sum;
        }

        static void Main()
        {
            Stream input = Console.OpenStandardInput();
            Stream output = Console.OpenStandardOutput();
            byte[] received = new byte[16];
            while (true)
            {
                for (int count = 0; count < 16; )
                {
                    int read = input.Read(received, count, 16 - count);
                    if (read <= 0)
                        return;
                    count += read;
                }
                byte[] frame = Crypt(received, false);
                if (frame[15] != Checksum(frame))
                    continue;
                byte type = frame[1], command = frame[2];
                if (type == 0x32)
                {
                    values[command] = (uint)(frame[3] << 24 | frame[4] << 16 | frame[5] << 8 | frame[6]);
                    continue;
                }
                if (!(type == 0x31 && values.ContainsKey(command)) && !(type == 0x30 && command == 0x42))
                    continue;
                byte[] answer = new byte[16];
                answer[0] = frame[0];
                answer[1] = type;
                answer[2] = command;
                if (type == 0x31)
                {
                    uint value = values[command];
                    answer[3] = (byte)(value >> 24);
                    answer[4] = (byte)(value >> 16);
                    answer[5] = (byte)(value >> 8);
                    answer[6] = (byte)value;
                }
                answer[15] = Checksum(answer);
                output.Write(Crypt(answer, true), 0, 16);
                output.Flush();
            }
        }
    }
}
