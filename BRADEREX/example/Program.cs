using System;
using BRADEREX;

namespace BRADEREX.Example
{
    /// <summary>
    /// Sends one SMS through the gateway at http://host:port, then prints the gateway's reply and its reading.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 5)
            {
                Console.Error.WriteLine("usage: Example.exe <host:port> <username> <password> <number> <text>");
                return 2;
            }
            TELLEDEX_SMSAPI sms = new TELLEDEX_SMSAPI();
            sms.ChangeSendStyle("CHANGE_STYLE_KEY_PLACEHOLDER", "Style", "http");   // the gateway stand-in speaks plain HTTP
            sms.ChangeSendStyle("CHANGE_URL_KEY_PLACEHOLDER", "MainUrl", args[0]);
            sms.username = args[1];
            sms.password = args[2];
            sms.dstaddr = args[3];
            sms.smbody = args[4];

            string reply = sms.SendSMSNow();
            Console.WriteLine(reply.TrimEnd('\n'));
            Console.WriteLine(sms.getSMSResult(reply));
            return 0;
        }
    }
}
