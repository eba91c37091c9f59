// Stand-in for the Outlook mail client's interop types (the mail client is not rebuilt, there is no COM here): Application is created with new through [CoClass]; Send writes the message, its recipients and attachment names as a file into the folder named by the OutlookOutbox setting.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }
    public enum OlAttachmentType { olByValue = 1 }
    public enum OlObjectClass { olApplication = 0 }
    public enum OlActionCopyLike { olReply = 0 }
    public enum OlActionReplyStyle { olOmitOriginalText = 0 }
    public enum OlActionResponseStyle { olOpen = 0 }
    public enum OlActionShowOn { olDontShow = 0 }

    public interface NameSpace { }
    public interface AddressEntry { }

    public interface _Application
    {
        object CreateItem(OlItemType ItemType);
    }

    [ComImport, Guid("00063001-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application { }

    public class ApplicationClass : Application
    {
        public object CreateItem(OlItemType ItemType)
        {
            return new MailItemClass();
        }
    }

    public interface _MailItem
    {
        string HTMLBody { get; set; }
        string Subject { get; set; }
        string CC { get; set; }
        Recipients Recipients { get; }
        Attachments Attachments { get; }
        void Send();
    }

    public interface MailItem : _MailItem { }

    public class MailItemClass : MailItem
    {
        public string HTMLBody { get; set; }
        public string Subject { get; set; }
        public string CC { get; set; }
        public Recipients Recipients { get; } = new Recipients();
        public Attachments Attachments { get; } = new Attachments();

        public void Send()
        {
            string folder = ConfigurationManager.AppSettings["OutlookOutbox"];
            if (string.IsNullOrEmpty(folder))
                throw new COMException("Outlook is not available: no OutlookOutbox folder is set.");
            Directory.CreateDirectory(folder);
            string text = "To: " + string.Join("; ", Recipients.Names) + "\r\nCC: " + CC + "\r\nSubject: " + Subject
                + "\r\nAttachments: " + string.Join("; ", Attachments.Names) + "\r\n\r\n" + HTMLBody + "\r\n";
            File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N") + ".eml.txt"), text);
        }
    }

    public class Recipient
    {
        public string Name;
        public bool Resolve() { return Name.Contains("@"); }
    }

    public class Recipients
    {
        internal readonly List<string> Names = new List<string>();
        public Recipient Add(string Name)
        {
            Names.Add(Name);
            return new Recipient { Name = Name };
        }
    }

    public class Attachments
    {
        internal readonly List<string> Names = new List<string>();
        public object Add(object Source, object Type, object Position, object DisplayName)
        {
            string path = Convert.ToString(Source);
            if (!File.Exists(path))
                throw new COMException("Cannot find the attachment " + path);
            Names.Add(Path.GetFileName(path.Replace('\\', '/')));
            return path;
        }
    }
}
