/*
 * Encrypts a file with AES (RijndaelManaged) under a key derived from a password, then replaces
 * the plaintext file with the ciphertext. It also decrypts such a file back into a string. Both
 * methods turn the password into a key and IV the same way, so a file decrypts only with the
 * password that was given to EncryptFile. An empty or null password falls back to the same fixed
 * default in both methods. Errors are rethrown to the caller.
 */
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
                // UnicodeEncoding is UTF-16, two bytes per character. The 8-character default
                // gives 16 bytes and a 128-bit key, while a 9-character password gives 18 bytes,
                // which are zero-padded to 32.
                byte[] key = UE.GetBytes(password);
                // AES takes a 16 or 32 byte key and a 16 byte IV: other password lengths are padded or cut to fit.
                Array.Resize(ref key, key.Length <= 16 ? 16 : 32);
                // The IV is the first 16 bytes of the key, so it also depends only on the
                // password, and DecryptFile can rebuild it the same way.
                byte[] iv = new byte[16];
                Array.Copy(key, iv, iv.Length);

                string cryptFile = outputFile;
                if (File.Exists(cryptFile))
                {
                    File.Delete(cryptFile);
                }
                using (FileStream fsCrypt = new FileStream(cryptFile, FileMode.Create))
                {
                    RijndaelManaged RMCrypto = new RijndaelManaged();

                    using (CryptoStream cs = new CryptoStream(fsCrypt,
                        RMCrypto.CreateEncryptor(key, iv),
                        CryptoStreamMode.Write))
                    using (FileStream fsIn = new FileStream(inputFile, FileMode.Open))
                    {
                        int data;
                        while ((data = fsIn.ReadByte()) != -1)
                        {
                            cs.WriteByte((byte)data);
                        }

                        // Closing the CryptoStream writes the final padded block before the file
                        // stream closes.
                        fsIn.Close();
                        cs.Close();
                        fsCrypt.Close();
                    }
                }
                // The input is deleted only after the ciphertext streams are closed. Any earlier
                // exception skips this step, so the input stays in place.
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

        /// <summary>
        /// Reads and decrypts the whole file into one string. It throws a plain Exception if the
        /// file is missing.
        /// </summary>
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
                Array.Resize(ref key, key.Length <= 16 ? 16 : 32);
                byte[] iv = new byte[16];
                Array.Copy(key, iv, iv.Length);

                using (FileStream fsCrypt = new FileStream(inputFile, FileMode.Open))
                {
                    RijndaelManaged RMCrypto = new RijndaelManaged();

                    using (CryptoStream cs = new CryptoStream(fsCrypt,
                        RMCrypto.CreateDecryptor(key, iv),
                        CryptoStreamMode.Read))
                    using (StreamReader reader1 = new StreamReader(cs))
                    {
                        // StreamReader reads all the decrypted bytes as text. A wrong password may
                        // show up here as a CryptographicException, raised when the final padding
                        // does not check out.
                        result = reader1.ReadToEnd();
                        cs.Close();
                        fsCrypt.Close();
                    }
                }
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;

        }
    }
}
