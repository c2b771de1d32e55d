/*
 * Contract for decrypting one file into another, guided by sign-info records.
 */
namespace Simulate3DPlayer.ICore
{
    public interface ICryptoService
    {
        void Decrypt2(string srcFilePath, string tarFilePath, params ISignInfo[] signInfo);
    }
}
