/*
 * Produces random passwords and salts from a cryptographic random generator, and an uppercase hex
 * MD5 digest of an input joined with a salt. The methods share no state; a string from
 * GenerateSalt can be passed as the salt argument of GenerateMD5Hash.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Calterel.Utilities
{
	public static class Security
	{
        public static string GenerateRandomPassword(int length)
        {
            StringBuilder builder = new StringBuilder();
            RandomNumberGenerator random = RandomNumberGenerator.Create();
            byte[] buffer = new byte[4];

            for (int i = 0; i < length; i++)
            {
                random.GetBytes(buffer);
                // Maps four random bytes to a code from 48 to 121, so characters run from '0' to
                // 'y', including some punctuation; e.g. a value of 100 gives 48 + 26 = 74, 'J'.
                int value = 48 + (int)(BitConverter.ToUInt32(buffer, 0) % 74);
                char c = (char)value;

                builder.Append(c);
            }

            // Return as string
            return builder.ToString();
		}

        public static string GenerateMD5Hash(string input, string salt)
        {
            // based on sample shown at http://msdn.microsoft.com/en-us/library/s02tk69a.aspx

            MD5 md5 = MD5.Create();

            // Create an encoder.
            System.Text.Encoding encoder = System.Text.Encoding.Default;

            byte[] pwdBytes = encoder.GetBytes(input + salt);

            // Create the output.
            byte[] hashBytes = md5.ComputeHash(pwdBytes);

            StringBuilder buf = new StringBuilder();
            foreach (byte b in hashBytes)
            {
                // Each byte becomes two uppercase hex digits, so the 16-byte digest yields 32
                // characters.
                buf.AppendFormat("{0:X2}", b);
            }

            return buf.ToString();
        }

        public static string GenerateSalt(int saltStrength)
        {
          // based on
          // http://stackoverflow.com/questions/223928/any-viable-salt-generation-example-in-c
          byte[] salt = new byte[saltStrength];
          System.Security.Cryptography.RandomNumberGenerator.Create().GetBytes(salt);

          // Base64 output grows as 4 × ceil(n/3); 16 bytes give 24 characters.
          return Convert.ToBase64String(salt);
        }
	}
}
