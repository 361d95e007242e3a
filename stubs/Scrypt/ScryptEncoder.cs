// Stand-in for the Scrypt.NET package's ScryptEncoder, which is not served here. It does real
// scrypt (RFC 7914) through Portable.BouncyCastle's SCrypt, and reads and writes the package's
// "$s2$N$r$p$salt$key" format, so hashes made elsewhere compare here too.
using System;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Generators;

namespace Scrypt
{
    public class ScryptEncoder
    {
        private const int IterationCount = 16384;
        private const int BlockSize = 8;
        private const int ThreadCount = 1;

        public string Encode(string password)
        {
            byte[] salt = RandomNumberGenerator.GetBytes(32);
            return Hash(password, salt, IterationCount, BlockSize, ThreadCount);
        }

        public bool Compare(string password, string hashedPassword)
        {
            string[] parts = (hashedPassword ?? "").Split('$');
            if (parts.Length != 7 || parts[1] != "s2")
                return false;
            string computed = Hash(password, Convert.FromBase64String(parts[5]),
                int.Parse(parts[2]), int.Parse(parts[3]), int.Parse(parts[4]));
            return CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(computed), Encoding.ASCII.GetBytes(hashedPassword));
        }

        private static string Hash(string password, byte[] salt, int n, int r, int p)
        {
            byte[] key = SCrypt.Generate(Encoding.UTF8.GetBytes(password), salt, n, r, p, 32);
            return "$s2$" + n + "$" + r + "$" + p + "$" + Convert.ToBase64String(salt) + "$" + Convert.ToBase64String(key);
        }
    }
}
