/*
 * Contract for turning plain text into cipher text and back, both held as strings.
 */
namespace NorlaVik.BE
{
    public interface IBpCriptografia
    {
        string Decrypt(string cipherText);
        string Encrypt(string plainText);
    }
}
