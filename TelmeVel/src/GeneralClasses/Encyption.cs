/*
 * RSA helpers built on BouncyCastle that load a public key from a PEM certificate file and a
 * private key from a PEM key-pair file. They encrypt or decrypt short UTF-8 text with PKCS#1 v1.5
 * padding, passing ciphertext as Base64. A round trip encrypts with the key from readPublicKey and
 * decrypts with the matching key from ReadAsymmetricKeyParameter.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.OpenSsl;
using System;
using System.IO;
using System.Text;
using Org.BouncyCastle.X509;

namespace TelmeVel.GeneralClasses
{
    public static class Encyption
    {
        public static AsymmetricKeyParameter readPublicKey(string privateKeyFileName)
        {
            X509Certificate x509;
            using (StreamReader tr = File.OpenText(privateKeyFileName))
            {
                // Stripping the PEM markers leaves Base64 DER, and Convert.FromBase64String skips
                // the remaining line breaks as whitespace.
                byte[] Initbuffer = Convert.FromBase64String(tr.ReadToEnd().Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", ""));
                X509CertificateParser parser = new X509CertificateParser();
                x509 = parser.ReadCertificate(Initbuffer);
            }

            return x509.GetPublicKey();
        }
        public static AsymmetricKeyParameter ReadAsymmetricKeyParameter(string pemFilename)
        {
            var fileStream = File.OpenText(pemFilename);
            var pemReader = new PemReader(fileStream);
            // The cast needs ReadObject to return a key pair; any other PEM object throws
            // InvalidCastException.
            AsymmetricCipherKeyPair KeyPair = (AsymmetricCipherKeyPair)pemReader.ReadObject();
            var myRSAparam = KeyPair.Private;

            return myRSAparam;
        }
        //This method uses BouncyCastle library
        public static string RsaDecryptNew(string base64Input, AsymmetricKeyParameter privKey)
        {
            // ProcessBlock handles one RSA block, so the input must be a single ciphertext exactly
            // the key size long.
            var bytesToDecrypt = Convert.FromBase64String(base64Input);

            var decryptEngine = new Pkcs1Encoding(new RsaEngine());

            decryptEngine.Init(false, privKey);

            var Output = Encoding.UTF8.GetString(decryptEngine.ProcessBlock(bytesToDecrypt, 0, bytesToDecrypt.Length));
            return Output;
        }
        public static string RsaEncryptNew(string clearText, AsymmetricKeyParameter Publickey)
        {
            byte[] dataToEncrypt = Encoding.UTF8.GetBytes(clearText);
            var encryptEngine = new Pkcs1Encoding(new RsaEngine());
            encryptEngine.Init(true, Publickey); // whenencrypting = true, whendecrypting = false;
            // Only one block is processed: with PKCS#1 padding the plaintext can be at most the
            // key size in bytes minus 11, e.g. 245 bytes for a 2048-bit key.
            var Output = Convert.ToBase64String(encryptEngine.ProcessBlock(dataToEncrypt, 0, dataToEncrypt.Length));
            return Output;
        }
    }
}
