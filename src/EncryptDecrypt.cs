using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace BulkUploader
{
     class EncryptDecrypt
    {
        public static void EncryptFile(string inputFile, string password, string outputFile)
        {
            try
            {
                UnicodeEncoding UE = new UnicodeEncoding();
                if (string.IsNullOrEmpty(password))
                {
                    password = "CHANGEME";
                }
                byte[] key = UE.GetBytes(password);

                string cryptFile = outputFile;
                if (File.Exists(cryptFile))
                {
                    File.Delete(cryptFile);
                }
                FileStream fsCrypt = new FileStream(cryptFile, FileMode.Create);

                RijndaelManaged RMCrypto = new RijndaelManaged();

                CryptoStream cs = new CryptoStream(fsCrypt,
                    RMCrypto.CreateEncryptor(key, key),
                    CryptoStreamMode.Write);

                FileStream fsIn = new FileStream(inputFile, FileMode.Open);

                int data;
                while ((data = fsIn.ReadByte()) != -1)
                {
                    cs.WriteByte((byte)data);
                }

                fsIn.Close();
                cs.Close();
                fsCrypt.Close();
                if (File.Exists(inputFile))
                {
                    File.Delete(inputFile);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string DecryptFile(string inputFile, string password )
        {
            string result = null;
            try
            {
                if (!File.Exists(inputFile))
                {
                    throw new Exception("File does not exists!");
                }
                UnicodeEncoding UE = new UnicodeEncoding();
                if (string.IsNullOrEmpty(password))
                {
                    password = "CHANGEME";
                }
                byte[] key = UE.GetBytes(password);

                FileStream fsCrypt = new FileStream(inputFile, FileMode.Open);

                RijndaelManaged RMCrypto = new RijndaelManaged();

                CryptoStream cs = new CryptoStream(fsCrypt,
                    RMCrypto.CreateDecryptor(key, key),
                    CryptoStreamMode.Read);

                StreamReader reader1 = new StreamReader(cs);

               result = reader1.ReadToEnd();
                cs.Close();
                fsCrypt.Close();
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;

        }
    }
}
