/*
 * Tests md5withRsa signing and verification against one RSA key pair, which the static constructor
 * creates once for the class and stores as Base64 DER strings.
 */
using System;
using System.Text;
using AESorDES;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

public class md5withRsaTests
{
    static readonly string privateKey, publicKey;

    static md5withRsaTests()
    {
        var generator = new RsaKeyPairGenerator();
        generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
        AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
        // The private key is stored as PKCS#8 PrivateKeyInfo and the public key as X.509
        // SubjectPublicKeyInfo.
        privateKey = Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(pair.Private).GetDerEncoded());
        publicKey = Convert.ToBase64String(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(pair.Public).GetDerEncoded());
    }

    [Fact]
    public void DefaultSignsGbkAndVerifies()
    {
        var rsa = new md5withRsa();
        string sign = rsa.SignMD5withRsa("订单123", privateKey);
        Assert.True(rsa.VerifyMD5withRsa("订单123", sign, publicKey));
        // Changing one character of the text must make verification fail.
        Assert.False(rsa.VerifyMD5withRsa("订单124", sign, publicKey));
    }

    [Fact]
    public void OtherEncodingAndAlgorithm()
    {
        var rsa = new md5withRsa(Encoding.UTF8, "SHA256withRSA");
        string sign = rsa.SignMD5withRsa("订单123", privateKey);
        Assert.True(rsa.VerifyMD5withRsa("订单123", sign, publicKey));
        // A default instance must reject this signature, showing that the constructor's encoding
        // and algorithm arguments change the result.
        Assert.False(new md5withRsa().VerifyMD5withRsa("订单123", sign, publicKey));
    }
}
