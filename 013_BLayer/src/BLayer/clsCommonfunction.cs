/*
 * Sends outgoing messages: SendEmail builds an HTML mail from the web.config SMTP section, writing
 * it to a site folder when that section names a pickup directory; SendSMS calls the configured
 * gateway with a GET request.
 */
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Configuration;
using System.Net.Mail;
using System.Web;

namespace BLayer
{
    /// <summary>Mail (system.net/mailSettings of web.config) and SMS (the gateway at the
    /// "SMSGatewayUrl" setting).</summary>
    public class clsCommonfunction
    {
        public void SendEmail(string sSubject, string sBody, string sTo)
        {
            // The section supplies both the delivery method and the sender address used below.
            SmtpSection cfg = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            SmtpClient smtp = new SmtpClient();
            smtp.DeliveryMethod = cfg.DeliveryMethod;
            if (smtp.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
            {
                // The pickup folder is set as a path of the site.
                smtp.PickupDirectoryLocation = HttpContext.Current.Server.MapPath(cfg.SpecifiedPickupDirectory.PickupDirectoryLocation);
                // CreateDirectory does nothing when the folder already exists, so the first send
                // on a fresh site does not fail on a missing folder.
                Directory.CreateDirectory(smtp.PickupDirectoryLocation);
            }
            MailMessage mail = new MailMessage();
            mail.From = new MailAddress(cfg.From);
            mail.To.Add(sTo);
            mail.Subject = sSubject;
            mail.Body = sBody;
            mail.IsBodyHtml = true;
            smtp.Send(mail);
        }

        public void SendSMS(string sMobile, string sMessage, string sSender)
        {
            // Each value is URL-encoded, so spaces, plus signs or ampersands in the message cannot
            // break the query string.
            string sUrl = ConfigurationManager.AppSettings["SMSGatewayUrl"] + "?to=" + HttpUtility.UrlEncode(sMobile)
                + "&from=" + HttpUtility.UrlEncode(sSender) + "&text=" + HttpUtility.UrlEncode(sMessage);
            using (WebClient client = new WebClient())
            {
                // The reply body is read and discarded; only an HTTP error status raises an
                // exception.
                client.DownloadString(sUrl);
            }
        }
    }
}
