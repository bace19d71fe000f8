using System.Security.Cryptography;
using System.Text;

namespace NorlaVik.BP;

public class BpCriptografia : IBpCriptografia
{
    public string Encrypt(string plainText) => Convert.ToBase64String(Transforma(true, Encoding.UTF8.GetBytes(plainText)));

    public string Decrypt(string cipherText) => Encoding.UTF8.GetString(Transforma(false, Convert.FromBase64String(cipherText)));

    private byte[] Transforma(bool Cifra, byte[] Dados)
    {
        byte[] chave = Rfc2898DeriveBytes.Pbkdf2("NorlaVik", Encoding.UTF8.GetBytes("NorlaVik.BP"), 1000, HashAlgorithmName.SHA256, 48);
        using Aes objAes = Aes.Create();
        objAes.Key = chave[..32];
        return Cifra ? objAes.EncryptCbc(Dados, chave[32..]) : objAes.DecryptCbc(Dados, chave[32..]);
    }
}
