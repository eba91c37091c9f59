using System.IO;
using Outlook = Microsoft.Office.Interop.Outlook;

internal sealed class OutlookMailer
{
    public void SendWithAttachment(string path)
    {
        Outlook.Application app = new Outlook.Application();
        Outlook.MailItem mail = (Outlook.MailItem)app.CreateItem(Outlook.OlItemType.olMailItem);
        mail.Subject = MailSettings.GetSubject();
        mail.HTMLBody = MailSettings.GetSignature();
        mail.CC = MailSettings.GetCcAddress();
        mail.Attachments.Add(path, (int)Outlook.OlAttachmentType.olByValue, 1, Path.GetFileName(path));
        mail.Recipients.Add(MailSettings.GetSender()).Resolve();
        ((Outlook._MailItem)mail).Send();
    }
}
