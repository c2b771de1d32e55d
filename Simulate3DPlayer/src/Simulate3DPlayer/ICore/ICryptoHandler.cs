/*
 * Contract for turning a stream into its encrypted or decrypted form.
 */
using System.IO;

namespace Simulate3DPlayer.ICore
{
    public interface ICryptoHandler
    {
        void Dispose();
        Stream Decrypt(Stream inputMemory);
        Stream Encrypt(Stream inputMemory);
    }
}
