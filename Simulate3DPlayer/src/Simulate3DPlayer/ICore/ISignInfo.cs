/*
 * Describes a serializable, self-validating signature record, placed by position and length and
 * tagged with a crypto version.
 */
namespace Simulate3DPlayer.ICore
{
    public interface ISignInfo
    {
        byte[] Serialize();
        void Deserialize(byte[] data);
        bool Validate();

        CryptoVersion CryptoVersion { get; set; }
        string ID { get; }
        int Position { get; set; }
        int Length { get; set; }
    }

    public enum CryptoVersion
    {
        /// <summary>
        /// Values follow declaration order, so v1_1 is 0.
        /// </summary>
        v1_1,
        v1_2,
        v1_3,
        V2_1,
        V2_2,
        V3_1,
        V3_2,
    }
}
