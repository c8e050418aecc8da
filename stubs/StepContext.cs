// Stand-in of the host: the context the host gives a step's binder. Its encryption is its own
// (AES from System.Security.Cryptography), not the product's: a secured value is keyed by the
// task's GUID, an obfuscated one by the action's CryptPassphrase.
using System.Security.Cryptography;
using System.Text;

namespace BelveNex.Plugins
{
    public class StepContext : IContext
    {
        /// <summary>The marker that encrypted values start with.</summary>
        private const string Marker = "AM4";

        private readonly Guid taskGuid;
        private readonly string passphrase;

        public StepContext(Guid taskGuid, string passphrase)
        {
            this.taskGuid = taskGuid;
            this.passphrase = passphrase;
        }

        public bool IsEncrypted(string value) => value != null && value.StartsWith(Marker, StringComparison.Ordinal);

        /// <summary>Obfuscates a value with the action's passphrase, as the designer does.</summary>
        public string Encrypt(string value) => Encrypt(passphrase, value);

        public string Decrypt(string value) => Decrypt(passphrase, value);

        public string EncryptByMetaGuid(string value) => Encrypt(taskGuid.ToString(), value);

        public string DecryptByMetaGuid(string value) => IsEncrypted(value) ? Decrypt(taskGuid.ToString(), value) : value;

        private static Aes Create(string secret)
        {
            var aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(secret));
            return aes;
        }

        private static string Encrypt(string secret, string value)
        {
            using var aes = Create(secret);
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
            return Marker + Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }

        private static string Decrypt(string secret, string value)
        {
            byte[] data = Convert.FromBase64String(value.Substring(Marker.Length));
            using var aes = Create(secret);
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
        }
    }
}
