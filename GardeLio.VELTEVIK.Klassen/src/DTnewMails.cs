/*
 * Reads every message of a POP3 mailbox into a table with one row per mail, all within the
 * constructor. With bAbholen set, each mail that is read is marked for deletion.
 */
using System;
using System.Data;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Die Mails eines POP3-Postfachs als Tabelle (ReturnPath, From, Subject, Body, Datum).
    /// Mit bAbholen werden die gelesenen Mails im Postfach gelöscht.
    /// </summary>
    public class DTnewMails : DataTable
    {
        public DTnewMails(string sServer, string sUser, string sPasswort, bool bAbholen) : base("Mails")
        {
            Columns.Add("ReturnPath");
            Columns.Add("From");
            Columns.Add("Subject");
            Columns.Add("Body");
            Columns.Add("Datum", typeof(DateTime));

            string sHost = sServer;
            int iPort = 110;
            // The last colon splits host and port, so "host:995" connects to port 995. A name
            // without a colon uses port 110.
            if (sServer.Contains(":"))
            {
                sHost = sServer.Substring(0, sServer.LastIndexOf(':'));
                iPort = Convert.ToInt32(sServer.Substring(sServer.LastIndexOf(':') + 1));
            }
            using (Pop3Client client = new Pop3Client())
            {
                client.Connect(sHost, iPort, SecureSocketOptions.None);
                client.Authenticate(sUser, sPasswort);
                for (int i = 0; i < client.Count; i++)
                {
                    MimeMessage msg = client.GetMessage(i);
                    // Without a Return-Path header, the From address is used in its place.
                    string sReturnPath = msg.Headers.Contains(HeaderId.ReturnPath) ? msg.Headers[HeaderId.ReturnPath] : msg.From.ToString();
                    Rows.Add(sReturnPath.Trim(), msg.From.ToString(), msg.Subject ?? "", (msg.TextBody ?? "").Trim(), msg.Date.LocalDateTime);
                    if (bAbholen)
                    {
                        client.DeleteMessage(i);
                    }
                }
                // Under POP3, marked mails are only removed when the session ends with QUIT, which
                // Disconnect(true) sends. If an exception leaves the loop before this point, the
                // mails stay in the mailbox.
                client.Disconnect(true);
            }
        }
    }
}
