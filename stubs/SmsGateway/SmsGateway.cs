// Stand-in for the SMS gateway, an outside HTTP server that can't be had here. It takes the form that
// BRADEREX.TELLEDEX_SMSAPI posts, on 127.0.0.1 only, and answers as the gateway does: kmsgid=-2 for a
// wrong username or password, kmsgid=-5 for a dstaddr that is not a mobile number, else the message's
// number, counting from 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace SmsGateway
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: SmsGateway.exe <port> <username> <password>");
                return 2;
            }
            Encoding big5 = Encoding.GetEncoding("Big5");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("SMS gateway stand-in on 127.0.0.1:" + args[0]);

            int lastNumber = 0;
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Dictionary<string, string> form = new Dictionary<string, string>();
                using (StreamReader reader = new StreamReader(context.Request.InputStream, big5))
                {
                    foreach (string field in reader.ReadToEnd().Split('&'))
                    {
                        int equals = field.IndexOf('=');
                        if (equals > 0)
                        {
                            form[field.Substring(0, equals)] = Uri.UnescapeDataString(field.Substring(equals + 1));
                        }
                    }
                }

                string reply;
                if (Field(form, "username") != args[1] || Field(form, "password") != args[2])
                {
                    reply = "kmsgid=-2";
                }
                else if (!Regex.IsMatch(Field(form, "dstaddr"), "^09[0-9]{8}$"))
                {
                    reply = "kmsgid=-5";
                }
                else
                {
                    lastNumber++;
                    reply = "kmsgid=" + lastNumber;
                    Console.WriteLine("message " + lastNumber + " to " + Field(form, "dstaddr") + " at " + Field(form, "dlvtime") + ": " + Field(form, "smbody"));
                }
                byte[] body = big5.GetBytes(reply + "\n");
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        static string Field(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : "";
        }
    }
}
