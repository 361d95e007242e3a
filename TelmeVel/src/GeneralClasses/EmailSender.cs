/*
 * Holds SMTP settings copied from an ApplicationConfig along with company details, and can send
 * one message with optional attachments through SmtpClient. The constructor copies host, port, SSL
 * flag and credentials. The private send method builds the client from those fields, picks the
 * sender address (the company email, or the configured sender id when that is empty), attaches
 * files and logs any failure instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using System.Net.Mail;
using System.Threading.Tasks;
using CyveZo;

namespace TelmeVel.GeneralClasses
{
    public class EmailSender
    {
        readonly ApplicationConfig AppConf = new ApplicationConfig();
        readonly Company CompanyInfo = new Company();

        readonly HUtil Util = new HUtil();

        readonly string HostName = "";
        readonly int Port;
        readonly bool EnableSSl = true;
        readonly string UserId = "";
        readonly string UserPassword = "";
        readonly string Subject;
        readonly string Content;
        readonly string AttachmentPath = "";
        readonly List<string> Attachments = new List<string>();
        readonly string Recipient;
        public EmailSender(ApplicationConfig _AppConf, Company _CompanyInfo)
        {
            AppConf = _AppConf;
            CompanyInfo = _CompanyInfo;
            HostName = AppConf.EmailSenderHost;
            Port = Convert.ToInt32(AppConf.EmailSenderPort);
            // SSL stays on for any value other than exactly "FALSE", so "false" or an empty value
            // still enables it.
            EnableSSl = AppConf.EmailSenderEnableSSl != "FALSE";
            UserId = AppConf.EmailSenderId;
            UserPassword = AppConf.EmailSenderPwd;
        }

        [Obsolete]
        private Task sendEmail()
        {
            HUtil Util = new HUtil();
            // Changes process-wide ServicePointManager settings, overriding the Expect100Continue
            // value set by CAMApiHandler's static constructor.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            try
            {
                var EmailMessage = new SmtpClient
                {
                    Host = HostName,
                    Port = Port,
                    EnableSsl = EnableSSl,
                    DeliveryFormat = SmtpDeliveryFormat.International,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = false,
                    Credentials = new System.Net.NetworkCredential(UserId, UserPassword),
                    Timeout = 0
                };

                //Setting From , To and CC
                MailMessage mail = new MailMessage((CompanyInfo.Email == "" ? AppConf.EmailSenderId : CompanyInfo.Email), Recipient.Trim(), Subject, Content);
                // The single AttachmentPath file is added without an existence check, so a missing
                // file throws and ends up in the log.
                if (AttachmentPath != "")
                {
                    Attachment att = new Attachment(AttachmentPath);
                    mail.Attachments.Add(att);
                }
                if (Attachments.Count > 0)
                {
                    // Files in the list that do not exist are skipped without notice.
                    foreach (string FilePath in Attachments)
                    {
                        if (File.Exists(FilePath))
                        {
                            Attachment att = new Attachment(FilePath);
                            mail.Attachments.Add(att);
                        }
                    }
                }
                EmailMessage.Send(mail);
                Console.WriteLine("Email Sent");
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and no message box; the returned task
                // still completes normally, so callers cannot tell the send failed.
                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", ShowMsg: false);
            }
            // All work has already run synchronously; the Task only satisfies the signature.
            return Task.CompletedTask;
        }
    }
}
