/*
 * Names four symmetric ciphers by fixed integer codes, from zero.
 */
namespace Simulate3DPlayer.Crypto
{
    public enum SymmetricAlgorithmType
    {
        RC2 = 0,
        Rijndael = 1,
        DES = 2,
        TripleDES = 3
    }
}
