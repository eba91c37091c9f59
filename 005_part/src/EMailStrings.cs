namespace Constants
{
    internal static class EMailStrings
    {
        public const char FILE_NAME_SEPARATOR = '_';
        public const string KEY_SIGNATURE_PATH = "SignaturePath";
        public const string MSG_BOX_CAPTION_DSIGN_EMAIL = "E-Mail";
        public const string MSG_BOX_CAPTION_ERROR = "Error";
        public const string MSG_BOX_FAILURE = "Failed to send the mail.";
        public const string MSG_BOX_INCORRECT_EMAIL_ADDRESS = "Incorrect e-mail address.";
        public const string MSG_BOX_NECESSARY_MISSING_INFO = "Necessary information is missing.";
        public const string OUTLOOK_ALERT_ADD = "test@localhost";
        public const string OUTLOOK_ALERT_MESSAGE = "This is a test mail sent through Outlook.";
        public const string OUTLOOK_ALERT_SUBJECT = "Test mail";
        public const string SAVE_APPLICATION_CONFIGURATION = "Save Application Configuration";
        public const string SMTP_OPTIONS_SAVED_SUCCESS = "The mail options were saved.";
        public const string SMTP_TEST_MAIL_SEND_SUCCESS = "The test mail was sent.";
        public const string VALUE_25 = "25";
        public const string VALUE_SUCCESS = "100";
    }
}
