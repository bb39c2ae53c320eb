/*
 * Tests TELLEDEX_SMSAPI against an in-process HTTP listener on the loopback address, so sends are
 * checked by the exact bytes that arrive rather than through a real gateway. Each send test builds
 * its object through Sms, which switches it to plain http and points MainUrl at that listener
 * before filling the four required fields. Posted bodies are compared with PlainForm or
 * EscapedForm in the matching encoding. The remaining tests call getSMSResult, GetTimeFormate,
 * CheckEscapeCharacter and ChangeSendStyle directly, with no network.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRADEREX;
using Xunit;

namespace Tests
{
    public class BraderexTests
    {
        /// <summary>
        /// A listener on 127.0.0.1 that keeps the bodies posted to it and answers kmsgid=7.
        /// </summary>
        class Gateway : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly List<byte[]> Bodies = new List<byte[]>();
            public readonly string HostPort;

            public Gateway()
            {
                // Binding port 0 lets the OS choose a free port; it is read and then released so
                // that HttpListener can claim the same port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                HostPort = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener.Prefixes.Add("http://" + HostPort + "/");
                listener.Start();
                // Serve runs on a background thread, so it never keeps the test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks until a request arrives. Closing the listener in
                        // Dispose makes it throw, which ends the loop through the empty catch.
                        HttpListenerContext context = listener.GetContext();
                        MemoryStream body = new MemoryStream();
                        context.Request.InputStream.CopyTo(body);
                        // Bodies is locked because this thread adds to it while test code reads
                        // it. The reply always parses to message 7.
                        lock (Bodies) Bodies.Add(body.ToArray());
                        byte[] reply = Encoding.ASCII.GetBytes("kmsgid=7\n");
                        context.Response.ContentLength64 = reply.Length;
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }   // the listener was closed
            }

            public void Dispose() { listener.Close(); }
        }

        /// <summary>
        /// Only Style and MainUrl change, so SubUrl keeps its initial value. The listener answers
        /// on every path under its prefix, so it still receives the post.
        /// </summary>
        static TELLEDEX_SMSAPI Sms(Gateway gateway, string username, string password, string dstaddr, string smbody)
        {
            TELLEDEX_SMSAPI sms = new TELLEDEX_SMSAPI();
            sms.ChangeSendStyle("CHANGE_STYLE_KEY_PLACEHOLDER", "Style", "http");
            sms.ChangeSendStyle("CHANGE_URL_KEY_PLACEHOLDER", "MainUrl", gateway.HostPort);
            sms.username = username;
            sms.password = password;
            sms.dstaddr = dstaddr;
            sms.smbody = smbody;
            return sms;
        }

        /// <summary>
        /// One send exercises both transforms: 許 and 功 are escaped in Big5 and Default mode, while
        /// '%' and '+' are percent-encoded in every mode.
        /// </summary>
        const string Text = "許功 100% a+b";
        const string PlainForm = "username=user&password=p%26ss%3D1&dstaddr=0912345678&smbody=許功 100%25 a%2Bb&dlvtime=0&vldtime=&response=";
        /// <summary>
        /// Each C# "\\" is one backslash, so the body carries "許\功\". The empty vldtime and
        /// response show unset fields posted as empty values.
        /// </summary>
        const string EscapedForm = "username=user&password=p%26ss%3D1&dstaddr=0912345678&smbody=許\\功\\ 100%25 a%2Bb&dlvtime=0&vldtime=&response=";

        [Fact]
        public void SendSMSNowPostsTheFormInBig5WithEscapesAndReturnsTheReply()
        {
            // Checks the untouched default scheme before Sms switches it to http.
            Assert.StartsWith("https://", new TELLEDEX_SMSAPI().KOTSMSUrl);
            using (Gateway gateway = new Gateway())
            {
                TELLEDEX_SMSAPI sms = Sms(gateway, "user", "p&ss=1", "0912345678", Text);
                // each send gives its connection back, so the third one to the same gateway is not kept waiting
                Task<string[]> sends = Task.Run(() => new[] { sms.SendSMSNow(), sms.SendSMSNow(), sms.SendSMSNow() });

                // The 20-second limit turns a stuck send into a failed assertion instead of a
                // hang.
                Assert.True(sends.Wait(20000));
                Assert.All(sends.Result, reply => Assert.Equal("kmsgid=7\n", reply));
                Assert.All(gateway.Bodies, body => Assert.Equal(Encoding.GetEncoding("Big5").GetBytes(EscapedForm), body));
                Assert.Equal(3, gateway.Bodies.Count);
            }
        }

        [Theory]
        [InlineData(EncodingbyApp.Default)]
        [InlineData(EncodingbyApp.UTF8)]
        [InlineData(EncodingbyApp.ASCII)]
        public void SendSMSNowPostsInTheEncodingThatSMSEncodeNames(EncodingbyApp encoding)
        {
            using (Gateway gateway = new Gateway())
            {
                TELLEDEX_SMSAPI sms = Sms(gateway, "user", "p&ss=1", "0912345678", Text);
                sms.SMSEncode = encoding;
                sms.SendSMSNow();

                // Only Default escapes, so its expected bytes come from EscapedForm. UTF8 and
                // ASCII expect PlainForm, and the ASCII encoder turns the Chinese characters into
                // '?' on both sides alike.
                byte[] expected = encoding == EncodingbyApp.Default ? Encoding.Default.GetBytes(EscapedForm)
                    : encoding == EncodingbyApp.UTF8 ? Encoding.UTF8.GetBytes(PlainForm) : Encoding.ASCII.GetBytes(PlainForm);
                Assert.Equal(expected, Assert.Single(gateway.Bodies));
            }
        }

        [Theory]
        [InlineData(null, "pw", "0912345678", "hi", ">Err:username")]
        [InlineData("user", "", "0912345678", "hi", ">Err:password")]
        [InlineData("user", "pw", null, "hi", ">Err:dstaddr")]
        [InlineData("user", "pw", "0912345678", "", ">Err:smbody")]
        public void SendSMSNowWithAnEmptyFieldAnswersItsErrorAndPostsNothing(string username, string password, string dstaddr, string smbody, string expected)
        {
            using (Gateway gateway = new Gateway())
            {
                Assert.Equal(expected, Sms(gateway, username, password, dstaddr, smbody).SendSMSNow());
                // The short pause gives any stray request time to reach the listener before the
                // body list is checked as empty.
                Thread.Sleep(100);
                Assert.Empty(gateway.Bodies);
            }
        }

        /// <summary>
        /// The last case is exception-like text, which does not parse to a number and so gives
        /// null.
        /// </summary>
        [Theory]
        [InlineData("kmsgid=123\n", "傳送成功，序號為：123")]
        [InlineData("kmsgid=-1", "-1:CGI string error ，系統維護中或其他錯誤 ,帶入的參數異常,伺服器異常")]
        [InlineData("kmsgid=-2", "-2:授權錯誤(帳號/密碼錯誤)")]
        [InlineData("kmsgid=-4", "-4:A Number違反規則 發送端 870短碼VCSN 設定異常")]
        [InlineData("kmsgid=-5", "-5:B Number違反規則 接收端 門號錯誤")]
        [InlineData("kmsgid=-6", "-6:Closed User 接收端的門號停話異常090 094 099 付費代號等")]
        [InlineData("kmsgid=-20", "-20:Schedule Time錯誤 預約時間錯誤 或時間已過")]
        [InlineData("kmsgid=-21", "-21:Valid Time錯誤 有效時間錯誤")]
        [InlineData("kmsgid=-59999", "-59999:帳務系統異常 簡訊無法扣款送出")]
        [InlineData("kmsgid=-60002", "-60002:點數不足")]
        [InlineData("kmsgid=-60014", "-60014:該用戶已申請 拒收簡訊平台之簡訊 ( 2010 NCC新規)")]
        [InlineData("kmsgid=-3", "-3:未知的錯誤")]
        [InlineData("kmsgid=0", "0:未知的錯誤")]
        [InlineData("System.Net.WebException: refused", null)]
        public void GetSMSResultReadsTheGatewaysReply(string reply, string expected)
        {
            Assert.Equal(expected, new TELLEDEX_SMSAPI().getSMSResult(reply));
        }

        /// <summary>
        /// Year 27 becomes 2027 through the 2000 + year branch, and 123 has three digits and is
        /// refused. Four-digit years must not be before the current year.
        /// </summary>
        [Theory]
        [InlineData(2027, 1, 2, 3, 4, 5, "2027/01/02 03:04:05")]
        [InlineData(27, 12, 31, 23, 59, 59, "2027/12/31 23:59:59")]
        [InlineData(123, 1, 1, 0, 0, 0, "Err:年份輸入格式有誤")]
        [InlineData(2027, 0, 1, 0, 0, 0, "Err:月份輸入格式有誤")]
        [InlineData(2027, 13, 1, 0, 0, 0, "Err:月份輸入格式有誤")]
        [InlineData(2027, 1, 32, 0, 0, 0, "Err:日期輸入格式有誤")]
        [InlineData(2027, 1, 1, 25, 0, 0, "Err:時(Hour)輸入格式有誤")]
        [InlineData(2027, 1, 1, 0, 60, 0, "Err:分鐘(Min.)輸入格式有誤")]
        [InlineData(2027, 1, 1, 0, 0, -1, "Err:秒數(Sec.)輸入格式有誤")]
        public void GetTimeFormateBuildsTheTimeOrNamesTheFieldOutOfRange(int year, int month, int day, int hour, int min, int sec, string expected)
        {
            Assert.Equal(expected, new TELLEDEX_SMSAPI().GetTimeFormate(year, month, day, hour, min, sec));
        }

        /// <summary>
        /// The C# text "許a\\b功" holds one backslash, which comes out doubled while 'a' and 'b' are
        /// untouched. UTF8 leaves everything as it is.
        /// </summary>
        [Theory]
        [InlineData(EncodingbyApp.Big5, "許a\\b功", "許\\a\\\\b功\\")]
        [InlineData(EncodingbyApp.Default, "許a", "許\\a")]
        [InlineData(EncodingbyApp.UTF8, "許a\\b", "許a\\b")]
        public void CheckEscapeCharacterEscapesListedCharactersInBig5AndDefaultOnly(EncodingbyApp encoding, string text, string expected)
        {
            Assert.Equal(expected, new TELLEDEX_SMSAPI().CheckEscapeCharacter(encoding, text));
        }

        [Fact]
        public void ChangeSendStyleChangesTheUrlOnlyWithTheRightKeyAndItem()
        {
            TELLEDEX_SMSAPI sms = new TELLEDEX_SMSAPI();
            Assert.Equal("Msg:變更成功為：http", sms.ChangeSendStyle("CHANGE_STYLE_KEY_PLACEHOLDER", "Style", "http"));
            sms.ChangeSendStyle("CHANGE_URL_KEY_PLACEHOLDER", "MainUrl", "127.0.0.1:8080");
            sms.ChangeSendStyle("CHANGE_SUBURL_KEY_PLACEHOLDER", "SubUrl", "send?");
            Assert.Equal("http://127.0.0.1:8080/send?", sms.KOTSMSUrl);

            // Each failure pairs an item with another item's key, showing the keys are not
            // interchangeable. The final assertion confirms that the failed calls left the URL
            // unchanged.
            Assert.Equal("Err:您的密碼有誤，無法修改為：https", sms.ChangeSendStyle("CHANGE_URL_KEY_PLACEHOLDER", "Style", "https"));
            Assert.Equal("Err:您的密碼有誤，無法修改為：other", sms.ChangeSendStyle("CHANGE_STYLE_KEY_PLACEHOLDER", "MainUrl", "other"));
            Assert.Equal("Err:您的密碼有誤，無法修改為：x?", sms.ChangeSendStyle("CHANGE_URL_KEY_PLACEHOLDER", "SubUrl", "x?"));
            Assert.Equal("Err:您無權異動！", sms.ChangeSendStyle("CHANGE_URL_KEY_PLACEHOLDER", "Port", "80"));
            Assert.Equal("http://127.0.0.1:8080/send?", sms.KOTSMSUrl);
        }
    }
}
