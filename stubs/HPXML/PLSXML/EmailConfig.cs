// Part of the device stand-in: the device's e-mail settings (stand-alone e-mail on/off, SMTP
// gateway, sender and message defaults), stored as EmailConfig.xml.
namespace Com.HP.HPXML.PLSXML
{
    public class EmailConfig
    {
        public EnabledEmailFeaturesType EnabledEmailFeatures = new EnabledEmailFeaturesType();
        public SmtpInfoType SmtpInfo = new SmtpInfoType();
        public EmailFromAddressInfoType EmailFromAddressInfo = new EmailFromAddressInfoType();
        public EmailInfoType EmailInfo = new EmailInfoType();
    }

    public class EnabledEmailFeaturesType
    {
        public bool StandAloneEmailEnabled;
    }

    public class SmtpInfoType
    {
        public string SmtpGateway = "";
        public string SmtpGatewayPort = "25";
        public string SmtpUserName = "";
        public string SmtpPassword = "";
    }

    public class EmailFromAddressInfoType
    {
        public string FromAddress = "";
        public string FromAlias = "";
    }

    public class EmailInfoType
    {
        public bool PreventUserReplyTo;
        public string DefaultSubject = "";
        public bool PreventUserSubject;
    }
}
