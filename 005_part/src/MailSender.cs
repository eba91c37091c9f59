/*
 * Keeps SMTP settings in private fields behind get/set pairs and sends a plain-text message
 * through SmtpClient. The message has one To address, an optional single CC and optional file
 * attachments. Success or failure is reported as a bool, with the result text in an out string.
 * SendMail forwards to SendMailWithAttachments with no attachments. The From address must be set
 * before sending, because it fills both From and ReplyTo. The file also holds the merge form's
 * constructor, which builds its controls.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

public sealed partial class PdfMergeForm : Form
{
	public PdfMergeForm()
	{
		this.InitializeComponent();
	}
}

public sealed class MailSender
{
	public string GetRecipient()
	{
		return this.recipient;
	}

	public void SetRecipient(string value)
	{
		this.recipient = value;
	}

	public string GetFromAddress()
	{
		return this.from;
	}

	public void SetFromAddress(string value)
	{
		this.from = value;
	}

	public string GetSmtpHost()
	{
		return this.SMTPServerAddress;
	}

	public void SetSmtpHost(string value)
	{
		this.SMTPServerAddress = value;
	}

	public string GetUserName()
	{
		return this.mailUId;
	}

	public void SetUserName(string value)
	{
		this.mailUId = value;
	}

	public string GetPassword()
	{
		return this.mailPWd;
	}

	public void SetPassword(string value)
	{
		this.mailPWd = value;
	}

	public bool GetEnableSsl()
	{
		return this.enableSSL;
	}

	public void SetEnableSsl(bool value)
	{
		this.enableSSL = value;
	}

	public int GetSmtpPort()
	{
		return this.mailPort;
	}

	public void SetSmtpPort(int value)
	{
		this.mailPort = value;
	}

	public bool SendMail(string mailto, string mailcc, string reserved, string subject, string body, out string strOutResult)
	{
		// Passes false with an empty array, so no attachment is ever created on this path.
		strOutResult = string.Empty;
		string[] attachments = new string[0];
		return this.SendMailWithAttachments(mailto, mailcc, reserved, subject, body, false, attachments, out strOutResult);
	}

	public bool SendMailWithAttachments(string mailto, string mailcc, string reserved, string subject, string body, bool IsAttachementExists, string[] AttachList, out string strOutResult)
	{
		strOutResult = string.Empty;
		MailMessage mail = new MailMessage();
		mail.To.Add(new MailAddress(mailto.Trim()));
		mail.From = new MailAddress(this.from);
		mail.Subject = subject.Trim();
		mail.ReplyTo = new MailAddress(this.from);
		mail.Priority = MailPriority.Normal;
		// Only one CC address is taken, and an empty string leaves the CC list untouched.
		if (mailcc != string.Empty)
		{
			mail.CC.Add(new MailAddress(mailcc.Trim()));
		}
		mail.Body = body.Trim();
		mail.IsBodyHtml = false;
		// Files are attached only when the flag is true, and null or blank entries are skipped, so
		// {"a.pdf", "", null} attaches one file.
		if (IsAttachementExists)
		{
			for (int i = 0; i < AttachList.Length; i++)
			{
				if (AttachList[i] != null && AttachList[i].Trim() != string.Empty)
				{
					Attachment attachObj = new Attachment(AttachList[i]);
					mail.Attachments.Add(attachObj);
				}
			}
		}
		SmtpClient client = new SmtpClient();
		if (ObjectHelper.ToSafeString(this.SMTPServerAddress) != string.Empty)
		{
			client.Host = this.SMTPServerAddress;
			// A port of 0 counts as unset and becomes 25, while 587 is used as it is.
			if (this.mailPort == 0)
			{
				client.Port = 25;
			}
			else
			{
				client.Port = this.mailPort;
			}
		}
		else
		{
			client.Host = string.Empty;
		}
		client.EnableSsl = this.enableSSL;
		// Default credentials are turned off so the stored user name and password are the ones
		// sent.
		NetworkCredential Credentials = new NetworkCredential(this.mailUId, this.mailPWd);
		client.UseDefaultCredentials = false;
		client.Credentials = Credentials;
		client.DeliveryMethod = SmtpDeliveryMethod.Network;
		try
		{
			client.Send(mail);
			strOutResult = ResourceStrings.GetString(1504827722);
		}
		catch (SmtpFailedRecipientsException exm)
		{
			strOutResult = exm.Message;
			for (int k = 0; k < exm.InnerExceptions.Length; k++)
			{
				string smtpInnerExMessage = string.Empty;
				if (exm.InnerExceptions[k].InnerException != null)
				{
					smtpInnerExMessage = exm.InnerExceptions[k].InnerException.Message;
				}
				string text = strOutResult;
				strOutResult = string.Concat(new string[]
				{
					text,
					". ",
					exm.InnerExceptions[k].FailedRecipient,
					" ",
					smtpInnerExMessage
				});
			}
			return false;
		}
		catch (SmtpException smtpEx)
		{
			strOutResult = smtpEx.Message;
			return false;
		}
		catch (Exception ex)
		{
			// Only exceptions thrown inside the try, which is just Send and the resource lookup,
			// reach here.
			strOutResult = ex.Message.ToString() + ". Mailserver Error";
			return false;
		}
		return true;
	}

	private string recipient;

	private string from;

	private string SMTPServerAddress;

	private string mailUId;

	private string mailPWd;

	private bool enableSSL;

	/// <summary>
	/// Zero means the port falls back to 25 at send time.
	/// </summary>
	private int mailPort;
}
