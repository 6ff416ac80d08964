/*
 * Sends one mail over SMTP. The settings are read from appSettings into static fields once, on
 * first use of the class. SendEmail builds a client and a message from them on each call, encodes
 * names, subject and body as UTF-8, can attach a byte array, and disposes of everything after
 * sending. Public fields give callers the attachment name, the failed-transmission address and the
 * default subject.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace ObbeNo.Domain
{
    public class SmtpMailSender
    {
        private static readonly string SmtpServer =
            ConfigurationManager.AppSettings["smtpServer"];

        /// <summary>
        /// Convert.ToInt32 returns 0 for a missing key and throws on non-numeric text; such a throw
        /// surfaces as a type initialization error on first use of the class.
        /// </summary>
        private static readonly int SmtpPort =
            Convert.ToInt32(ConfigurationManager.AppSettings["smtpPort"]);

        private static readonly string SmtpUsername =
            ConfigurationManager.AppSettings["smtpUsername"];

        private static readonly string SmtpPassword =
            ConfigurationManager.AppSettings["smtpPassword"];

        private static readonly string NotificationSenderAddress =
            ConfigurationManager.AppSettings["notificationSenderAddress"];

        private static readonly string NotificationSenderName =
            ConfigurationManager.AppSettings["notificationSenderName"];

        /// <summary>
        /// A missing key makes Convert.ToBoolean return false, so SSL and default credentials are
        /// then off.
        /// </summary>
        private static readonly bool IsEnableSsl =
            Convert.ToBoolean(ConfigurationManager.AppSettings["isEnableSsl"]);

        private static readonly bool UseDefaultCredentials =
            Convert.ToBoolean(ConfigurationManager.AppSettings["useDefaultCredentials"]);

        /// <summary>
        /// SmtpClient.Timeout is measured in milliseconds.
        /// </summary>
        private static readonly int Timeout =
            Convert.ToInt32(ConfigurationManager.AppSettings["timeout"]);

        public static readonly string AttachmentName =
            ConfigurationManager.AppSettings["attachmentName"];

        public static readonly string FailedTransmissionAddress =
            ConfigurationManager.AppSettings["failedTransmissionAddress"];

        /// <summary>
        /// EmailController passes this as the subject of every mail it sends.
        /// </summary>
        public static readonly string Subject =
            ConfigurationManager.AppSettings["subject"];

        public static void SendEmail(string mailToAddress, string subject, string body, string mailToName = null, byte[] attachContent = null)
        {
            using (var client = new SmtpClient(SmtpServer, SmtpPort))
            {
                client.EnableSsl = IsEnableSsl;
                client.UseDefaultCredentials = UseDefaultCredentials;
                // Explicit credentials are set only when both the username and the password are
                // present; otherwise the client keeps what UseDefaultCredentials set up.
                if (!string.IsNullOrEmpty(SmtpUsername) && !string.IsNullOrEmpty(SmtpPassword))
                {
                    client.Credentials = new NetworkCredential(SmtpUsername, SmtpPassword);
                }
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                client.Timeout = Timeout;

                var fromAddress = new MailAddress(NotificationSenderAddress, NotificationSenderName, Encoding.UTF8);
                // A null display name becomes "!". MailAddress throws on a null, empty or
                // malformed address, and that exception propagates to the caller.
                var toAddress = new MailAddress(mailToAddress, mailToName ?? "!", Encoding.UTF8);

                using (MailMessage message = new MailMessage(fromAddress, toAddress))
                {
                    message.Subject = subject;
                    message.Body = body;
                    message.SubjectEncoding = Encoding.UTF8;
                    message.BodyEncoding = Encoding.UTF8;

                    if (attachContent != null)
                    {
                        // Send must happen inside these using blocks, because the attachment reads
                        // from the stream, which has to stay open until the message is written.
                        using (MemoryStream memoryStream = new MemoryStream(attachContent))
                        using (Attachment attachment = new Attachment(memoryStream, AttachmentName ?? "attachment"))
                        {
                            message.Attachments.Add(attachment);
                            client.Send(message);
                        }
                    }
                    else
                    {
                        client.Send(message);
                    }
                }
            }
        }
    }
}
