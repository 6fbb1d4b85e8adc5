/*
 * Keeps a JSON metadata file next to a protected file, at the protected path with the .sfameta
 * suffix appended. CreateMetaDataFile fills a MetaData record, enciphers the one key separately
 * under each listed hardware ID and serializes the record. GetProtectedKey reads the record back
 * and deciphers the key with the first supplied serial found among its entries. EncipherKey and
 * DecipherKey both get their cipher from CreateCipher, so one hardware ID always yields the same
 * AES key, and the two methods must agree on the IV-then-ciphertext layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;

namespace SFAAdmin
{
    /// <summary>
    /// Reads and writes the metadata file kept beside each protected file: the package guid, the
    /// options, the file and exception lists, and the key enciphered under each allowed drive's
    /// hardware ID.
    /// </summary>
    class SFAMetaDataHandler
    {
        private const string metaDataSuffix = ".sfameta";

        /// <summary>
        /// Data members are written under their field names, so renaming a field changes its JSON
        /// key, and a file written with the old name reads that member back as its default.
        /// </summary>
        [DataContract]
        public class DongleKey
        {
            [DataMember]
            internal string hardwareID;
            [DataMember]
            internal string protectedKey;
        }

        [DataContract]
        public class MetaData
        {
            [DataMember]
            internal string guid;
            [DataMember]
            internal bool trustedApplications;
            [DataMember]
            internal string trustedVendors;
            [DataMember]
            internal string creator;
            [DataMember]
            internal string comment;
            [DataMember]
            internal List<string> files;
            [DataMember]
            internal List<string> exceptions;
            [DataMember]
            internal List<DongleKey> dongles;
        }

        public static string GetMetaDataSuffix()
        {
            return metaDataSuffix;
        }

        /// <summary>
        /// Writes protectedPath + suffix; returns 0, or 1 when the file can't be written.
        /// </summary>
        public int CreateMetaDataFile(string protectedPath, string key, bool trustedApplications,
                                      string trustedVendors, string creator, string comment,
                                      List<string> files, List<string> exceptions, List<string> dongles, Guid guid)
        {
            MetaData metaData = new MetaData();
            metaData.guid = guid.ToString();
            metaData.trustedApplications = trustedApplications;
            metaData.trustedVendors = trustedVendors;
            metaData.creator = creator;
            metaData.comment = comment;
            metaData.files = files;
            metaData.exceptions = exceptions;
            metaData.dongles = new List<DongleKey>();

            foreach (string hardwareID in dongles)
            {
                DongleKey dongleKey = new DongleKey();
                dongleKey.hardwareID = hardwareID;
                // Each drive gets its own ciphertext with its own random IV. A hardware ID listed
                // twice gives two entries, and GetProtectedKey uses only the first of them. The
                // dongles list must not be null.
                dongleKey.protectedKey = EncipherKey(key, hardwareID);
                metaData.dongles.Add(dongleKey);
            }

            try
            {
                // FileMode.Create overwrites an existing metadata file. Only IOException and
                // UnauthorizedAccessException become the result 1; any other exception reaches the
                // caller.
                using (FileStream stream = new FileStream(protectedPath + metaDataSuffix, FileMode.Create))
                {
                    new DataContractJsonSerializer(typeof(MetaData)).WriteObject(stream, metaData);
                }
            }
            catch (IOException)
            {
                return 1;
            }
            catch (UnauthorizedAccessException)
            {
                return 1;
            }

            return 0;
        }

        public bool IsMetaDataExist(string path)
        {
            return File.Exists(path + metaDataSuffix);
        }

        /// <summary>
        /// The key deciphered with the first of the serials that is one of the metadata's drives,
        /// or "" when none is.
        /// </summary>
        public string GetProtectedKey(string path, List<string> serials)
        {
            MetaData metaData;

            // File.OpenRead throws FileNotFoundException when no metadata file exists, so callers
            // can check with IsMetaDataExist first.
            using (FileStream stream = File.OpenRead(path + metaDataSuffix))
            {
                metaData = (MetaData)new DataContractJsonSerializer(typeof(MetaData)).ReadObject(stream);
            }

            // Serials are tried in the caller's order and compared with ==, which is ordinal and
            // case-sensitive. For example, serials [B, A] against entries for A and B decipher
            // with B.
            foreach (string serial in serials)
            {
                foreach (DongleKey dongleKey in metaData.dongles)
                {
                    if (dongleKey.hardwareID == serial)
                    {
                        return DecipherKey(dongleKey.protectedKey, serial);
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// SHA-256 turns any hardware ID into 32 bytes, an AES-256 key. Aes.Create defaults to CBC
        /// with PKCS7 padding and gives each instance its own random IV.
        /// </summary>
        private static Aes CreateCipher(string hardwareID)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(hardwareID));
            }
            return aes;
        }

        /// <summary>
        /// AES under a key hashed from the hardware ID; the random IV leads the Base64 text.
        /// </summary>
        private static string EncipherKey(string key, string hardwareID)
        {
            using (Aes aes = CreateCipher(hardwareID))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(key);
                byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                // For example, a 20-byte UTF-8 key pads to 32 cipher bytes, so the result is 16 IV
                // bytes plus 32, which is 48 bytes or 64 Base64 characters.
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        private static string DecipherKey(string protectedKey, string hardwareID)
        {
            byte[] data = Convert.FromBase64String(protectedKey);

            using (Aes aes = CreateCipher(hardwareID))
            {
                // BlockSize is 128 bits, so the first 16 bytes are taken as the IV, matching what
                // EncipherKey wrote. Data shorter than that makes Array.Copy throw.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // A hardware ID other than the one used to encipher usually fails the padding
                    // check and throws CryptographicException instead of returning text.
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
                }
            }
        }
    }
}
