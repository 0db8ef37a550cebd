/*
 * Encrypts text with AES-256-GCM under a key derived per message from the password. The output is
 * the Base64 of a 16-byte salt, a 12-byte nonce, a 16-byte tag and then the cipher bytes, which is
 * the same length as the UTF-8 text. Decrypt reads the same offsets back. For example, 5 bytes of
 * text give 49 bytes, which is 68 Base64 characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

// AES-GCM: Base64 of salt, nonce, tag and cipher; a text not made here fails the tag check.
public static class AES
{
    const int SaltSize = 16, NonceSize = 12, TagSize = 16;

    public static string Encrypt(string text, string password)
    {
        byte[] plain = Encoding.UTF8.GetBytes(text);
        byte[] data = new byte[SaltSize + NonceSize + TagSize + plain.Length];
        // Only the salt and nonce are filled at random. The tag and cipher regions are written by
        // aes.Encrypt.
        RandomNumberGenerator.Fill(data.AsSpan(0, SaltSize + NonceSize));
        using (AesGcm aes = new AesGcm(Key(password, data), TagSize))
        {
            aes.Encrypt(data.AsSpan(SaltSize, NonceSize), plain, data.AsSpan(SaltSize + NonceSize + TagSize), data.AsSpan(SaltSize + NonceSize, TagSize));
        }
        return Convert.ToBase64String(data);
    }

    public static string Decrypt(string cipher, string password)
    {
        byte[] data = Convert.FromBase64String(cipher);
        // Input shorter than 44 bytes gives a negative length, so the array allocation throws.
        byte[] plain = new byte[data.Length - SaltSize - NonceSize - TagSize];
        using (AesGcm aes = new AesGcm(Key(password, data), TagSize))
        {
            // A wrong password or any altered byte makes the tag check fail, and Decrypt then
            // throws instead of returning text.
            aes.Decrypt(data.AsSpan(SaltSize, NonceSize), data.AsSpan(SaltSize + NonceSize + TagSize), data.AsSpan(SaltSize + NonceSize, TagSize), plain);
        }
        return Encoding.UTF8.GetString(plain);
    }

    static byte[] Key(string password, byte[] data)
    {
        // The salt is the first 16 bytes of data. PBKDF2 with SHA-256 and 10000 iterations yields
        // the 32-byte key.
        return Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), data.AsSpan(0, SaltSize), 10000, HashAlgorithmName.SHA256, 32);
    }
}
