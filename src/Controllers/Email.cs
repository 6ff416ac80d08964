/*
 * Web API endpoint that mails the posted name, address and text with the configured default
 * subject, and reports the outcome as a plain string.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using ObbeNo.Domain;

namespace ObbeNo.Controllers
{
    public class EmailController : ApiController
    {
        public string Post(UserEmail userEmail)
        {
            string mailResult;
            try
            {
               SmtpMailSender.SendEmail(userEmail.Email, SmtpMailSender.Subject, userEmail.Text, userEmail.Name);
               mailResult = "Mail sent";
            }
            catch (Exception ex)
            {
                // Send and address failures are not rethrown, so the caller gets the exception
                // message in place of "Mail sent".
                mailResult = ex.Message;
            }
            
            return mailResult;
        }
    }

    public class UserEmail
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Text { get; set; }
    }
}
