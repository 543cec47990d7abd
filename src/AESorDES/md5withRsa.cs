/*
 * Signs text with an RSA private key and checks such signatures with the matching public key,
 * using BouncyCastle and Base64 for keys and signatures. Both methods turn text into bytes with
 * the encoding field and pick the algorithm by the SignerSymbol name, so both sides must use the
 * same values.
 */
using System;
using System.Text;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.Pkcs;

namespace AESorDES
{
    public class md5withRsa
    {
        public Encoding encoding = Encoding.GetEncoding("GBK");
        public string SignerSymbol = "MD5withRSA";

        public md5withRsa()
        {

        }

        public md5withRsa(Encoding e, string s)
        {
            encoding = e;
            SignerSymbol = s;
        }

        private AsymmetricKeyParameter CreateKEY(bool isPrivate, string key)
        {
            // Private keys must be Base64 PKCS#8 DER and public keys Base64 SubjectPublicKeyInfo
            // DER; bad Base64 throws FormatException.
            byte[] k = Convert.FromBase64String(key);
            if (isPrivate) return PrivateKeyFactory.CreateKey(k);
            else return PublicKeyFactory.CreateKey(k);
        }

        public string SignMD5withRsa(string content, string privatekey)
        {
            ISigner signer = SignerUtilities.GetSigner(SignerSymbol);

            signer.Init(true, CreateKEY(true, privatekey));

            // The signature covers these encoded bytes, not the string itself.
            byte[] cBytes = encoding.GetBytes(content);
            signer.BlockUpdate(cBytes, 0, cBytes.Length);
            byte[] signs = signer.GenerateSignature();
            return Convert.ToBase64String(signs);
        }

        public bool VerifyMD5withRsa(string content, string signData, string publickey)
        {
            ISigner verifier = SignerUtilities.GetSigner(SignerSymbol);

            verifier.Init(false, CreateKEY(false, publickey));

            // A malformed signature string throws here instead of returning false.
            byte[] signDataBytes = Convert.FromBase64String(signData);
            byte[] contentBytes = encoding.GetBytes(content);
            verifier.BlockUpdate(contentBytes, 0, contentBytes.Length);

            return verifier.VerifySignature(signDataBytes);
        }
    }
}
