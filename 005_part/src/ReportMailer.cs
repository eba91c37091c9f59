using System;
using System.Configuration;
using System.IO;

using Constants;

internal sealed class ReportMailer
{
    public ReportMailer()
    { 
    
                 
    }

    public void SendReport(String filePath, String fileName)
    {
        MailSender Mail = new MailSender();
        string Subject = MailSettings.GetSubject();
        // The recipient is the part of the file name after the last separator; with no separator
        // the whole name is used.
        string Recipient = fileName.Substring(fileName.LastIndexOf(EMailStrings.FILE_NAME_SEPARATOR) + 1);

        Mail.SetRecipient(Recipient);
        Mail.SetFromAddress(MailSettings.GetSenderEmail());
        Mail.SetSmtpHost(MailSettings.GetSmtpHost());
        Mail.SetUserName(MailSettings.GetSmtpUserName());
        Mail.SetPassword(MailSettings.GetSmtpPassword());
        Mail.SetEnableSsl(MailSettings.GetEnableSsl());
        // A stored port of zero or less falls back to 25, the same default the settings form
        // shows.
        Mail.SetSmtpPort(MailSettings.GetSmtpPort() <= 0 ? 25 : MailSettings.GetSmtpPort());

        string[] Att = new string[1] { filePath };
        string ErrorMail = string.Empty;
        string Signature = string.Empty;
        // A signature file named in the app settings takes precedence over the stored signature.
        string SignaturePath = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings[EMailStrings.KEY_SIGNATURE_PATH]);

        if (!ObjectHelper.IsNullOrEmpty(SignaturePath) && File.Exists(SignaturePath))
        {
            Signature = File.ReadAllText(SignaturePath);
        }

        // An empty or missing signature file falls back to the stored signature.
        if (ObjectHelper.IsNullOrEmpty(Signature))
        {
            Signature = MailSettings.GetSignature();
        }

        // The attachment flag is true, so filePath is sent as the file; ErrorMail is returned but
        // never checked here.
        Mail.SendMailWithAttachments(MailSettings.GetSender(), MailSettings.GetCcAddress(), string.Empty, Subject, Signature, true, Att, out ErrorMail);
    }
}
