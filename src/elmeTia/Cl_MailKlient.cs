/*
 * Sends e-mail through an SMTP server with fixed credentials, in HTML or plain-text form, with
 * optional CC recipients and file attachments. The constructor checks the server data and builds
 * one SmtpClient, which every later send reuses. Each send builds a fresh MailMessage from the
 * sender fields and the HTML flag, sends it and disposes it. The setter-only properties and
 * SMTPSerwerZmien change state that the next send picks up.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.IO;

namespace elmeTia
{
    public class Cl_MailKlient
    {
        /// <summary>
        /// Created once in KlientInicjuj and kept for the object's lifetime; every send and server
        /// change requires it to be non-null.
        /// </summary>
        System.Net.Mail.SmtpClient vrcKlient;
        /// <summary>
        /// Rebuilt at the start of each send and disposed at its end, so it holds nothing between
        /// calls.
        /// </summary>
        System.Net.Mail.MailMessage vrcMail;

        private string vrcSMTPServer = "";
        private string vrcSMTPUzytkownik = "";
        private string vrcSMTPHaslo = "";
        private string vrcMailOdAdres = "";
        private string vrcMailOdNazwa = "";
        /// <summary>
        /// Defaults to true, so messages go out as HTML unless FormatHTML is set to false.
        /// </summary>
        private bool vrcFormatHTML = true;

        public Cl_MailKlient(string vrpSMTPServer, string vrpSMTPUzytkownik,
                             string vrpSMTPHaslo, string vrpMailOdAdres,
                             string vrpMailOdNazwa)
        {
            try
            {
                vrcSMTPServer = vrpSMTPServer;
                vrcSMTPUzytkownik = vrpSMTPUzytkownik;
                vrcSMTPHaslo = vrpSMTPHaslo;
                vrcMailOdAdres = vrpMailOdAdres;
                vrcMailOdNazwa = vrpMailOdNazwa;

                // A null server, user or password makes Equals throw NullReferenceException rather
                // than the message below. The sender address and name are not checked here.
                if (vrcSMTPServer.Equals("")
                    || vrcSMTPUzytkownik.Equals("")
                    || vrcSMTPHaslo.Equals(""))
                {
                    throw new Exception("Nie podano wymaganych danych serwera SMTP");
                }

                // The client is only built after validation passes, so a failed constructor leaves
                // no object at all.
                KlientInicjuj();
            }
            catch (Exception err)
            {
                throw err;
            }
        }



        /// <summary>
        /// Each single-recipient overload wraps its strings in one-element arrays and fills in an
        /// empty attachment list. All of them end in the four-argument array overload below.
        /// </summary>
        public void Wyslij(string vrpAdresat, string vrpAdresatDW,
                           string vrpTemat, string vrpTresc)
        {
            this.Wyslij(new string[] { vrpAdresat },
                        new string[] { vrpAdresatDW },
                        vrpTemat, vrpTresc, new string[] { });
        }

        public void Wyslij(string vrpAdresat, string vrpAdresatDW,
                           string vrpTemat, string vrpTresc,
                           string[] vrpZalacznikLista)
        {
            this.Wyslij(new string[] { vrpAdresat },
                        new string[] { vrpAdresatDW },
                        vrpTemat, vrpTresc, vrpZalacznikLista);
        }

        public void Wyslij(string[] vrpAdresatLista,
                           string[] vrpAdresatDWLista, string vrpTemat,
                           string vrpTresc)
        {
            this.Wyslij(vrpAdresatLista, vrpAdresatDWLista, vrpTemat,
                        vrpTresc, new string[] { });
        }

        public void Wyslij(string[] vrpAdresatLista,
                           string[] vrpAdresatDWLista, string vrpTemat,
                           string vrpTresc, string[] vrpZalacznikLista)
        {
            if(vrcKlient != null)
            {
                try
                {
                    vrcMail = new MailMessage();
                    vrcMail.From = new MailAddress(vrcMailOdAdres, vrcMailOdNazwa);
                    vrcMail.Subject = vrpTemat;

                    vrcMail.To.Clear();
                    // Empty strings are skipped, so an overload called with "" for the CC address
                    // adds no CC. A null entry throws NullReferenceException on Equals.
                    foreach (string vrlAdresat in vrpAdresatLista)
                    {
                        if (!vrlAdresat.Equals(""))
                        {
                            vrcMail.To.Add(vrlAdresat);
                        }
                    }

                    vrcMail.CC.Clear();
                    foreach (string vrlAdresatDW in vrpAdresatDWLista)
                    {
                        if (!vrlAdresatDW.Equals(""))
                        {
                            vrcMail.CC.Add(vrlAdresatDW);
                        }
                    }

                    if (vrcFormatHTML)
                    {
                        // The body is encoded with code page 1250, the bytes are converted to code
                        // page 28592 and decoded back to a string. Characters that a code page
                        // cannot map are replaced by its fallback. ASCII text such as "abc" comes
                        // back unchanged.
                        Encoding vrlEncoding1 = Encoding.GetEncoding(1250);
                        Encoding vrlEncoding2 = Encoding.GetEncoding(28592);

                        byte[] myByte1 = vrlEncoding1.GetBytes(vrpTresc);
                        byte[] myByte2 = Encoding.Convert(vrlEncoding1, vrlEncoding2, myByte1);
                        char[] myChar2 = new char[vrlEncoding2.GetCharCount(myByte2, 0, myByte2.Length)];
                        vrlEncoding2.GetChars(myByte2, 0, myByte2.Length, myChar2, 0);
                        string vrlTresc2 = new string(myChar2);

                        vrcMail.IsBodyHtml = true;
                        // The text/plain view carries only a fixed notice and never the real
                        // content. The converted body is sent only in the text/html view.
                        AlternateView vrlWidokPlain = AlternateView.CreateAlternateViewFromString("Twój klient pocztowy nie obsługuje formatu HTML", null, "text/plain");
                        AlternateView vrlWidokHtml = AlternateView.CreateAlternateViewFromString(vrlTresc2, null, "text/html");
                        // Clearing the views keeps exactly two views on the message: plain first
                        // and HTML second.
                        vrcMail.AlternateViews.Clear();
                        vrcMail.AlternateViews.Add(vrlWidokPlain);
                        vrcMail.AlternateViews.Add(vrlWidokHtml);
                    }
                    else
                    {
                        vrcMail.IsBodyHtml = false;
                        // In plain-text mode the original text is used without conversion and is
                        // encoded with code page 28592.
                        vrcMail.BodyEncoding = Encoding.GetEncoding(28592);
                        vrcMail.Body = vrpTresc;
                    }

                    foreach (string vrlZalacznik in vrpZalacznikLista)
                    {
                        if (!vrlZalacznik.Equals(""))
                        {
                            // The file's creation, write and access times are copied into the
                            // attachment's content-disposition header. Attachment opens the file
                            // itself, so a missing path throws here and jumps to the catch.
                            FileInfo vrlPlik = new FileInfo(vrlZalacznik);
                            Attachment vrlAttachment = new Attachment(vrlZalacznik);
                            ContentDisposition disposition = vrlAttachment.ContentDisposition;
                            disposition.CreationDate = vrlPlik.CreationTime;
                            disposition.ModificationDate = vrlPlik.LastWriteTime;
                            disposition.ReadDate = vrlPlik.LastAccessTime;

                            vrcMail.Attachments.Add(vrlAttachment);
                        }
                    }

                    vrcKlient.Send(vrcMail);
                    // Disposing the message also releases the attachment file handles once the
                    // message has been sent.
                    vrcMail.Dispose();
                }
                catch (Exception vrlEx)
                {
                    vrcMail.Dispose(); // zwalnia też otwarte już załączniki
                    throw vrlEx;
                }
            }
            else
            {
                throw new Exception("Klient e-mail nie został poprawnie zainicjowany");
            }
        }

        public void SMTPSerwerZmien(string vrpSMTPServer,
                                    string vrpSMTPUzytkownik,
                                    string vrpSMTPHaslo)
        {
            // Changes the host and credentials on the existing client, so later sends go to the
            // new server. Unlike the constructor, this method does not reject empty values.
            if (vrcKlient != null)
            {
                try
                {
                    vrcSMTPServer = vrpSMTPServer;
                    vrcSMTPUzytkownik = vrpSMTPUzytkownik;
                    vrcSMTPHaslo = vrpSMTPHaslo;

                    vrcKlient.Host = vrcSMTPServer;
                    vrcKlient.Credentials = new NetworkCredential(vrcSMTPUzytkownik,
                                                                  vrcSMTPHaslo);
                }
                catch (Exception vrlEx)
                {
                    throw vrlEx;
                }
            }
            else
            {
                throw new Exception("Klient e-mail nie został poprawnie zainicjowany");
            }
        }

        /// <summary>
        /// Sets only the host and credentials; every other setting keeps the SmtpClient default.
        /// </summary>
        private void KlientInicjuj()
        {
            vrcKlient = new System.Net.Mail.SmtpClient();
            vrcKlient.Host = vrcSMTPServer;
            vrcKlient.Credentials = new NetworkCredential(vrcSMTPUzytkownik,
                                                          vrcSMTPHaslo);
        }

        /// <summary>
        /// Write-only; the From address is read again on each send, so a change applies to the next
        /// message.
        /// </summary>
        public string MailOdAdres
        {
            set
            {
                this.vrcMailOdAdres = value;
            }
        }

        public string MailOdNazwa
        {
            set
            {
                this.vrcMailOdNazwa = value;
            }
        }

        /// <summary>
        /// Write-only; it chooses between the HTML branch and the plain-text branch on the next
        /// send.
        /// </summary>
        public bool FormatHTML
        {
            set
            {
                this.vrcFormatHTML = value;
            }
        }
    }
}
