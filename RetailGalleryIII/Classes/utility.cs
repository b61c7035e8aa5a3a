/*
 * Static helpers for sending mail, showing errors and opening a password recovery page, all
 * sharing one web service client held in a static field. HandleError picks a case by matching the
 * error text. It reports one case to the server, shows a dialog for every case, and ends the
 * process on a database error. RecoverPassword asks the same client for a page address and sends
 * any failure back through HandleError with empty credentials. Both methods replace the shared
 * client when it has faulted before using it.
 */
using System;
using System.Diagnostics;
using System.Net.Mail;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.ServiceModel;
using Infragistics.Win;
using CenterMessageBox;
using RetailGalleryIII.PeldevelImageServer;

namespace RetailGalleryIII.Classes
{
    class Utility
    {
        /* Peldevel Image Server */

        private static ApplicationSync_AJAXClient _peldevelImageServer =
            new ApplicationSync_AJAXClient("BasicHttpBinding_ApplicationSync_AJAX");

        /* Methods */

        public static void SendMail(string pTo, string pCC, string pBCC, string pFrom, string pSubject, string pBody, string pSMTP)
        {
            try
            {
                using MailMessage Message = new MailMessage(pFrom, pTo);
                Message.Body = pBody;
                Message.Subject = pSubject;
                // Null or empty CC and BCC values are skipped; a non-empty value is handed to the
                // address collection as address text.
                if (pCC != null && pCC != "")
                {
                    Message.CC.Add(pCC);
                }
                if (pBCC != null && pBCC != "")
                {
                    Message.Bcc.Add(pBCC);
                }
                Message.IsBodyHtml = true;
                using SmtpClient Client = new SmtpClient(pSMTP);
                try
                {
                    Client.Send(Message);
                }
                catch (System.Net.Mail.SmtpException e)
                {
                    // An InsufficientStorage reply gets one more send of the same message; if that
                    // send fails, the exception propagates from here, and other SMTP errors are
                    // rethrown.
                    if (e.StatusCode == System.Net.Mail.SmtpStatusCode.InsufficientStorage)
                    {
                        Client.Send(Message);  //resend
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static void HandleError(String pUserName, String pPassword, String pError)
        {
            try
            {
                String _OSInfo = Environment.OSVersion.Platform.ToString() + " " +
                                 Environment.OSVersion.Version.ToString();

                // Cases are tested in order on the message text, so a message that matches more
                // than one is handled by the first match.
                if (pError.Contains("maximum message size quota"))
                {
                    /* Extract Out Maximum Buffer Size */

                    int _Extract        = pError.IndexOf("(") + 1;
                    // Takes the text between the first "(" and the first ")" as the size, so
                    // "quota for incoming messages (2048) has been exceeded" yields 2048; text
                    // that is not a number, or missing brackets, throws and lands in the general
                    // catch below.
                    int _MaxBufferSize  = Convert.ToInt32(pError.Substring(_Extract, pError.IndexOf(")") - _Extract));
                    String _ErrorString = "Maximum buffer size (currently " + _MaxBufferSize.ToString() + ") exceeded";
                    
                    // Only this branch reports to the server, using whatever credentials the
                    // caller passed. A client left faulted by an earlier failure is made anew.
                    if (_peldevelImageServer.State == CommunicationState.Faulted)
                        _peldevelImageServer = new ApplicationSync_AJAXClient("BasicHttpBinding_ApplicationSync_AJAX");
                    _peldevelImageServer.G3_LogClientError(pUserName, pPassword, _OSInfo, _ErrorString);
                    MessageBoxEx.Show("Maximum buffer size has been exceeded.", "Communication Failure");
                }
                else if (pError.Contains("request channel timed out") || pError.StartsWith("Could not connect to"))
                {
                    MessageBoxEx.Show("Unable to connect to the server.  Please check your internet connection.", "Connection Failure");
                }
                else if (pError == "Database Error")
                {
                    MessageBoxEx.Show("Database is either not installed at " + Environment.GetFolderPath(
                        Environment.SpecialFolder.ApplicationData) + "\\Peldevel\\Gallery3Client.fdb or corrupted." + Environment.NewLine +
                        "Please reinstall the application." + Environment.NewLine + "The application will terminate.", "Retail Gallery Error");
                    // Ends the process with exit code 0 after the dialog is dismissed.
                    Environment.Exit(0);
                }
                else
                {
                    MessageBoxEx.Show(pError, "Error");
                }
            }
            catch (CommunicationException)
            {
                // A communication failure while logging to the server ends up here and is shown as
                // the buffer message without a title.
                MessageBoxEx.Show("Maximum buffer size has been exceeded.");
            }
            catch (Exception e)
            {
                // Any other failure, such as a size that cannot be parsed, shows only the
                // exception text.
                MessageBoxEx.Show(e.Message);
            }
        }

        public static void RecoverPassword()
        {
            try
            {
                /* Retrieve Password Recovery URL */

                if (_peldevelImageServer.State == CommunicationState.Faulted)
                    _peldevelImageServer = new ApplicationSync_AJAXClient("BasicHttpBinding_ApplicationSync_AJAX");

				string _PasswordRecoveryURLFromServer = _peldevelImageServer.G3_RetrievePasswordRecoveryPage();

                Uri _PasswordRecoveryURI;

                // Only an absolute http or https address is opened; a null, relative or
                // other-scheme value throws below.
                if (_PasswordRecoveryURLFromServer != null &&
                    Uri.TryCreate(_PasswordRecoveryURLFromServer, UriKind.Absolute, out _PasswordRecoveryURI) &&
                    (_PasswordRecoveryURI.Scheme == Uri.UriSchemeHttp || _PasswordRecoveryURI.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(_PasswordRecoveryURI.AbsoluteUri);
                }
                else
                {
                    throw new Exception("Cannot retrieve URL for Password Recovery Page.");
                }
            }
            catch (Exception e)
            {
                // Reports with empty credentials, so a timeout or connection failure from the
                // server call shows the connection dialog, and any other message is shown as it
                // is.
                Utility.HandleError("", "", e.Message);
            }
        }
    }
}
