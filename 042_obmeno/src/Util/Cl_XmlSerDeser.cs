/*
 * Generic helpers that turn an object of type T into XML with XmlSerializer and back, in three
 * file formats. The formats are plain XML text, XML whose UTF-8 bytes are written as text of '0'
 * and '1' digits, and XML encrypted with Rijndael behind a fixed 16-byte header. T needs a
 * parameterless constructor: readers return a fresh T for blank file names, and the encrypted
 * reader does so for each failure it checks. Plain XML is written to a temporary file, which then
 * replaces or becomes the target. Encrypted calls keep key, IV, header and a validity flag in
 * static fields of a nested class, re-derived from user name and password on every call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace obmeno.Util
{
    /// <summary>
    /// Generic Klasse mit folgenden Funktionen
    /// 1)   Xml als .xml-Datei speichern
    /// 2)   Xml als BIN-Datei speichern (Xml mit bin-Daten (Muster))
    /// 3)   Xml als .xml-Datei deserialisieren (einlesen)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class Cl_XmlSerDeser<T> where T: new()
    {
        /// <summary>
        /// Erzeugt die .xml-Verzeichnis und uf Wunsch zusätzlich
        /// ein Unter-Verzeichnis im erzeugten Verzeichnis
        /// </summary>
        /// <param name="_csDirectory">(Notwendiges) Verzeichnis für die .xml-Datei</param>
        /// <param name="_csSubdir">(optional, kann auch empty string "" sein) Unterverzeichnis</param>
        /// <param name="_csFileName">(Notwendiger) Dateiname XXYY.xml</param>
        /// <param name="instanceRef">Generische Referenz T auf fertiges Objekt</param>
        /// <returns></returns>
        public static bool SerializeXML(String _csDirectory, String _csSubdir, String _csFileName, T instanceRef)
        {
            // A null, empty or whitespace subfolder is ignored and the file goes straight into
            // _csDirectory.
            string csActualDirectory = _csDirectory;
            if (!string.IsNullOrWhiteSpace(_csSubdir))
            {
                csActualDirectory = Path.Combine(csActualDirectory, _csSubdir);
            }

            string csPath = Path.Combine(csActualDirectory, _csFileName);

            //get directory path and make sure it exists if we were given one
            if (!Directory.Exists(csActualDirectory))
            {
                try
                {
                    Directory.CreateDirectory(csActualDirectory);
                    // Existence is rechecked after creation, and false is returned instead of
                    // writing if the folder is still missing.
                    if (!Directory.Exists(csActualDirectory))
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    Logger.writeToLogFile("Directory kann nicht erzeugt werden \r\n" + e.Message);
                    // Walks the whole InnerException chain so each nested cause gets its own log
                    // line before the exception is rethrown.
                    for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                    {
                        Logger.writeToLogFile(inner.Message);
                    }
                    throw e;
                }
            }

            try
            {
                // The caller receives exceptions from writing rather than a false result; false
                // comes only from the checks above or a blank file name.
                return SerializeXmlFile(csPath, instanceRef);
            }
            catch (Exception e)
            {
                throw e;
            }

        }
    

        public static bool SerializeXmlFile(string csFileName, T instanceRef)
        {
            bool bRet = false;

            // A null or empty name returns false without touching the disk.
            if (String.IsNullOrEmpty(csFileName))
                return bRet;

            var directory = Path.GetDirectoryName(csFileName);
            if (!Directory.Exists(directory))
            {
                try
                {
                    Directory.CreateDirectory(directory);
                    if (!Directory.Exists(directory))
                    {
                        bRet = false;
                    }
                }
                catch (Exception e)
                {
                    Logger.writeToLogFile("Directory kann nicht erzeugt werden \r\n" + e.Message);
                    for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                    {
                        Logger.writeToLogFile(inner.Message);
                    }
                    throw e;
                }
            }

            // Serializing into a side file keeps an existing target intact if serialization throws
            // midway.
            String tempFileName = csFileName + ".tmp";
            TextWriter tw = null;
            try
            {
                tw = new StreamWriter(tempFileName);

                // XmlSerializer handles only public members of a public T, so private state is not
                // written.
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                serializer.Serialize(tw, instanceRef);
                // The writer must be closed before the temp file can be replaced or moved; setting
                // tw to null stops the finally block from closing it a second time.
                tw.Close();
                tw = null;

                // With an existing target, File.Replace swaps the temp file into place without a
                // backup, since the third argument is null. Otherwise File.Move is used, because
                // Replace needs an existing destination.
                if (File.Exists(csFileName))
                    File.Replace(tempFileName, csFileName, null);
                else
                    File.Move(tempFileName, csFileName);

                bRet = true;
            }
            catch (Exception e)
            {
                String s = e.Message;
                if (e.InnerException != null)
                {
                    s = s + "\n" + e.InnerException.Message;
                }
                Logger.writeToLogFile("Exception in Container.SerializeXML : " + s);
                throw e;
            }
            finally
            {
                if (tw != null)
                    tw.Close();
                // Cleanup for the failure case; after a successful Replace or Move the temp name
                // no longer exists. Errors while deleting are swallowed so they cannot hide the
                // original exception.
                if (File.Exists(tempFileName))
                {
                    try
                    {
                        File.Delete(tempFileName);
                    }
                    catch
                    {
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Deserialisiert die XML-Datei in csFileName.
        /// Bei einer fehlerhaften Deserialisierung wird der Fehler
        /// protokolliert und die Exception weitergereicht.
        /// </summary>
        /// <param name="csFileName">Filename des XML-Containers</param>
        /// <param name="bDoNotSaveXmls"></param>
        /// <returns>Container wird als dynamisch erzeugtes Objekt zurückgegeben</returns>
        public static T DeserializeXMLFile(String csFileName, ref bool bDoNotSaveXmls)
        {
            // A null, empty or whitespace name yields a new empty T instead of an error; every
            // other failure is logged and rethrown.
            T _Container = new T();
            if (string.IsNullOrWhiteSpace(csFileName))
            {
                _Container = new T();
                return _Container;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // FileShare.ReadWrite allows reading while another handle has the file open for
                // writing.
                FileStream fileStream = new FileStream(csFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                try
                {
                    _Container = (T)serializer.Deserialize(fileStream);
                    fileStream.Close();

                    return _Container;
                }
                catch (Exception e)
                {
                    // The inner handler closes the stream and logs, and its rethrow reaches the
                    // outer handler, which logs again, so one parse error gives two sets of log
                    // lines. Errors opening the file reach only the outer handler.
                    Logger.writeToLogFile("Inner Exception in _Container-Deserialisierung \r\n" + e.Message);
                    for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                    {
                        Logger.writeToLogFile(inner.Message);
                    }
                    if (fileStream != null)
                        fileStream.Close();
                    throw e;

                }
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("Outer Exception in Deserialisierung \r\n" + e.Message);
                for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                {
                    Logger.writeToLogFile(inner.Message);
                }
                throw e;

            }
        }

        /// <summary>
        /// infachere überladene Funktion
        /// zum Deserialisieren eines T
        /// </summary>
        /// <param name="csFileName"></param>
        /// <returns></returns>
        public static T DeserializeXMLFile(String csFileName)
        {
            bool bDoNotSaveXmls = false;
            T _Container;

            try
            {
                // The result and any exception from the main overload pass through unchanged.
                _Container = DeserializeXMLFile(csFileName, ref bDoNotSaveXmls);
            }
            catch (Exception e)
            {
                throw e;
            }

            return _Container;
        }


        /// <summary>
        /// Serializes into an in-memory string, then writes each UTF-8 byte as eight '0'/'1'
        /// characters, most significant bit first, so the file holds eight characters per byte.
        /// Example: byte 65 becomes 01000001.
        /// </summary>
        public static bool SerializeXmlFile_BIN(string _csFileName, T instanceRef)
        {
            bool bRet = false;
            if (string.IsNullOrEmpty(_csFileName))
                return bRet;

            Stream fs = null;
            try
            {
                StringWriter sw = new StringWriter();
                XmlTextWriter xtw = new XmlTextWriter(sw);

                // Generic Object serialisation
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(xtw, instanceRef);

                string csContent = sw.ToString();

                StringBuilder sb = new StringBuilder();
                foreach (byte b in Encoding.UTF8.GetBytes(csContent))
                {
                    // Convert.ToString(b, 2) drops leading zeros, so PadLeft restores the fixed
                    // width of eight that the reader depends on.
                    sb.Append(System.Convert.ToString(b, 2).PadLeft(8, '0'));
                }
                string Ausgabe = sb.ToString();

                // FileMode.Create overwrites an existing file.
                fs = new FileStream(_csFileName, FileMode.Create);
                StreamWriter ws = new StreamWriter(fs);

                ws.Write(Ausgabe);
                ws.Flush();
                // Closing the StreamWriter also closes fs; the finally block covers failures
                // before this point.
                ws.Close();

                bRet = true;
            }
            catch (Exception e)
            {
                String s = e.Message;
                if (e.InnerException != null)
                {
                    s = s + "\n" + e.InnerException.Message;
                }
                Logger.writeToLogFile("Exception in Container.SerializeXML : " + s);
                throw e;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return bRet;

        } // e.o.void


        /// <param name="_csFileName"></param>
        /// <returns></returns>
        public static T DeserializeXMLFile_BIN(string _csFileName)
        {
            // Reverses SerializeXmlFile_BIN: the text is cut into 8-character groups, each parsed
            // in base 2 into a byte, and the bytes are decoded as UTF-8 before deserialization. A
            // text length not divisible by eight, or any character other than 0 and 1, makes the
            // parsing throw, which is logged and rethrown.
            T _Container = new T();
            if (String.IsNullOrWhiteSpace(_csFileName))
            {
                _Container = new T();
                return _Container;
            }

            Stream stream = null;
            try
            {
                stream = new FileStream(_csFileName, FileMode.Open);
                StreamReader sr = new StreamReader(stream);
                string Datei = sr.ReadToEnd();
                stream.Close();
                List<byte> GegebeneBytes = new List<byte>();

                for (int i = 0; i < Datei.Length; i = i + 8)
                {
                    GegebeneBytes.Add(Convert.ToByte(Datei.Substring(i, 8), 2));
                }
                // The XML comes from a string, so the encoding named in its declaration is not
                // used to decode it.
                StringReader outputStream = new StringReader(Encoding.UTF8.GetString(GegebeneBytes.ToArray()));
                XmlTextReader xtr = new XmlTextReader(outputStream);
                // DTDs are refused, so a document containing a DOCTYPE fails to deserialize.
                xtr.DtdProcessing = DtdProcessing.Prohibit;
                XmlSerializer deserializer = new XmlSerializer(typeof(T));
                _Container = (T)deserializer.Deserialize(xtr);

                return _Container;
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("Inner Exception in _Container-Deserialisierung \r\n" + e.Message);
                for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                {
                    Logger.writeToLogFile(inner.Message);
                }
                if (stream != null)
                    stream.Close();

                throw e;
            }

        }


        #region Encrypted_XML

        public static bool SerializeXmlFile_Encrpted_XML(string _csFileName, 
                                                         T instanceRef,
                                                         String _csUsername, String _csPassword)
        {
            // Init runs before every write, so the key used is the one derived from the arguments
            // passed here.
            return Encrpted_XML.SerializeXmlFile_EncrptedXML(_csFileName, instanceRef,
                                                             _csUsername, _csPassword);
        } // e.o.void




        /// <summary>
        /// Datei entschlüsseln
        /// </summary>
        /// <param name="_csFileName"></param>
        /// <param name="_csUsername"></param>
        /// <param name="_csPassword"></param>
        /// <returns></returns>
        public static T DeserializeXMLFile_Encrpted_XML(String _csFileName,
                                                        String _csUsername, String _csPassword)
        {
            // Returns a new empty T when parameters are rejected or a checked step fails, rather
            // than throwing as the plain and binary readers do.
            return Encrpted_XML.DeserializeXMLFile_EncrptedXML(_csFileName,
                                                               _csUsername, _csPassword);
        }

        #endregion


        #region Inner_static_class_Encrpted_XML

        /// <summary>
        /// Each public entry point calls Init first and then reads or writes with the fields Init
        /// set. As a nested type of a generic class, it has one copy of these fields per T.
        /// </summary>
        private static class Encrpted_XML
        {
            // Header, Signature zum Erkennen der Datei
            private static byte[] signature = null;

            // Schlüssel für Verschlüsselung
            private static byte[] md5Key = null;

            // Initialisierungsvektor für Verschlüsselung
            private static byte[] md5IV = null;

            //Flag zum Prüfen, ob die Passwörter vorbereitet sind
            private static bool validParameters = false;

            // Puffergröße beim Schreiben
            private const int BIN_SIZE = 4096;

            /// <param name="_csFileName"></param>
            /// <param name="instanceRef"></param>
            /// <param name="_csUsername"></param>
            /// <param name="_csPassword"></param>
            /// <returns></returns>
            public static bool SerializeXmlFile_EncrptedXML(string _csFileName,
                                                            T instanceRef,
                                                            String _csUsername, String _csPassword)
            {
                // Parameter initialisieren
                // Zum Verschlüsseln muss hier Benutzername und Passwort eingegeben werden
                Encrpted_XML.Init(_csUsername, _csPassword);

                // serialisieren
                return Encrpted_XML.WriteEncryptedXML(_csFileName, instanceRef);

            } // e.o.void

            /// <param name="_csFileName"></param>
            /// <param name="_csUsername"></param>
            /// <param name="_csPassword"></param>
            /// <returns></returns>
            public static T DeserializeXMLFile_EncrptedXML(String _csFileName,
                                                           String _csUsername,
                                                           String _csPassword) 
            {
                // Initialisiere Verschlüsselungsmechanik
                Encrpted_XML.Init(_csUsername, _csPassword);

                // aus verschlüsselte XML-Datei zurück ins Objekt deserialisieren
                return Encrpted_XML.ReadEncryptedXML(_csFileName);
            }


            #region INIT



            /// <summary>
            /// Parameter2crypt generieren nach Start
            /// </summary>
            /// <param name="_csUsername"></param>
            /// <param name="_csPassword"></param>
            private static void Init(String _csUsername, String _csPassword)
            {
                // Only the combined length is checked: fewer than 6 characters in total marks the
                // parameters invalid and leaves the earlier key, IV and header as they were.
                // Readers and writers then log and return without opening the file. A null user
                // name or password throws here.
                if (_csUsername.Length + _csPassword.Length < 6)
                {
                    Encrpted_XML.validParameters = false;
                }
                else
                {
                    Encrpted_XML.validParameters = true;

                    // The header is the same fixed 16 bytes every time; creating it here ensures
                    // it exists before any write or verify.
                    Encrpted_XML.GenerateSignature();
                    Encrpted_XML.GenerateKey(_csUsername, _csPassword);
                    Encrpted_XML.GenerateIV(_csUsername, _csPassword);
                }

            } // e.o.void

            /// <summary>
            /// Signatur erzeugen
            /// </summary>
            private static void GenerateSignature()
            {
                // Fixed header written at the start of each encrypted file and compared on read;
                // changing any byte makes files written before unreadable.
                Encrpted_XML.signature = new byte[16];
                Encrpted_XML.signature[0] = 123;
                Encrpted_XML.signature[1] = 78;
                Encrpted_XML.signature[2] = 99;
                Encrpted_XML.signature[3] = 166;
                Encrpted_XML.signature[4] = 0;
                Encrpted_XML.signature[5] = 43;
                Encrpted_XML.signature[6] = 244;
                Encrpted_XML.signature[7] = 8;
                Encrpted_XML.signature[8] = 5;
                Encrpted_XML.signature[9] = 89;
                Encrpted_XML.signature[10] = 239;
                Encrpted_XML.signature[11] = 255;
                Encrpted_XML.signature[12] = 45;
                Encrpted_XML.signature[13] = 188;
                Encrpted_XML.signature[14] = 7;
                Encrpted_XML.signature[15] = 33;
            } // e.o.void

            /// <summary>
            /// Schlüsselmaterial erzeugen
            /// </summary>
            /// <param name="_csUsername">Schlüssel</param>
            /// <param name="_csPassword">Passwort</param>
            private static void GenerateKey(String _csUsername, String _csPassword)
            {
                // The key is the 16-byte MD5 hash of user name and password joined, after swapping
                // each adjacent pair of characters and encoding as UTF-16 little endian. Example:
                // "abcde" becomes "badce"; with an odd length the last character stays put.
                MD5CryptoServiceProvider MD5Cryptor = new MD5CryptoServiceProvider();

                StringBuilder sb = new StringBuilder(_csUsername + _csPassword);

                for (int i = 1; i < sb.Length; i += 2)
                {
                    char cTemp = sb[i - 1];
                    sb[i - 1] = sb[i];
                    sb[i] = cTemp;
                }

                byte[] keyBytes = System.Text.Encoding.Unicode.GetBytes(sb.ToString());
                Encrpted_XML.md5Key = MD5Cryptor.ComputeHash(keyBytes);
            }

            /// <summary>
            /// Initialisierungsvektor aus Passwort und Benutzername erzeugen
            /// </summary>
            /// <param name="_csUsername">Schlüssel</param>
            /// <param name="_csPassword">Passwort</param>
            private static void GenerateIV(String _csUsername, String _csPassword)
            {
                // The IV is hashed from a different string, password then user name with no
                // swapping. Its 16 MD5 bytes match Rijndael's default 128-bit block.
                MD5CryptoServiceProvider MD5Cryptor = new MD5CryptoServiceProvider();

                String s = _csPassword + _csUsername;
                byte[] keyBytes = System.Text.Encoding.Unicode.GetBytes(s);
                Encrpted_XML.md5IV = MD5Cryptor.ComputeHash(keyBytes);
            }

            #endregion
            #region Sign

            /// <summary>
            /// Signatur schreiben
            /// </summary>
            /// <param name="fOut"></param>
            private static void WriteSignature(FileStream fOut)
            {
                // Rewinds so the header always occupies bytes 0 to 15, ahead of any ciphertext.
                fOut.Position = 0;
                fOut.Write(Encrpted_XML.signature, 0, 16);
            }

            /// <summary>
            /// Signatur testen
            /// </summary>
            /// <param name="fIn"></param>
            /// <returns></returns>
            private static bool VerifySignature(FileStream fIn)
            {
                // Reads the first 16 bytes and compares them one by one. On a match the position
                // is reset to 0; on a mismatch it is left after the bytes read.
                byte[] bRead = new byte[16];
                fIn.Read(bRead, 0, 16);
                for (int i = 0; i < 16; i++)
                {
                    if (bRead[i] != Encrpted_XML.signature[i])
                    {
                        return false;
                    }
                }

                fIn.Position = 0;
                return true;
            }

            #endregion


            /// <param name="fileName"></param>
            /// <returns></returns>
            public static T ReadEncryptedXML(string fileName)
            {
                // Return-Parameter
                T container = new T();

                // ggf Fehlermeldung
                FileInfo iFile = new FileInfo(fileName);
                // Checks run in order (parameters, existence, size), and each failure is logged
                // and returns a new empty T, not an exception.
                if (!Encrpted_XML.validParameters)
                {
                    Logger.writeToLogFile("Invalid parameters - cannot perform requested action");
                    return container;
                }

                if (!iFile.Exists)
                {
                    Logger.writeToLogFile("Cannot perform decryption: File " + fileName + " does not exist.");
                    return container;
                }
                // The whole ciphertext goes into one byte array, whose length must fit in Int32.
                if (iFile.Length > (long)Int32.MaxValue)
                {
                    Logger.writeToLogFile("This decryption method can only handle files up to 2GB in size.");
                    return container;
                }

                // Stream zum Lesen der Datei öffnen
                FileStream fin;
                try
                {
                    fin = new FileStream(iFile.FullName, FileMode.Open);
                }
                catch (System.Exception e)
                {
                    Logger.writeToLogFile(e.Message + "Cannot perform decryption");
                    return container;
                }

                // Stream ist korrekt (richtige Datei **.xml)
                if (!Encrpted_XML.VerifySignature(fin))
                {
                    Logger.writeToLogFile("Invalid signature - file was not encrypted using this program");
                    fin.Close();
                    return container;
                }

                // entschlüsseln mit Key und IV (nach erfolgreicher init-Funktion)
                RijndaelManaged RMCrypto = new RijndaelManaged();
                // PaddingMode.Zeros matches the writer, so decryption neither checks nor strips
                // padding, and the plaintext may end with fewer than one block of zero bytes after
                // the XML.
                RMCrypto.Padding = PaddingMode.Zeros;
                ICryptoTransform encryptor = RMCrypto.CreateDecryptor(Encrpted_XML.md5Key,
                                                                      Encrpted_XML.md5IV);

                // Ciphertext is everything after the header. Example: a 1040-byte file yields 1024
                // bytes to decrypt.
                byte[] fBytes = new byte[iFile.Length - Encrpted_XML.signature.Length];

                // VerifySignature reset the position to 0, so it is moved past the header here.
                fin.Position = Encrpted_XML.signature.Length;
                fin.Read(fBytes, 0, fBytes.Length);

                MemoryStream mOut = new MemoryStream(fBytes);
                // Decryption happens as the XML reader pulls bytes from the CryptoStream.
                CryptoStream cout = new CryptoStream(mOut, encryptor, CryptoStreamMode.Read);


                try
                {
                    // deserialisieren
                    XmlSerializer deserializer = new XmlSerializer(typeof(T));
                    XmlTextReader xtr = new XmlTextReader(cout);
                    xtr.DtdProcessing = DtdProcessing.Prohibit;
                    container = (T)deserializer.Deserialize(xtr);
                }
                catch (Exception e)
                {
                    Logger.writeToLogFile(e.Message + "Error decrypting XML");
                    // A wrong user name or password is not caught earlier: the header check still
                    // passes, and the failure surfaces when the decrypted bytes are parsed.
                    return container;
                }
                finally
                {
                    // The finally block also runs after the return in the catch, so the memory
                    // stream and the file are closed on both outcomes of deserialization.
                    mOut.Flush();
                    mOut.Close();
                    fin.Close();
                }

                return container;

            } // e.o.void


            /// <summary>
            /// erzeuge verschlüsselte xml-Datei
            /// </summary>
            /// <param name="encFileName"></param>
            /// <param name="instanceRef"></param>
            /// <returns></returns>
            public static bool WriteEncryptedXML(string encFileName, T instanceRef)
            {
                // Returns false only when Init rejected the parameters; otherwise it returns true
                // or throws, since nothing below is caught.
                if (!Encrpted_XML.validParameters)
                {
                    Logger.writeToLogFile("Invalid parameters - cannot perform requested action");
                    return false;
                }

                FileStream fOut;
                MemoryStream mIn = new MemoryStream();

                // Object serialisieren
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // The whole object is serialized into memory first, then encrypted in chunks of
                // BIN_SIZE bytes.
                serializer.Serialize(mIn, instanceRef);
                mIn.Position = 0;

                // Zieldatei öffnen
                fOut = new FileStream(encFileName, FileMode.Create);

                //schreibe signatur
                Encrpted_XML.WriteSignature(fOut);

                RijndaelManaged RMCrypto = new RijndaelManaged();
                RMCrypto.Padding = PaddingMode.Zeros;
                ICryptoTransform encryptor = RMCrypto.CreateEncryptor(Encrpted_XML.md5Key,
                                                                      Encrpted_XML.md5IV);
                // Ciphertext follows the 16 unencrypted header bytes already written to fOut.
                CryptoStream cout = new CryptoStream(fOut, encryptor, CryptoStreamMode.Write);

                int bytesRead = 0;
                byte[] binFile = new byte[Encrpted_XML.BIN_SIZE];
                int fileSize = (int)mIn.Length;

                // read and write chunks of file
                while (bytesRead < fileSize)
                {
                    int read = mIn.Read(binFile, 0, binFile.Length);
                    // Leaves the loop if the first read returns nothing.
                    if (read == 0 && bytesRead == 0) // no read performed
                    {
                        Logger.writeToLogFile("No read");
                        break;
                    }
                    cout.Write(binFile, 0, read);
                    bytesRead = bytesRead + read;
                }

                // FlushFinalBlock encrypts the last partial block, padded with zeros, and writes
                // it to fOut before the streams are closed.
                cout.FlushFinalBlock();

                cout.Close();
                fOut.Close();
                mIn.Close();

                return true;

            } // e.o.void

        } // e.o.inner static class Encrypted_XML
        #endregion

    }//T
}// namespace
